/*
 * Tests the city map's settings screen end to end. Each test starts the game in a new temporary
 * data folder, drives it with Program.Run commands, and checks static game state, GameObject
 * activity and captured console output. Start and Restart both go through Launch, which resets the
 * engine and restores the statics before starting, then waits until the MainMenu scene is active.
 * The reset tests share GiveProgress, which seeds progress, and AssertNewPlayersProgress, which
 * checks that the progress is gone; two path helpers locate the backend's per-account state file
 * and the signed-in player's saved-game folder. Start must come before OpenSettings, and Restart
 * relies on PlayerPrefs.Save to carry state into the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using Xunit;

// The settings screen of the city map (SettingScript on MenuSystem, opened by
// CitySelectionState.OnClickSettingButton): sound switches, language, reset, profile deletion and support mail.
public class SettingsTests {
    // The game of a fresh data folder (as TestGame.Start gives), for a player past the welcome onboarding (while it
    // plays, the city map keeps the settings shut); loginToBackend serves the session switches with
    // android_skipMaintenance off, so that the start logs in to the Miveria backend (a guest profile of this device).
    static void Start(bool loginToBackend = false) {
        // A new GUID gives each start its own folder, so files saved by an earlier test are never
        // read. GAME_DATA_DIR points the game's saved files there.
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        if (loginToBackend) {
            // The session switches are read from the copy shipped beside the test binaries and
            // written into the local server's root, so the server answers the edited file. The
            // value is the string "false", not a JSON boolean.
            JsonNode session = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer", "session.json")));
            session["android_skipMaintenance"] = "false";
            File.WriteAllText(Path.Combine(GameServer.LocalGameServer.Root, "session.json"), session.ToJsonString());
        }
        // The onboarding flag is set in the callback so it takes effect after Statics.Restore. Set
        // before Launch, it would be wiped.
        Launch(() => Global.isWelcomingOnBoardingDone = true);
    }

    // The app closed (PlayerPrefs saved) and started again on the same device, as a new process.
    static void Restart() {
        // Saving before the engine reset lets the next Launch read what this run kept. Launch
        // restores the in-memory statics, so only saved values carry over, just as in a new
        // process.
        PlayerPrefs.Save();
        Launch(() => { });
    }

    /// <summary>
    /// The order matters: reset the engine, restore the statics, apply the caller's values, start,
    /// then give the start sequence 5 seconds of game time. The scene check fails early if the
    /// start ends anywhere but MainMenu, for example in AgreementScene.
    /// </summary>
    static void Launch(Action saved) {
        Engine.Reset();
        TestGame.Statics.Restore();
        saved();
        Program.Start();
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
    }

    /// <summary>
    /// The component is looked up on every use rather than cached, because a restart or the reload
    /// after leaving Arabic replaces MenuSystem.instance.
    /// </summary>
    static SettingScript Settings { get { return MenuSystem.instance.GetComponent<SettingScript>(); } }

    static void OpenSettings() {
        // An enabled SettingScript is the sign that the panel is open; the later close checks test
        // the same flag.
        Program.Run("tap MenuSystem OnClickSettingButton");
        Assert.True(Settings.enabled);
    }

    // What the game prints while run: the [OpenURL] lines of Application.OpenURL.
    static string Printed(params string[] commands) {
        // The original writer is put back in the finally block even if a command throws, so later
        // output is not lost in a dropped StringWriter.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try {
            foreach (string command in commands) Program.Run(command);
        } finally {
            Console.SetOut(console);
        }
        // All console output is returned, not just the OpenURL lines; callers search it with
        // Contains.
        return output.ToString();
    }

    // ---------------------------------------------------------------- sound, close, back, legal links

    [Fact]
    public void MusicAndEffectsSwitchOffAndOnAreKeptAndSoundManagerFollows() {
        Start();
        OpenSettings();
        // Events 1 and 2 each flip one switch. Tapping them again flips them back, as the second
        // half of the test shows.
        Program.Run("tap MenuSystem OnClickSettingEvents 1");
        Program.Run("tap MenuSystem OnClickSettingEvents 2");
        Assert.False(Global.isBGMusicOn);
        Assert.False(Global.isSfxOn);
        Assert.True(SoundManager.instance.bgMusicSource.mute);
        Assert.True(SoundManager.instance.sfxSource.mute);
        Assert.True(Settings.bgMusicOff.activeSelf);
        Assert.False(Settings.bgMusicOn.activeSelf);
        Assert.True(Settings.sfxOff.activeSelf);
        Assert.False(Settings.sfxOn.activeSelf);

        // Kept: the next start mutes the music and the effects from the start.
        Restart();
        // These values were not set in this run. After Restart they can only come from what the
        // first run saved.
        Assert.False(Global.isBGMusicOn);
        Assert.False(Global.isSfxOn);
        Assert.True(SoundManager.instance.bgMusicSource.mute);
        Assert.True(SoundManager.instance.sfxSource.mute);

        // The same two taps turn both switches back on, which shows they are toggles rather than
        // plain off buttons.
        OpenSettings();
        Program.Run("tap MenuSystem OnClickSettingEvents 1");
        Program.Run("tap MenuSystem OnClickSettingEvents 2");
        Assert.True(Global.isBGMusicOn);
        Assert.True(Global.isSfxOn);
        Assert.False(SoundManager.instance.bgMusicSource.mute);
        Assert.False(SoundManager.instance.sfxSource.mute);
        Assert.True(Settings.bgMusicOn.activeSelf);
        Assert.True(Settings.sfxOn.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BackClosesTheTopmostPopupFirstAndCloseGivesTheCityMapBack() {
        Start();
        // The canvas is captured before the panel opens, because opening the panel deactivates it.
        GameObject cityMap = Settings.CityMapScreenCanvas;
        OpenSettings();
        Assert.True(Settings.settingScreen.activeSelf);
        Assert.False(cityMap.activeSelf);

        // The device's back key closes an open delete popup, and only that.
        Program.Run("tap MenuSystem OnClickSettingEvents 4");
        Assert.True(Settings.deleteProfilePopUp.activeSelf);
        // "back" simulates the device key. It closes only the topmost popup and leaves the panel
        // enabled.
        Program.Run("back");
        Assert.False(Settings.deleteProfilePopUp.activeSelf);
        Assert.True(Settings.enabled);

        // The screen's back button: first the reset prompt, then the panel.
        Program.Run("tap MenuSystem OnClickSettingEvents 0");
        Assert.True(Settings.resetConfirmScreen.activeSelf);
        // With the reset prompt open, the first OnSettingsBack closes only the prompt, so two taps
        // are needed to leave the panel.
        Program.Run("tap MenuSystem OnSettingsBack");
        Assert.False(Settings.resetConfirmScreen.activeSelf);
        Assert.True(Settings.enabled);
        Program.Run("tap MenuSystem OnSettingsBack");
        Assert.False(Settings.enabled);
        Assert.False(Settings.settingScreen.activeSelf);
        Assert.True(cityMap.activeSelf);

        // Close (button 3) does the same.
        OpenSettings();
        // Button 3 leaves the panel in one tap and returns the menu to CitySelectionState.
        Program.Run("tap MenuSystem OnClickSettingEvents 3");
        Assert.False(Settings.enabled);
        Assert.True(cityMap.activeSelf);
        Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LegalLinksOpenTheirPagesAndLoginRewardBadgesShowUntilTheFirstLogin() {
        Start();
        OpenSettings();
        // Both links are tapped inside one capture, and Printed runs them in order.
        string printed = Printed("tap MenuSystem GoToPrivacyPolicy", "tap MenuSystem GoToTermsOfUse");
        Assert.Contains("[OpenURL] https://publisher.example/privacy-policy/", printed);
        Assert.Contains("[OpenURL] http://www.publisher.example/terms-of-service/", printed);

        // Signed in to Google Play at the start: the open panel records it, and the next opening hides the
        // Google Play badges; the Facebook badges stay until the Facebook login reward is given.
        Assert.True(Global.isGoogleplayLoggedinOnce);
        // The panel is closed and opened again because the badges are refreshed when the panel
        // opens. Checked in the same opening, they would still show.
        Program.Run("tap MenuSystem OnClickSettingEvents 3");
        OpenSettings();
        Assert.False(Settings.googlePlayLogInCoinReward.activeSelf);
        Assert.False(Settings.googlePlayLogInGemsReward.activeSelf);
        Assert.True(Settings.FbLogInCoinReward.activeSelf);
        Assert.True(Settings.FbLogInGemsReward.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // ---------------------------------------------------------------- language

    [Fact]
    public void ChoosingALanguageChangesTheShownTextsAndIsKept() {
        Start();
        // The English name is the baseline, so the French checks below show a real change.
        Assert.Contains("nameText: Pasta Street", Program.Run("show"));
        OpenSettings();
        Program.Run("tap MenuSystem OnClickLanguageChange");
        Assert.True(Settings.languageSelectPopup.activeSelf);
        // The bridge call count is taken before the choice, so the Skip below looks only at calls
        // made by the language change.
        int calls = AndroidJavaObject.Calls.Count;
        Program.Run("tap MenuSystem OnClickLanguageSelect 4");
        // The wait lets the change apply over the following frames before the texts are read.
        TestGame.Wait(1.5f);
        string shown = Program.Run("show");
        Assert.Contains("nameText: Rue des Pâtes", shown);
        Assert.Contains("truckForSaleText: À vendre", shown);
        Assert.Contains("cruiseRoyaleUnlockInfo: Atteins le niveau de joueur 7", shown);
        // The stats heading is removed first, so the check finds no English street name anywhere
        // else on the screen.
        Assert.DoesNotContain("Pasta Street", shown.Replace("statsScreenHeading: Pasta Street", ""));
        Assert.False(Settings.languageSelectPopup.activeSelf);
        Assert.Equal("French", Global.oldLanguageSelected);
        Assert.Equal("French", Global.userSelectedLanguage);
        Assert.Equal(Languages.FRENCH, SettingScript.languageSelected);
        // The local notifications are cancelled and scheduled again.
        List<string> bridge = AndroidJavaObject.Calls.Skip(calls).ToList();
        Assert.Contains(bridge, c => c.Contains("cancelAllNotification"));
        Assert.Contains(bridge, c => c.Contains("setNotification"));

        // Kept: the next start shows the city map in French.
        Restart();
        shown = Program.Run("show");
        Assert.Contains("nameText: Rue des Pâtes", shown);
        // After the restart, the second city's name is French too, not only the first city's.
        Assert.Contains("nameText: Rue de la Pizza", shown);
        OpenSettings();
        Assert.Equal(Languages.FRENCH, SettingScript.languageSelected);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ArabicTextsAreShownAndLeavingArabicReloadsTheCityMap() {
        Start();
        OpenSettings();
        Program.Run("tap MenuSystem OnClickLanguageChange");
        Program.Run("tap MenuSystem OnClickLanguageSelect 11");
        TestGame.Wait(1.5f);
        Assert.Contains("nameText: شارع المعكرونة", Program.Run("show"));
        // The current MenuSystem is kept so the check below can show that leaving Arabic reloaded
        // the scene.
        MenuSystem menu = MenuSystem.instance;

        Program.Run("tap MenuSystem OnClickLanguageChange");
        Program.Run("tap MenuSystem OnClickLanguageSelect 0");
        // The wait is longer here because leaving Arabic reloads MainMenu. NotSame shows a new
        // MenuSystem was built.
        TestGame.Wait(3);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.NotSame(menu, MenuSystem.instance);
        Assert.Contains("nameText: Pasta Street", Program.Run("show"));
        Assert.Equal("English", Global.oldLanguageSelected);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ClosingTheLanguageListWithoutAChoiceKeepsTheLanguage() {
        Start();
        OpenSettings();
        Program.Run("tap MenuSystem OnClickLanguageChange");
        // Closing without a choice leaves userSelectedLanguage as the empty string, and the close
        // button comes back.
        Program.Run("tap MenuSystem OnCloseLanguageSelectionPopUp");
        TestGame.Wait(1);
        Assert.False(Settings.languageSelectPopup.activeSelf);
        Assert.True(Settings.settingCloseButton.activeSelf);
        Assert.Equal("English", Global.oldLanguageSelected);
        Assert.Equal("", Global.userSelectedLanguage);
        Assert.Contains("nameText: Pasta Street", Program.Run("show"));
        Assert.Empty(Engine.Exceptions);
    }

    // ---------------------------------------------------------------- reset

    static string BackendState(string mode, string id) {
        // The backend's stored record for an account: a folder beside the local server root, split
        // by account mode and account id.
        return Path.Combine(GameServer.LocalGameServer.Root, "..", "miveria", mode, id, "state.json");
    }

    static string SavedGames() {
        // The folder depends on Social.localUser.id, so it only points to the right place after a
        // start has signed the player in.
        return LocalSavedGameClient.PlayerFolder(Social.localUser.id);
    }

    // A player with progress: coins, gems, experience, levels and a city, a claimed mission and an achievement.
    static void GiveProgress() {
        // Every value differs from a new player's (0, or level 1), so AssertNewPlayersProgress
        // catches any field the reset leaves behind.
        GameManager.TC = 5000;
        GameManager.TG = 70;
        PlayerExperience.PX = 40;
        PlayerExperience.PL = 6;
        Global.latestLevelUnlocked[0] = 12;
        Global.citiesUnlocked[1] = true;
        MissionSystemManager.missionSet1[0].isUnlocked = true;
        MissionSystemManager.missionSet1[0].isClaimed = true;
        MissionSystemManager.missionSet1[1].currentProgress = 3;
        Global.totalGemsSpent = 25;
        // CheckAchievements runs with 25 gems spent, and the assert makes sure the first custom
        // achievement really unlocked, so the reset has something to clear.
        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend20Gems);
        Assert.True(CustomAchievementsManager.customAchievements[0].isUnlocked);
    }

    static void AssertNewPlayersProgress() {
        // A new player's values: zeros, level 1, every city at level 1, the second city locked,
        // and missions and achievements untouched.
        Assert.Equal(0, GameManager.TC);
        Assert.Equal(0, GameManager.TG);
        Assert.Equal(0, PlayerExperience.PX);
        Assert.Equal(1, PlayerExperience.PL);
        Assert.All(Global.latestLevelUnlocked, level => Assert.Equal(1, level));
        Assert.False(Global.citiesUnlocked[1]);
        Assert.All(MissionSystemManager.missionSet1, m => { Assert.False(m.isUnlocked); Assert.False(m.isClaimed); Assert.Equal(0, m.currentProgress); });
        Assert.All(CustomAchievementsManager.customAchievements, a => { Assert.False(a.isUnlocked); Assert.False(a.isClaimed); Assert.Equal(0, a.currentProgress); });
        Assert.Equal(0, Global.totalGemsSpent);
    }

    [Fact]
    public void ResetBringsBackANewPlayerEmptiesTheCloudCopiesAndBuildsTheAgreementScene() {
        Start(loginToBackend: true);
        GiveProgress();
        // The cloud copies: the player record pushed to the backend by the save loop, and a Google Play backup.
        Global.listOfKeysToBePushedtoCloud.Add(-1);
        // With -1 queued in the push list, the save loop pushes the player record during the wait,
        // and the button writes the saved-game backup.
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(3);
        string state = BackendState("guest", SystemInfo.deviceUniqueIdentifier);
        // "empty" marks a cleared record, so any other value shows that the push reached the
        // backend.
        Assert.NotEqual("empty", JsonNode.Parse(File.ReadAllText(state))["GAME_DATA"].ToString());
        Assert.NotEmpty(Directory.GetFiles(SavedGames()));
        // The reset deletes the saved games listed in GoogleCloudSave.saveGameList, which the start's check of a device
        // not yet moved to the backend fills (LoadAllGames); they are listed here the same way.
        ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(DataSource.ReadCacheOrNetwork, (status, games) => GoogleCloudSave.saveGameList = games);
        // The short wait lets the fetch callback run and fill saveGameList.
        TestGame.Wait(0.1f);
        Assert.NotEmpty(GoogleCloudSave.saveGameList);

        OpenSettings();
        Program.Run("tap MenuSystem OnClickSettingEvents 0");
        Assert.True(Settings.resetConfirmScreen.activeSelf);
        // Confirm 0 is yes. The scene is still MainMenu right after the tap; it changes only after
        // the wait below.
        Program.Run("tap MenuSystem OnClickResetConfirmEvent 0");
        Assert.True(SettingScript.isReset);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        TestGame.Wait(1.5f);

        Assert.Equal("AgreementScene", Engine.ActiveScene);
        AssertNewPlayersProgress();
        Dictionary<string, string> cloud = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(state));
        Assert.All(cloud.Where(e => e.Key == "GAME_DATA" || e.Key.StartsWith("CITY")), e => Assert.Equal("empty", e.Value));
        // Exactly one cleared entry for GAME_DATA plus one per city. With 3 cities, for example, 4
        // entries would read "empty".
        Assert.Equal(1 + Global.citiesUnlocked.Length, cloud.Count(e => e.Value == "empty"));
        Assert.Empty(Directory.GetFiles(SavedGames()));
        Assert.Empty(GoogleCloudSave.saveGameList);
        Assert.Empty(Engine.Exceptions);

        // The next start is a new player's.
        Restart();
        // Read after Restart, these show that the reset was saved, not only applied in memory.
        Assert.Contains("coinsText: 0", Program.Run("show"));
        Assert.Equal(1, PlayerExperience.PL);
    }

    [Fact]
    public void ResetKeepsTheDeviceFlagsAndSwitchesSoundOnAndTheLanguageBackToTheDevicesOne() {
        Start();
        // These device-level flags are set before the reset and must survive it, while the sound
        // and language values must go back to their defaults.
        FacebookManager.launchedOnce = true;
        Global.noOfPurchasesDone = 2;
        Global.IsAgreementPopUpShown = true;
        Global.isBGMusicOn = false;
        Global.oldLanguageSelected = "German";
        OpenSettings();
        // The confirm event is tapped without opening the prompt first, and the reset still runs.
        Program.Run("tap MenuSystem OnClickResetConfirmEvent 0");
        TestGame.Wait(1.5f);
        Assert.Equal("AgreementScene", Engine.ActiveScene);
        Assert.True(FacebookManager.launchedOnce);
        Assert.Equal(2, Global.noOfPurchasesDone);
        Assert.True(Global.IsAgreementPopUpShown);
        Assert.True(Global.isGoogleplayLoggedinOnce);
        Assert.True(Global.isBGMusicOn);
        Assert.True(Global.isSfxOn);
        Assert.Equal("English", Global.oldLanguageSelected);
        Assert.Equal("English", Localization.language);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APlayerSentToTheDemoLevelIsResetIntoCity1sLevelSelection() {
        Start();
        // The demo flag sends the reset into City1's level selection instead of the agreement
        // scene, and the flag is cleared.
        ServerDataHandler.OpenDemoLevel = true;
        OpenSettings();
        Program.Run("tap MenuSystem OnClickResetConfirmEvent 0");
        TestGame.Wait(1.5f);
        Assert.Equal("City1", Engine.ActiveScene);
        Assert.False(ServerDataHandler.OpenDemoLevel);
        Assert.True(Global.IsDemoLevelCompleted);
        Assert.True(Global.loadLevelSelectionScreen);
        Assert.True(Global.isPastaOnBoardingDone);
    }

    [Fact]
    public void NoKeepsTheProgressAndOfflineTheCloudCopiesStay() {
        Start(loginToBackend: true);
        GiveProgress();
        Global.listOfKeysToBePushedtoCloud.Add(-1);
        TestGame.Wait(3);
        string state = BackendState("guest", SystemInfo.deviceUniqueIdentifier);
        // A snapshot of the pushed record, compared after the offline reset to show the backend
        // copy was not touched.
        string pushed = File.ReadAllText(state);

        OpenSettings();
        Program.Run("tap MenuSystem OnClickSettingEvents 0");
        // Confirm 1 is no: the prompt closes and the seeded values stay.
        Program.Run("tap MenuSystem OnClickResetConfirmEvent 1");
        TestGame.Wait(1.5f);
        Assert.False(Settings.resetConfirmScreen.activeSelf);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(5000, GameManager.TC);
        Assert.Equal(6, PlayerExperience.PL);

        // Offline, the reset still clears the local progress, but the backend file stays the same.
        Application.internetReachability = NetworkReachability.NotReachable;
        Program.Run("tap MenuSystem OnClickSettingEvents 0");
        Program.Run("tap MenuSystem OnClickResetConfirmEvent 0");
        TestGame.Wait(1.5f);
        Assert.Equal("AgreementScene", Engine.ActiveScene);
        AssertNewPlayersProgress();
        Assert.Equal(pushed, File.ReadAllText(state));
        Assert.Empty(Engine.Exceptions);
    }

    // ---------------------------------------------------------------- profile deletion, support mail, sign-in

    [Fact]
    public void TheDeleteProfileMailAndTheSupportMailCarryWhatTheCodeBuilds() {
        // A fixed device id makes the mail lines predictable: the raw id and a digits-only form
        // built from it.
        Environment.SetEnvironmentVariable("DEVICE_ID", "dev-1234567890-0123456789-42");
        try {
            Start(loginToBackend: true);
            OpenSettings();
            // The wait runs inside the capture, so anything printed during it is included.
            string support = Printed("tap MenuSystem SocialButtonClick 2", "wait 0.1");
            // Digits 1234567890012345678942 in groups of 8: 12345678, 90012345, 678942; no fourth group, its part is 0.
            Assert.Contains("[OpenURL] mailto:support%40studio.example?subject=&body=Hello Support Team,", support);
            Assert.Contains("Device ID: 1234567890012345678942" + "0\n", support);
            Assert.Contains("Game version: " + Application.version + "\n", support);
            Assert.Contains("Platform: " + SystemInfo.operatingSystem + "\n", support);
            Assert.Contains("Facebook ID: null\n", support);
            Assert.Contains("Google Play ID: " + Social.localUser.id + "\n", support);
            Assert.Contains("Advertising ID: dev-1234567890-0123456789-42\n", support);
            Assert.Contains("Account: guest dev-1234567890-0123456789-42\n", support);
            // Substring(22) drops the 22-character "Best time to contact: " prefix. The time must
            // fall between an hour ago and two days ahead.
            string best = support.Split('\n').Single(l => l.StartsWith("Best time to contact: ")).Substring(22);
            Assert.InRange(DateTime.Parse(best) - DateTime.Now, TimeSpan.FromHours(-1), TimeSpan.FromDays(2));

            Program.Run("tap MenuSystem OnClickSettingEvents 4");
            // The delete request is captured on its own, so its lines are not mixed with the
            // support mail's.
            string delete = Printed("tap MenuSystem OnClickConfirmDeleteProfile");
            // In groups of 9: 123456789, 001234567 (its zeros dropped), 8942; no fourth group, its part stays 0.
            Assert.Contains("[OpenURL] mailto:privacy%40studio.example?subject=Request to delete game data.&body=Hello,", delete);
            Assert.Contains("Device ID: 12345678912345678942" + "0\n", delete);
            Assert.Contains("Account: guest dev-1234567890-0123456789-42\n", delete);
            Assert.Contains("Advertising ID: dev-1234567890-0123456789-42\n", delete);
            // Then the same reset as above, into the agreement scene.
            TestGame.Wait(0.5f);
            // The delete path ends in the same reset, reaching AgreementScene within the
            // 0.5-second wait.
            Assert.Equal("AgreementScene", Engine.ActiveScene);
            Assert.Equal(0, GameManager.TC);
            Assert.Empty(Engine.Exceptions);
        } finally {
            Environment.SetEnvironmentVariable("DEVICE_ID", null);
        }
    }

    [Fact]
    public void CancellingTheDeletePopupSendsNothingAndResetsNothing() {
        Start();
        // A nonzero value set by hand; if it is unchanged after the popup closes, no reset ran.
        GameManager.TC = 300;
        OpenSettings();
        Program.Run("tap MenuSystem OnClickSettingEvents 4");
        // The one-second wait inside the capture covers the delay after which the confirm path
        // opened its mail and reset.
        string printed = Printed("tap MenuSystem DisableDeleteProfilePopUp", "wait 1");
        Assert.DoesNotContain("[OpenURL]", printed);
        Assert.False(Settings.deleteProfilePopUp.activeSelf);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(300, GameManager.TC);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GooglePlayAndFacebookSignInAndOutFromTheSettings() {
        Start();
        OpenSettings();
        Assert.True(Social.localUser.authenticated);
        // Social button 0 toggles the Google Play sign-in; from signed-in, it signs out.
        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(0.5f);
        Assert.False(Social.localUser.authenticated);
        Assert.True(Settings.gpsLogIn.activeSelf);
        Assert.False(Settings.gpsLogOut.activeSelf);

        // Offline, signing in shows the no-internet popup and does nothing else.
        Application.internetReachability = NetworkReachability.NotReachable;
        // With no connection, the same tap only shows the notification popup and leaves the player
        // signed out.
        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(0.5f);
        Assert.False(Social.localUser.authenticated);
        Assert.True(MainMenuState.instance.notificationPopUp.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // OnSettingsBack also closes the notification popup.
        Program.Run("tap MenuSystem OnSettingsBack");
        Assert.False(MainMenuState.instance.notificationPopUp.activeSelf);

        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(0.5f);
        Assert.True(Social.localUser.authenticated);
        Assert.True(Settings.gpsLogOut.activeSelf);

        // Social button 1 toggles the Facebook login in the same way.
        Program.Run("tap MenuSystem SocialButtonClick 1");
        TestGame.Wait(0.5f);
        Assert.True(FB.IsLoggedIn);
        Assert.True(Settings.fbLogOut.activeSelf);
        Assert.False(Settings.fbLogIn.activeSelf);
        // Once logged in, the support mail carries the Facebook user id in place of the "null"
        // seen before.
        Assert.Contains("Facebook ID: " + FacebookManager.userId + "\n", Printed("tap MenuSystem SocialButtonClick 2", "wait 0.1"));

        Program.Run("tap MenuSystem SocialButtonClick 1");
        TestGame.Wait(0.5f);
        Assert.False(FB.IsLoggedIn);
        Assert.True(Settings.fbLogIn.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }
}
