/*
 * Drives the main menu scene through text commands and checks how it reacts to saved settings,
 * button presses, taps, focus changes and the passing of scene time. The checks read the
 * EngineDriver text dump, the captured console log and the state of components. Each test gets a
 * fresh engine, fresh PlayerPrefs and fresh managers from the SceneTest constructor. It sets any
 * saved values before Start builds the scene, then acts through Do or Tap and asserts on the
 * result.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuStartUp()
    {
        Plugin_Miririo.adLock = "1";
        ChanceAdManager.Instance.china = true;
        Start();
        // The logo is absent right after the first frame and must appear only once another 0.1 s
        // of scene time has been waited.
        Assert.DoesNotContain("LogoPrefab(Clone)", EngineDriver.Dump());
        Do("wait 0.1");
        Assert.Contains("LogoPrefab(Clone)", EngineDriver.Dump());
        Assert.True(Menu.videoButton.activeSelf);
        Assert.Equal("logo_2", Menu.Logo.GetComponent<Image>().sprite.name);
        Assert.Contains("PlayButton (selected)", EngineDriver.Dump());
        Assert.Equal(1, PlayerPrefs.GetInt("FreeCheckpoints"));
    }

    [Fact]
    public void MenuOpen()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        PlayerPrefs.SetInt("GIFT", 1);
        PlayerPrefs.SetInt("GIFT_1", 1);
        PlayerPrefs.SetInt("GIFT_2", 1);
        PluginManager.Instance.Microtransactions.prices["FreeCheckpoints"] = "$1";
        AdvertManager.Instance.offerWallCoins = 50;
        Start();
        // The daily countdown must read as hh:mm:ss, where the pattern allows hours 00 to 29 and
        // minutes and seconds 00 to 59.
        Assert.Matches("^[0-2][0-9]:[0-5][0-9]:[0-5][0-9]$", Menu.dailyCountdownText.text);
        Assert.True(Menu.dailyChallangeButton.interactable);
        Assert.Equal("$1", ResultsGui.productPrice);
        // With 50 offer-wall coins pending, start-up shows this popup, and pressing its first
        // button must hide it.
        Assert.Equal("You received 50 coins!", Popup.messageText.text);
        Do("ButtonPopupPressed 0");
        Assert.False(Popup.gameObject.activeSelf);
        Assert.True(Menu.cloudSaveIndicator.error.activeSelf);
        Assert.False(Menu.giftButton.activeSelf);
    }

    [Fact]
    public void Play()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Start();
        Do("ButtonPlayPressed");
        // TutorialCompleted is unset, which reads as 0, so Play goes to the Game scene with the
        // first tutorial level.
        Assert.Equal((int)Scenes.Game, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("tutorial1", ((TutorialData)SceneLoader.levelData["tutorialData"]).levelResource);
        Application.platform = RuntimePlatform.Android;
        Do("ButtonPlayPressed");
        // On Android the same press opens level select, where with UnlockedLevels 2 the button at
        // index 1 is enabled and the one at index 2 is not.
        Assert.True(Menu.levelSelectGui.gameObject.activeSelf);
        Assert.True(Menu.levelSelectGui.levelButtons[1].interactable);
        Assert.False(Menu.levelSelectGui.levelButtons[2].interactable);
    }

    [Fact]
    public void DailyChallenge()
    {
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        Start();
        Do("ButtonDailyChallengePressed", "ButtonDifficultyPressed 2", "ButtonDailyChallengePressed");
        // The switch is not immediate: after the presses the index is still 0, and it becomes Game
        // only after 0.1 s more, with difficulty 2 giving Difficulty.Normal.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Do("wait 0.1");
        Assert.Equal(Difficulty.Normal, ((DailyChallengeData)SceneLoader.levelData["dailyChallenge"]).difficulty);
        Assert.Equal((int)Scenes.Game, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Gift()
    {
        PlayerPrefs.SetInt("GIFT", 1);
        Start();
        Do("ButtonToGift");
        Assert.True(Menu.giftPanel_1.gameObject.activeSelf);
    }

    [Fact]
    public void MoreGames()
    {
        Start();
        Do("MoreGamesButton", "back", "ButtonExitPressed");
        Assert.Contains("MoreGamesPanel", EngineDriver.Dump());
        // While the more-games panel is open, back and the exit button leave it showing and do not
        // quit; once Hide has closed it, back quits.
        Assert.False(EngineDriver.quit);
        Do("Hide", "back");
        Assert.True(EngineDriver.quit);
    }

    [Fact]
    public void GooglePlay()
    {
        PlayerPrefs.SetInt("Coins", 3);
        Start();
        Do("ButtonGooglePlayPressed", "ButtonPopupPressed 0");
        // Signing in with 3 saved coins and confirming the popup turns auto sync on and keeps the
        // coin display at 3; two further sign-in presses must leave the offer-wall animator's Open
        // bool true.
        Assert.Equal(CloudSaveAutoSync.On, SaveManager.Instance.AutoSync);
        Assert.Contains("CoinDisplay \"3\"", EngineDriver.Dump());
        Do("ButtonGooglePlayPressed", "ButtonGooglePlayPressed");
        Assert.True(Menu.offerWallButtonAnimator.GetBool("Open"));
    }

    [Fact]
    public void AchievementsAndLeaderboards()
    {
        Start();
        Do("Open", "ButtonAchievementsPressed", "ButtonLeaderboardPressed");
        // Pressing achievements and then leaderboards from the opened sub-buttons leaves them
        // closed, and both requests must reach the log.
        Assert.False(Menu.subbuttons.IsOpened);
        Assert.Contains("all achievements", log.ToString());
        Assert.Contains("all leaderboards, AllTime", log.ToString());
    }

    [Fact]
    public void Logout()
    {
        PlayerPrefs.SetInt("AutoSync", (int)CloudSaveAutoSync.On);
        Start();
        Do("ButtonGooglePlayPressed", "ButtonLogoutPressed");
        Assert.True(Menu.cloudSaveIndicator.error.activeSelf);
    }

    [Fact]
    public void OfferWall()
    {
        Start();
        Do("ButtonOfferWall");
        Assert.Contains("offer wall for coin", log.ToString());
    }

    [Fact]
    public void Exit()
    {
        Start();
        Do("back");
        Assert.True(EngineDriver.quit);
    }

    [Fact]
    public void Editor()
    {
        Start();
        Do("ButtonEditorPressed");
        Assert.Equal((int)Scenes.Editor, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Notice()
    {
        Start();
        Do("NoticeButtonEvent");
        Assert.True(Menu.notice.activeSelf);
    }

    [Fact]
    public void InterstitialTimer()
    {
        Start();
        Do("wait 15", "tap short", "wait 29");
        // Interstitials must show twice within 15 + 29 = 44 s with one tap between; a tap, the
        // gift panel and 16 s more must add none.
        Assert.Equal(2, Regex.Matches(log.ToString(), "show interstitial").Count);
        Do("tap short", "ButtonToGift", "wait 16");
        Assert.Equal(2, Regex.Matches(log.ToString(), "show interstitial").Count);
    }

    [Fact]
    public void CharacterPreview()
    {
        Start();
        Database database = Database.Instance;
        Database.Instance = null;
        // The button is created while Database.Instance is null and runs one second that way
        // before the database is restored.
        Image image = new GameObject("Preview").AddComponent<CharacterButton>().GetComponent<Image>();
        Do("wait 1");
        Database.Instance = database;
        string shown = "";
        // 4000 frames of 0.02 s give 80 s of scene time; each frame records the sprite name and
        // whether the image is hidden.
        for(int frame = 0; frame < 4000; frame++)
        {
            EngineDriver.Frame();
            shown += (image.enabled ? " " : " blink ") + (image.sprite == null ? "" : image.sprite.name);
        }
        Assert.Contains("dragon", shown);
        Assert.Contains("blink", shown);
        Assert.DoesNotContain("cube", shown);
    }

    [Fact]
    public void CharacterName()
    {
        Start();
        CharacterTextSwitchToChineese name = Object.FindObjectsOfType<CharacterTextSwitchToChineese>()[0];
        Do("UpdateName 2");
        // Name 2 hides the text and shows the image with the dragon sprite; name 0 hides that
        // image again.
        Assert.False(name.GetComponent<Text>().enabled);
        Assert.Equal("dragon", name.china.sprite.name);
        Do("UpdateName 0");
        Assert.False(name.china.enabled);
    }

    [Fact]
    public void PurchasedProductButtons()
    {
        Start();
        Do("focus");
        Assert.Contains("RemoveAdsButton", EngineDriver.Dump());
        SaveManager save = SaveManager.Instance;
        SaveManager.Instance = null;
        // The focus event arrives with RemoveAds set to 1 but no save manager; after 0.1 s with it
        // restored, only the remove-ads button must be gone.
        PlayerPrefs.SetInt("RemoveAds", 1);
        EngineDriver.Focus(true);
        SaveManager.Instance = save;
        Do("wait 0.1");
        Assert.DoesNotContain("RemoveAdsButton", EngineDriver.Dump());
        Assert.Contains("UnlockAllButton", EngineDriver.Dump());
    }

    [Fact]
    public void Subbuttons()
    {
        Start();
        Do("Open", "Toggle");
        // Toggle after Open closes the sub-buttons, while Reset after Open leaves them open and
        // disables the third object to hide.
        Assert.False(Menu.subbuttons.animator.GetBool("Open"));
        Do("Open", "Reset");
        Assert.True(Menu.subbuttons.animator.GetBool("Open"));
        Assert.False(Menu.subbuttons.objectsToHide[2].enabled);
    }

    [Fact]
    public void SecretTapCode()
    {
        Start();
        // L is a long tap and s a short one; these twelve taps mark the tutorial done, set
        // InitialStart and load the Tutorial scene.
        Tap("sssLsLsssLLs");
        Assert.True(SaveManager.Instance.IsTutorialCompleted());
        Assert.Equal(true, SceneLoader.levelData[Keys.InitialStart]);
        Assert.Equal((int)Scenes.Tutorial, SceneManager.GetActiveScene().buildIndex);
    }
}
