// Not Unity: the engine host's part. Builds the main menu scene in code, as the Unity scene holds it,
// and delivers the player's typed input, one command a line, each followed by the frames it takes.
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
        string line;
        while(!EngineDriver.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch(Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
        if(!EngineDriver.quit)
            Application.Quit();
    }

    private static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if(parent != null)
            go.transform.SetParent(parent.transform);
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

    private static void PurchaseButton(string product, GameObject parent)
    {
        GameObject button = MakeButton(product + "Button", parent).gameObject;
        button.SetActive(false);
        button.AddComponent<DisableIfPurchased>().product = product;
        button.SetActive(true);
    }

    public static void Build()
    {
        GameObject managers = Make("Managers", null);
        managers.AddComponent<SaveManager>();
        managers.AddComponent<Database>();
        managers.AddComponent<ConfigDatabase>();
        managers.AddComponent<DailyEventController>();
        managers.AddComponent<InputController>();
        managers.AddComponent<InternetChecker>();
        managers.AddComponent<EventSystem>();
        managers.AddComponent<WaitingBlocker>().blocker = Make("WaitingBlocker", managers, false);
        Add<ScreenTransition>("ScreenTransition", null);
        Add<MoreGamesPanelController>("MoreGamesPanel", null).gameObject.SetActive(false);

        GameObject canvas = Make("Canvas", null);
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
        menu.levelSelectGui = Add<LevelSelectGui>("LevelSelect", canvas, false);
        menu.levelSelectGui.levelButtons = Enumerable.Range(1, 5).Select(i => MakeButton("Level" + i, menu.levelSelectGui.gameObject)).ToArray();
        menu.levelSelectPanel = menu.levelSelectGui;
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
        menu.dailyChallangeButton = Add<CanvasGroup>("DailyChallengeButton", m);
        menu.dailyChallangeColor = menu.dailyChallangeButton.gameObject.AddComponent<Image>();
        menu.dailyChallengeDroplet = Add<DropletController>("Droplet", menu.dailyChallangeButton.gameObject);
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
        menu.subbuttons = Add<Subbuttons>("GooglePlaySubbuttons", m);
        menu.subbuttons.animator = menu.subbuttons.gameObject.AddComponent<Animator>();
        menu.subbuttons.objectsToHide = new string[] {"Achievements", "Leaderboard", "Logout"}.Select(s => MakeButton(s + "Button", menu.subbuttons.gameObject)).ToArray();
        menu.achievementsButtonObject = menu.subbuttons.objectsToHide[0].gameObject;
        menu.cloudSaveIndicator = Add<CloudSaveIndicator>("CloudSaveIndicator", m);
        menu.cloudSaveIndicator.progress = Make("SyncProgress", menu.cloudSaveIndicator.gameObject, false);
        menu.cloudSaveIndicator.success = Make("SyncSuccess", menu.cloudSaveIndicator.gameObject, false);
        menu.cloudSaveIndicator.error = Make("SyncError", menu.cloudSaveIndicator.gameObject, false);
        menu.backButton = Add<BackButtonController>("BackButton", m);
        menu.backButton.onBack.AddListener(menu.ButtonExitPressed);

        Add<CharacterButton>("CharacterPreview", m);
        PurchaseButton("RemoveAds", m);
        PurchaseButton("UnlockAll", m);
        secretArea = Add<SuperSecret>("SecretTapArea", m).gameObject;
        Add<Text>("CharacterName", m).gameObject.AddComponent<CharacterTextSwitchToChineese>().china = Add<Image>("NameImage", m);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if(words.Length == 0)
            return;
        switch(words[0])
        {
            case "tap":
                EngineDriver.PointerDown(secretArea);
                EngineDriver.MousePress();
                EngineDriver.Run(words[1] == "long" ? 0.48f : 0.08f);
                EngineDriver.PointerUp(secretArea);
                break;
            case "back":
                EngineDriver.KeyPress(KeyCode.Escape);
                break;
            case "focus":
                EngineDriver.Focus(true);
                break;
            case "wait":
                EngineDriver.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "show":
                Console.Write(EngineDriver.Dump());
                return;
            case "quit":
                Application.Quit();
                return;
            default:
                Call(words[0], words.Length > 1 ? int.Parse(words[1]) : 0);
                break;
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
