using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

// The daily login reward on the city map. The install day is day 0 and gives nothing; from the
// next day on, each day played in a row moves one step along the config's reward list, and a
// missed day starts it again at day 1.
public class DailyRewardSystem : MonoBehaviour {

	public static DailyRewardSystem instance;

	// From the config's "DailyReward" list, one entry per day.
	public static int[] dailyRewardCoins = new int[0];
	public static int[] dailyRewardGems = new int[0];

	public GameObject dailyRewardPopUp;
	public Text dayText;
	public Text rewardCoinText;
	public Text rewardGemText;
	public Transform coinTargetPos;
	public Transform goldTargetPos;

	// Set once the reward of this session is collected (or there is none to collect).
	public bool rewardRecieved;

	public static DateTime firstLaunchDate {
		get {
			if (!PlayerPrefs.HasKey("DateInitialized")) {
				PlayerPrefs.SetString("DateInitialized", DateTime.Now.ToString());
			}
			return Convert.ToDateTime(PlayerPrefs.GetString("DateInitialized"));
		}
		set { PlayerPrefs.SetString("DateInitialized", value.ToString()); }
	}

	// The day of the last reward given (0 before the first one).
	public static int userCurrentDayInGame {
		get { return PlayerPrefs.GetInt("userCurrentDayInGame", 0); }
		set { PlayerPrefs.SetInt("userCurrentDayInGame", value); }
	}

	public static bool isRewardClaimed {
		get { return PlayerPrefsX.GetBool("isRewardClaimed", false); }
		set { PlayerPrefsX.SetBool("isRewardClaimed", value); }
	}

	// When the last reward was given.
	public static DateTime lastTimeUserArrived {
		get {
			string lastTime = PlayerPrefs.GetString("lastTimeUserArrived", string.Empty);
			return string.IsNullOrEmpty(lastTime) ? firstLaunchDate : Convert.ToDateTime(lastTime);
		}
		set { PlayerPrefs.SetString("lastTimeUserArrived", value.ToString()); }
	}

	void Awake() {
		instance = this;
	}

	// "DailyReward": [{"coins": 100, "gems": 0}, ...], day 1 first.
	public static void ParseDailyRewardData(string jsonString) {
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> dayList = configDict["DailyReward"] as List<object>;

		dailyRewardCoins = new int[dayList.Count];
		dailyRewardGems = new int[dayList.Count];
		for (int i = 0; i < dayList.Count; i++) {
			Dictionary<string, object> dayDict = dayList[i] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> kvp in dayDict) {
				switch (kvp.Key) {
				case "coins":
					dailyRewardCoins[i] = int.Parse(kvp.Value.ToString());
					break;
				case "gems":
					dailyRewardGems[i] = int.Parse(kvp.Value.ToString());
					break;
				}
			}
		}
	}

	public static double GetDaysRetainedDouble() {
		return Math.Floor((DateTime.Now.Date - firstLaunchDate.Date).TotalDays);
	}

	static DateTime CurrentTime() {
		if (SessionHandler.isServerTimeFetched) {
			return SessionHandler.instance.currentTimeFromServer;
		}
		return DateTime.Now;
	}

	// Called on entering the city map: shows the reward of the day when one is due.
	public void StartCustom() {
		DateTime now = CurrentTime();
		int daysSinceLastReward = (now.Date - lastTimeUserArrived.Date).Days;

		if (daysSinceLastReward >= 1 && dailyRewardCoins.Length > 0) {
			int day = userCurrentDayInGame + 1;
			if (daysSinceLastReward > 1 || day > dailyRewardCoins.Length) {
				day = 1;
			}
			userCurrentDayInGame = day;
			isRewardClaimed = false;
			lastTimeUserArrived = now;
		}

		if (!isRewardClaimed && userCurrentDayInGame > 0 && userCurrentDayInGame <= dailyRewardCoins.Length) {
			ShowDailyRewardPopUp();
		} else {
			rewardRecieved = true;
			if (userCurrentDayInGame <= 0) {
				CitySelectionState.instance.ShowOnBoarding();
				CitySelectionState.instance.ShowCruiseRoyaleOnBoarding();
				PitchSystem.instance.StartPitchTimer();
			}
			ShowOfferPopup();
		}
	}

	void ShowDailyRewardPopUp() {
		int dayIndex = userCurrentDayInGame - 1;
		dayText.text = Localization.Get("day") + " " + userCurrentDayInGame;
		rewardCoinText.text = dailyRewardCoins[dayIndex].ToString();
		rewardGemText.text = dailyRewardGems[dayIndex].ToString();
		if (Global.oldLanguageSelected == "Arabic") {
			ResetPosForArabic();
		}
		Global.isShowingDailyReward = true;
		dailyRewardPopUp.SetActive(true);
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.daily_reward_shown);
	}

	// The collect button of the popup. The coins fly to the HUD; the last one closes the popup.
	public void OnClickCollectReward() {
		if (rewardRecieved) {
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
		int dayIndex = userCurrentDayInGame - 1;
		int coins = dailyRewardCoins[dayIndex];
		int gems = dailyRewardGems[dayIndex];

		GameManager.TC += coins;
		GameManager.TG += gems;
		Global.totalCoinsEarnedThroughoutTheGame += coins;
		Global.totalGemsEarnedThroughoutTheGame += gems;
		Global.totalCoinsCollectedFromDailyReward += coins;
		Global.sourceType = "daily_reward";
		Global.gcSourced = coins.ToString();
		Global.pcSourced = gems.ToString();
		Global.gcSourcedDouble = coins;
		Global.pcSourcedDouble = gems;
		Global.monetizedGCCollection += coins;
		Global.monetizedPCCollection += gems;
		Global.sourceName = "daily_reward";
		Global.offerID = "null";
		Global.pitchResult = "null";
		Global.pitchID = "null";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
		MainMenuState.instance.UpdateTreasury();

		rewardRecieved = true;
		GenerateCollectableCoins.instance.GenerateCoins(10, rewardCoinText.transform.position, coinTargetPos.position);
		if (gems > 0) {
			GenerateCollectableCoins.instance.GenerateGolds(10, rewardGemText.transform.position, goldTargetPos.position);
		}
	}

	public void UpdateDailyRewardRecieved() {
		isRewardClaimed = true;
		lastTimeUserArrived = CurrentTime();
	}

	public void DisablePopup() {
		if (!dailyRewardPopUp.activeSelf) {
			return;
		}
		dailyRewardPopUp.SetActive(false);
		Global.isShowingDailyReward = false;
		ShowOfferPopup();
	}

	// Offers wait until no other popup or onboarding is up.
	public void ShowOfferPopup() {
		if (!Global.isShowingDailyReward && !Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying) {
			PitchSystem.instance.CheckOfferPackTriggerCondition();
		}
	}

	public void ResetPosForArabic() {
		dayText.text = ArabicFixer.Fix(dayText.text, false, false);
		if (dayText.alignment == TextAnchor.MiddleLeft) {
			dayText.alignment = TextAnchor.MiddleRight;
		}
	}
}
