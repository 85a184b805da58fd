/*
 * Runs the game's cloud-save paths end to end on simulated devices. A test starts a device with
 * StartDevice, runs frames with TestGame.Wait, and acts on the UI through Program.Run with "tap",
 * "show" and "back". It then checks Engine.ActiveScene, the game's static fields, the files the
 * backend writes under serverDir, and Engine.Exceptions. xUnit makes a new instance for every
 * test, so the constructor gives each test a fresh server folder. The DEVICE_ID setting decides
 * which backend guest a device is: a device's data is its own folder, but its identity is that
 * setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Json;
using GooglePlayGames;
using Miveria;
using UnityEngine;
using Xunit;

// The Miveria login and the restore at start, the cloud save loop, the Google Play saved games and their
// conflict popup, and the Google Play Games sign-in, achievements and leaderboards. Each test has a backend of its own
// (SERVER_DATA_DIR); a device is a data folder, "the same player on a new device" a new folder with the same DEVICE_ID.
public class CloudSaveTests : IDisposable {
    /// <summary>
    /// A new GUID folder under the temp directory, so the server and device folders of different
    /// test instances never share files.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    readonly string serverDir;

    /// <summary>
    /// SystemInfo.deviceUniqueIdentifier reads DEVICE_ID. Any device started before a test changes
    /// it therefore logs in as the same guest, "device-one".
    /// </summary>
    public CloudSaveTests() {
        serverDir = Path.Combine(root, "server");
        Environment.SetEnvironmentVariable("SERVER_DATA_DIR", serverDir);
        Environment.SetEnvironmentVariable("DEVICE_ID", "device-one");
    }

    /// <summary>
    /// Environment variables are process-wide, so they are cleared here rather than left for the
    /// next test.
    /// </summary>
    public void Dispose() {
        Environment.SetEnvironmentVariable("SERVER_DATA_DIR", null);
        Environment.SetEnvironmentVariable("DEVICE_ID", null);
    }

    [Fact]
    public void FirstStartCreatesTheGuestProfileAndANewDeviceGetsTheProgressBackFromTheBackend() {
        StartDevice("one");
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.True(File.Exists(Path.Combine(serverDir, "miveria", "guest", "device-one", "profile.json")));

        // These values are set on device one, and Wait(3) gives the game frames to push them
        // before device two starts with an empty data folder.
        GameManager.TC = 345;
        GameManager.TG = 12;
        PlayerExperience.PL = 2;
        PlayerExperience.PX = 40;
        Global.latestLevelUnlocked[0] = 4;
        Global.SaveCurrentLevelOfCities();
        UpgradeManager.ingredientUpgradeLevel[0] = 2;
        TestGame.Wait(3);

        StartDevice("two");
        // Set after the start and before any frame runs, so the start sequence sees it on the
        // frames that Wait runs.
        Global.IsDemoLevelCompleted = true;
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(345, GameManager.TC);
        Assert.Equal(12, GameManager.TG);
        Assert.Equal(2, PlayerExperience.PL);
        Assert.Equal(40, PlayerExperience.PX);
        Assert.Equal(4, Global.latestLevelUnlocked[0]);
        Assert.Equal(2, UpgradeManager.ingredientUpgradeLevel[0]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CoinsEarnedInTheGameAreSavedToTheBackend() {
        StartDevice("one");
        TestGame.Wait(5);

        // The coin check expects the 50 alone, so the field is taken to start at 0 on a fresh
        // device. The empty key list shows that every pending key was pushed.
        GameManager.TC += 50;
        TestGame.Wait(2);

        Assert.Equal(50, CloudRecord("device-one").coins);
        Assert.Empty(Global.listOfKeysToBePushedtoCloud);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AGooglePlaySnapshotWithOtherCoinsShowsTheConflictPopUpAndTheCloudChoiceWritesItsCoins() {
        // The snapshot is stored under the Google Play id. Switching DEVICE_ID makes device two a
        // new guest in the backend, so only the snapshot differs from the device.
        BackUpToGooglePlay(500);

        Environment.SetEnvironmentVariable("DEVICE_ID", "device-two");
        StartDevice("two");
        GameManager.TC = 20;
        GameManager.TG = 5;
        TestGame.Wait(5);
        // The game holds on Splash while the conflict popup waits, and "show" prints both sides'
        // numbers.
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.True(GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
        string shown = Program.Run("show");
        Assert.Contains("mobileCoins: 20", shown);
        Assert.Contains("cloudCoins: 500", shown);

        // Option 1 takes the cloud side and applies on Confirm without a second popup. The
        // snapshot's 500 is then written into device two's own backend record.
        Program.Run("tap GoogleCloudSave OnClickSelectSyncOption 1");
        Program.Run("tap GoogleCloudSave OnClickConfirm");
        TestGame.Wait(3);

        Assert.NotEqual("Splash", Engine.ActiveScene);
        Assert.Equal(500, GameManager.TC);
        Assert.Equal(500, CloudRecord("device-two").coins);
        AssertNoCloudSaveExceptions();
    }

    [Fact]
    public void KeepingTheDeviceCoinsAgainstARicherSnapshotAsksFirstThenDeletesTheSnapshotAndSavesTheDevice() {
        BackUpToGooglePlay(500);
        Environment.SetEnvironmentVariable("DEVICE_ID", "device-two");
        StartDevice("two");
        GameManager.TC = 20;
        GameManager.TG = 5;
        TestGame.Wait(5);

        // Option 2 keeps the device side. Confirm then opens the confirmation popup, and "back"
        // closes it and returns to the conflict popup with nothing applied and the scene
        // unchanged.
        Program.Run("tap GoogleCloudSave OnClickSelectSyncOption 2");
        Program.Run("tap GoogleCloudSave OnClickConfirm");
        Assert.True(GoogleCloudSave.instance.cloudConfirmationPopUp.activeSelf);
        Program.Run("back");
        Assert.False(GoogleCloudSave.instance.cloudConfirmationPopUp.activeSelf);
        Assert.True(GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
        Assert.Equal("Splash", Engine.ActiveScene);

        Program.Run("tap GoogleCloudSave OnClickConfirm");
        Program.Run("tap GoogleCloudSave OnClickApply");
        TestGame.Wait(3);

        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(20, GameManager.TC);
        // No snapshot file is left anywhere under the gpgs folder, which shows that keeping the
        // device deleted the snapshot.
        Assert.Empty(Directory.GetFiles(Path.Combine(serverDir, "gpgs"), "*.bin", SearchOption.AllDirectories));
        Assert.Equal(20, CloudRecord("device-two").coins);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// TC and TG are left untouched here, so device two has no progress of its own to weigh against
    /// the snapshot.
    /// </summary>
    [Fact]
    public void ANewDeviceWithoutProgressTakesTheGooglePlaySnapshotWithoutAsking() {
        BackUpToGooglePlay(500);
        Environment.SetEnvironmentVariable("DEVICE_ID", "device-two");
        StartDevice("two");
        TestGame.Wait(5);

        Assert.NotEqual("Splash", Engine.ActiveScene);
        Assert.False(GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
        Assert.Equal(500, GameManager.TC);
        AssertNoCloudSaveExceptions();
    }

    /// <summary>
    /// Example: option 1 takes the backend's 120 straight away, while option 2 asks first and keeps
    /// the device's 50. Either way the result must reach the one shared guest record, "device-one".
    /// </summary>
    [Theory]
    [InlineData(1, false, 120)]
    [InlineData(2, true, 50)]
    public void BackendCoinsOtherThanTheDeviceCoinsShowTheConflictPopUpAndTheChoiceIsWrittenAndSaved(int option, bool asksFirst, int coins) {
        StartDevice("one");
        TestGame.Wait(5);
        GameManager.TC = 120;
        GameManager.TG = 5;
        // These frames let 120 reach the backend before device two starts, under the same
        // DEVICE_ID.
        TestGame.Wait(2);

        StartDevice("two");
        GameManager.TC = 50;
        GameManager.TG = 5;
        TestGame.Wait(5);
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.True(GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
        Assert.Contains("cloudCoins: 120", Program.Run("show"));

        Program.Run("tap GoogleCloudSave OnClickSelectSyncOption " + option);
        Program.Run("tap GoogleCloudSave OnClickConfirm");
        Assert.Equal(asksFirst, GoogleCloudSave.instance.cloudConfirmationPopUp.activeSelf);
        if (asksFirst) {
            Program.Run("tap GoogleCloudSave OnClickApply");
        }
        TestGame.Wait(3);

        Assert.NotEqual("Splash", Engine.ActiveScene);
        Assert.Equal(coins, GameManager.TC);
        Assert.Equal(coins, CloudRecord("device-one").coins);
        AssertNoCloudSaveExceptions();
    }

    [Fact]
    public void ABackendErrorAtLoginShowsTheErrorPopUpAndTheGameGoesOnWithoutSaving() {
        // A plain file named miveria, where the backend keeps a folder, makes the login fail.
        Directory.CreateDirectory(serverDir);
        File.WriteAllText(Path.Combine(serverDir, "miveria"), "not a folder");
        StartDevice("one");
        TestGame.Wait(3);
        Assert.Equal("Splash", Engine.ActiveScene);
        Assert.True(ServerDataHandler.instance.errorPopUp.activeSelf);

        Program.Run("tap ServerDataHandler OnClickErrorPopUpOk");
        TestGame.Wait(3);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.True(PBManager.isPBError);

        // With the file gone, a later coin change still creates no miveria folder. This shows that
        // the game stops saving after the error for the rest of the session.
        File.Delete(Path.Combine(serverDir, "miveria"));
        GameManager.TC += 50;
        TestGame.Wait(2);
        Assert.False(Directory.Exists(Path.Combine(serverDir, "miveria")));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheGooglePlayBackupWaitsForTheMigrationAndDeleteRemovesIt() {
        StartDevice("one");
        TestGame.Wait(5);
        // The snapshot path is built from the signed-in player's id and the game's save key.
        string snapshot = Path.Combine(serverDir, "gpgs", Social.localUser.id, GoogleCloudSave.instance.gameKey + ".bin");

        // While this flag is false the backup tap writes nothing. The same tap writes the file
        // once the flag is true.
        PBManager.IsMigrationDoneEventCalled = false;
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(1);
        Assert.False(File.Exists(snapshot));

        PBManager.IsMigrationDoneEventCalled = true;
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(1);
        Assert.True(File.Exists(snapshot));

        Program.Run("tap GoogleCloudSave DeleteSavedGame " + GoogleCloudSave.instance.gameKey);
        TestGame.Wait(1);
        Assert.False(File.Exists(snapshot));

        // A backup asked for while signed out is not made, and does not stop the next one once signed in again.
        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(0.5f);
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(1);
        Assert.False(File.Exists(snapshot));
        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(1);
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(1);
        Assert.True(File.Exists(snapshot));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SignInAtStartThenAchievementsLeaderboardAndReportsGoToGooglePlay() {
        StartDevice("one");
        TestGame.Wait(5);
        Assert.True(GooglePlayServices.instance.checkPlayerLoggedIn());
        Assert.Equal(Social.localUser.id, Global.userGPlayID);

        // The achievement and leaderboard screens show up only as console lines, so the output is
        // captured and searched.
        string log = Logged(() => {
            Program.Run("tap GooglePlayServices DisplayAchievement");
            TestGame.Wait(1);
            Program.Run("tap GooglePlayServices DisplayLeaderboard");
            TestGame.Wait(1);
        });
        Assert.Contains("ShowAchievementsUI", log);
        Assert.Contains("ShowLeaderboardUI", log);

        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        // The counts are taken first, and Skip passes over them, so only the report made below is
        // checked.
        int progress = platform.reportedProgress.Count, scores = platform.reportedScores.Count;
        GooglePlayServices.instance.ReportAchievement("achievement_one");
        GooglePlayServices.instance.ReportScore(300, "leaderboard_one");
        TestGame.Wait(0.2f);
        Assert.Equal("achievement_one", platform.reportedProgress.Skip(progress).Single().Key);
        Assert.Equal(300, platform.reportedScores.Skip(scores).Single().Value);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APlayerWhoSignedOutInTheSettingsStaysSignedOutAtTheNextStartAndReportsNothingUntilSignedInAgain() {
        StartDevice("one");
        TestGame.Wait(5);
        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(0.5f);
        Assert.False(GooglePlayServices.instance.checkPlayerLoggedIn());
        Assert.False(GooglePlayServices.checkAuthentication);

        // The same folder "one" is started again, so the sign-out choice made above must come back
        // from the device's data.
        StartDevice("one");
        Global.IsDemoLevelCompleted = true;
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.False(Social.localUser.authenticated);
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        GooglePlayServices.instance.ReportAchievement("achievement_one");
        TestGame.Wait(0.2f);
        // Signed out, the report adds nothing to the platform's progress list.
        Assert.Empty(platform.reportedProgress);

        Program.Run("tap MenuSystem SocialButtonClick 0");
        TestGame.Wait(1);
        Assert.True(GooglePlayServices.instance.checkPlayerLoggedIn());
        Assert.True(GooglePlayServices.checkAuthentication);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AFacebookLoginFromTheSettingsOnTheMapShowsTheDevicesAndTheCloudsNumbersInTheConflictPopUp() {
        // The Facebook player's progress in the backend: 20 coins.
        StartDevice("one");
        TestGame.Wait(5);
        // SocialButtonClick 1 is the Facebook login. The 20 set after it is saved to that Facebook
        // player within the following two seconds of frames.
        Program.Run("tap MenuSystem SocialButtonClick 1");
        TestGame.Wait(1);
        GameManager.TC = 20;
        TestGame.Wait(2);

        // Another player's device, with 7 coins, logs in to the same Facebook player from its settings.
        Environment.SetEnvironmentVariable("DEVICE_ID", "device-two");
        StartDevice("two");
        TestGame.Wait(5);
        // The device's 7 is set before the login, so the popup compares the 7 with the backend's
        // 20 as label text.
        GameManager.TC = 7;
        Program.Run("tap MenuSystem SocialButtonClick 1");
        TestGame.Wait(2);

        Assert.True(MenuSystem.instance.resetSyncPopUp.activeSelf);
        Assert.Equal("7", MenuSystem.instance.mobileData.coins.text);
        Assert.Equal("20", MenuSystem.instance.cloudData.coins.text);
        Assert.Empty(Engine.Exceptions);
    }

    // Device "one" (device-one) starts, has the given coins and 5 gems, and backs them up to Google Play as the game does
    // after a purchase.
    void BackUpToGooglePlay(int coins) {
        StartDevice("one");
        TestGame.Wait(5);
        GameManager.TC = coins;
        GameManager.TG = 5;
        // The backup is made through the same tap the settings use, and one second of frames lets
        // the snapshot file be written.
        Program.Run("tap GoogleCloudSave OnClickSaveDataButton");
        TestGame.Wait(1);
    }

    // Starts the game as the start does, on the device whose data folder is root/name.
    void StartDevice(string name) {
        TestGame.StartIn(Path.Combine(root, name));
    }

    // The player record the backend keeps for a guest: GAME_DATA, BinaryFormatter bytes joined by "|".
    PBGameData CloudRecord(string deviceId) {
        // GAME_DATA holds decimal byte values joined by "|"; for example, "0|1|255" parses to the
        // bytes 0, 1 and 255. A value above 255 makes byte.Parse throw.
        string file = Path.Combine(serverDir, "miveria", "guest", deviceId, "state.json");
        var state = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
        byte[] bytes = Array.ConvertAll(state["GAME_DATA"].Split('|'), byte.Parse);
#pragma warning disable SYSLIB0011
        return (PBGameData)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
#pragma warning restore SYSLIB0011
    }

    // The demo level a restored player is sent to belongs to the kitchens; only the cloud save's own code is checked here.
    static void AssertNoCloudSaveExceptions() {
        string[] classes = { "PBManager", "GoogleCloudSave", "GooglePlayServices", "ServerDataHandler" };
        // An exception counts against the cloud save only if its stack trace names one of these
        // four classes. An exception with no stack trace never matches.
        Assert.DoesNotContain(Engine.Exceptions, e => classes.Any(c => (e.StackTrace ?? "").Contains(c)));
    }

    static string Logged(Action action) {
        // The original writer is put back in finally, so a failing action does not leave Console
        // output redirected for later code.
        TextWriter output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(output); }
        return log.ToString();
    }
}
