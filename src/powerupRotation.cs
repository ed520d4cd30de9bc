using UnityEngine;

public class powerupRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins the pickup around its vertical axis every frame.
        transform.Rotate(0f, 5f, 0f * Time.deltaTime);
    }
}
