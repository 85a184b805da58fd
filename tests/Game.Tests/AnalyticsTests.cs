/*
 * Checks that game events reach the Amazon, Facebook and Flurry senders with the player's state
 * attached, as the recorders of those libraries capture them. Tests start the game, set player
 * level and balances, clear all three recorders, then trigger events by tapping or by calling
 * SendAnalyticsEvent directly. Amazon metrics are compared as numbers, and Facebook and Flurry
 * parameters as strings. Other tests cover the per-sender switches, the offline queue kept in
 * PlayerPrefs and fired on the next online focus, reloading that queue in a new FacebookAnalytics,
 * and the play-test CSV together with the mail call. Static switches and reachability are restored
 * in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Facebook.Unity;
using Prime31;
using UnityEngine;
using Xunit;

public class AnalyticsTests {
    /// <summary>
    /// Clears all three recorders so that later assertions see only the events raised after this
    /// call, not those from startup.
    /// </summary>
    static void ClearRecorded() {
        MobileAnalyticsManager.RecordedEvents.Clear();
        FB.LoggedEvents.Clear();
        FlurryAnalytics.LoggedEvents.Clear();
    }

    /// <summary>
    /// Each helper filters one recorder by event name; tests use Single or Empty on the result to
    /// check exact counts.
    /// </summary>
    static CustomEvent[] Amazon(string name) { return MobileAnalyticsManager.RecordedEvents.Where(e => e.EventType == name).ToArray(); }
    static AppEvent[] Facebook(string name) { return FB.LoggedEvents.Where(e => e.Name == name).ToArray(); }
    static FlurryEvent[] Flurry(string name) { return FlurryAnalytics.LoggedEvents.Where(e => e.Name == name).ToArray(); }

    /// <summary>
    /// Sends one event through the map's AnalyticsManager instance, as the game's own code does.
    /// </summary>
    static void Send(AnalyticsManager.AnalyticsEventName name) { AnalyticsManager.instance.SendAnalyticsEvent(name); }

    [Fact]
    public void APurchaseAttemptReachesAmazonFacebookAndFlurryWithThePlayersState() {
        TestGame.Start();
        TestGame.Wait(5);
        // The player state is set after the startup wait, so the events raised by the tap carry
        // these values rather than the saved ones.
        PlayerExperience.PL = 7;
        GameManager.TC = 1234;
        GameManager.TG = 56;
        ClearRecorded();

        Program.Run("tap InAppPurchaseScript PurchaseGemItem 0");
        TestGame.Wait(1);

        // Amazon keeps level and balances as numeric metrics, while Facebook receives the same
        // values as strings.
        CustomEvent amazon = Assert.Single(Amazon("store_iap_cta_tapped"));
        Assert.Equal(7, amazon.GetAllMetrics()["player_level"]);
        Assert.Equal(1234, amazon.GetAllMetrics()["wallet_balance_gc"]);
        Assert.Equal(56, amazon.GetAllMetrics()["wallet_balance_pc"]);
        AppEvent facebook = Assert.Single(Facebook("store_iap_cta_tapped"));
        Assert.Equal("7", facebook.Parameters["player_level"]);
        Assert.Equal("1234", facebook.Parameters["wallet_balance_gc"]);
        FlurryEvent flurry = Assert.Single(Flurry("store_iap_cta_tapped"));
        // Flurry receives the whole player state as a single playerStat string, which includes
        // "_gc_1234_pc_56" for the balances set above.
        Assert.Equal(Param1.PlayerState(), flurry.Parameters["playerStat"]);
        Assert.Contains("_gc_1234_pc_56", flurry.Parameters["playerStat"]);
        // The tapped pack: its SKU and gems to all three.
        string gems = InAppPurchaseScript.purchaseValueForGemPack[0].gems.ToString();
        Assert.Equal(InAppPurchaseScript.productSKU, amazon.GetAllAttributes()["custom_attrib_1"]);
        Assert.Equal(double.Parse(gems), amazon.GetAllMetrics()["custom_metric_2"]);
        Assert.Equal((InAppPurchaseScript.productSKU, gems), (facebook.Parameters["custom_attrib_1"], facebook.Parameters["custom_metric_2"]));
        Assert.Equal((InAppPurchaseScript.productSKU, gems), (flurry.Parameters["custom_attrib_1"], flurry.Parameters["custom_metric_2"]));
        // The failed purchase sends its pitch result to all three.
        Assert.Equal("purchase_failed", Assert.Single(Amazon("pitch_action_taken")).GetAllAttributes()["custom_attrib_2"]);
        Assert.Equal("purchase_failed", Assert.Single(Facebook("pitch_action_taken")).Parameters["custom_attrib_2"]);
        Assert.Equal("purchase_failed", Assert.Single(Flurry("pitch_action_taken")).Parameters["custom_attrib_2"]);
        // The attempt event has no Facebook parameters of its own: Amazon gets it, Facebook does not get stale ones.
        Assert.Single(Amazon("iap_gp_transaction_initated"));
        Assert.Empty(Facebook("iap_gp_transaction_initated"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheCappedTVsGemsGoToAllThreeAsCurrencySourcedWithTheirSource() {
        Environment.SetEnvironmentVariable("IRONSOURCE_REWARD_NAME_Capped_TV", "Gem");
        try {
            TestGame.Start();
            TestGame.Wait(5);
            ClearRecorded();
            Program.Run("tap AdManager ShowAdForCappedTV");
            TestGame.Wait(3);

            CustomEvent amazon = Assert.Single(Amazon("currency_sourced"));
            Assert.Equal(5, amazon.GetAllMetrics()["custom_metric_2"]);
            Assert.Equal(("capped_tv", "IronSource"), (amazon.GetAllAttributes()["custom_attrib_1"], amazon.GetAllAttributes()["custom_attrib_2"]));
            var facebook = Assert.Single(Facebook("currency_sourced")).Parameters;
            Assert.Equal(("5", "capped_tv", "IronSource"), (facebook["custom_metric_2"], facebook["custom_attrib_1"], facebook["custom_attrib_2"]));
            var flurry = Assert.Single(Flurry("currency_sourced")).Parameters;
            Assert.Equal(("5", "capped_tv", "IronSource"), (flurry["custom_metric_2"], flurry["custom_attrib_1"], flurry["custom_attrib_2"]));
            Assert.Empty(Engine.Exceptions);
        } finally {
            Environment.SetEnvironmentVariable("IRONSOURCE_REWARD_NAME_Capped_TV", null);
        }
    }

    [Theory]
    [InlineData("Amazon")]
    [InlineData("Facebook")]
    [InlineData("Flurry")]
    public void EachSwitchTurnsItsSenderOffAndLeavesTheOthers(string off) {
        TestGame.Start();
        TestGame.Wait(5);
        ClearRecorded();
        try {
            // Every flag is true except the one named by the case; the finally block sets all
            // three back to true because they are statics.
            AnalyticsManager.enableAmazonAnalytics = off != "Amazon";
            AnalyticsManager.enableFacebookAnalytics = off != "Facebook";
            AnalyticsManager.enableFlurryAnalytics = off != "Flurry";
            Send(AnalyticsManager.AnalyticsEventName.store_screen_shown);
        } finally {
            AnalyticsManager.enableAmazonAnalytics = AnalyticsManager.enableFacebookAnalytics = AnalyticsManager.enableFlurryAnalytics = true;
        }
        // Only the switched-off sender is expected to record nothing; the other two must each
        // record exactly one event.
        Assert.Equal(off == "Amazon" ? 0 : 1, Amazon("store_screen_shown").Length);
        Assert.Equal(off == "Facebook" ? 0 : 1, Facebook("store_screen_shown").Length);
        Assert.Equal(off == "Flurry" ? 0 : 1, Flurry("store_screen_shown").Length);
    }

    [Fact]
    public void OfflineEventsAreQueuedAndFiredOnTheNextFocusOnline() {
        TestGame.Start();
        TestGame.Wait(5);
        ClearRecorded();
        try {
            // While offline, events are queued in PlayerPrefs instead of being sent; the count and
            // each saved entry are stored under their own keys.
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerExperience.PL = 3;
            Send(AnalyticsManager.AnalyticsEventName.store_screen_shown);
            Send(AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn);
            Assert.Empty(Facebook("store_screen_shown"));
            // Both events are queued, and the first saved entry already holds player level 3 as
            // text.
            Assert.Equal(2, PlayerPrefs.GetInt("numberOfEventsSaved", 0));
            Assert.Contains("\"player_level\",\"3\"", PlayerPrefs.GetString("saveFBData0", ""));

            // A focus while still offline fires nothing.
            Engine.Broadcast("OnApplicationFocus", true);
            Assert.Equal(2, FacebookAnalytics.numberOfEventsSaved);

            // The level changes to 4 before the queue fires, to show that queued events keep the
            // values they had when queued.
            PlayerExperience.PL = 4;
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            ClearRecorded();
            // Nor does one online while Facebook analytics is switched off.
            AnalyticsManager.enableFacebookAnalytics = false;
            Engine.Broadcast("OnApplicationFocus", true);
            // With Facebook analytics off, the focus fires nothing to Amazon either, and the two
            // events stay queued.
            Assert.Empty(MobileAnalyticsManager.RecordedEvents);
            Assert.Equal(2, FacebookAnalytics.numberOfEventsSaved);
            AnalyticsManager.enableFacebookAnalytics = true;
            Engine.Broadcast("OnApplicationFocus", true);
            // Amazon gets every queued event with the values of when it was queued; Facebook the segment events.
            Assert.Equal(3, Assert.Single(Amazon("store_screen_shown")).GetAllMetrics()["player_level"]);
            Assert.Single(Amazon("Seg_facebook_loggedIn"));
            Assert.Empty(Facebook("store_screen_shown"));
            Assert.Equal("3", Assert.Single(Facebook("Seg_facebook_loggedIn")).Parameters["player_level"]);
            // Firing the queue empties it, so the saved count drops to 0.
            Assert.Equal(0, FacebookAnalytics.numberOfEventsSaved);

            // A second offline spell queues and fires only its own event, with its own values.
            Application.internetReachability = NetworkReachability.NotReachable;
            // Two events are sent in this offline spell, but the test expects only
            // store_screen_shown to be recorded when it fires.
            Send(AnalyticsManager.AnalyticsEventName.settings_screen_shown);
            Send(AnalyticsManager.AnalyticsEventName.store_screen_shown);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            ClearRecorded();
            Engine.Broadcast("OnApplicationFocus", true);
            CustomEvent fired = Assert.Single(MobileAnalyticsManager.RecordedEvents);
            Assert.Equal("store_screen_shown", fired.EventType);
            Assert.Equal(4, fired.GetAllMetrics()["player_level"]);
        } finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AnalyticsManager.enableFacebookAnalytics = true;
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheQueueIsSavedAndLoadedByTheNextFacebookAnalyticsAndTheSwitchQueuesNothing() {
        // TestGame.Start returns the data directory, where PlayerPrefs.json and Saved_data.csv are
        // written.
        string dir = TestGame.Start();
        TestGame.Wait(5);
        try {
            Application.internetReachability = NetworkReachability.NotReachable;
            // With the switch off, nothing is queued, and the saved count stays at 0.
            AnalyticsManager.enableFacebookAnalytics = false;
            Send(AnalyticsManager.AnalyticsEventName.store_screen_shown);
            Assert.Equal(0, FacebookAnalytics.numberOfEventsSaved);
            AnalyticsManager.enableFacebookAnalytics = true;
            PlayerExperience.PL = 9;
            Send(AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn);
            Assert.Equal(1, FacebookAnalytics.numberOfEventsSaved);
            // The queued Amazon entry is persisted in the PlayerPrefs file, so a new instance can
            // read it back.
            Assert.Contains("saveAmazonData0", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")));

            // The next launch's FacebookAnalytics loads the queue in Awake (still offline) and fires it on focus.
            UnityEngine.Object.Destroy(FacebookAnalytics.instance.gameObject);
            TestGame.Wait(0.1f);
            new GameObject("FacebookAnalytics").AddComponent<FacebookAnalytics>();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            ClearRecorded();
            Engine.Broadcast("OnApplicationFocus", true);
            // The reloaded event keeps level 9, the value at the moment it was queued, when sent
            // to both senders.
            Assert.Equal(9, Assert.Single(Amazon("Seg_facebook_loggedIn")).GetAllMetrics()["player_level"]);
            Assert.Equal("9", Assert.Single(Facebook("Seg_facebook_loggedIn")).Parameters["player_level"]);
            Assert.Equal(0, FacebookAnalytics.numberOfEventsSaved);
        } finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AnalyticsManager.enableFacebookAnalytics = true;
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APlayTestBuildWritesFlurryEventsToSavedDataCsvAndMailsIt() {
        string dir = TestGame.Start();
        TestGame.Wait(5);
        ClearRecorded();
        try {
            // In play-test mode, Flurry events are written to Saved_data.csv instead of the Flurry
            // recorder; the flag is reset in finally.
            FlurryClass.playTesting = true;
            Send(AnalyticsManager.AnalyticsEventName.store_screen_shown);
            Send(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
        } finally {
            FlurryClass.playTesting = false;
        }
        Assert.Empty(FlurryAnalytics.LoggedEvents);
        string[] rows = File.ReadAllLines(Path.Combine(dir, "Saved_data.csv"));
        // The CSV holds one row per event, and the pitch event's row has 11 comma-separated
        // fields.
        Assert.Equal(2, rows.Length);
        Assert.StartsWith("store_screen_shown," + Param1.PlayerState() + ",", rows[0]);
        Assert.Equal(11, rows[1].Split(',').Length);

        // MailTo goes through AndroidJavaObject; the last recorded call must attach the CSV from
        // the data directory.
        AnalyticsManager.instance.MailTo();
        Assert.EndsWith(".sendMail(Subject to send, data.recipient@mail.example, LDData, " + dir + "/Saved_data.csv)", AndroidJavaObject.Calls.Last());
    }
}
