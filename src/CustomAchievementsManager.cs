/*
 * Keeps custom achievements, taking their definitions from a JSON config and their per-player
 * progress from PlayerPrefs by index. ParseAchievementData builds the arrays once and clears
 * isAchievementsLoaded. LoadCustomAchievements then reads the saved unlocked, claimed and progress
 * values, and only once. CheckAchievements recomputes an achievement's progress from Global's
 * spend totals or star counts and unlocks it at its target. ClaimAchievementReward marks it
 * claimed and starts the coin and XP animations. All of this state is static, so every instance
 * shares it.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Marked Serializable so Unity can show and store these fields.
/// </summary>
[System.Serializable]
public class CustomAchievement
{
	public string title;
	public int targetProgress;
	/// <summary>
	/// Capped at targetProgress once the achievement unlocks.
	/// </summary>
	public int currentProgress;
	public int coins;
	public int xp;
	public bool isUnlocked;
	/// <summary>
	/// Unlocked once the target is reached, then claimed once through ClaimAchievementReward.
	/// </summary>
	public bool isClaimed;
}

public class CustomAchievementsManager : MonoBehaviour {

	/// <summary>
	/// The first Awake keeps the instance; later ones do not replace it but still run
	/// LoadCustomAchievements.
	/// </summary>
	public static CustomAchievementsManager instance;

	/// <summary>
	/// Empty until ParseAchievementData runs, so loops over noOfAchievements do nothing before
	/// then.
	/// </summary>
	public static CustomAchievement[] customAchievements = new CustomAchievement[0];
	public static CustomAchievementsIDs[] achIDs = new CustomAchievementsIDs[0];
	public static int noOfAchievements;
	public static bool isAchievementsLoaded;

	public bool claimAchievementClicked;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
		// With isAchievementsLoaded set, only the first load reads PlayerPrefs.
		LoadCustomAchievements ();
	}

	// Reads the "Achievements" list of the config: one entry per achievement, in index order.
	public static void ParseAchievementData (string jsonString) {
		var objAchievementDict = Json.Deserialize (jsonString) as Dictionary<string, object>;

		// A config is parsed only while the array is empty; later calls leave the existing entries
		// alone.
		if (customAchievements.Length == 0) {
			List<object> achievementList = new List<object> ();
			if (objAchievementDict ["Achievements"] != null) {
				achievementList = objAchievementDict ["Achievements"] as List<object>;
			}
			customAchievements = new CustomAchievement[achievementList.Count];
			achIDs = new CustomAchievementsIDs[achievementList.Count];

			int i = 0;
			foreach (object item in achievementList) {
				Dictionary<string, object> dictAchievement = item as Dictionary<string, object>;
				customAchievements [i] = new CustomAchievement ();
				// An achievement's ID is its position in the config, so entry i matches enum value
				// i.
				achIDs [i] = (CustomAchievementsIDs)i;
				foreach (KeyValuePair<string, object> kvp in dictAchievement) {
					switch (kvp.Key) {
					case "achievement_title":
						customAchievements [i].title = kvp.Value.ToString ();
						break;
					case "achievement_value":
						// A value that isn't an integer makes int.Parse throw FormatException.
						customAchievements [i].targetProgress = int.Parse (kvp.Value.ToString ());
						break;
					case "achievement_coins":
						customAchievements [i].coins = int.Parse (kvp.Value.ToString ());
						break;
					case "achievement_xp":
						customAchievements [i].xp = int.Parse (kvp.Value.ToString ());
						break;
					}
				}
				i++;
			}
			noOfAchievements = customAchievements.Length;
			// fresh entries: the saved progress is read again on the next load
			isAchievementsLoaded = false;
		}
	}

	public static void LoadCustomAchievements () {
		if (isAchievementsLoaded) {
			return;
		}
		// The completed count is rebuilt from scratch, not added to.
		Global.achievementCompletedCount = 0;
		for (int i = 0; i < noOfAchievements; i++) {
			// Saved keys are the index appended to a name, such as "isUnlocked0", so reordering
			// the config entries attaches saved progress to different achievements.
			customAchievements [i].isUnlocked = PlayerPrefsX.GetBool ("isUnlocked" + i, false);
			customAchievements [i].isClaimed = PlayerPrefsX.GetBool ("isClaimed" + i, false);
			customAchievements [i].currentProgress = PlayerPrefs.GetInt ("currentProgress" + i, 0);
			if (customAchievements [i].isUnlocked) {
				Global.achievementCompletedCount++;
			}
		}
		isAchievementsLoaded = true;
	}

	static void SaveAchievement (int i) {
		PlayerPrefsX.SetBool ("isUnlocked" + i, customAchievements [i].isUnlocked);
		PlayerPrefsX.SetBool ("isClaimed" + i, customAchievements [i].isClaimed);
		PlayerPrefs.SetInt ("currentProgress" + i, customAchievements [i].currentProgress);
	}

	public void CheckAchievements (CustomAchievementsIDs achievementID) {
		// Makes sure saved state is loaded before it is compared.
		LoadCustomAchievements ();

		// The index must be below the number of parsed achievements.
		int index = (int)achievementID;
		// An unlocked achievement is never checked again.
		if (customAchievements [index].isUnlocked) {
			return;
		}

		int progress;
		switch (achievementID) {
		case CustomAchievementsIDs.spend20Gems:
		case CustomAchievementsIDs.spend50Gems:
		case CustomAchievementsIDs.Spend2000diamonds:
			// All three gem achievements measure the same total and differ only in their
			// configured targets.
			progress = Global.totalGemsSpent;
			break;
		case CustomAchievementsIDs.spend10000CoinsOnUpgrades:
		case CustomAchievementsIDs.spent50000CoinsOnUpgrades:
			progress = Global.totalCoinsSpent;
			break;
		default:
			// 55 and 56 count stars, as the achievements screen shows them
			if (index == 55) {
				// Stars in city 5's levels, from CalculateStarsPerCity.
				progress = CalculateStarsPerCity (5);
			} else if (index == 56) {
				progress = CalculateStarsPerCity (-1);
			} else {
				// Any other ID returns without saving anything.
				return;
			}
			break;
		}

		CustomAchievement achievement = customAchievements [index];
		// Example: target 20 with 25 gems spent unlocks it and shows 20; with 12 spent it shows
		// 12.
		if (progress >= achievement.targetProgress) {
			achievement.isUnlocked = true;
			achievement.currentProgress = achievement.targetProgress;
			Global.achievementCompletedCount++;
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.achievement_cleared);
		} else {
			achievement.currentProgress = progress;
		}
		// Progress is saved whether or not the achievement unlocked.
		SaveAchievement (index);
	}

	// Pays an unlocked achievement once: the coins and XP fly to the HUD and MoveCollectable credits them.
	public void ClaimAchievementReward (int id, Transform coinStartPos, Transform xpStartPos) {
		// Claims are refused while the level-up screen is open.
		if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		// Set on every tap that gets past the level-up check, including claims that fail.
		claimAchievementClicked = true;

		if (customAchievements [id].isUnlocked && !customAchievements [id].isClaimed) {
			if (!Global.isAchievementOnBoardingDone) {
				Global.isAchievementOnBoardingDone = true;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l1_achievement_reward_claimed);
			}
			// Saved as claimed before the animations start, so a second tap only plays the
			// disabled sound.
			customAchievements [id].isClaimed = true;
			SaveAchievement (id);
			GenerateCollectableCoins.instance.GenerateCoinsForAchievement (2, coinStartPos.position, MissionSystemManager.instance.coinTargetPos.position, id);
			GenerateCollectableCoins.instance.GenerateXPForAchievement (2, xpStartPos.position, MissionSystemManager.instance.xpTragetPos.position, id);
			SoundManager.instance.PlaySFX (SoundState.SFX_REWARD_CLAIM);
		} else {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		}

		// The achievements UI is refreshed after every tap.
		MenuSystem.instance.GetComponent<AchievementsState> ().UpdateUI ();
	}

	// Stars earned in one city's levels, or in every level when cityIndex is -1.
	public int CalculateStarsPerCity (int cityIndex) {
		int stars = 0;
		int startIndex = 0;
		int endIndex = Global.starsAchievedPerLevel.Length;
		if (cityIndex != -1) {
			// A city's slice starts at its index times its level count: city 5 with 15 levels sums
			// indexes 75 to 89, the same layout StarsOfLevel uses.
			startIndex = cityIndex * Global.totalLevelsPerCity [cityIndex];
			endIndex = startIndex + Global.totalLevelsPerCity [cityIndex];
		}
		for (int i = startIndex; i < endIndex; i++) {
			stars += Global.starsAchievedPerLevel [i];
		}
		return stars;
	}

	public void TriggerCurrencySourceAnalyticsEvent (int ID) {
	}
}
