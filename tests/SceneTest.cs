using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, as the start program builds it, and an empty save.
public class SceneTest
{
    protected StringWriter log = new StringWriter();

    public SceneTest()
    {
        EngineDriver.Clear();
        PlayerPrefs.DeleteAll();
        PluginManager.Instance = new PluginManager();
        AdvertManager.Instance = new AdvertManager();
        ChanceAdManager.Instance = new ChanceAdManager();
        Plugin_Miririo.adLock = "0";
        Plugin_Miririo.buDanId = string.Empty;
        ResultsGui.productPrice = null;
        Console.SetOut(log);
    }

    protected static MainMenuGui Menu
    {
        get { return MenuScene.menu; }
    }

    protected static MessagePopup Popup
    {
        get { return MenuController.Instance.MenuSystem.messagePopup; }
    }

    protected static void Start(bool connected = true)
    {
        Application.internetReachability = connected ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        MenuScene.Build();
        EngineDriver.Frame();
    }

    protected static void Do(params string[] lines)
    {
        foreach(string line in lines)
            MenuScene.Command(line);
    }

    protected static int ActiveScene()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    protected static string Shown()
    {
        return EngineDriver.Dump();
    }
}
