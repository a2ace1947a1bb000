/*
 * Base for the menu tests: its constructor resets the engine, PlayerPrefs, the managers and the ad
 * lock and captures console output. Its helpers build the scene with a chosen connectivity and
 * feed it text commands or taps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    protected StringWriter log = new StringWriter();
    protected static MainMenuGui Menu { get { return MenuScene.menu; } }
    protected static MessagePopup Popup { get { return MenuController.Instance.MenuSystem.messagePopup; } }

    public SceneTest()
    {
        EngineDriver.Clear();
        PlayerPrefs.DeleteAll();
        PluginManager.Instance = new PluginManager();
        AdvertManager.Instance = new AdvertManager();
        ChanceAdManager.Instance = new ChanceAdManager();
        Plugin_Miririo.adLock = "0";
        // Debug.Log in the stubs writes through Console, so log gathers that output for tests that
        // search it.
        Console.SetOut(log);
    }

    protected static void Start(bool connected = true)
    {
        Application.internetReachability = connected ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        MenuScene.Build();
        EngineDriver.Frame();
    }

    protected static void Do(params string[] lines)
    {
        foreach(string line in lines) MenuScene.Command(line);
    }

    protected static void Tap(string taps)
    {
        foreach(char tap in taps) Do(tap == 'L' ? "tap long" : "tap short");
    }
}
