/*
 * Drives the player ball: vertical input pushes its Rigidbody along the forward direction of the
 * object named "focal point", and entering a powerup-tagged trigger destroys the pickup, sets the
 * powerup flag, shows the indicator and starts a 7-second countdown that clears both, while the
 * flag is set, touching an enemy-tagged object knocks it away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerController : MonoBehaviour
{
    public float speed;
    private Rigidbody playerRB;
    private GameObject focalPoint;
    public bool powerup;
    public GameObject powerupindicator;
    private float powerupstrength = 10f;
    // Start is called before the first frame update
    void Start()
    {
        playerRB = GetComponent<Rigidbody>();
        focalPoint = GameObject.Find("focal point");
    }

    // Update is called once per frame
    void Update()
    {
        float Vertical = Input.GetAxis("Vertical");

        playerRB.AddForce(focalPoint.transform.forward * Vertical * speed);
        powerupindicator.transform.position = transform.position;
    }

    IEnumerator Powerupcountdown()
    {
        yield return new WaitForSeconds(7);
        powerup = false;
        powerupindicator.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("powerup"))
        {
            Destroy(other.gameObject);
            powerup = true;
            powerupindicator.SetActive(true);
            // Cancelling the running countdown first means a second pickup restarts the full 7
            // seconds instead of an older timer ending the powerup early.
            StopAllCoroutines();
            StartCoroutine(Powerupcountdown());
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("enemy") && powerup)
        {
            Rigidbody enemyrigidbody = collision.gameObject.GetComponent<Rigidbody>();
            Vector3 awayfromplayerdirection = (collision.gameObject.transform.position - transform.position).normalized;
            
            enemyrigidbody.AddForce(awayfromplayerdirection * powerupstrength, ForceMode.Impulse);
        }
    }
}
