using UnityEngine;

public class camera : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Full horizontal input turns this object speed degrees per second around world up;
        // deltaTime keeps the rate frame-independent.
        float horizontal = Input.GetAxis("Horizontal");
        transform.Rotate(Vector3.up * horizontal * speed * Time.deltaTime);
    }
}
