/*
 * Dispatches string-keyed menu button clicks to scene loads and to panel and map changes on the
 * stageSelec in Stages. It keeps mapIndex, the map currently in view, set to 0 in Start, and moves
 * it one step at a time through Stages.nextMap and prevMap, which also save it under the "map"
 * key. The back button steps from the stages panel to the maps panel, and from the maps panel to
 * the menu scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Advertisements;
public class MenuNavigator : MonoBehaviour
{
    public stageSelec Stages;
    /// <summary>
    /// Index into Stages.maps of the map in view; it is checked against both ends of that array
    /// before each step, so it stays within the array.
    /// </summary>
    int mapIndex;
    // Start is called before the first frame update
    void Start()
    {
        mapIndex = 0;
    }

    public void btncontol(string btn)
    {
        switch(btn)
        {
            case "play":
                {
                    SceneManager.LoadScene("stageSelection");
                    break;
                }
            case "next":
                {
                    // At the last map nothing happens: for three maps, mapIndex 2 gives 2 + 1 ==
                    // 3. Otherwise the index rises first and the new value is passed on, so
                    // nextMap receives at least 1.
                    if (mapIndex + 1 == Stages.maps.Length)
                    {

                    }
                    else
                    {
                        mapIndex++;
                        Stages.nextMap(mapIndex);
                    }

                    break;
                }
            case "previous":
                {
                    // At index 0 the click is ignored, so mapIndex never goes below 0 and prevMap
                    // always has a map at mapIndex + 1 to move out.
                    if (mapIndex - 1 < 0)
                    {

                    }
                    else
                    {
                        mapIndex--;
                        Stages.prevMap(mapIndex);
                    }
                    break;
                }
            case "stages":
                {
                    Stages.stagesPanel.SetActive(true);
                    break;
                }
            case "maps":
                {
                    Stages.stagesPanel.SetActive(false);
                    Stages.mapsPanel.SetActive(true);
                    break;
                }
            case "back":
                {
                    backFunc();
                    break;
                }
            case "gameplay":
                {
                    SceneManager.LoadScene("gamePlay");
                    break;
                }
            case "home":
                {
                    SceneManager.LoadScene("menu");
                    break;
                }
            case "retry":
                {
                    SceneManager.LoadScene("gamePlay");
                    break;

                }
            case "nextlvl":
                {
                    // Advances the saved level index by one. levelManager reads it on load and
                    // wraps it to the first level after the last.
                    PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
                    SceneManager.LoadScene("gameplay");
                    break;

                }
            case "char":
                {
                    Stages.charPanel.SetActive(true);
                    break;
                }
            default: break;
        }
    }
    
    /// <summary>
    /// The stages panel is checked first, so when it is open back returns to the maps panel. The
    /// menu scene loads only when stages is closed and maps is open, and with neither open nothing
    /// happens.
    /// </summary>
    public void backFunc()
    {

        if(Stages.stagesPanel.active)
        {
            Stages.stagesPanel.SetActive(false);
            Stages.mapsPanel.SetActive(true);
        }
        else if(Stages.mapsPanel.active)
        {
            
            SceneManager.LoadScene("menu");
        }
    }
}
