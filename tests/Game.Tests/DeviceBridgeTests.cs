using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Device services through the Android bridge: the local notification the game sets, the plugin's answers through
// UnitySendMessage and the install referrer, through AndroidNative and NotificationManager as the map holds them.
public class DeviceBridgeTests {
    // Records what reaches the AndroidNative object by SendMessage, beside the game's own (empty) callbacks.
    class Answers : MonoBehaviour {
        public readonly List<string> received = new List<string>();
        void NotificationSetCallback(string result) { received.Add("NotificationSetCallback " + result); }
    }

    static Answers StartOnTheMap() {
        TestGame.Start();
        TestGame.Wait(2);
        AndroidJavaObject.Calls.Clear();
        return GameObject.Find("AndroidNative").AddComponent<Answers>();
    }

    static List<string> Set(string name) {
        return AndroidJavaObject.Calls.Where(c => c.Contains("NotificationHandler.setNotification(" + name + ", ")).ToList();
    }

    // A notification's delay in seconds, the fourth argument of setNotification.
    static int Delay(string call) { return int.Parse(call.Split(", ")[3]); }

    [Fact]
    public void ANotificationTheGameSetsReachesTheBridgeAndThePluginsAnswerComesBack() {
        Answers answers = StartOnTheMap();
        Program.Run("tap MenuSystem OnClickLanguageSelect 3");
        TestGame.Wait(1);

        // Spanish (index 3): its texts and the id block 90; no session saved yet: the code's 100 days.
        string call = Assert.Single(Set("comeBack"));
        Assert.EndsWith("NotificationHandler.setNotification(comeBack, Tu food truck te espera, "
            + "Tus clientes tienen hambre. ¡Vuelve a cocinar!, 8640000, 91, com.unity3d.player.UnityPlayerActivity, app_icon, notification_icon, , , true, 0)", call);
        Assert.Equal(new[] { "NotificationSetCallback 91" }, answers.received);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheComeBackCallIsAtTheSavedSessionsTimeOfDayInTheLanguagesIdBlockAndAnUnknownLanguageKeepsTheBlock() {
        StartOnTheMap();
        SessionHandler.instance.SaveSessionData();
        DateTime started = Convert.ToDateTime(SessionHandler.instance.currentSession.sessionStartTime);
        Program.Run("tap MenuSystem OnClickLanguageSelect 0");
        TestGame.Wait(1);
        string call = Assert.Single(Set("comeBack"));
        Assert.InRange((DateTime.Now.AddSeconds(Delay(call)) - started.AddDays(1)).TotalSeconds, -2, 2);
        Assert.Equal("1", call.Split(", ")[4]);

        // An index past the twelve languages leaves the language as it was.
        AndroidJavaObject.Calls.Clear();
        Program.Run("tap MenuSystem OnClickLanguageSelect 12");
        TestGame.Wait(1);
        Assert.Equal("1", Assert.Single(Set("comeBack")).Split(", ")[4]);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ARunningChallengeIsRemindedADayAndThenAnHourBeforeItsEndThenTheComeBackCallFollows() {
        StartOnTheMap();
        Global.cityIDForEnableChallenge = 2;
        Global.ChallengeEndTime = DateTime.Now.AddDays(2).ToString();
        foreach (int i in new[] { 0, 1, 2 }) {
            Program.Run("tap MenuSystem OnClickLanguageSelect 0");
            TestGame.Wait(1);
        }
        Assert.InRange(Delay(Assert.Single(Set("challenge1"))), 24 * 60 * 60 - 5, 24 * 60 * 60);
        Assert.Contains("challenge1, Challenge, The challenge ends in a day. Finish it for your reward!, ", Set("challenge1")[0]);
        Assert.InRange(Delay(Assert.Single(Set("challenge2"))), 47 * 60 * 60 - 5, 47 * 60 * 60);
        Assert.Single(Set("comeBack"));

        // A challenge ending within the hour has nothing left to remind of.
        NotificationManager.firedChallengeNotification1 = NotificationManager.firedChallengeNotification2 = false;
        Global.ChallengeEndTime = DateTime.Now.AddMinutes(30).ToString();
        AndroidJavaObject.Calls.Clear();
        Program.Run("tap MenuSystem OnClickLanguageSelect 0");
        TestGame.Wait(1);
        Assert.Empty(Set("challenge1"));
        Assert.Empty(Set("challenge2"));
        Assert.Single(Set("comeBack"));
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("utm_source=google-play&utm_medium=organic", "google-play|organic")]
    [InlineData("utm_source=google-play", "google-play|null")]
    [InlineData(null, "null|null")]
    public void TheInstallReferrerGivesTheAcquisitionSourceAndMediumThatAnalyticsReads(string referrer, string installSource) {
        try {
            Environment.SetEnvironmentVariable("INSTALL_REFERRER", referrer);
            StartOnTheMap();
            Assert.Equal(installSource, AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium);
            Assert.Equal(installSource, FacebookAnalytics.installSource);
            Assert.Empty(Engine.Exceptions);
        } finally {
            Environment.SetEnvironmentVariable("INSTALL_REFERRER", null);
        }
    }
}
