using UnityEngine;

public class constVel : MonoBehaviour
{
    public float xSpeed;
    public float ySpeed;
    public float zSpeed;
    // Start is called before the first frame update
    void Start()
    {
        xSpeed = 0;
        ySpeed = -30;
        zSpeed = 20;
    }

    // Update is called once per frame
    void Update()
    {
        // The velocity is reapplied every frame, so other scripts steer the body only by changing
        // these three fields.
        gameObject.GetComponent<Rigidbody>().velocity = new Vector3(xSpeed, ySpeed, zSpeed);
    }
}
