/*
 * Tests that assemble each scene by hand from plain objects, run scripts by sending Start and
 * Update through SendMessage or by calling their handlers, and assert on which objects are active,
 * PlayerPrefs values, the scene names loaded and how many ad lines reached the captured console.
 * The static constructor subscribes to sceneLoaded once, and the instance constructor, run for
 * each test, clears the loads, PlayerPrefs and the ad flag and redirects Console before any script
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs, gameplayUI.die and lvlComplete, the scene loads and the ad log are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Static so the one subscription made in the static constructor keeps filling it; emptied for
    /// each test.
    /// </summary>
    static List<string> loads = new List<string>();
    /// <summary>
    /// Console.SetOut points standard output here, where Debug.Log writes, so Ads can count the ad
    /// lines.
    /// </summary>
    StringWriter log = new StringWriter();

    static GameTests()
    {
        // Done once; subscribing per instance would record each load once for every test run so
        // far.
        SceneManager.sceneLoaded += loads.Add;
    }

    public GameTests()
    {
        loads.Clear();
        PlayerPrefs.DeleteAll();
        Advertisement.isInitialized = false;
        Console.SetOut(log);
    }

    /// <summary>
    /// Counts lines starting "Unity Ads", which Advertisement.Show writes once per ad.
    /// </summary>
    int Ads => log.ToString().Split('\n').Count(line => line.StartsWith("Unity Ads"));

    static T Script<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static GameObject[] Row(int count) => Enumerable.Range(0, count).Select(i => new GameObject("g" + i)).ToArray();

    static GameObject Hidden()
    {
        GameObject g = new GameObject("hidden");
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// SendMessage reaches every script on the object, and no value is passed.
    /// </summary>
    static void Send(string method, params Component[] scripts)
    {
        foreach (Component script in scripts)
        {
            script.gameObject.SendMessage(method);
        }
    }

    /// <summary>
    /// Move points at (0, 1, 0), (1, 1, 0) and (2, 1, 0), maps left at the origin; stages starts
    /// before the navigator.
    /// </summary>
    static MenuNavigator StageScene()
    {
        stageSelec stages = Script<stageSelec>();
        stages.maps = Row(3);
        stages.movePoints = Row(3);
        for (int i = 0; i < 3; i++)
        {
            stages.movePoints[i].transform.position = new Vector3(i, 1, 0);
        }
        stages.mapsPanel = new GameObject("maps");
        stages.stagesPanel = Hidden();
        stages.charPanel = Hidden();
        stages.btns = Row(2);
        stages.cointxt = Script<Text>();
        MenuNavigator nav = Script<MenuNavigator>();
        nav.Stages = stages;
        Send("Start", stages, nav);
        return nav;
    }

    static levelManager LevelScene()
    {
        levelManager manager = Script<levelManager>();
        manager.levels = Row(3);
        manager.maps = Row(3);
        Send("Start", manager);
        return manager;
    }

    /// <summary>
    /// Wired like the example host's gameplay scene without level manager or rotation; constVel
    /// starts before the UI.
    /// </summary>
    static gameplayUI Gameplay()
    {
        GameObject player = new GameObject("player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        constVel velocity = player.AddComponent<constVel>();
        player.AddComponent<collision>();
        gameplayUI ui = Script<gameplayUI>();
        ui.btnPause = new GameObject("pause");
        ui.panelPause = Hidden();
        ui.panelGameOver = Hidden();
        ui.panellvlComplete = Hidden();
        ui.Velocity = velocity;
        Send("Start", velocity, ui);
        return ui;
    }

    static void Frame(gameplayUI ui)
    {
        // Sending to ui.Velocity reaches the player's object, so collision and the other scripts
        // there get Update too, before the UI does.
        Send("Update", ui.Velocity, ui);
    }

    static Vector3 Velocity(gameplayUI ui) => ui.Velocity.gameObject.GetComponent<Rigidbody>().velocity;

    [Fact]
    public void MenuButtonsSwapPanelsAndLoadGameplay()
    {
        MenuButtonHandler menu = Script<MenuButtonHandler>();
        menu.PanelThree = Hidden();
        menu.PanelFour = new GameObject("four");
        menu.HandleButton("1");
        Assert.True(menu.PanelThree.active && !menu.PanelFour.active);
        menu.HandleButton("2");
        // An unknown button is expected to leave the panels as "2" set them, and only "3" to load
        // a scene.
        menu.HandleButton("unknown");
        Assert.True(!menu.PanelThree.active && menu.PanelFour.active);
        Assert.Empty(loads);
        menu.HandleButton("3");
        Assert.Equal(new[] { "gameplay" }, loads);
    }

    [Fact]
    public void NavigatorShowsPanelsAndLoadsScenes()
    {
        MenuNavigator nav = StageScene();
        nav.btncontol("stages");
        nav.btncontol("char");
        Assert.True(nav.Stages.stagesPanel.active && nav.Stages.charPanel.active);
        nav.btncontol("maps");
        Assert.True(!nav.Stages.stagesPanel.active && nav.Stages.mapsPanel.active);
        foreach (string btn in new[] { "play", "gameplay", "retry", "home" })
        {
            nav.btncontol(btn);
        }
        // "gameplay" and "retry" are expected to load "gamePlay"; the example host matches scene
        // names ignoring case.
        Assert.Equal(new[] { "stageSelection", "gamePlay", "gamePlay", "menu" }, loads);
    }

    [Fact]
    public void BackGoesFromStagesToMapsToMenuAndElseDoesNothing()
    {
        MenuNavigator nav = StageScene();
        nav.btncontol("stages");
        // After stages, with maps hidden, back is expected to show maps again without a load; back
        // again loads menu; with maps hidden and stages closed, back loads nothing.
        nav.Stages.mapsPanel.SetActive(false);
        nav.btncontol("back");
        Assert.True(!nav.Stages.stagesPanel.active && nav.Stages.mapsPanel.active);
        Assert.Empty(loads);
        nav.btncontol("back");
        Assert.Equal(new[] { "menu" }, loads);
        nav.Stages.mapsPanel.SetActive(false);
        nav.btncontol("back");
        Assert.Single(loads);
    }

    [Fact]
    public void MapsBrowseBetweenBothEnds()
    {
        MenuNavigator nav = StageScene();
        stageSelec stages = nav.Stages;
        Func<int, int, bool> at = (map, point) => stages.maps[map].transform.position == stages.movePoints[point].transform.position;
        // Map 0 starts on point 1; previous at the first map is expected to leave it there and
        // hide the previous button.
        nav.btncontol("previous");
        Send("Update", stages);
        Assert.True(at(0, 1) && !stages.btns[0].active && stages.btns[1].active);
        nav.btncontol("next");
        Send("Update", stages);
        Assert.True(at(0, 0) && at(1, 1) && stages.btns[0].active && stages.btns[1].active);
        Assert.Equal(1, PlayerPrefs.GetInt("map"));
        // The second next asks past the last map, and the test expects map 2 to stay the limit.
        nav.btncontol("next");
        nav.btncontol("next");
        Send("Update", stages);
        Assert.True(at(2, 1) && stages.btns[0].active && !stages.btns[1].active);
        Assert.Equal(2, PlayerPrefs.GetInt("map"));
        // Without an Update the positions are checked right after the press: map 2 already on
        // point 2 and map 1 on point 1.
        nav.btncontol("previous");
        Assert.True(at(2, 2) && at(1, 1));
        Assert.Equal(1, PlayerPrefs.GetInt("map"));
    }

    [Fact]
    public void StageSelectionShowsCoinsAndSavesTheStage()
    {
        PlayerPrefs.SetInt("coins", 120);
        stageSelec stages = StageScene().Stages;
        // Map 0 is expected on move point 1, and the coin text to show the saved 120.
        Assert.Equal(stages.movePoints[1].transform.position, stages.maps[0].transform.position);
        Assert.Equal("120", stages.cointxt.text);
        stages.selectStage(2);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.True(stages.charPanel.active);
    }

    [Fact]
    public void LevelManagerShowsOnlyTheSavedLevelAndMap()
    {
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("map", 2);
        levelManager manager = LevelScene();
        // Level 1 and map 2 mean only index 1 of levels and index 2 of maps stays active.
        Assert.Equal(new[] { false, true, false }, manager.levels.Select(g => g.active));
        Assert.Equal(new[] { false, false, true }, manager.maps.Select(g => g.active));
    }

    [Fact]
    public void PlayerMovesAtItsThreeSpeeds()
    {
        gameplayUI ui = Gameplay();
        Frame(ui);
        // Expected default speeds: x 0, y -30, z 20; setting xSpeed changes only x.
        Assert.Equal(new Vector3(0, -30, 20), Velocity(ui));
        ui.Velocity.xSpeed = 5;
        Frame(ui);
        Assert.Equal(new Vector3(5, -30, 20), Velocity(ui));
    }

    [Fact]
    public void PauseFreezesWithOneAdAndResumeRestoresTheSpeed()
    {
        gameplayUI ui = Gameplay();
        ui.btnControl("pause");
        // Two pauses are expected to show a single ad.
        ui.btnControl("pause");
        Frame(ui);
        Assert.Equal(new Vector3(0, 0, 0), Velocity(ui));
        Assert.True(!ui.btnPause.active && ui.panelPause.active);
        Assert.Equal(1, Ads);
        // Clears the ad flag before the next pause, which is still expected to log a second ad.
        Advertisement.isInitialized = false;
        ui.btnControl("resume");
        Frame(ui);
        Assert.Equal(new Vector3(0, -30, 20), Velocity(ui));
        Assert.True(ui.btnPause.active && !ui.panelPause.active);
        ui.btnControl("pause");
        Assert.Equal(2, Ads);
    }

    [Fact]
    public void DyingShowsGameOverWithOneAd()
    {
        gameplayUI ui = Gameplay();
        GameObject player = ui.Velocity.gameObject;
        // An untagged object is expected to leave die false and the game-over panel hidden.
        player.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("wall") });
        Frame(ui);
        Assert.False(gameplayUI.die || ui.panelGameOver.active);
        // A "die" tag is expected to end the game, with one ad, after two frames.
        player.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("spikes") { tag = "die" } });
        Frame(ui);
        Frame(ui);
        Assert.True(gameplayUI.die && ui.panelGameOver.active && !ui.btnPause.active);
        Assert.Equal(1, Ads);
    }

    [Fact]
    public void GameOverButtonFreezesThePlayer()
    {
        gameplayUI ui = Gameplay();
        ui.btnControl("gameover");
        Frame(ui);
        Assert.True(Velocity(ui) == new Vector3(0, 0, 0) && ui.panelGameOver.active);
    }

    [Fact]
    public void PickupsVanishAndTheFinalTargetCompletesTheLevel()
    {
        gameplayUI ui = Gameplay();
        Collider body = ui.Velocity.gameObject.GetComponent<Collider>();
        trigger pickup = Script<trigger>();
        // A collider that is not the player's should leave the pickup in place.
        pickup.gameObject.SendMessage("OnTriggerEnter", new GameObject("rock").AddComponent<Collider>());
        Assert.True(pickup.gameObject.active);
        pickup.gameObject.SendMessage("OnTriggerEnter", body);
        Frame(ui);
        Assert.False(pickup.gameObject.active || gameplayUI.lvlComplete);
        trigger target = Script<trigger>();
        target.gameObject.tag = "final target";
        // The final target is expected to complete the level rather than end it, with one ad.
        target.gameObject.SendMessage("OnTriggerEnter", body);
        Frame(ui);
        Frame(ui);
        Assert.False(target.gameObject.active || ui.panelGameOver.active || ui.btnPause.active);
        Assert.True(gameplayUI.lvlComplete && ui.panellvlComplete.active);
        Assert.Equal(1, Ads);
    }

    [Fact]
    public void LevelCompleteButtonAddsFortyCoins()
    {
        gameplayUI ui = Gameplay();
        // Each press adds 40 coins to the saved total: 0, then 40, then 80.
        ui.btnControl("lvlComplete");
        Assert.Equal(40, PlayerPrefs.GetInt("coins"));
        ui.btnControl("lvlComplete");
        Frame(ui);
        Assert.Equal(80, PlayerPrefs.GetInt("coins"));
        Assert.Equal(new Vector3(0, 0, 0), Velocity(ui));
        Assert.True(ui.panellvlComplete.active);
    }

    [Fact]
    public void NextLevelSavesTheLevelAfterAndLoadsGameplay()
    {
        // Level 2 becomes 3; with three levels, index 0 is then expected to be the one shown.
        PlayerPrefs.SetInt("level", 2);
        Script<MenuNavigator>().btncontol("nextlvl");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(new[] { "gameplay" }, loads);
        levelManager manager = LevelScene();
        Assert.Equal(new[] { true, false, false }, manager.levels.Select(g => g.active));
    }

    [Fact]
    public void RotationSpeedGrowsWithPlayTime()
    {
        rotate spin = Script<rotate>();
        // From rspeed 0, two frames of 0.25 s are expected to give 10.5.
        spin.rspeed = 0;
        Send("Start", spin);
        Time.deltaTime = 0.25f;
        Send("Update", spin);
        Send("Update", spin);
        Assert.Equal(10.5f, spin.rspeed);
    }

    [Fact]
    public void AdsShowOnlyAfterLoadingThroughTheConfiguredNetworks()
    {
        // ShowAds does nothing before LoadAds; LoadAds twice and one ShowAds log one ad.
        Monotization.ShowAds();
        Assert.Equal(0, Ads);
        Monotization.LoadAds();
        Monotization.LoadAds();
        Monotization.ShowAds();
        Assert.Equal(1, Ads);
        List<NetworkType> networks = AdsConfig.NetWorks();
        // Clearing the returned list must leave the next call's list whole, with all four networks
        // in order.
        networks.Clear();
        Assert.Equal(new[] { NetworkType.UnityAd, NetworkType.Airpush, NetworkType.ChartBoost, NetworkType.StartaApp }, AdsConfig.NetWorks());
    }
}
