using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using ConfigCSharp;
using UnityEngine;
using Xunit;

// The server clock and switches, the game-balance config and the live-ops sheets.
public class ServerDataTests {
    const string ConfigDoc = "storage/GAMEBALANCESHEETS/ConfigData/57e90e97e4b051425ea7ddd7.json";

    // Each test begins with the statics of a new process (TestGame.Start's), then sets its own before starting.
    public ServerDataTests() { TestGame.Statics.Restore(); }

    // A fresh data folder, as TestGame.Start gives, without starting yet: the server's files can be written first.
    static string NewDataFolder() {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        return dir;
    }

    static void StartHere() {
        Engine.Reset();
        Program.Start();
    }

    // Writes into the server's folder a shipped document changed by edit (the server then answers it instead of the shipped one).
    static void Serve(string serverFile, string shipped, Action<JsonNode> edit) {
        JsonNode doc = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, shipped)));
        edit(doc);
        string file = Path.Combine(GameServer.LocalGameServer.Root, serverFile);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, doc.ToJsonString());
    }

    static string Decrypt(string file) {
        return new RijndaleEnc().Decrypt(File.ReadAllBytes(file), ConfigResponse.JsonEncryptionKey);
    }

    [Fact]
    public void SwitchesOfTheSessionServerLandInGlobalAndItsDateBecomesServerTime() {
        NewDataFolder();
        Serve("session.json", "GameServer/session.json", s => {
            s["android_ad_enabled"] = false;
            s["rewardAmountForCapTV_android"] = 7;
            s["android_offerweek"] = "3";
            s["android_reward_gems_for_fresh_user"] = false;
            s["challenge_trigger_date"] = "2026-12-17 14:00:00";
        });
        try {
            StartHere();
            TestGame.Wait(5);

            Assert.False(Global.isAdEnabledFromServer);
            Assert.Equal(7, Global.rewardAmountForCapTV);
            Assert.Equal("3", Global.offerWeekOnServer);
            Assert.Equal("12/17/2026 14:00:00", Global.ChallengeTriggerTime);
            Assert.Equal("12/17/2026 14:00:00", PlayerPrefs.GetString("ChallengeTriggerTime"));
            DateTime serverTime = DateTime.ParseExact(Global.ServerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.Now - serverTime).TotalMinutes, -1, 1);
            Assert.Equal(serverTime, SessionHandler.instance.serverDate);
            // The fresh-player gems are switched off, so the city map shows none.
            Assert.Contains("gemsText: 0", Program.Run("show"));
            Assert.Empty(Engine.Exceptions);
        }
        finally {
            Global.isAdEnabledFromServer = true;
            Global.rewardAmountForCapTV = 5;
            Global.offerWeekOnServer = "1";
            Global.isFreshUserRewardSwitchOn = true;
        }
    }

    [Fact]
    public void OnADayFirstDeviceTheStartReachesTheMapAndTheServerClockTicks() {
        Environment.SetEnvironmentVariable("DEVICE_LOCALE", "de-DE");
        try {
            TestGame.Start();
            TestGame.Wait(5);
            Program.Run("tap MenuSystem OnClickStatPlayButton");
            DateTime serverTime = SessionHandler.instance.currentTimeFromServer;
            Assert.InRange((DateTime.Now - serverTime).TotalMinutes, -1, 1);
            TestGame.Wait(3);
            Assert.Equal(serverTime.AddSeconds(3), SessionHandler.instance.currentTimeFromServer, TimeSpan.FromSeconds(1));
            Assert.Contains("levelCompletedText: 0/40", Program.Run("show"));
            // With a session saved, choosing a language sets the come-back notification at its time of day.
            SessionHandler.instance.SaveSessionData();
            Program.Run("tap MenuSystem OnClickLanguageSelect 0");
            TestGame.Wait(1);
            Assert.Empty(Engine.Exceptions);
        } finally {
            Environment.SetEnvironmentVariable("DEVICE_LOCALE", null);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }
    }

    [Fact]
    public void ConfigFromTheStorageIsCachedEncryptedInServerDataTxtAndParsed() {
        string data = NewDataFolder();
        Serve(ConfigDoc, "Resources/ServerData.json", c => {
            c["PlayerXP"]["target"][0] = 175;
            c["Missions"][0]["mission_title"] = "Serve 60 red sauce pastas";
        });
        MissionSystemManager.missionSet1 = null;
        ServerDataHandler.reachedCounter = string.Empty;

        StartHere();
        TestGame.Wait(5);

        byte[] saved = File.ReadAllBytes(Path.Combine(data, "ServerData.txt"));
        Assert.DoesNotContain("PlayerXP", Encoding.UTF8.GetString(saved));
        Assert.Equal(175, (int)JsonNode.Parse(Decrypt(Path.Combine(data, "ServerData.txt")))["PlayerXP"]["target"][0]);
        Assert.Equal(175, UpgradeManager.playerXP.target[0]);
        Assert.Equal("Serve 60 red sauce pastas", MissionSystemManager.missionSet1[0].title);
        Assert.Contains("900 ", ServerDataHandler.reachedCounter);
        Assert.DoesNotContain("EXEC", ServerDataHandler.reachedCounter);
        Assert.Contains("playerXPText: 0 / 175", Program.Run("show"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ConfigServerUnreachableReadsTheCachedCopyElseTheOneInResources() {
        Environment.SetEnvironmentVariable("CONFIG_SERVER_URL", "http://127.0.0.1:9/");
        try {
            // A first start on this device: the copy shipped in Resources is parsed and cached.
            string data = NewDataFolder();
            StartHere();
            TestGame.Wait(2);
            Assert.Equal(100, UpgradeManager.playerXP.target[0]);
            Assert.Contains("\"PlayerXP\"", Decrypt(Path.Combine(data, "ServerData.txt")));

            // A device that saved a config before reads its own copy.
            data = NewDataFolder();
            JsonNode cached = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/ServerData.json")));
            cached["PlayerXP"]["target"][0] = 130;
            File.WriteAllBytes(Path.Combine(data, "ServerData.txt"), new RijndaleEnc().Encrypt(cached.ToJsonString(), ConfigResponse.JsonEncryptionKey));
            StartHere();
            TestGame.Wait(2);
            Assert.Equal(130, UpgradeManager.playerXP.target[0]);
            Assert.Empty(Engine.Exceptions);
        }
        finally {
            Environment.SetEnvironmentVariable("CONFIG_SERVER_URL", null);
        }
    }

    [Fact]
    public void WithoutTheSessionServerTheServerTimeStaysEmptyAndOfflineTheSheetsComeFromResources() {
        // The session server does not answer: the clock is not set.
        Environment.SetEnvironmentVariable("SESSION_SERVER_URL", "http://127.0.0.1:9/services/index.php");
        try {
            NewDataFolder();
            Global.ServerTime = "12/01/2026 10:00:00";
            StartHere();
            TestGame.Wait(2);
            Assert.Equal(string.Empty, Global.ServerTime);
            Assert.Empty(Engine.Exceptions);
        }
        finally {
            Environment.SetEnvironmentVariable("SESSION_SERVER_URL", null);
        }

        // The session server answers an error page: the clock is not set either, and the start goes on to the sign-in.
        NewDataFolder();
        File.WriteAllText(Path.Combine(GameServer.LocalGameServer.Root, "unavailable.json"), "<html>503 Service Unavailable</html>");
        Environment.SetEnvironmentVariable("SESSION_SERVER_URL", GameServer.LocalGameServer.Url + "unavailable");
        try {
            Global.ServerTime = "12/01/2026 10:00:00";
            StartHere();
            TestGame.Wait(2);
            Assert.Equal(string.Empty, Global.ServerTime);
            Assert.True(Social.localUser.authenticated);
            Assert.Empty(Engine.Exceptions);
        }
        finally {
            Environment.SetEnvironmentVariable("SESSION_SERVER_URL", null);
        }

        // No connection at all: the sheets shipped in Resources are read, not the sheet host's.
        Application.internetReachability = NetworkReachability.NotReachable;
        try {
            NewDataFolder();
            Serve("sheets/PartyBus_Sheet.json", "Resources/PartyBus_Sheet.json", p => p["PartyBus_Sheet"][0]["coinCost"] = 1200);
            Global.ServerTime = "12/01/2026 10:00:00";
            StartHere();
            TestGame.Wait(2);
            Assert.Equal(string.Empty, Global.ServerTime);
            ServerDataConfigHandler sheets = SessionHandler.instance.serverDataConfigHandler;
            Assert.Equal(6, sheets.partyBusConfig.Length);
            Assert.Equal(1000, sheets.partyBusConfig[0].coinCost);
            Assert.NotEmpty(sheets.payerData);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "PartyBus_Sheet.txt")));
        }
        finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    [Fact]
    public void TheSheetIsFetchedAndCachedOnlyWhenTheServerVersionDiffersFromTheStoredOne() {
        string data = NewDataFolder();
        string cache = Path.Combine(data, "PartyBus_Sheet.txt");
        Serve("sheets/PartyBus_Sheet.json", "Resources/PartyBus_Sheet.json", p => p["PartyBus_Sheet"][0]["coinCost"] = 1200);

        // Nothing stored yet: the host's sheet is fetched, cached encrypted and its version kept.
        StartHere();
        TestGame.Wait(2);
        Assert.Equal(1200, SessionHandler.instance.serverDataConfigHandler.partyBusConfig[0].coinCost);
        Assert.Equal("1", ServerDataConfigHandler.CurrentPartyBusConfigVersion);
        Assert.Contains("\"coinCost\":1200", Decrypt(cache));
        Assert.Equal("1", ServerDataConfigHandler.CurrentOfferConfigVersion);
        Assert.True(File.Exists(Path.Combine(data, "Offer_Sheet.txt")));

        // Same version: the cached copy is read, not the host's new sheet.
        Serve("sheets/PartyBus_Sheet.json", "Resources/PartyBus_Sheet.json", p => p["PartyBus_Sheet"][0]["coinCost"] = 1500);
        PlayerPrefs.Save();
        StartHere();
        TestGame.Wait(2);
        Assert.Equal(1200, SessionHandler.instance.serverDataConfigHandler.partyBusConfig[0].coinCost);

        // A new version on the server while the sheet host does not answer: the cache is read, the version stays.
        Serve("session.json", "GameServer/session.json", s => s["currentPartyBusConfigVersion"] = "2");
        PlayerPrefs.Save();
        Environment.SetEnvironmentVariable("CONFIG_SHEET_URL", "http://127.0.0.1:9");
        try {
            StartHere();
            TestGame.Wait(2);
        }
        finally {
            Environment.SetEnvironmentVariable("CONFIG_SHEET_URL", null);
        }
        Assert.Equal(1200, SessionHandler.instance.serverDataConfigHandler.partyBusConfig[0].coinCost);
        Assert.Equal("1", ServerDataConfigHandler.CurrentPartyBusConfigVersion);

        // The new version, host answering: the new sheet is fetched and cached.
        PlayerPrefs.Save();
        StartHere();
        TestGame.Wait(2);
        Assert.Equal(1500, SessionHandler.instance.serverDataConfigHandler.partyBusConfig[0].coinCost);
        Assert.Equal("2", ServerDataConfigHandler.CurrentPartyBusConfigVersion);
        Assert.Contains("\"coinCost\":1500", Decrypt(cache));
        Assert.Empty(Engine.Exceptions);
    }
}
