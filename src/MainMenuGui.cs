/*
 * Runs the main menu panel. Start builds the hidden logo, picks the video button and logo sprite,
 * subscribes to the more-games panel events and starts an interstitial timer that Update restarts
 * on clicks. OnOpened runs each time the panel opens: it starts polling coroutines, preloads ads
 * and triggers cloud-save syncing. Network-bound button handlers show WaitingBlocker, ask
 * InternetChecker, then hide it and either call the platform service or show the no-connection
 * dialog. moreGamesActive, set by the more-games show and hide handlers, blocks the exit button.
 */
using ZalderexMoreGames;
using SmartLocalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MainMenuGui : MenuPanel
{
    public DifficutlySelectGui difficultySelectGui;
    public GameObject mainMenuLogoPrefab;
    public Transform logoSpawner;
    public Text dailyPercentText;
    public Text dailyCountdownText;
    public Text timeText;
    public CanvasGroup dailyChallangeButton;
    public Image dailyChallangeColor;
    public Subbuttons subbuttons;
    public GameObject achievementsButtonObject;
    public MenuPanel levelSelectPanel;
    public BackButtonController backButton;
    public Animator offerWallButtonAnimator;
    public CloudSaveIndicator cloudSaveIndicator;
    public LevelSelectGui levelSelectGui;
    public MenuPanel shopPanel;
    public Text coinText;
    public GameObject playButton;
    public DropletController dailyChallengeDroplet;
    public GameObject videoButton;
    public GameObject Logo;
    public Sprite logo_1;
    public Sprite logo_2;


    public GameObject notice;
    public GameObject noticeImage;
    public GameObject noticeButton;

    public GameObject giftButton;
    public MenuPanel giftPanel;
    public MenuPanel giftPanel_1;
    public MenuPanel giftPanel_2;

    private GameObject mainMenuLogo;
    /// <summary>
    /// True from OnShowMoreGames until half a second after OnHideMoreGames; while it is set,
    /// ButtonExitPressed does nothing.
    /// </summary>
    private bool moreGamesActive;
    /// <summary>
    /// Set on quit so that OnDestroy skips unsubscribing from MoreGamesPanelController during
    /// shutdown.
    /// </summary>
    private bool applicationQuit;

    private void Start()
    {
        // 主菜单logo
        mainMenuLogo = Instantiate(mainMenuLogoPrefab);
        mainMenuLogo.transform.SetParent(logoSpawner);
        mainMenuLogo.transform.localScale = Vector3.one;
        mainMenuLogo.transform.localPosition = Vector3.zero;
        // Kept inactive until SpawnLogoAfter turns it on 0.1 seconds later.
        mainMenuLogo.SetActive(false);
        // 激励视频按钮
        if(Plugin_Miririo.adLock == "1"){
            videoButton.SetActive(true);
        }
        else{
            videoButton.SetActive(false);
        }
        // 判断是否为某些渠道，以选择logo
        if(ChanceAdManager.Instance.IsChina()){
            Logo.GetComponent<Image>().sprite = logo_2;
        }
        else{
            Logo.GetComponent<Image>().sprite = logo_1;
        }

        StartCoroutine(SpawnLogoAfter(0.1f));
        initiallySelected = new GameObject[] {playButton};
        EventSystem.current.SetSelectedGameObject(playButton);

        MoreGamesPanelController.Instance.showPanelEvent += OnShowMoreGames;
        MoreGamesPanelController.Instance.hidePanelEvent += OnHideMoreGames;

        StartCoroutine(LoadImage());


        // Shows an interstitial every 15 seconds, the first one 15 seconds after Start; Update
        // replaces this schedule on the first mouse press.
        InvokeRepeating("WaitAd", 15f, 15f);
        // One-time grant guarded by a PlayerPrefs flag: free checkpoints are enabled on the first
        // run that finds the flag unset, then the flag is stored as 1 so later starts skip it.
        if(PlayerPrefs.GetInt("SetFreeCheckpoints") != 1)
        {
            SaveManager.Instance.SetFreeCheckpoints(true);
            PlayerPrefs.SetInt("SetFreeCheckpoints" , 1);
        }
    }

    private IEnumerator LoadImage()
    {

        double startTime = Time.time;
        //发送请求  
        WWW www = new WWW("https://cdn.example/giveitup1/notices/newYearNotice.png");
        yield return www;

        // On success the downloaded texture becomes the notice sprite, covering the whole texture
        // with a centered pivot. On error the existing sprite stays, and the request is disposed
        // either way.
        if(www != null && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            noticeImage.transform.GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            startTime = Time.time - startTime;
            Debug.Log("WWW加载用时:" + startTime);
        }
        www.Dispose();

    }

    public void WaitAd()
    {
        AdvertManager.Instance.ShowInterstitial();
    }

    private void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Debug.Log("取消调用插屏广告，重新计时");
            // CancelInvoke drops every pending Invoke on this component, including the repeating
            // WaitAd. The new Invoke is one-shot, so after any click an interstitial only comes 15
            // seconds after the latest click.
            CancelInvoke();
            Invoke("WaitAd", 15f);
        }

        // The coin text is rewritten every frame, so it follows any change SaveManager makes.
        coinText.text = SaveManager.Instance.GetTotalCollectedCoins().ToString();
    }

    private void OnDestroy()
    {
        if(!applicationQuit && MoreGamesPanelController.Instance != null)
        {
            MoreGamesPanelController.Instance.showPanelEvent -= OnShowMoreGames;
            MoreGamesPanelController.Instance.hidePanelEvent -= OnHideMoreGames;
        }
    }

    private void OnApplicationQuit()
    {
        applicationQuit = true;
    }

    /// <summary>
    /// Asks AdvertManager every 5 seconds for as long as the coroutine runs. The callback shows a
    /// coin popup with the reported amount, and its single OK button, index 0, closes it.
    /// </summary>
    private IEnumerator CheckForCompletedOffers()
    {
        while(true)
        {
            AdvertManager.Instance.RefreshCoinRewards((coins) => 
            {
                string message = string.Format(LanguageManager.Instance.GetTextValue("Popup.OfferWallCoinsReceived.Message"), coins);
                string okButton = LanguageManager.Instance.GetTextValue("Popup.Generic.Ok");
                MenuController.Instance.MenuSystem.ShowPopupMessage(MessagePopup.IconType.Coins, message, 1, new Color[] {Color.green}, new string[] {okButton}, (button) => 
                {
                    if(button == 0) MenuController.Instance.MenuSystem.popupLayer.CloseCurrent();
                });
            });

            yield return new WaitForSeconds(5);
        }
    }

    public override void RefreshCoins()
    {
        coinText.text = SaveManager.Instance.GetTotalCollectedCoins().ToString();
    }

    private void RequestItemPricesForResults()
    {
        // The price is cached in a static field, so the store is only asked while no price has
        // arrived yet.
        if(ResultsGui.productPrice != null)
            return;

        string[] products = new string[] { Products.FreeCheckpoints.ToString() };

        PluginManager.Instance.Microtransactions.RequestProductData(products, (productResult) => 
        {
            Logger.Log("StoreGUI: Prices arrived, success: " + productResult.success);
            if(productResult.success)
            {
                // Only one product is requested, so at most one price is expected; if more
                // arrived, the last one would win.
                foreach(ProductData product in productResult.result)
                {
                    ResultsGui.productPrice = product.FormattedPrice;
                }
            }
        });
    }

    public override void OnOpened(Hashtable data)
    {
        base.OnOpened(data);
        RequestItemPricesForResults();
        // Each opening starts these coroutines again; they loop forever and stop only when the
        // component is disabled or destroyed.
        StartCoroutine(CountDownCoroutine());
        StartCoroutine(TimeTextCoroutine());
        StartCoroutine(CheckForCompletedOffers());
        SetupGooglePlayButton();
        SetupDailyChallengeButton();

        // A pending buDanId is passed to BuDan_1 once, then cleared so the next opening does not
        // repeat the call.
        if(Plugin_Miririo.buDanId != string.Empty)
        {
            Plugin_Miririo.Instance.BuDan_1(Plugin_Miririo.buDanId);
            Plugin_Miririo.buDanId = string.Empty;
        }

        // Same coin popup as CheckForCompletedOffers, but this one refreshes the coin text before
        // showing it.
        AdvertManager.Instance.RefreshCoinRewards((coins) => 
        {
            coinText.text = SaveManager.Instance.GetTotalCollectedCoins().ToString();
            string message = string.Format(LanguageManager.Instance.GetTextValue("Popup.OfferWallCoinsReceived.Message"), coins);
            string okButton = LanguageManager.Instance.GetTextValue("Popup.Generic.Ok");
            MenuController.Instance.MenuSystem.ShowPopupMessage(MessagePopup.IconType.Coins, message, 1, new Color[] {Color.green}, new string[] {okButton}, (button) =>
            {
                if(button == 0) MenuController.Instance.MenuSystem.popupLayer.CloseCurrent();
            });
        });

        AdvertManager.Instance.LoadRewardVideo(null);
        AdvertManager.Instance.LoadInterstitial();
        AdvertManager.Instance.LoadOfferWall(null);
        coinText.text = SaveManager.Instance.GetTotalCollectedCoins().ToString();

        // The auto-sync prompt appears only when the player is signed in and undecided;
        // CloudSaveSyncronize then syncs only if AutoSync is already On.
        CheckForUndecidedAutoSync();
        CloudSaveSyncronize();
        levelSelectGui.OnOpened(data);

        #region giftButton
        // The gift button stays visible until all three gift flags are 1; ButtonToGift opens the
        // first panel whose flag is not yet set.
        if(PlayerPrefs.GetInt("GIFT") == 1 && PlayerPrefs.GetInt("GIFT_1") == 1 && PlayerPrefs.GetInt("GIFT_2") == 1){
            giftButton.SetActive(false);
        }
        #endregion

    }

    private void SetupGooglePlayButton()
    {
        subbuttons.Reset();
    }

    private void SetupDailyChallengeButton()
    {
        // Daily challenges unlock with the tutorial; before that the button is non-interactive,
        // half transparent and gray, and the droplet is hidden.
        if(SaveManager.Instance.IsTutorialCompleted())
        {
            if(dailyChallengeDroplet != null) dailyChallengeDroplet.gameObject.SetActive(true);
            dailyChallangeButton.interactable = true;
            dailyChallangeButton.alpha = 1f;
            dailyChallangeColor.color = Database.Instance.GetColor(ColorType.ButtonBlue);
        }
        else
        {
            if(dailyChallengeDroplet != null) dailyChallengeDroplet.gameObject.SetActive(false);
            dailyChallangeButton.interactable = false;
            dailyChallangeButton.alpha = 0.5f;
            dailyChallangeColor.color = Database.Instance.GetColor(ColorType.ButtonGray);
        }
    }

    /// <summary>
    /// Shows the notice and stores NewYear = 1 in PlayerPrefs, but only once the tutorial is done.
    /// </summary>
    private void SetupNewYearNotice()
    {
        if(SaveManager.Instance.IsTutorialCompleted())
        {
            notice.SetActive(true);
            PlayerPrefs.SetInt("NewYear",1);
        }
    }

    public void NoticeButtonEvent()
    {
        if(!notice.activeSelf)
        {
            notice.SetActive(true);
        }
    }

    private IEnumerator CountDownCoroutine()
    {
        while(true)
        {
            int percentage = SaveManager.Instance.GetDailyChallengePercentage();
            dailyPercentText.text = percentage.ToString() + "%";
            // Both texts are rewritten every frame rather than once a second.
            dailyCountdownText.text = DailyEventController.Instance.GetNextDayFormattedCountown();
            yield return null;
        }
    }

    private IEnumerator TimeTextCoroutine()
    {
        while(true)
        {
            timeText.text = DailyEventController.Instance.GetNextDayFormattedCountown();
            yield return null;
        }
    }

    private IEnumerator SpawnLogoAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        mainMenuLogo.SetActive(true);
    }

    public void ButtonEditorPressed()
    {
        SceneLoader.LoadLevel((int)Scenes.Editor);
    }

    public void ButtonExitPressed()
    {
        // Exit is ignored while the more-games panel is showing and for half a second after it
        // hides.
        if(moreGamesActive)
            return;
            Plugin_Miririo.Instance.Exit(true);
            Debug.Log("Exit");
    }

    private void ButtonUnlockAllPressed()
    {
    }

    private void ButtonNoAdPressed()
    {
    }

    public void ButtonDailyChallengePressed()
    {
        AnalyticsManager.LogEvent("DailyChallengePressed", null);

        DailyChallengeData dailyChallengeData = DailyEventController.Instance.GetDailyChallengeDataForToday();
        // Difficulty.None means no difficulty has been picked for today's challenge, so the picker
        // opens instead of the level.
        if(dailyChallengeData.difficulty == Difficulty.None)
        {
            SelectDailyChallengeDifficulty();
        }
        else
        {
            BeginDailyChallenge(dailyChallengeData);
        }
    }

    private void SelectDailyChallengeDifficulty()
    {
        MenuSystem.guiLayer.OpenPanel(difficultySelectGui);
    }

    private void BeginDailyChallenge(DailyChallengeData dailyChallengeData)
    {
        // The cover transition, the panel's close animation and the level select close all start
        // together. LoadLevelAfter then starts loading the scene at once and activates it only
        // after the transition and the animation have finished.
        ScreenTransition.Instance.Cover();
        Animator.SetBool(Animator.StringToHash("Open"), false);
        levelSelectGui.OnWillClose();

        StartCoroutine(LoadLevelAfter(dailyChallengeData, ScreenTransition.Instance.transitionTime));
    }

    private IEnumerator LoadLevelAfter(DailyChallengeData dailyChallengeData, float seconds)
    {

        Hashtable data = new Hashtable();
        data["dailyChallenge"] = dailyChallengeData;
        // The scene load starts immediately, but the scene is activated only by ActivateLevel at
        // the end of this coroutine.
        SceneLoader.LoadLevel((int)Scenes.Game, true, data, true);
        yield return new WaitForSeconds(seconds);
        
        Logger.Log("Animator normalized time: " + Animator.GetCurrentAnimatorStateInfo(0).normalizedTime, "ff00ff");
        // The first loop waits while the current state is already past its end, for example
        // normalizedTime 3.2, until a state at or below 1 is current. The second loop then waits
        // until that state passes 1, meaning it has played through once.
        while(Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f)
        {
            yield return null;
        }

        Logger.Log("Animator normalized time: " + Animator.GetCurrentAnimatorStateInfo(0).normalizedTime, "0000ff");
        while(true)
        {
            Logger.Log("Animator normalized time: " + Animator.GetCurrentAnimatorStateInfo(0).normalizedTime, "0000ff");
            if(Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f)
                break;

            yield return null;
        }

        SceneLoader.ActivateLevel();
    }

    private void OnHideMoreGames()
    {
        OnClosedEvent();
        // moreGamesActive is cleared and the back-button listener restored only after a 0.5 second
        // delay.
        StartCoroutine(HideMoreGames());
        ButtonController.onClickEvent(false);
    }

    private IEnumerator HideMoreGames()
    {
        yield return new WaitForSeconds(0.5f);
        moreGamesActive = false;
        InputController.Instance.AddInputListener(backButton);
    }

    private void OnShowMoreGames()
    {
        // The back button stops receiving input while the more-games panel is up; HideMoreGames
        // adds it back.
        InputController.Instance.RemoveInputListener(backButton);
        WaitingBlocker.Instance.HideWaitingBlocker();
        ButtonController.onClickEvent(false);
        moreGamesActive = true;
    }

    public void ButtonPlayPressed()
    {
        // On Android the level select always opens; on other platforms an unfinished tutorial
        // sends the player into the tutorial scene after the cover transition.
        if(SaveManager.Instance.IsTutorialCompleted() ||  PlatformChecker.PlatformType == PlatformTypes.Android)
        {
            ButtonOpenScreen(levelSelectPanel);
        }
        else
        {
            ScreenTransition.Instance.Cover();
            StartCoroutine(LoadTutorialAfter(ScreenTransition.Instance.transitionTime));
        }

        AnalyticsManager.LogEvent("PlayPressed", null);
    }

    public void ButtonToGift()
    {
        if(PlayerPrefs.GetInt("GIFT") != 1)
        {
            ButtonOpenScreen(giftPanel); 
        }
        else if(PlayerPrefs.GetInt("GIFT_1") != 1)
        {
            ButtonOpenScreen(giftPanel_1);
        }
        else if(PlayerPrefs.GetInt("GIFT_2") != 1)
        {
            ButtonOpenScreen(giftPanel_2);
        }
    }

    public void MoreGamesButton()
    {
        WaitingBlocker.Instance.ShowWaitingBlocker();
        InternetChecker.Instance.IsConnected((connected) => 
        {
            WaitingBlocker.Instance.HideWaitingBlocker();
            if(connected)
            {
                // On TestIGL the store page opens in the browser instead. The show and hide
                // handlers are called around that call so the back-button listener and
                // moreGamesActive end up as they do after the panel closes.
                if(PlatformChecker.ValidPlatform(PlatformTypes.TestIGL))
                {
                    OnShowMoreGames();
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Zalderex+Games+Ltd.");
                    OnHideMoreGames();
                }
                else
                {
                    MoreGamesPanelController.Instance.Show();
                }
                AnalyticsManager.LogEvent("moreGamesPressed", null);
            }
            else
            {
                MenuSystem.ShowNoConnectionDialog();
                AnalyticsManager.LogEvent("NoInternetConnection", null);
            }
        });
    }

    public void ButtonGooglePlayPressed()
    {
        GooglePlayPressed();
    }

    private void GooglePlayPressed()
    {
        Logger.Log("Google Play Button pressed");

        
            // Signed out: check the network, log in, then either ask about auto-sync or sync right
            // away. The blocker stays up until the login result arrives.
            if(!PluginManager.Instance.GamePlatform.IsSignedIn())
            {
                WaitingBlocker.Instance.ShowWaitingBlocker();
                InternetChecker.Instance.IsConnected((connected) => 
                {
                    if(connected)
                    {
                        Logger.Log("Google Play Login");
                        PluginManager.Instance.GamePlatform.Login((result) => 
                        {
                            Logger.Log("Google Play Result: " + result.success + " -> " + result.error);
                            WaitingBlocker.Instance.HideWaitingBlocker();

                            if(SaveManager.Instance.AutoSync == CloudSaveAutoSync.Undecided)
                            {
                                CheckForUndecidedAutoSync();
                            }
                            else
                            {
                                CloudSaveSyncronize();
                            }
                        });
                    }
                    else
                    {
                        WaitingBlocker.Instance.HideWaitingBlocker();
                        MenuSystem.ShowNoConnectionDialog();
                        AnalyticsManager.LogEvent("NoInternetConnection", null);
                    }
                });
            }
            else
            {
                // Signed in: the button toggles the sub-buttons, and the offer-wall button moves
                // the opposite way, hiding while they are open.
                subbuttons.Toggle();
                if(subbuttons.IsOpened)
                {
                    AnimationOfferWallHide();
                }
                else
                {
                    AnimationOfferWallOpen();
                }
                EventSystem.current.SetSelectedGameObject(achievementsButtonObject);
            }
    }


    
    public void ButtonAchievementsPressed()
    {
        subbuttons.Close();
        EventSystem.current.SetSelectedGameObject(achievementsButtonObject);
        WaitingBlocker.Instance.ShowWaitingBlocker();
        InternetChecker.Instance.IsConnected((connected) => 
        {
            WaitingBlocker.Instance.HideWaitingBlocker();
            if(connected)
            {
                PluginManager.Instance.GamePlatform.ShowAllAchievements();
                AnalyticsManager.LogEvent("AchievementsPressed", null);
            }
            else
            {
                MenuSystem.ShowNoConnectionDialog();
                AnalyticsManager.LogEvent("NoInternetConnection", null);
            }
        });
    }

    public override void OnWillClose()
    {
        base.OnWillClose();
        levelSelectGui.OnWillClose();
        
        Debug.Log("取消调用插屏广告");
        // Stops the interstitial timer when the panel closes; it restarts only on the next mouse
        // press that Update sees.
        CancelInvoke();
    }
    public void ButtonLeaderboardPressed()
    {
        subbuttons.Close();
        EventSystem.current.SetSelectedGameObject(achievementsButtonObject);
        WaitingBlocker.Instance.ShowWaitingBlocker();
        InternetChecker.Instance.IsConnected((connected) => 
        {
            WaitingBlocker.Instance.HideWaitingBlocker();
            if(connected)
            {
                PluginManager.Instance.GamePlatform.ShowAllLeaderboards(LeaderboardData.TimeScope.AllTime);
                AnalyticsManager.LogEvent("LeaderboardsPressed", null);
            }
            else
            {
                MenuSystem.ShowNoConnectionDialog();
                AnalyticsManager.LogEvent("NoInternetConnection", null);
            }
        });
    }

    public void ButtonLogoutPressed()
    {
        subbuttons.Close();
        EventSystem.current.SetSelectedGameObject(achievementsButtonObject);
        PluginManager.Instance.GamePlatform.Logout();
        // Syncs only if AutoSync is On; otherwise the cloud indicator shows its error state.
        CloudSaveSyncronize();
    }

    public void ButtonOfferWall()
    {
        Debug.Log("ButtonOfferWall");
        WaitingBlocker.Instance.ShowWaitingBlocker();
        InternetChecker.Instance.IsConnected((connected) => 
        {
            WaitingBlocker.Instance.HideWaitingBlocker();
            if(connected)
            {
                AdvertManager.Instance.LaunchOfferWall("coin");
                AnalyticsManager.LogEvent("OfferWallButtonPressed", null);
            }
            else
            {
                MenuSystem.ShowNoConnectionDialog();
                AnalyticsManager.LogEvent("NoInternetConnection", null);
            }
        });
    }

    public void AnimationOfferWallOpen()
    {
        offerWallButtonAnimator.SetBool("Open", true);
    }
    
    public void AnimationOfferWallHide()
    {
        offerWallButtonAnimator.SetBool("Open", false);
    }

    private IEnumerator LoadTutorialAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // Waits for the cover transition, then loads the current tutorial section; for example,
        // section 3 gives the resource name tutorial3.
        int sectionNumber = SaveManager.Instance.GetCurrentTutorialSection(ConfigDatabase.Instance.tutorialConfig.firstTutorial, ConfigDatabase.Instance.tutorialConfig.lastTutorial);

        TutorialData tutorialData = new TutorialData();
        tutorialData.levelResource = "tutorial" + sectionNumber;
        tutorialData.sectionNumber = sectionNumber;

        Hashtable levelData = new Hashtable();
        levelData.Add("tutorialData", tutorialData);
        SceneLoader.LoadLevel((int)Scenes.Game, levelData);
    }

    private void CheckForUndecidedAutoSync()
    {
        if(PluginManager.Instance.GamePlatform.IsSignedIn() && SaveManager.Instance.AutoSync == CloudSaveAutoSync.Undecided)
        {
            string message = LanguageManager.Instance.GetTextValue("Popup.AutoSync.Message");
            string yesButton = LanguageManager.Instance.GetTextValue("Popup.Generic.Yes");
            string noButton = LanguageManager.Instance.GetTextValue("Popup.Generic.No");
            // Both buttons close the popup. Index 0 (Yes) turns auto-sync on and syncs behind the
            // blocker; any other index turns it off.
            MenuSystem.ShowPopupMessage(MessagePopup.IconType.Info, message, 2, new Color[] {Color.green, Color.white}, new string[] {yesButton, noButton}, (button) =>
            {
                MenuController.Instance.MenuSystem.popupLayer.CloseCurrent();
                if(button == 0)
                {
                    SaveManager.Instance.AutoSync = CloudSaveAutoSync.On;
                    CloudSaveSyncronize(true);
                }
                else
                {
                    SaveManager.Instance.AutoSync = CloudSaveAutoSync.Off;
                }
            });
        }
    }

    private void CloudSaveSyncronize(bool blocker = false)
    {
        if(SaveManager.Instance.AutoSync == CloudSaveAutoSync.On)
        {
            cloudSaveIndicator.IndicateProgress();

            if(blocker)
                WaitingBlocker.Instance.ShowWaitingBlocker();

            SaveManager.Instance.Syncronize((success) => 
            {
                // The callback can arrive after this menu is destroyed; Unity's destroyed-object
                // null check then keeps it from touching the UI.
                if(cloudSaveIndicator == null)
                    return;

                if(success)
                {
                    cloudSaveIndicator.IndicateSuccess();
                }
                else
                {
                    cloudSaveIndicator.IndicateError();
                }
                
                // Only a blocking sync, such as the one after the auto-sync prompt, refreshes the
                // level select and writes the synced coin total into every CoinDisplay in the
                // scene.
                if(blocker)
                {
                    WaitingBlocker.Instance.HideWaitingBlocker();
                    levelSelectGui.SelectLastUnlocked();
                    levelSelectGui.RefreshSelf();
                    CoinDisplay[] allCoinDisplays = GameObject.FindObjectsOfType<CoinDisplay>();

                    int totalCoins = SaveManager.Instance.GetTotalCollectedCoins();

                    for(int i = 0; i < allCoinDisplays.Length; i++)
                        allCoinDisplays[i].SetText(totalCoins.ToString());
                }

                if(dailyChallangeButton != null)
                    SetupDailyChallengeButton();
            });   
        }
        else
        {
            // With auto-sync off or undecided, the indicator shows the error state and no sync
            // runs.
            cloudSaveIndicator.IndicateError();
        }
    }

    private IEnumerator CheckForSupportedCloudSave()
    {
        // Check for Cloud Save support and tell the user how to install it if it's not supported
        yield return new WaitForSeconds(1.2f);
        Logger.Log("CheckForSupportedCloudSave");
        if(PlatformChecker.PlatformType == PlatformTypes.iOS && !PluginManager.Instance.CloudSave.IsCloudSaveSupported())
        {
            string message = LanguageManager.Instance.GetTextValue("Popup.EnableiCloud.Message");
            string okButton = LanguageManager.Instance.GetTextValue("Popup.Generic.Ok");
            MenuSystem.ShowPopupMessage(MessagePopup.IconType.Info, message, 1, new Color[] {Color.green}, new string[] {okButton}, (index) => 
            {
                MenuController.Instance.MenuSystem.popupLayer.CloseCurrent();
            });
        }
    } 
}
