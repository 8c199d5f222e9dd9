/*
 * Runs the stage-selection screen, where map objects move between anchors in movePoints. Slot 1 is
 * the visible one, slot 0 takes the map that leaves when advancing, and slot 2 takes the map that
 * leaves when going back. MenuNavigator calls nextMap and prevMap with the index it has already
 * updated. Update hides btns[0] while the first map is in view and btns[1] while the last is.
 */
using UnityEngine;
using UnityEngine.UI;
public class stageSelec : MonoBehaviour
{
    public GameObject[] maps;
    public GameObject[] movePoints;
    public GameObject mapsPanel;
    public GameObject stagesPanel;
    public GameObject charPanel;
    public GameObject[] btns;
    public static int mapNumber;
    public static int level;
    public Text cointxt;

    // Start is called before the first frame update
    void Start()
    {
        // Only map 0 is placed in the visible slot at start; the other maps keep their scene
        // positions.
        maps[0].transform.position = movePoints[1].transform.position;
        cointxt.text= PlayerPrefs.GetInt("coins").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Exact Vector3 equality works here because positions are copied from the same anchor, not
        // moved gradually.
        if (maps[maps.Length - 1].transform.position == movePoints[1].transform.position)
        {
            btns[1].SetActive(false);
        }
        else
        {
            btns[1].SetActive(true);
        }
        if (maps[0].transform.position == movePoints[1].transform.position)
        {
            btns[0].SetActive(false);
        }
        else
        {
            btns[0].SetActive(true);
        }
    }
    
    /// <summary>
    /// The new map's index, at least 1. It is saved and replaces map mapIndex-1 in view.
    /// </summary>
    public void nextMap(int mapIndex)
    {
        PlayerPrefs.SetInt("map", mapIndex);
        maps[mapIndex - 1].transform.position = movePoints[0].transform.position;
        maps[mapIndex].transform.position = movePoints[1].transform.position;
    }
    
    /// <summary>
    /// mapIndex is the new index, at most maps.Length - 2. The map at mapIndex + 1 leaves to slot
    /// 2, and the new map takes slot 1.
    /// </summary>
    public void prevMap(int mapIndex)
    {
        PlayerPrefs.SetInt("map", mapIndex);
        maps[mapIndex + 1].transform.position = movePoints[2].transform.position;
        maps[mapIndex].transform.position = movePoints[1].transform.position;
    }

    /// <summary>
    /// Saves the chosen level under "level", which levelManager reads when gameplay loads, then
    /// opens the character panel.
    /// </summary>
    public void selectStage(int i)
    {
        PlayerPrefs.SetInt("level", i);
        charPanel.SetActive(true);
    }
}
