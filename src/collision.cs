using UnityEngine;

public class collision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "die")
        {
            // Sets the shared static flag, which gameplayUI.Update reacts to.
            gameplayUI.die = true;
        }
    }
}
