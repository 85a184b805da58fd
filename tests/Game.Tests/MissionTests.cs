/*
 * Drives the game through Program.Run taps and checks how served-dish and gem counters become
 * unlocked missions and achievements, what a claim pays and what it saves. Each test starts a game
 * with StartNewProcess and sets Global counters before PlayCity opens a level. It then opens the
 * missions screen and claims rows through Claim. Coins and XP are credited only after a wait that
 * follows the tap, so those asserts come after TestGame.Wait. Flags are checked in the mission
 * sets, in PlayerPrefsX keys and across a restart in the same data folder.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Missions, achievements and their rewards: the missions screen opened over a level, claims that fly to the HUD.
public class MissionTests {
    // A new start as a new process has it, on a fresh data folder or on dir.
    static string StartNewProcess(string dir = null) {
        if (dir == null) return TestGame.Start();
        // Saving first lets the restart in dir read back the flags and coins the previous run set;
        // the first test relies on this for its 150 coins and its claimed mission.
        PlayerPrefs.Save();
        TestGame.StartIn(dir);
        return dir;
    }

    // From the city map into the first level of a city, as the player taps there.
    static void PlayCity(int cityID) {
        TestGame.Wait(5);
        Program.Run("tap MenuSystem SetStatScreen " + cityID);
        Program.Run("tap MenuSystem OnClickStatPlayButton");
        TestGame.Wait(2);
        Program.Run("tap MenuSystem OnClickLevel 0");
        TestGame.Wait(1);
        // Scene names count from one: city 0 opens City1, city 7 opens City8.
        Assert.Equal("City" + (cityID + 1), Engine.ActiveScene);
        // What the level's own kitchen throws is not this area's.
        Engine.Exceptions.Clear();
    }

    static string OpenMissionsTab() {
        Program.Run("tap MenuSystem OnClickMissionButton");
        // Category 2 switches the screen from the achievements list it opens on to the missions
        // tab, which the returned dump of show then describes.
        Program.Run("tap MenuSystem OnClickAchievementCategoryType 2");
        return Program.Run("show");
    }

    /// <summary>
    /// The row path is the grid name, an underscore and the row index, as in missionGrid_0, with
    /// the claim button on that row's uiPrefab(Clone) child.
    /// </summary>
    static string Claim(string grid, int row) {
        return Program.Run("tap " + grid + "_" + row + "/uiPrefab(Clone) OnClickClaimButton");
    }

    [Fact]
    public void MissionReachedByPlayIsSavedAndItsClaimPaysWhenTheIconsLandAndStaysClaimedAfterANewStart() {
        string dir = StartNewProcess();
        // what the kitchen counts as the player serves
        Global.totalNoOfRedPastaServed = 50;
        PlayCity(0);

        string screen = OpenMissionsTab();
        Assert.Equal(StateID.AchievementState, MenuSystem.instance.CurrentStateID);
        Assert.Contains("titleText: Serve 50 red sauce pastas", screen);
        Assert.True(MissionSystemManager.missionSet1[0].isUnlocked);
        // The key joins the set number and the index: set 1, row 0 gives MissionIsUnlocked10.
        Assert.True(PlayerPrefsX.GetBool("MissionIsUnlocked10"));

        // The tap returns null and marks the mission claimed at once, but coins stay at 0 until
        // the two-second wait; only then are 150 coins and 15 XP added.
        Assert.Null(Claim("missionGrid", 0));
        Assert.True(PlayerPrefsX.GetBool("MissionIsClaimed10"));
        Assert.Equal(0, GameManager.TC);
        TestGame.Wait(2);
        Assert.Equal(150, GameManager.TC);
        Assert.Equal(15, PlayerExperience.PX);
        Assert.Contains("coinsText: 150", Program.Run("show"));
        Assert.Empty(Engine.Exceptions);

        // On the same folder the mission must come back unlocked and claimed, and its row reads
        // Completed instead of offering a claim again.
        StartNewProcess(dir);
        TestGame.Wait(5);
        Assert.True(MissionSystemManager.missionSet1[0].isUnlocked);
        Assert.True(MissionSystemManager.missionSet1[0].isClaimed);
        Assert.Equal(150, GameManager.TC);
        PlayCity(0);
        Assert.Contains("statusText: Completed", OpenMissionsTab());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ScreenListsTheCitysMissionsWithProgressAndACompletedAchievementPaysOnce() {
        StartNewProcess();
        Global.totalNoOfWhitePastaServed = 20;
        Global.totalGemsSpent = 25;
        PlayCity(0);

        Program.Run("tap MenuSystem OnClickMissionButton");
        string achievements = Program.Run("show");
        // Progress is capped at the target: 25 gems spent shows 20/20 for the 20-gem achievement
        // and 25/50 for the 50-gem one.
        Assert.Contains("titleText: Spend 20 gems\ndescriptionText: Spend 20 gems.\ncurrentProgressText: 20/20", achievements);
        Assert.Contains("titleText: Spend 50 gems\ndescriptionText: Spend 50 gems.\ncurrentProgressText: 25/50", achievements);
        string missions = OpenMissionsTab();
        Assert.Contains("titleText: Serve 50 white sauce pastas\ndescriptionText: Serve 50 white sauce pastas in Pasta Street.\ncurrentProgressText: 20/50", missions);
        var rows = MenuSystem.instance.GetComponent<AchievementsState>().missionUI[0].missionUIItems;
        // Every mission of city 1 has a visible row, no more and no fewer.
        Assert.Equal(MissionSystemManager.missionSet1.Length, rows.Count(r => r.missionUIObject.activeSelf));

        // Row 0 is tapped twice with waits between; the 200 coins, 20 XP and the isClaimed0 key
        // are checked only after both taps.
        Claim("achievementGrid", 0);
        TestGame.Wait(2);
        Claim("achievementGrid", 0);
        TestGame.Wait(2);
        Assert.Equal(200, GameManager.TC);
        Assert.Equal(20, PlayerExperience.PX);
        Assert.True(PlayerPrefsX.GetBool("isClaimed0"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AClaimedMissionTappedAgainOrALockedOneTappedPaysNothing() {
        StartNewProcess();
        Global.totalNoOfRedPastaServed = 50;
        Global.totalNoOfWhitePastaServed = 20;
        PlayCity(0);
        OpenMissionsTab();

        // ClaimMissionReward asks isUnlocked only: what stops a second claim is the row's hidden claim button.
        Claim("missionGrid", 0);
        TestGame.Wait(2);
        Assert.False(MenuSystem.instance.GetComponent<AchievementsState>().missionUI[0].missionUIItems[0].claimButtonObject.activeSelf);
        Claim("missionGrid", 0);
        TestGame.Wait(2);
        Assert.Equal(150, GameManager.TC);
        Assert.Equal(150, Global.totalCoinsCollectedByCompletingTask);

        // Row 1 stays locked with only 20 white pastas served, so its tap neither claims it nor
        // changes the coins.
        Claim("missionGrid", 1);
        TestGame.Wait(2);
        Assert.False(MissionSystemManager.missionSet1[1].isClaimed);
        Assert.Equal(150, GameManager.TC);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AClaimIsRefusedWhileTheLevelUpScreenShowsAndGoesThroughOnceBackClosesIt() {
        StartNewProcess();
        Global.totalNoOfRedPastaServed = 50;
        PlayCity(0);
        OpenMissionsTab();
        Global.isPlayerLevelUp = true;
        MainMenuState.instance.playerLevelUpScreen.SetActive(true);
        try {
            Claim("missionGrid", 0);
            TestGame.Wait(2);
            Assert.False(MissionSystemManager.missionSet1[0].isClaimed);
            Assert.Equal(0, GameManager.TC);

            // Back only closes the level-up screen here; the missions screen stays the current
            // state and the next claim goes through.
            Program.Run("back");
            Assert.False(MainMenuState.instance.playerLevelUpScreen.activeSelf);
            Assert.Equal(StateID.AchievementState, MenuSystem.instance.CurrentStateID);
            Claim("missionGrid", 0);
            TestGame.Wait(2);
            Assert.Equal(150, GameManager.TC);
        }
        finally {
            // The flag is static, so it is put back even when an assert fails.
            Global.isPlayerLevelUp = false;
        }
    }

    [Fact]
    public void AClaimThatLevelsThePlayerUpShowsTheLevelUpScreenThenTheNextClaimPaysAndBackLeavesTheScreen() {
        StartNewProcess();
        Global.totalNoOfRedPastaServed = 50;
        Global.totalNoOfWhitePastaServed = 50;
        // The first mission's 15 XP takes level 1 (100 XP) to level 2.
        PlayerExperience.PX = 90;
        PlayCity(0);
        OpenMissionsTab();

        // The level-up screen waits while the daily reward shows, after the icons are gone.
        Global.isShowingDailyReward = true;
        Claim("missionGrid", 0);
        TestGame.Wait(2);
        // 90 + 15 = 105 XP passes the 100 needed, so the level is raised to 2 at once while the
        // screen stays hidden.
        Assert.Equal(2, PlayerExperience.PL);
        Assert.False(MainMenuState.instance.playerLevelUpScreen.activeSelf);
        Global.isShowingDailyReward = false;
        // Half a second after the daily-reward flag clears, the level-up screen shows with the new
        // level.
        TestGame.Wait(0.5f);
        Assert.Contains("playerLevelUpText: 2", Program.Run("show"));

        Program.Run("back");
        Assert.False(MainMenuState.instance.playerLevelUpScreen.activeSelf);
        Claim("missionGrid", 1);
        TestGame.Wait(2);
        // Row 1 pays 200 coins on top of row 0's 150.
        Assert.Equal(150 + 200, GameManager.TC);

        // Back leaves the screen for the level it was opened over, which runs again.
        Program.Run("back");
        Assert.Equal(StateID.InGameState, MenuSystem.instance.CurrentStateID);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SausageTappedAfterFiveSecondsOnTheWarmerClearsItsMissionAndAnEarlierTapDoesNot() {
        StartNewProcess();
        // Unlocking city index 7 lets PlayCity open City8, whose missions are in missionSet8.
        PlayerPrefsX.SetBool("citiesUnlocked7", true);
        PlayCity(7);
        TestGame.Wait(2);
        // PlayCity already waited a second after opening the level, so these taps come about 3 and
        // 6 seconds in; the test expects neither to clear the mission.
        Program.Run("tap StorageTimer OnMouseDown");
        TestGame.Wait(3);
        Program.Run("tap StorageTimer OnMouseDown");
        Assert.False(MissionSystemManager.missionSet8[(int)Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds].isUnlocked);

        // Without dir this is a fresh data folder, so nothing from the first run carries over.
        StartNewProcess();
        PlayerPrefsX.SetBool("citiesUnlocked7", true);
        PlayCity(7);
        // One tap about 5 seconds into the level (1 s in PlayCity plus 4) clears the mission, and
        // its flag is saved under set 8 and the mission's id.
        TestGame.Wait(4);
        Program.Run("tap StorageTimer OnMouseDown");
        Assert.True(MissionSystemManager.missionSet8[(int)Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds].isUnlocked);
        Assert.True(PlayerPrefsX.GetBool("MissionIsUnlocked8" + (int)Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void KeepingTheDeviceDataInACloudConflictKeepsEveryCitysSavedMissionFlags() {
        StartNewProcess();
        TestGame.Wait(5);
        // Set 1 joins set number and index (13 is missionSet1[3]); set 14 puts an underscore
        // between them (14_3 is missionSet14[3]).
        PlayerPrefsX.SetBool("MissionIsUnlocked13", true);
        PlayerPrefsX.SetBool("MissionIsUnlocked14_3", true);
        PlayerPrefsX.SetBool("MissionIsClaimed14_3", true);

        // Option 2 with Apply keeps the device's data, recorded as LocalSave, and the mission sets
        // are reloaded from these prefs.
        Program.Run("tap MenuSystem OnClickSelectSyncOption 2");
        Program.Run("tap MenuSystem OnClickApply");

        Assert.Equal("LocalSave", GoogleCloudSave.conflictDataOptionChosen);
        Assert.True(MissionSystemManager.missionSet1[3].isUnlocked);
        Assert.True(MissionSystemManager.missionSet14[3].isUnlocked);
        Assert.True(MissionSystemManager.missionSet14[3].isClaimed);
    }
}
