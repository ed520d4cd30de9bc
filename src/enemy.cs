using UnityEngine;

public class enemy : MonoBehaviour
{
    private Rigidbody enemyRB;
    private GameObject player;
    private float Speed = 3;
    // Start is called before the first frame update
    void Start()
    {
        enemyRB = GetComponent<Rigidbody>();
        player = GameObject.Find("player");

    }

    // Update is called once per frame
    void Update()
    {
        // Force has fixed size Speed pointed at the player, so acceleration depends on the enemy
        // Rigidbody's mass.
        enemyRB.AddForce((player.transform.position - transform.position).normalized * Speed);
        // Below -10 the enemy has fallen off the platform; destroying it lets the spawn manager's
        // count reach zero.
        if (transform.position.y < -10)
        {
            Destroy(gameObject);

        }
    }
}
