using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class JobTests : SceneTest
{
    [Fact]
    public void MenuStartUpShowsLogoVideoButtonAndGrantsCheckpointsOnce()
    {
        Plugin_Miririo.adLock = "1";
        ChanceAdManager.Instance.china = true;
        Start();
        Assert.DoesNotContain("LogoPrefab(Clone)", Shown());
        Do("wait 0.1");
        Assert.Contains("LogoPrefab(Clone)", Shown());
        Assert.True(Menu.videoButton.activeSelf);
        Assert.Equal("logo_2", Menu.Logo.GetComponent<Image>().sprite.name);
        Assert.Equal(Menu.playButton, EventSystem.current.currentSelectedGameObject);
        Assert.Equal("notice", Menu.noticeImage.GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeCheckpoints"));
    }

    [Fact]
    public void MenuOpenFillsTextsShowsOfferCoinsAndHidesClaimedGifts()
    {
        PlayerPrefs.SetInt("Coins", 7);
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        PlayerPrefs.SetInt("GIFT", 1);
        PlayerPrefs.SetInt("GIFT_1", 1);
        PlayerPrefs.SetInt("GIFT_2", 1);
        Plugin_Miririo.buDanId = "order1";
        AdvertManager.Instance.offerWallCoins = 50;
        Start();
        Assert.Equal("7", Menu.coinText.text);
        Assert.Matches("^[0-2][0-9]:[0-5][0-9]:[0-5][0-9]$", Menu.dailyCountdownText.text);
        Assert.Equal("0%", Menu.dailyPercentText.text);
        Assert.True(Menu.dailyChallangeButton.interactable);
        Assert.Equal(Database.Instance.GetColor(ColorType.ButtonBlue), Menu.dailyChallangeColor.color);
        Assert.Equal(string.Empty, Plugin_Miririo.buDanId);
        Assert.Contains("order order1", log.ToString());
        Assert.Equal("You received 50 coins!", Popup.messageText.text);
        Do("ButtonPopupPressed 0");
        Assert.False(Popup.gameObject.activeSelf);
        Assert.True(Menu.cloudSaveIndicator.error.activeSelf);
        Assert.False(Menu.giftButton.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheTutorialSectionBeforeTheTutorialIsCompleted()
    {
        Start();
        Do("ButtonPlayPressed");
        Assert.Equal(4, ActiveScene());
        Assert.Equal("tutorial1", ((TutorialData)SceneLoader.levelData["tutorialData"]).levelResource);
    }

    [Fact]
    public void DailyChallengeAsksTheDifficultyThenLoadsAfterTheCloseAnimation()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        Start();
        Do("ButtonDailyChallengePressed");
        Assert.True(Menu.difficultySelectGui.gameObject.activeSelf);
        Do("ButtonDifficultyPressed 2", "ButtonDailyChallengePressed");
        Assert.Equal(0, ActiveScene());
        Do("wait 0.1");
        Assert.Equal(4, ActiveScene());
        Assert.Equal(Difficulty.Normal, ((DailyChallengeData)SceneLoader.levelData["dailyChallenge"]).difficulty);
    }

    [Fact]
    public void GiftOpensTheFirstUnclaimedPanel()
    {
        PlayerPrefs.SetInt("GIFT", 1);
        Start();
        Do("ButtonToGift");
        Assert.True(Menu.giftPanel_1.gameObject.activeSelf);
    }

    [Fact]
    public void MoreGamesPanelHoldsTheBackKeyUntilHalfASecondAfterItHides()
    {
        Start();
        Do("MoreGamesButton", "back", "ButtonExitPressed");
        Assert.Contains("MoreGamesPanel", Shown());
        Assert.False(EngineDriver.quit);
        Do("Hide");
        Do("back");
        Assert.True(EngineDriver.quit);
    }

    [Fact]
    public void GooglePlayLogsInAsksAutoSyncThenTogglesTheSubbuttons()
    {
        PlayerPrefs.SetInt("Coins", 3);
        Start();
        Do("ButtonGooglePlayPressed", "ButtonPopupPressed 0");
        Assert.Equal(CloudSaveAutoSync.On, SaveManager.Instance.AutoSync);
        Assert.True(Menu.cloudSaveIndicator.success.activeSelf);
        Assert.Contains("CoinDisplay \"3\"", Shown());
        Do("ButtonGooglePlayPressed");
        Assert.True(Menu.subbuttons.IsOpened);
        Assert.False(Menu.offerWallButtonAnimator.GetBool("Open"));
        Do("ButtonGooglePlayPressed");
        Assert.False(Menu.subbuttons.IsOpened);
        Assert.True(Menu.offerWallButtonAnimator.GetBool("Open"));
    }

    [Fact]
    public void AchievementsAndLeaderboardsShowOnThePlatform()
    {
        Start();
        Do("Open", "ButtonAchievementsPressed", "ButtonLeaderboardPressed");
        Assert.False(Menu.subbuttons.IsOpened);
        Assert.Contains("all achievements", log.ToString());
        Assert.Contains("all leaderboards, AllTime", log.ToString());
    }

    [Fact]
    public void LogoutSignsOutAndTheSyncFails()
    {
        PlayerPrefs.SetInt("AutoSync", (int)CloudSaveAutoSync.On);
        Start();
        Do("ButtonGooglePlayPressed");
        Assert.True(Menu.cloudSaveIndicator.success.activeSelf);
        Do("ButtonLogoutPressed");
        Assert.False(PluginManager.Instance.GamePlatform.IsSignedIn());
        Assert.True(Menu.cloudSaveIndicator.error.activeSelf);
    }

    [Fact]
    public void OfferWallLaunchesForCoins()
    {
        Start();
        Do("ButtonOfferWall");
        Assert.Contains("launch offer wall for coin", log.ToString());
    }

    [Fact]
    public void ExitButtonAndBackKeyQuitThroughThePublisherSdk()
    {
        Start();
        Do("back");
        Assert.True(EngineDriver.quit);
        Assert.Contains("Publisher SDK: exit", log.ToString());
    }

    [Fact]
    public void EditorLoadsSceneFive()
    {
        Start();
        Do("ButtonEditorPressed");
        Assert.Equal(5, ActiveScene());
    }

    [Fact]
    public void NoticeShowsWhenHidden()
    {
        Start();
        Do("NoticeButtonEvent");
        Assert.True(Menu.notice.activeSelf);
    }

    [Fact]
    public void InterstitialShowsEveryFifteenSecondsUntilTheMenuCloses()
    {
        Start();
        Do("wait 30");
        Assert.Equal(2, Regex.Matches(log.ToString(), "show interstitial").Count);
        Do("ButtonToGift", "wait 30");
        Assert.Equal(2, Regex.Matches(log.ToString(), "show interstitial").Count);
    }

    [Fact]
    public void CharacterPreviewStartsWhenTheDatabaseAppearsAndCyclesEveryPreviewableCharacter()
    {
        Start();
        Database database = Database.Instance;
        Database.Instance = null;
        Image image = new GameObject("Preview").AddComponent<CharacterButton>().GetComponent<Image>();
        Do("wait 1");
        Database.Instance = database;
        HashSet<string> shown = new HashSet<string>();
        bool blinked = false;
        for(int frame = 0; frame < 5000 && !(shown.Contains("dragon") && blinked); frame++)
        {
            EngineDriver.Frame();
            blinked |= !image.enabled;
            if(image.sprite != null)
                shown.Add(image.sprite.name);
        }
        Assert.Contains("dragon", shown);
        Assert.DoesNotContain("cube", shown);
        Assert.True(blinked);
    }

    [Fact]
    public void CharacterNameShowsTheNameImageOrTheText()
    {
        Start();
        CharacterTextSwitchToChineese name = Object.FindObjectsOfType<CharacterTextSwitchToChineese>()[0];
        Do("UpdateName 2");
        Assert.False(name.GetComponent<Text>().enabled);
        Assert.True(name.china.enabled);
        Assert.Equal("dragon", name.china.sprite.name);
        Do("UpdateName 0");
        Assert.True(name.GetComponent<Text>().enabled);
        Assert.False(name.china.enabled);
    }

    [Fact]
    public void PurchasedProductButtonHidesOnlyWhenOwned()
    {
        Start();
        Do("focus");
        Assert.Contains("RemoveAdsButton", Shown());
        PlayerPrefs.SetInt("RemoveAds", 1);
        Do("focus");
        Assert.DoesNotContain("RemoveAdsButton", Shown());
        Assert.Contains("UnlockAllButton", Shown());
    }

    [Fact]
    public void SubbuttonsOpenCloseToggleAndReset()
    {
        Start();
        Do("Open");
        Assert.True(Menu.subbuttons.animator.GetBool("Open"));
        Assert.True(Menu.subbuttons.objectsToHide[0].enabled);
        Do("Toggle");
        Assert.False(Menu.subbuttons.animator.GetBool("Open"));
        Do("Open", "Reset");
        Assert.True(Menu.subbuttons.animator.GetBool("Open"));
        Assert.False(Menu.subbuttons.IsOpened);
        Assert.False(Menu.subbuttons.objectsToHide[2].enabled);
    }

    [Fact]
    public void SecretTapCodeCompletesTheTutorialAndLoadsIt()
    {
        Start();
        Tap("sssLsLsssLLs");
        Assert.True(SaveManager.Instance.IsTutorialCompleted());
        Assert.Equal((int)Scenes.Tutorial, ActiveScene());
        Assert.Equal(true, SceneLoader.levelData[Keys.InitialStart]);
    }

    protected static void Tap(string taps)
    {
        foreach(char tap in taps)
            Do(tap == 'L' ? "tap long" : "tap short");
    }
}
