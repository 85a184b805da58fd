using System;
using UnityEngine;

// Local notifications through the Android plugin. The plugin clears what is pending before it
// schedules, so one notification is kept: a reminder of a running challenge, else a call to come
// back at the player's usual time of day.
public class NotificationManager : MonoBehaviour {

	// The challenge reminders (a day before the end, then an hour before), each scheduled once.
	public static bool firedChallengeNotification1;
	public static bool firedChallengeNotification2;

	const string mainActivity = "com.unity3d.player.UnityPlayerActivity";
	const string largeIcon = "app_icon";
	const string smallIcon = "notification_icon";

	public void SetNotifications () {
		if (Global.cityIDForEnableChallenge != -1 && !string.IsNullOrEmpty (Global.ChallengeEndTime)) {
			int secondsToEnd = (int)(Convert.ToDateTime (Global.ChallengeEndTime) - DateTime.Now).TotalSeconds;
			if (!firedChallengeNotification1 && secondsToEnd > 24 * 60 * 60) {
				firedChallengeNotification1 = true;
				SendNotification ("challenge1", "challengeNotificationTitle", "challengeEndsInADay", secondsToEnd - 24 * 60 * 60, 2);
				return;
			}
			if (!firedChallengeNotification2 && secondsToEnd > 60 * 60) {
				firedChallengeNotification2 = true;
				SendNotification ("challenge2", "challengeNotificationTitle", "challengeEndsInAnHour", secondsToEnd - 60 * 60, 3);
				return;
			}
		}
		int secondsToOptimalTime = SessionHandler.instance.CalculateOptimalTime (DateTime.Now.AddDays (1));
		SendNotification ("comeBack", "comeBackNotificationTitle", "comeBackNotificationText", secondsToOptimalTime, 1);
	}

	public void CancelAllNotification () {
		AndroidNative.instance.CancelAllNotification ();
	}

	// title and message are localization keys.
	void SendNotification (string name, string title, string message, int secondsFromNow, int notificationId) {
		AndroidNative.instance.SendNotification (name, title, message, secondsFromNow, notificationId, mainActivity, largeIcon, smallIcon, string.Empty, string.Empty, true);
	}
}
