/*
 * Checks a Google Play achievement against its running total in Global, and reports it complete
 * through Unity's Social API when the local user is signed in.
 */
using UnityEngine;

public class GPAchievementManager : MonoBehaviour {

	public static GPAchievementManager instance;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	// Unlocks the Google Play achievement once the running total behind it reaches its goal.
	public void CheckGPAchievement (GPAchievementID achievementID) {
		int progress = 0;
		int target = 0;
		switch (achievementID) {
		case GPAchievementID.earn1000CoinsFromCompletedTasks:
			progress = Global.totalCoinsCollectedByCompletingTask;
			target = 1000;
			break;
		// All three coin achievements read totalCoinsCollectedByCompletingTask. For example,
		// 12,000 coins meets the 1,000 and 10,000 goals but not the 20,000 one.
		case GPAchievementID.Earn10000CoinsForCompletedMissions:
			progress = Global.totalCoinsCollectedByCompletingTask;
			target = 10000;
			break;
		case GPAchievementID.Earn20000Coins:
			progress = Global.totalCoinsCollectedByCompletingTask;
			target = 20000;
			break;
		case GPAchievementID.spend50Gems:
			progress = Global.totalGemsSpent;
			target = 50;
			break;
		case GPAchievementID.Spend2000diamonds:
			progress = Global.totalGemsSpent;
			target = 2000;
			break;
		case GPAchievementID.spend10000CoinsOnUpgrades:
			progress = Global.totalCoinsSpent;
			target = 10000;
			break;
		case GPAchievementID.spend25000CoinsOnUpgrades:
			progress = Global.totalCoinsSpent;
			target = 25000;
			break;
		case GPAchievementID.spent50000CoinsOnUpgrades:
			progress = Global.totalCoinsSpent;
			target = 50000;
			break;
		}

		// Progress 100 marks the achievement as fully unlocked. Reaching the goal while signed out
		// sends nothing, and a later call reports it once the user is signed in. Once the goal is
		// met, every call reports it again.
		if (progress >= target && Social.localUser.authenticated) {
			Social.ReportProgress (achievementID.ToString (), 100.0, (bool success) => {
				Debug.Log ("GP achievement " + achievementID + " reported: " + success);
			});
		}
	}
}
