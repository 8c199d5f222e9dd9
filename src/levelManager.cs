using UnityEngine;

public class levelManager : MonoBehaviour
{
    public GameObject[] maps;
    public GameObject[] levels;
    public int lvlnum;
    public int mapnum;
    // Start is called before the first frame update
    void Start()
    {
        // Hide everything first, so only the saved level and map stay active.
        hideAlllevels();
        hideAllMaps();
        // Unset keys read as 0. The map must fall within maps; a level past the last wraps to the first.
        lvlnum = PlayerPrefs.GetInt("level") % levels.Length;
        mapnum = PlayerPrefs.GetInt("map");
        levels[lvlnum].SetActive(true);
        maps[mapnum].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void hideAllMaps()
    {
        foreach(GameObject g in maps)
        {
            g.SetActive(false);
        }
    }
    public void hideAlllevels()
    {
        foreach(GameObject g in levels)
        {
            g.SetActive(false);
        }
    }
}
