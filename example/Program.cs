// Plays the engine's part: builds each scene in code when a script loads it, sends Start, Update and
// the contact messages, and passes typed clicks on to the scripts' handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Objects of the current scene; Load replaces the list, so an earlier scene's objects get no more
// messages.
List<GameObject> scene = new List<GameObject>();
string sceneName = "";
// Read by PrintState; Load sets them to null, so a scene without coin text or a player prints only
// its active objects.
Text coins = null;
Rigidbody body = null;
rotate spin = null;

// Only objects made here get messages; those made with new GameObject, as in hit, do not.
GameObject Make(string name, bool active = true)
{
    GameObject g = new GameObject(name);
    g.SetActive(active);
    scene.Add(g);
    return g;
}

T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

// Row("Map") gives Map1, Map2 and Map3.
GameObject[] Row(string name) => new[] { Make(name + 1), Make(name + 2), Make(name + 3) };

// A script's exception is logged on one line, and the other scripts go on, as in the engine.
void Try(Action action)
{
    try
    {
        action();
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}

void Each(Func<GameObject, bool> match, string method, object value = null)
{
    // ToArray takes the list as it is now, but the lazy Where checks active as each object is
    // reached, so an object switched off earlier in the same pass is skipped.
    foreach (GameObject g in scene.ToArray().Where(g => g.active && match(g)))
    {
        Try(() => g.SendMessage(method, value));
    }
}

void Load(string name)
{
    scene = new List<GameObject>();
    coins = null;
    body = null;
    spin = null;
    // The match ignores case, so "gamePlay" builds gameplay, and any name not listed builds the
    // menu.
    switch (name.ToLowerInvariant())
    {
        case "stageselection":
            {
                sceneName = "stageSelection";
                stageSelec stages = Add<stageSelec>("stageSelec");
                stages.movePoints = Row("MovePoint");
                stages.maps = Row("Map");
                for (int i = 0; i < 3; i++)
                {
                    // The move points sit at x = 0, 10 and 20, and every map starts on the third
                    // one, (20, 0, 0).
                    stages.movePoints[i].transform.position = new Vector3(10 * i, 0, 0);
                    stages.maps[i].transform.position = stages.movePoints[2].transform.position;
                }
                stages.mapsPanel = Make("MapsPanel");
                stages.stagesPanel = Make("StagesPanel", false);
                stages.charPanel = Make("CharPanel", false);
                stages.btns = new[] { Make("PreviousButton"), Make("NextButton") };
                stages.cointxt = coins = Add<Text>("CoinText");
                Add<MenuNavigator>("MenuNavigator").Stages = stages;
                break;
            }
        case "gameplay":
            {
                sceneName = "gameplay";
                levelManager manager = Add<levelManager>("levelManager");
                manager.maps = Row("Map");
                manager.levels = Row("Level");
                GameObject player = Make("Player");
                // hit finds the player by this tag, and touch sends the Collider added below.
                player.tag = "Player";
                body = player.AddComponent<Rigidbody>();
                player.AddComponent<Collider>();
                constVel velocity = player.AddComponent<constVel>();
                player.AddComponent<collision>();
                gameplayUI ui = Add<gameplayUI>("gameplayUI");
                ui.btnPause = Make("PauseButton");
                ui.panelPause = Make("PausePanel", false);
                ui.panelGameOver = Make("GameOverPanel", false);
                ui.panellvlComplete = Make("LevelCompletePanel", false);
                ui.Velocity = velocity;
                spin = Add<rotate>("rotate");
                spin.Velocity = velocity;
                spin.player = player;
                Make("Obstacle").tag = "die";
                Add<trigger>("Pickup");
                Add<trigger>("FinalTarget").gameObject.tag = "final target";
                Add<MenuNavigator>("MenuNavigator");
                break;
            }
        default:
            {
                sceneName = "menu";
                MenuButtonHandler menu = Add<MenuButtonHandler>("MenuButtonHandler");
                menu.PanelOne = Make("PanelOne");
                menu.PanelTwo = Make("PanelTwo");
                menu.PanelThree = Make("PanelThree");
                menu.PanelFour = Make("PanelFour", false);
                Add<MenuNavigator>("PlayButton");
                break;
            }
    }
    // Start goes out only after every reference above is set.
    Each(g => true, "Start");
}

void Frame()
{
    Each(g => true, "Update");
}

void PrintState()
{
    string state = sceneName + ": " + string.Join(", ", scene.Where(g => g.active).Select(g => g.name));
    if (coins != null)
    {
        state += " | coins " + coins.text;
    }
    if (body != null)
    {
        state += " | velocity " + body.velocity + " | rspeed " + spin.rspeed;
    }
    Console.WriteLine(state);
}

const float FrameTime = 1f / 64;
Time.deltaTime = FrameTime;
SceneManager.sceneLoaded += Load;
// LoadScene runs Load at once through sceneLoaded, so the menu exists before the first PrintState.
SceneManager.LoadScene("menu");
PrintState();
string line;
while ((line = Console.ReadLine()) != null)
{
    // The first word is the command and the rest, spaces included, is its argument; a blank line
    // gives one part and prints the usage.
    string[] words = line.Trim().Split(' ', 2);
    // Takes the first type in the scripts' assembly that has a public one-parameter method of that
    // name, such as btncontol.
    MethodInfo handler = typeof(gameplayUI).Assembly.GetTypes().Select(t => t.GetMethod(words[0]))
        .FirstOrDefault(m => m != null && m.GetParameters().Length == 1);
    if (words.Length < 2 || (handler == null && words[0] != "wait" && words[0] != "hit" && words[0] != "touch"))
    {
        Console.WriteLine("lines: METHOD ARG (a button, such as btncontol play), wait SECONDS, hit TAG, touch NAME");
        continue;
    }
    string arg = words[1];
    Try(() =>
    {
        if (words[0] == "wait")
        {
            // Seconds are truncated to whole 1/64 s frames: "wait 0.5" runs 32, and anything under
            // 1/64 s runs none.
            for (int n = (int)(float.Parse(arg) / FrameTime); n > 0; n--)
            {
                Frame();
            }
            return;
        }
        if (words[0] == "hit")
        {
            // The new object's name and tag both equal the argument, so "hit die" gives the player
            // a collision with a "die" object.
            Each(g => g.tag == "Player", "OnCollisionEnter", new Collision { gameObject = new GameObject(arg) { tag = arg } });
        }
        else if (words[0] == "touch")
        {
            // Outside gameplay body is null, so null is sent.
            Each(g => g.name == arg, "OnTriggerEnter", body?.gameObject.GetComponent<Collider>());
        }
        else
        {
            // The text becomes the parameter type, so "selectStage 2" passes the int 2; objects
            // lacking the method ignore it.
            Each(g => true, words[0], Convert.ChangeType(arg, handler.GetParameters()[0].ParameterType));
        }
        // Lets Update react before the state is printed; wait returns earlier and adds no extra
        // frame.
        Frame();
    });
    // Printed after every accepted line, also when Try caught an exception.
    PrintState();
}
