/*
 * Exercises the rewarded videos and the offerwall end to end through AdManager's tap handlers on a
 * freshly started game. Each test sets placement settings as environment variables, starts the
 * game, lets startup run, then taps a handler and waits so the callbacks can arrive. It checks
 * what the recorded IronSource calls, the coin and gem balances, PlayerPrefs and the on-screen
 * buttons and timers show. Counts are always taken against a baseline read after startup, so shows
 * made while the game loads do not count. Every variable a test sets is cleared in a finally
 * block, so the next test in the process is not affected.
 */
using System;
using System.Linq;
using TapjoyUnity;
using UnityEngine;
using Xunit;

// Rewarded videos (IronSource) and the offerwall (Tapjoy), through AdManager as the map scene holds it.
public class AdTests {
    // The placement settings of the run, then a new start (TestGame gives the statics of a fresh process).
    static void Start(params (string name, string value)[] settings) {
        // The variables are written before TestGame.Start so that startup reads them; Start() with
        // no arguments runs with the defaults.
        foreach (var (name, value) in settings) Environment.SetEnvironmentVariable(name, value);
        TestGame.Start();
    }

    /// <summary>
    /// Setting a variable to null removes it from the process, which is shared by every later test.
    /// </summary>
    static void Unset(params string[] names) {
        foreach (string name in names) Environment.SetEnvironmentVariable(name, null);
    }

    /// <summary>
    /// Counts the recorded show commands for one placement; tests compare this against a count
    /// taken before the tap.
    /// </summary>
    static int Shown(string placement) { return IronSource.Calls.Count(c => c == "showRewardedVideo " + placement); }

    /// <summary>
    /// The coins arrive once: the balance is checked again after a further wait to show that no
    /// second payment follows.
    /// </summary>
    [Fact]
    public void WatchingAFreeCoinsVideoPaysThePlacementsRewardOnce() {
        try {
            Start(("IRONSOURCE_REWARD_AMOUNT_Free_Coins", "35"));
            TestGame.Wait(5);
            // Baselines are read after the five-second startup wait, so anything paid or shown
            // during loading is excluded.
            int coins = GameManager.TC, shown = Shown("Free_Coins");
            Program.Run("tap AdManager ShowAdForFreeCoin");
            TestGame.Wait(2);
            Assert.Equal(shown + 1, Shown("Free_Coins"));
            Assert.Equal(coins + 35, GameManager.TC);
            Assert.Contains("You earned 35 coins", Program.Run("show"));
            TestGame.Wait(2);
            Assert.Equal(coins + 35, GameManager.TC);
            Assert.Empty(Engine.Exceptions);
        } finally {
            Unset("IRONSOURCE_REWARD_AMOUNT_Free_Coins");
        }
    }

    [Theory]
    [InlineData("Gem", 5, 0)]
    [InlineData("Coins", 0, 5)]
    [InlineData("Chest", 0, 0)]
    public void TheCappedTVPaysWhatItsRewardNameSaysAndIsRefusedDuringItsCooldown(string rewardName, int gems, int coins) {
        try {
            // The reward name picks the currency: Gem pays 5 gems, Coins pays 5 coins, and Chest
            // pays neither; the amount of 5 is checked on the next assertion.
            Start(("IRONSOURCE_REWARD_NAME_Capped_TV", rewardName));
            TestGame.Wait(5);
            Assert.Equal(5, Global.rewardAmountForCapTV);
            int tc = GameManager.TC, tg = GameManager.TG, shown = Shown("Capped_TV");
            Program.Run("tap AdManager ShowAdForCappedTV");
            TestGame.Wait(3);
            Assert.Equal(tg + gems, GameManager.TG);
            Assert.Equal(tc + coins, GameManager.TC);
            Assert.True(PlayerPrefsX.GetBool("isTimerStartedForCappedTV", false));
            // The stored start time must lie within five seconds of the server time, not the
            // device clock.
            Assert.Equal(SessionHandler.instance.currentTimeFromServer, Convert.ToDateTime(PlayerPrefs.GetString("startTimeForCappedTVAdStr")), TimeSpan.FromSeconds(5));
            Assert.False(AdManager.instance.cappedTVObjects.adEnabledButtton.activeSelf);
            Assert.True(AdManager.instance.cappedTVObjects.adDisabledButtton.activeSelf);
            // A four-hour cooldown minus the roughly three seconds waited shows as 03:59:5x.
            Assert.StartsWith("03:59:5", AdManager.instance.cappedTVObjects.cappedTVTimer.text);

            // A second tap during the cooldown must neither show a video nor pay again, so both
            // counts stay where the first tap left them.
            Program.Run("tap AdManager ShowAdForCappedTV");
            TestGame.Wait(3);
            Assert.Equal(shown + 1, Shown("Capped_TV"));
            Assert.Equal(tg + gems, GameManager.TG);
            Assert.Equal(tc + coins, GameManager.TC);
            Assert.Empty(Engine.Exceptions);
        } finally {
            Unset("IRONSOURCE_REWARD_NAME_Capped_TV");
        }
    }

    // The placement's reward amount is read as the cooldown in minutes when the game gets its focus back
    // from the video; when it has passed on the server clock the video is offered again.
    [Fact]
    public void TheCooldownLastsThePlacementsMinutesAndThenTheVideoIsOfferedAgain() {
        try {
            Start(("IRONSOURCE_REWARD_AMOUNT_Capped_TV", "1"));
            TestGame.Wait(5);
            int shown = Shown("Capped_TV");
            Program.Run("tap AdManager ShowAdForCappedTV");
            TestGame.Wait(3);
            // With an amount of 1 the cooldown is one minute, so after about three seconds the
            // popup reads 00h:00m:5x.
            Assert.Equal(1, AdManager.coolDownTimerForCappedTVInMin);
            Program.Run("tap AdManager OnClickCapTVAdDisabled");
            Assert.True(AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf);
            Assert.StartsWith("00h:00m:5", AdManager.instance.cappedTVObjects.NextAdAvailablePopupTimerText.text);
            Program.Run("tap AdManager DisableCapTVAdPopup");

            // Sixty seconds more passes the one-minute cooldown, which re-enables the button and
            // allows a second show.
            TestGame.Wait(60);
            Assert.False(AdManager.isTimerStartedForCappedTV);
            Assert.True(AdManager.instance.cappedTVObjects.adEnabledButtton.activeSelf);
            Program.Run("tap AdManager ShowAdForCappedTV");
            TestGame.Wait(3);
            Assert.Equal(shown + 2, Shown("Capped_TV"));
            Assert.Empty(Engine.Exceptions);
        } finally {
            Unset("IRONSOURCE_REWARD_AMOUNT_Capped_TV");
        }
    }

    // A cooldown kept in PlayerPrefs resumes when the map starts and is measured against the server time.
    [Theory]
    [InlineData(10, false)]
    [InlineData(241, true)]
    public void AStoredCooldownResumesAtStartAgainstTheServerTime(int minutesAgo, bool offered) {
        Start();
        // These are written after Start but before the wait, so the map reads them at startup. Ten
        // minutes ago leaves 03:49:xx of four hours; 241 minutes ago is past 240, so the video is
        // offered.
        PlayerPrefs.SetString("startTimeForCappedTVAdStr", DateTime.Now.AddMinutes(-minutesAgo).ToString());
        PlayerPrefsX.SetBool("isTimerStartedForCappedTV", true);
        TestGame.Wait(5);
        Assert.Equal("MainMenu", Engine.ActiveScene);
        Assert.Equal(!offered, AdManager.isTimerStartedForCappedTV);
        if (!offered) Assert.StartsWith("03:49:", AdManager.instance.cappedTVObjects.cappedTVTimer.text);
        int shown = Shown("Capped_TV");
        Program.Run("tap AdManager ShowAdForCappedTV");
        TestGame.Wait(1);
        // One new show when the cooldown is over, none while it still runs.
        Assert.Equal(shown + (offered ? 1 : 0), Shown("Capped_TV"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AFreeSpinVideoStartsTheSpinCooldownAndTurnsTheWheel() {
        Start();
        TestGame.Wait(5);
        int shown = Shown("Free_Spin");
        Program.Run("tap AdManager ShowAdForFreeSpin");
        TestGame.Wait(3);
        Assert.Equal(shown + 1, Shown("Free_Spin"));
        Assert.True(AdManager.isTimerStartedForCruseRoyalFreeSpin);
        // The spin cooldown's start time is the server time kept in Global, and its timer uses an
        // hours-and-minutes format unlike the capped TV's.
        Assert.Equal(Global.serverTimeForFreeSpin, AdManager.startTimeForResetFreeSpinAdStr);
        Assert.StartsWith("03h:59m:5", AdManager.instance.freeSpinObjects.freeSpinTimer.text);

        // The second tap falls within the spin cooldown, so the show count stays at one above the
        // baseline.
        Program.Run("tap AdManager ShowAdForFreeSpin");
        TestGame.Wait(3);
        Assert.Equal(shown + 1, Shown("Free_Spin"));
        Assert.Empty(Engine.Exceptions);
    }

    // The connection drops while the video plays: with no start time for the cooldown, none is kept.
    [Fact]
    public void AFreeSpinRewardedOfflineStartsNoCooldownThatCannotEnd() {
        Start();
        TestGame.Wait(5);
        int shown = Shown("Free_Spin");
        Program.Run("tap AdManager ShowAdForFreeSpin");
        // Runs frames until the show is recorded, at most 30, so the connection drops after the
        // video starts but before its reward is handled.
        for (int frame = 0; frame < 30 && Shown("Free_Spin") == shown; frame++) Engine.Frame();
        try {
            // Reachability is restored in finally, because it is a static that every later test
            // reads.
            Application.internetReachability = NetworkReachability.NotReachable;
            TestGame.Wait(1);
        } finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        Assert.False(AdManager.isTimerStartedForCruseRoyalFreeSpin);
        Program.Run("tap AdManager ShowAdForFreeSpin");
        TestGame.Wait(3);
        // Without a kept cooldown, the second tap shows the video again, giving two shows above
        // the baseline.
        Assert.Equal(shown + 2, Shown("Free_Spin"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NoVideoIsOfferedOfflineOrWhenTheServerTurnsAdsOff() {
        Start();
        TestGame.Wait(5);
        int coins = GameManager.TC, shown = Shown("Free_Coins");
        try {
            Application.internetReachability = NetworkReachability.NotReachable;
            // The test expects status 2 when offline, 0 when online, and 3 when the server flag
            // turns ads off.
            Assert.Equal(2, AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins));
            Assert.True(AdManager.instance.freeCoinObjects.adDisabledButtton.activeSelf);
            Program.Run("tap AdManager ShowAdForFreeCoin");
            TestGame.Wait(2);
            Assert.Equal(shown, Shown("Free_Coins"));
            Assert.Equal(coins, GameManager.TC);
        } finally {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        Assert.Equal(0, AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins));
        Global.isAdEnabledFromServer = false;
        Assert.Equal(3, AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins));
        Assert.Empty(Engine.Exceptions);
    }

    // Currency earned on the offerwall is credited as gems. It reports what was earned since the last report:
    // nothing more is paid for the same balance, and a single gem gets the singular wording.
    [Fact]
    public void TheOfferwallPaysOnlyWhatWasEarnedSinceTheLastReport() {
        try {
            Start(("TAPJOY_EARNED_CURRENCY", "7"));
            TestGame.Wait(5);
            int gems = GameManager.TG;
            Program.Run("tap AdManager ShowPlacementContent");
            TestGame.Wait(1);
            Assert.Equal(gems + 7, GameManager.TG);
            Assert.Contains("You earned 7 gems", Program.Run("show"));
            Program.Run("tap AdManager ShowPlacementContent");
            TestGame.Wait(1);
            Assert.Equal(gems + 7, GameManager.TG);

            // The reported balance is cumulative: raising it from 7 to 8 pays 8 − 7 = 1 gem.
            Environment.SetEnvironmentVariable("TAPJOY_EARNED_CURRENCY", "8");
            Program.Run("tap AdManager ShowPlacementContent");
            TestGame.Wait(1);
            Assert.Equal(gems + 8, GameManager.TG);
            // The exact line is matched, so the singular wording is checked, not just a substring
            // of the plural.
            Assert.Contains("notificationText: You earned 1 gem", Program.Run("show").Split('\n'));
            Assert.Empty(Engine.Exceptions);
        } finally {
            Unset("TAPJOY_EARNED_CURRENCY");
        }
    }
}
