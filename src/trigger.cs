/*
 * Destroys its own object when an object tagged "Player" enters its trigger. If its own tag is
 * "final target", it also sets gameplayUI.lvlComplete, which gameplayUI's Update turns into the
 * level-complete panel.
 */
using UnityEngine;

public class trigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if (this.gameObject.tag=="final target")
            {
                Destroy(this.gameObject);
                gameplayUI.lvlComplete = true;
                Debug.Log("Level Complete");

            }
            else
            {
                Destroy(this.gameObject);
            }
            
        }
    }
}
