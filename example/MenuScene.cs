// Not Unity: the engine host's part. Builds the main menu scene in code and delivers typed input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalderexMoreGames;

public static class MenuScene
{
    public static MainMenuGui menu;
    public static GameObject secretArea;

    public static void Main()
    {
        Build();
        EngineDriver.Frame();
        string line;
        while(!EngineDriver.quit && (line = Console.ReadLine()) != null)
        {
            try { Command(line); }
            catch(Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
        if(!EngineDriver.quit) Application.Quit();
    }

    private static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if(parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    private static Button MakeButton(string name, GameObject parent)
    {
        Button button = Add<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    public static void Build()
    {
        GameObject managers = Make("Managers", null);
        foreach(Type type in new Type[] {typeof(SaveManager), typeof(Database), typeof(ConfigDatabase), typeof(DailyEventController), typeof(InputController), typeof(InternetChecker), typeof(EventSystem)})
            managers.AddComponent(type);
        managers.AddComponent<WaitingBlocker>().blocker = Make("WaitingBlocker", managers, false);
        Add<ScreenTransition>("ScreenTransition", null);
        Add<MoreGamesPanelController>("MoreGamesPanel", null).gameObject.SetActive(false);

        // Awake and OnEnable once every field is set, as when Unity loads a scene.
        GameObject canvas = Make("Canvas", null, false);
        MenuSystem system = canvas.AddComponent<MenuController>().MenuSystem;
        menu = Add<MainMenuGui>("MainMenu", canvas);
        GameObject m = menu.gameObject;
        system.firstScreen = menu;
        MessagePopup popup = system.messagePopup = Add<MessagePopup>("MessagePopup", canvas, false);
        popup.icon = Add<Image>("Icon", popup.gameObject);
        popup.messageText = Add<Text>("Message", popup.gameObject);
        popup.buttons = new Button[] {MakeButton("Button0", popup.gameObject), MakeButton("Button1", popup.gameObject)};
        popup.buttonTexts = popup.buttons.Select(b => Add<Text>("Text", b.gameObject)).ToArray();

        menu.difficultySelectGui = Add<DifficutlySelectGui>("DifficultySelect", canvas, false);
        LevelSelectGui levelSelect = menu.levelSelectGui = Add<LevelSelectGui>("LevelSelect", canvas, false);
        levelSelect.levelButtons = Enumerable.Range(1, 5).Select(i => MakeButton("Level" + i, levelSelect.gameObject)).ToArray();
        menu.levelSelectPanel = levelSelect;
        menu.shopPanel = Add<MenuPanel>("Shop", canvas, false);
        menu.giftPanel = Add<MenuPanel>("Gift", canvas, false);
        menu.giftPanel_1 = Add<MenuPanel>("Gift_1", canvas, false);
        menu.giftPanel_2 = Add<MenuPanel>("Gift_2", canvas, false);
        menu.mainMenuLogoPrefab = Make("LogoPrefab", null, false);
        menu.mainMenuLogoPrefab.AddComponent<Image>();

        menu.logoSpawner = Make("LogoSpawner", m).transform;
        menu.Logo = Add<Image>("Logo", m).gameObject;
        menu.logo_1 = Resources.Load<Sprite>("logo_1");
        menu.logo_2 = Resources.Load<Sprite>("logo_2");
        menu.coinText = Add<Text>("Coins", m);
        Add<CoinDisplay>("CoinDisplay", m);
        menu.playButton = MakeButton("PlayButton", m).gameObject;
        GameObject daily = Make("DailyChallengeButton", m);
        menu.dailyChallangeButton = daily.AddComponent<CanvasGroup>();
        menu.dailyChallangeColor = daily.AddComponent<Image>();
        menu.dailyChallengeDroplet = Add<DropletController>("Droplet", daily);
        menu.dailyPercentText = Add<Text>("DailyPercent", m);
        menu.dailyCountdownText = Add<Text>("DailyCountdown", m);
        menu.timeText = Add<Text>("Time", m);
        menu.videoButton = MakeButton("VideoButton", m).gameObject;
        menu.giftButton = MakeButton("GiftButton", m).gameObject;
        menu.noticeButton = MakeButton("NoticeButton", m).gameObject;
        menu.notice = Make("Notice", m, false);
        menu.noticeImage = Add<Image>("NoticeImage", menu.notice).gameObject;
        menu.noticeImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("notice");
        menu.offerWallButtonAnimator = MakeButton("OfferWallButton", m).gameObject.AddComponent<Animator>();
        Subbuttons subbuttons = menu.subbuttons = Add<Subbuttons>("GooglePlaySubbuttons", m);
        subbuttons.animator = subbuttons.gameObject.AddComponent<Animator>();
        subbuttons.objectsToHide = new string[] {"Achievements", "Leaderboard", "Logout"}.Select(s => MakeButton(s + "Button", subbuttons.gameObject)).ToArray();
        menu.achievementsButtonObject = subbuttons.objectsToHide[0].gameObject;
        CloudSaveIndicator indicator = menu.cloudSaveIndicator = Add<CloudSaveIndicator>("CloudSaveIndicator", m);
        indicator.progress = Make("SyncProgress", indicator.gameObject, false);
        indicator.success = Make("SyncSuccess", indicator.gameObject, false);
        indicator.error = Make("SyncError", indicator.gameObject, false);
        menu.backButton = Add<BackButtonController>("BackButton", m);
        menu.backButton.onBack.AddListener(menu.ButtonExitPressed);

        Add<CharacterButton>("CharacterPreview", m);
        MakeButton("RemoveAdsButton", m).gameObject.AddComponent<DisableIfPurchased>().product = "RemoveAds";
        MakeButton("UnlockAllButton", m).gameObject.AddComponent<DisableIfPurchased>().product = "UnlockAll";
        secretArea = Add<SuperSecret>("SecretTapArea", m).gameObject;
        Add<Text>("CharacterName", m).gameObject.AddComponent<CharacterTextSwitchToChineese>().china = Add<Image>("NameImage", m);
        canvas.SetActive(true);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if(words.Length == 0) return;
        switch(words[0])
        {
            case "tap":
                EngineDriver.PointerDown(secretArea);
                EngineDriver.MousePress();
                EngineDriver.Run(words[1] == "long" ? 0.48f : 0.08f);
                EngineDriver.PointerUp(secretArea);
                break;
            case "back": EngineDriver.KeyPress(KeyCode.Escape); break;
            case "focus": EngineDriver.Focus(true); break;
            case "wait": EngineDriver.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); return;
            case "show": Console.Write(EngineDriver.Dump()); return;
            case "quit": Application.Quit(); return;
            default: Call(words[0], words.Length > 1 ? int.Parse(words[1]) : 0); break;
        }
        EngineDriver.Run(1f);
    }

    // As a Unity button's OnClick: the public method on the first active component that has it.
    private static void Call(string name, int argument)
    {
        foreach(MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled))
        {
            MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            if(method != null)
            {
                Type type = method.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
                object[] args = type == null ? null : new object[] {type.IsEnum ? Enum.ToObject(type, argument) : Convert.ChangeType(argument, type)};
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }
        Console.WriteLine("No active component has " + name);
    }
}
