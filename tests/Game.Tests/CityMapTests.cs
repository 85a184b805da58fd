/*
 * Tests the weekly city challenge and the city map's unlock, stat-screen and start flows. StartAt
 * writes a session file with a chosen challenge trigger date into a fresh temporary server
 * directory and points the game at it. It then sets the player's level and treasury in PlayerPrefs
 * before startup runs, and returns once the city map state is active. Tests tap MenuSystem
 * handlers and check balances, Global's per-city challenge arrays, and which popups are shown.
 * SetTriggerDate followed by GetServerTime moves the server date mid-test. Thrown keeps only
 * exceptions raised by the map's own types, and Dispose resets the statics the tests change.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The weekly city challenge, and the city map (stat screen, unlocking a city, starting it).
public class CityMapTests : IDisposable {
    /// <summary>
    /// Path of this test's session file; SetTriggerDate rewrites it in place.
    /// </summary>
    string session;

    // Starts the game with the session server stand-in naming a challenge from triggerDate (server time), and the
    // player at the given level and treasury; returns on the city map.
    CitySelectionState StartAt(DateTime triggerDate, int level, int coins, int gems, bool cityOneUnlocked = false) {
        // A new GUID directory for each call keeps tests, and repeated StartAt calls within one
        // test, from sharing a session file.
        string server = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "server");
        session = Path.Combine(server, "gameserver", "session.json");
        Directory.CreateDirectory(Path.GetDirectoryName(session));
        // Copies the session.json shipped with the test output, then changes only the fields these
        // tests need.
        JsonObject json = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer", "session.json"))).AsObject();
        // No starter pack: the map's first entry would read the offer sheet, which may not have come yet (the offers' job).
        json["isStarterPackEnabledOnServer"] = "false";
        File.WriteAllText(session, json.ToJsonString());
        SetTriggerDate(triggerDate);
        // Points the game at the written directory, which TestGame.Start reads; Dispose clears it
        // again.
        Environment.SetEnvironmentVariable("SERVER_DATA_DIR", server);
        TestGame.Start();
        // These are set after Start but before the wait, so the map reads them while it loads.
        PlayerPrefs.SetInt("PL", level);
        PlayerPrefs.SetInt("TC", coins);
        PlayerPrefs.SetInt("TG", gems);
        PlayerPrefs.SetInt("citiesUnlocked1", cityOneUnlocked ? 1 : 0);
        // Players above level 1 are marked as onboarded, so startup does not run the welcome flow.
        PlayerPrefs.SetInt("isWelcomingOnBoardingDone", level > 1 ? 1 : 0);
        // Statics an earlier test may have left.
        Global.cityID = 0;
        Global.isPlayerLevelUp = false;
        Global.loadLevelSelectionScreen = false;
        // Reloads the challenge details once the statics above have been reset.
        Global.LoadChallengeCityDetails();
        TestGame.Wait(5);
        // Every test begins from the map, so a startup that ends in any other state fails here.
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        return CitySelectionState.instance;
    }

    void SetTriggerDate(DateTime triggerDate) {
        JsonObject json = JsonNode.Parse(File.ReadAllText(session)).AsObject();
        json["challenge_trigger_date"] = triggerDate.ToString("yyyy-MM-dd HH:mm:ss");
        File.WriteAllText(session, json.ToJsonString());
    }

    /// <summary>
    /// xUnit calls Dispose after each test, which restores the process-wide values these tests
    /// change.
    /// </summary>
    public void Dispose() {
        Environment.SetEnvironmentVariable("SERVER_DATA_DIR", null);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Global.isPlayerLevelUp = false;
    }

    // The challenge levels of a city are won: the stars its level result saves.
    static void WinChallengeLevels(int city) {
        // Stars are saved under keys city*5+i: for city 1, keys 5 to 9 get 1, 2, 3, 1, 2 stars.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("starsChallangeAchievedPerLevel" + (city * 5 + i), 1 + i % 3);
    }

    // From a city's stat screen to its level selection and back to the map, both behind the cloud.
    static void PlayAndComeBack(int city) {
        // The stat screen is opened for the city, then played; back returns to the map, and the
        // return is where a challenge reward is checked.
        Program.Run("tap MenuSystem SetStatScreen " + city);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(2);
        Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
        Program.Run("back");
        TestGame.Wait(2);
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
    }

    // What the map's own code threw (the store's price labels and the kitchens' scene content are other jobs').
    static string Thrown() {
        // Only exceptions whose text mentions one of these types are kept; an empty result means
        // none of them threw.
        string[] ours = { "CitySelectionState", "LevelSelection", "MenuSystem", "FacebookFriendDisplaySorter", "AnimationEvents" };
        return string.Join("\n", Engine.Exceptions.Select(e => e.ToString()).Where(s => ours.Any(s.Contains)));
    }

    [Fact]
    public void ChallengeOpensFromTheServerDateAndWinningItsLevelsPaysTheRewardOnce() {
        // A trigger one day ago lies within the four-day window, and level 3 meets the challenge
        // requirement, so city 0 hosts the challenge.
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 100, 1);
        Assert.Equal(0, Global.cityIDForEnableChallenge);
        Assert.True(Global.isChallengeEnabled[0] && Global.isChallangeUnlocked[0]);
        Assert.True(map.cities[0].challangeButton.activeSelf);
        Assert.False(map.cities[1].challangeButton.activeSelf);
        int coins = Global.challengeCoinRewarded[0], gems = Global.challengeGemRewarded[0];

        WinChallengeLevels(0);
        // The popup is hidden first, so that seeing it active afterwards proves it was reopened by
        // the reward.
        map.challengeRewardPopup.SetActive(false);
        PlayAndComeBack(0);
        Assert.Equal(100 + coins, GameManager.TC);
        Assert.Equal(1 + gems, GameManager.TG);
        Assert.True(map.challengeRewardPopup.activeSelf);
        Assert.Equal(coins.ToString(), map.challengeRewardCoinText.text);
        Program.Run("tap MenuSystem ClickOnChallengeRewardPopUp");
        Assert.False(map.challengeRewardPopup.activeSelf);
        Assert.True(map.CityMapScreenCanvas.activeSelf);

        // Replaying after the reward pays nothing more: the coins stay at 100 plus one reward.
        PlayAndComeBack(0);
        Assert.Equal(100 + coins, GameManager.TC);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void FromTheMapACityIsUnlockedForItsPriceAndStarted() {
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 3000, 30);
        // City 1 costs 2500 coins and 25 gems, and the player at level 3 qualifies, so the gray
        // lock overlay stays hidden.
        Program.Run("tap MenuSystem OnClickLockedCity 1");
        Assert.False(map.CityMapScreenCanvas.activeSelf);
        Assert.False(map.cityUnlockInfoObjects.unlockGray.activeSelf);
        Assert.Equal("2500", map.cityUnlockInfoObjects.coinsForUnlock.text);
        Assert.Equal("25", map.cityUnlockInfoObjects.gemsForUnlock.text);

        Program.Run("tap MenuSystem OnClickUnlockCity");
        Assert.True(Global.citiesUnlocked[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("citiesUnlocked1"));
        // 3000 − 2500 = 500 coins and 30 − 25 = 5 gems are left after the unlock.
        Assert.Equal(500, GameManager.TC);
        Assert.Equal(5, GameManager.TG);
        Assert.False(map.cityUnlockInfoObjects.cityLockedPopUp.activeSelf);
        Assert.True(map.CityMapScreenCanvas.activeSelf);
        Assert.False(map.cities[1].itemLocked.activeSelf);

        Program.Run("tap MenuSystem SetStatScreen 1");
        TestGame.Wait(0.1f);
        Assert.Equal(1, Global.cityID);
        Assert.Equal("Pizza Street", map.stats.statsScreenHeading.text);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(2);
        Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
        // The first level of city index 1 loads the City2 scene.
        Program.Run("tap MenuSystem OnClickLevel 0");
        TestGame.Wait(1);
        Assert.Equal("City2", Engine.ActiveScene);
        Assert.Equal("", Thrown());
    }

    [Theory]
    [InlineData(2, 3000, 30, null)]
    [InlineData(3, 2499, 30, "You don't have enough coins.")]
    [InlineData(3, 2500, 24, "You don't have enough gems.")]
    public void UnlockIsRefusedWithTheCodesPopupWhenLevelCoinsOrGemsFallShort(int level, int coins, int gems, string popup) {
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), level, coins, gems);
        Program.Run("tap MenuSystem OnClickLockedCity 1");
        Assert.Equal("2500", map.cityUnlockInfoObjects.coinsForUnlock.text);
        // The gray overlay and level text appear only when the level falls short; a lack of coins
        // or gems shows a popup on tapping instead.
        Assert.Equal(popup == null, map.cityUnlockInfoObjects.unlockGray.activeSelf);
        if (popup == null) Assert.Equal("Reach player level 3\n to unlock", map.cityUnlockInfoObjects.unlockInfoText.text);

        Program.Run("tap MenuSystem OnClickUnlockCity");
        Assert.False(Global.citiesUnlocked[1]);
        Assert.Equal(coins, GameManager.TC);
        Assert.Equal(gems, GameManager.TG);
        // An unset popup text is treated as empty, so the level-short case expects no text at all.
        Assert.Equal(popup ?? "", MainMenuState.instance.popupText.text ?? "");
        // The store opens on page 0 when coins are short and on page 1 when gems are short.
        if (popup != null) Assert.Equal(coins < 2500 ? 0 : 1, map.storeID);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void TheMapStartsNoLockedCityNoCityNotBuiltYetAndNothingDuringALevelUp() {
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 0, 0);
        // City 1 is still locked, so opening its stat screen leaves cityID at 0.
        Program.Run("tap MenuSystem SetStatScreen 1");
        TestGame.Wait(0.1f);
        Assert.Equal(0, Global.cityID);

        map.cityNotUnlockedPopUp.SetActive(false);
        // Index 14 stands for a city not built yet, which shows its own popup and hides the map.
        Program.Run("tap MenuSystem OnClickLockedCity 14");
        Assert.True(map.cityNotUnlockedPopUp.activeSelf);
        Assert.False(map.CityMapScreenCanvas.activeSelf);

        // During a level-up the play button does nothing, so the state stays on the map.
        Global.isPlayerLevelUp = true;
        Program.Run("tap MenuSystem SetStatScreen 0");
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(2);
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void ChallengeNeedsPlayerLevelThreeAndAConnectionToPlay() {
        // At level 2 no city hosts the challenge, so the id is -1.
        StartAt(DateTime.UtcNow.AddDays(-1), 2, 0, 0);
        Assert.Equal(-1, Global.cityIDForEnableChallenge);

        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 0, 0);
        Application.internetReachability = NetworkReachability.NotReachable;
        Program.Run("tap MenuSystem SetStatScreen 0");
        TestGame.Wait(0.1f);
        // Offline, the challenge city's stat screen stays closed and playing shows the online
        // notice.
        Assert.False(map.stats.statScreen.activeSelf);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(2);
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Equal("You need to be online to take part in the challenge.", MainMenuState.instance.notificationText.text);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void ChallengeEndsUnpaidWhenTheServerDatePutsItsFourDaysInThePast() {
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 0, 0);
        Assert.True(Global.isChallangeUnlocked[0]);

        map.ChallangeModeFineshPopup.SetActive(false);
        CitySelectionState.isChallengeOverPopUpShown = false;
        // A trigger five days ago ends the four-day window a day ago; GetServerTime re-reads the
        // session so the change takes effect.
        SetTriggerDate(DateTime.UtcNow.AddDays(-5));
        SessionHandler.instance.GetServerTime();
        TestGame.Wait(2);
        Assert.Equal(-1, Global.cityIDForEnableChallenge);
        Assert.True(Global.isChallangedtimerEnd[0]);
        Assert.False(Global.isChallangeUnlocked[0] || Global.isChallengeEnabled[0]);
        Assert.False(map.cities[0].challangeButton.activeSelf);
        Assert.True(map.ChallangeModeFineshPopup.activeSelf);
        Assert.Equal(0, GameManager.TC);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void ChallengeRewardIsTheChallengeCitysAndThatCityIsNotPickedAgainNextWeek() {
        // With city 1 unlocked, the challenge falls on city 1 rather than city 0.
        CitySelectionState map = StartAt(DateTime.UtcNow.AddDays(-1), 3, 0, 0, cityOneUnlocked: true);
        Assert.Equal(1, Global.cityIDForEnableChallenge);

        // Back to the map from city 0, the last city opened.
        WinChallengeLevels(1);
        // Coming back from city 0 still pays city 1's reward, as the challenge city's values are
        // the ones shown.
        PlayAndComeBack(0);
        Assert.Equal(Global.challengeCoinRewarded[1], GameManager.TC);
        Assert.Equal(Global.challengeCoinRewarded[1].ToString(), map.challengeRewardCoinText.text);
        Assert.Equal(Global.challengeGemRewarded[1].ToString(), map.challengeRewardGemText.text);
        Assert.True(Global.isChallangeCompleted[1]);
        Assert.False(Global.isChallangeCompleted[0]);

        // A trigger six days ahead starts another week, and the test expects city 0, not city 1,
        // to be picked this time.
        SetTriggerDate(DateTime.UtcNow.AddDays(6));
        SessionHandler.instance.GetServerTime();
        PlayAndComeBack(0);
        Assert.Equal(0, Global.cityIDForEnableChallenge);
        Assert.Equal(Global.challengeCoinRewarded[1], GameManager.TC);

        // Resetting the challenge date clears the saved stars, so city 1's first key, 5, reads 0.
        Program.Run("tap MenuSystem resettingChallengeDate");
        Assert.Equal(0, PlayerPrefs.GetInt("starsChallangeAchievedPerLevel5"));
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void FriendFacesOfAGroupFanOutOnATapAndFoldBackOnTheNext() {
        StartAt(DateTime.UtcNow.AddDays(-1), 1, 0, 0);
        FacebookFriendDisplaySorter sorter = FacebookFriendDisplaySorter.instance;
        sorter.bgImg.SetActive(false);
        // Each tap on the same group toggles between spread out and folded back.
        Program.Run("tap FacebookFriendDisplaySorter OnTapFbFriendPicture 1");
        Assert.True(sorter.isSort);
        Assert.True(sorter.bgImg.activeSelf);

        Program.Run("tap FacebookFriendDisplaySorter OnTapFbFriendPicture 1");
        Assert.False(sorter.isSort);
        Assert.All(sorter.fbFriendBgLabel, label => Assert.False(label.gameObject.activeSelf));
        Program.Run("tap FacebookFriendDisplaySorter Close");
        Assert.False(sorter.bgImg.activeSelf);
        Assert.Equal("", Thrown());
    }

    [Fact]
    public void AnimationEventsFreeTheMenuAndTheDemoLevelEventBuildsCity1() {
        StartAt(DateTime.UtcNow.AddDays(-1), 1, 0, 0);
        // The flag is set first so that the animation event clearing it can be observed.
        MenuSystem.isBackDisabled = true;
        Program.Run("tap AnimationEvents DisableCloudObject");
        Assert.False(MenuSystem.isBackDisabled);
        Assert.False(MenuSystem.instance.cloudObject.activeSelf);

        // The demo-level event loads City1 and puts the game into its play state.
        Program.Run("tap AnimationEvents LoadCityForDemoLevel");
        TestGame.Wait(1);
        Assert.Equal("City1", Engine.ActiveScene);
        Assert.True(Global.isGamePlayState);
        Assert.Equal("", Thrown());
    }
}
