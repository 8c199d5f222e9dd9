using UnityEngine;

public class rotate : MonoBehaviour
{
    public constVel Velocity;
    public GameObject player;
    public float rspeed=10;
    // Start is called before the first frame update
    void Start()
    {
        rspeed = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // rspeed grows by one per second of play, starting from 10.
        rspeed += Time.deltaTime;
    }
}
