/*
 * Routes menu button clicks, named by a string key, to panel changes or a scene load. Key "1"
 * shows PanelThree and hides PanelFour, "2" does the reverse, and "3" loads the "gameplay" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenuButtonHandler : MonoBehaviour
{
    public GameObject PanelOne;
    public GameObject PanelTwo;
    public GameObject PanelThree;
    public GameObject PanelFour;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Any other key falls to the default branch and changes nothing, so an unknown key is ignored.
    /// </summary>
    public void HandleButton(string s)
    {
        switch(s)
        {
            case "1":
                {
                    PanelThree.SetActive(true);
                    PanelFour.SetActive(false);
                    break;
                }
            case "2":
                {
                    PanelThree.SetActive(false);
                    PanelFour.SetActive(true);
                    break;
                }
            case "3":
                {
                    SceneManager.LoadScene("gameplay");
                    break;
                }
            default: break;
        }
    }
}
