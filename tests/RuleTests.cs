/*
 * Checks single rules behind the menu: the twelve-tap secret code, merging saves with the cloud,
 * clamping the tutorial section and the no-connection dialog for online buttons.
 */
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void SecretCodeMatchesOnlyAsTheLastTwelveTaps()
    {
        Start();
        Tap("sssLsLsssLL");
        Assert.False(SaveManager.Instance.IsTutorialCompleted());
        // Eleven code taps followed by a wrong twelfth must not count, yet the full code still
        // works after those stray taps.
        Tap("L");
        Assert.False(SaveManager.Instance.IsTutorialCompleted());
        Tap("sssLsLsssLLs");
        Assert.True(SaveManager.Instance.IsTutorialCompleted());
    }

    [Fact]
    public void SyncronizeKeepsTheHigherValuesOnBothSides()
    {
        Start();
        bool synced = false;
        Do("ButtonGooglePlayPressed");
        PluginManager.Instance.CloudSave.Save("Coins=9;UnlockedLevels=2;");
        PlayerPrefs.SetInt("UnlockedLevels", 4);
        SaveManager.Instance.Syncronize((success) => synced = success);
        // The cloud holds Coins 9 with level 2 and the device holds level 4, so both sides must
        // end with Coins 9 and UnlockedLevels 4.
        PluginManager.Instance.CloudSave.Load((cloud) => Assert.Contains("Coins=9;TutorialCompleted=0;TutorialSection=0;UnlockedLevels=4;", cloud));
        Assert.Equal(9, SaveManager.Instance.GetTotalCollectedCoins());
        Assert.True(synced);
    }

    [Fact]
    public void TutorialSectionStaysWithinFirstAndLast()
    {
        Start();
        PlayerPrefs.SetInt("TutorialSection", 7);
        // 7 lies above the range 1 to 3 and gives 3, and 0 lies below it and gives 1.
        Assert.Equal(3, SaveManager.Instance.GetCurrentTutorialSection(1, 3));
        PlayerPrefs.SetInt("TutorialSection", 0);
        Assert.Equal(1, SaveManager.Instance.GetCurrentTutorialSection(1, 3));
    }

    [Fact]
    public void OnlineButtonsShowTheNoConnectionDialogOffline()
    {
        Start(false);
        foreach(string button in new string[] {"MoreGamesButton", "ButtonGooglePlayPressed", "ButtonAchievementsPressed", "ButtonLeaderboardPressed", "ButtonOfferWall"})
        {
            Do(button);
            Assert.StartsWith("No internet", Popup.messageText.text);
            Do("ButtonPopupPressed 0");
            Assert.Contains("PlayButton (selected)", EngineDriver.Dump());
            Popup.messageText.text = "";
        }
    }
}
