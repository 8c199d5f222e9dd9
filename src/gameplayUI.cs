/*
 * Drives the in-game UI from two static flags: collision sets die and trigger sets lvlComplete.
 * Start resets both flags and the ad guards, since static fields keep their values when a scene
 * reloads. Each frame, Update shows the game-over or level-complete panel once its flag is set,
 * calling Monotization.ShowAds only on the first such frame. Pause saves the constVel speed into
 * pSpeed and zeroes it, and resume writes it back.
 */
using UnityEngine;

public class gameplayUI : MonoBehaviour
{
    public GameObject btnPause;
    public GameObject panelPause;
    public GameObject panelGameOver;
    public GameObject panellvlComplete;
    public constVel Velocity;
    public Vector3 pSpeed;
    /// <summary>
    /// Static so other components can set it with no reference to this object.
    /// </summary>
    public static bool die=false;
    public static bool lvlComplete = false;
    public bool pauseadcheck = false;
    /// <summary>
    /// gamep and gamew limit ShowAds to one call per game over and one per level complete.
    /// </summary>
    public bool gamep, gamew;
    // Start is called before the first frame update
    void Start()
    {
        Monotization.LoadAds();
        pauseadcheck = false;
        gamep = false;
        gamew = false;
        die = false;
        lvlComplete = false;  
    }

    // Update is called once per frame
    void Update()
    {
        // Both flags false means play goes on and nothing changes. If both were true, no branch
        // would match and neither panel would show.
        if (!die && !lvlComplete)
        {
            
        }
        else if (die == true && lvlComplete==false)
        {
            if(gamep==false)
            {
                Monotization.ShowAds();
                gamep = true;
            }
            btnPause.SetActive(false);
            panelGameOver.SetActive(true);
        }
        else if (lvlComplete == true && die == false)
        {
            if (gamew == false)
            {
                Monotization.ShowAds();
                gamew = true;
            }
            btnPause.SetActive(false);
            panellvlComplete.SetActive(true);
        }
    }

    public void btnControl(string btn)
    {
        switch(btn)
        {
            case "pause":
                {
                    // Only the first pause after a resume saves pSpeed. A second pause while
                    // already stopped would otherwise store zeros and lose the real speed.
                    if(pauseadcheck==false)
                    {
                        Monotization.ShowAds();
                        pauseadcheck = true;
                        pSpeed = new Vector3(Velocity.xSpeed, Velocity.ySpeed, Velocity.zSpeed);
                    }
                    
                    Velocity.xSpeed = 0;
                    Velocity.ySpeed = 0;
                    Velocity.zSpeed = 0;
                    btnPause.SetActive(false);
                    panelPause.SetActive(true);
                    break;
                }
            case "resume":
                {
                    // Clearing pauseadcheck lets the next pause save a fresh speed.
                    Monotization.LoadAds();
                    pauseadcheck = false;
                    Velocity.xSpeed = pSpeed.x;
                    Velocity.ySpeed = pSpeed.y;
                    Velocity.zSpeed = pSpeed.z;
                    btnPause.SetActive(true);
                    panelPause.SetActive(false);
                    break;
                }
            case "gameover":
                {
                    // Reuses pause to stop motion and hide the pause button, then shows the
                    // game-over panel; the pause panel is also active after this.
                    btnControl("pause");
                    panelGameOver.SetActive(true);
                    break;
                }

            case "lvlComplete":
                {
                    // Adds 40 to the saved coin total on each call. A missing key reads as 0, so
                    // the first completion saves 40.
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 40);


                    btnControl("pause");
                    panellvlComplete.SetActive(true);
                    break;
                }

            default: break;
        }
    }
}
