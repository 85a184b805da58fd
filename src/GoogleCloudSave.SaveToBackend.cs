/*
 * Copies the game's live state into gameData.pBGameData and then posts it to the backend under the
 * key "appData". The state includes currency, player level, unlock and onboarding flags, per-level
 * and per-city arrays, challenge timers, timer start strings kept in PlayerPrefs, and daily bonus
 * timers. It is read from static fields on other classes such as Global, GameManager,
 * PlayerExperience and PitchSystem. SavePBGameDataToCloud reads pBGameData from the GameData
 * component on the same GameObject, overwrites its fields one by one and ends with a single
 * PBManager.instance.PostAppData call, so every assignment must come before that call. Arrays are
 * filled by index, so each target array must already exist and be at least as long as its source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Miveria;

//To save to cloud
public partial class GoogleCloudSave : MonoBehaviour
{
	#region SAVING
	public void SavePBGameDataToCloud()
	{
		// When the all-data-initialised flag is false, DefineSize runs on GameData.instance before
		// any of the index-based copy loops below touch pBGameData's arrays.
		if(!GameData.isAllGameDataInit)
		{
			GameData.instance.DefineSize();
		}
		// GetComponent looks only on this GameObject; if no GameData component is attached it
		// returns null and this line throws before anything is copied or posted.
		gameData.pBGameData = GetComponent< GameData>().pBGameData;
		// Coins and gems come from GameManager's totals, and the three experience fields that
		// follow come from PlayerExperience, not from Global.
		gameData.pBGameData.coins = GameManager.TC;
		gameData.pBGameData.gems = GameManager.TG;
		gameData.pBGameData.playerExperience = PlayerExperience.PX;
		gameData.pBGameData.playerExperienceTarget = PlayerExperience.Target;
		gameData.pBGameData.playerLevel = PlayerExperience.PL;
		gameData.pBGameData.isAutoCookerUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
		gameData.pBGameData.isAutoCookerEnabledForPasta = Global.isAutoCookerEnabledForPasta;
		gameData.pBGameData.isAutoCookerPurchased = Global.isAutoCookerPurchased;
		gameData.pBGameData.isAutoCookerEnabledForMaxicon = Global.isAutoCookerEnabledForMaxicon;
		gameData.pBGameData.isAutoCookerUnlockedForMaxicon = Global.isAutoCookerUnlockedForMaxicon;
		gameData.pBGameData.isAutoCookerPurchasedForMaxicon = Global.isAutoCookerPurchasedForMaxicon;
		gameData.pBGameData.isAutoCookerEnabledForAsian = Global.isAutoCookerEnabledForAsian;
		gameData.pBGameData.isAutoCookerUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
		gameData.pBGameData.isAutoCookerPurchasedForAsian = Global.isAutoCookerPurchasedForAsian;
		gameData.pBGameData.isAutoCookerEnabledForBreakfast = Global.isAutoCookerEnabledForBreakfast;
		gameData.pBGameData.isAutoCookerPurchasedForBreakFast = Global.isAutoCookerPurchasedForBreakFast;
		gameData.pBGameData.isAutoCookerUnlockedForBreakFast = Global.isAutoCookerUnlockedForBreakFast;
		gameData.pBGameData.isAutoCookerEnabledForIceCream = Global.isAutoCookerEnabledForIceCream;
		gameData.pBGameData.isAutoCookerPurchasedForIceCream = Global.isAutoCookerPurchasedForIceCream;
		gameData.pBGameData.isAutoCookerUnlockedForIceCream = Global.isAutoCookerUnlockedForIceCream;
		gameData.pBGameData.isAutoCookerEnabledForBubbleTea = Global.isAutoCookerEnabledForBubbleTea;
		gameData.pBGameData.isAutoCookerPurchasedForBubbleTea = Global.isAutoCookerPurchasedForBubbleTea;
		gameData.pBGameData.isAutoCookerUnlockedForBubbleTea = Global.isAutoCookerUnlockedForBubbleTea;
		// The migration flag is taken from PBManager's event flag, while the iOS migration flag on
		// the next line comes from Global.
		gameData.pBGameData.isDataMigrationDone = PBManager.IsMigrationDoneEventCalled;
		gameData.pBGameData.isIOSDataMigrationDone = Global.isiOSMigrationDone;
		gameData.pBGameData.IsCityUnlockOnboardingDone = Global.IsCityUnlockOnBoardingDone;
		gameData.pBGameData.isAutoOvenEnabledForBBQ = Global.isAutoOvenEnabledForBBQ;
		gameData.pBGameData.isAutoOvenPurchasedForBBQ = Global.isAutoOvenPurchasedForBBQ;
		gameData.pBGameData.isAutoOvenUnlockedForBBQ = Global.isAutoOvenUnlockedForBBQ;
		gameData.pBGameData.canShowPitchingSystem = Global.canShowPitchingSystem;
		gameData.pBGameData.isPitchingSystemVariableSet = Global.isPitchingSystemVariableSet;
		gameData.pBGameData.IsStarterPackShown = PitchSystem.IsStarterPackShown;
		gameData.pBGameData.IsPurchasedHigherThanStarterPack = PitchSystem.IsPurchasedHigherThanStarterPack;
		gameData.pBGameData.PurchasedIAP_ID = PitchSystem.PurchasedIAP_ID;
		gameData.pBGameData.IsPurchasedStarterPack = PitchSystem.IsPurchasedStarterPack;
		gameData.pBGameData.CityIDStr = PitchSystem.CityIDStr;
		gameData.pBGameData.IsStarterPackTimerEnded = PitchSystem.IsStarterPackTimerEnded;
		gameData.pBGameData.IsStarterPackTimerStarted = PitchSystem.IsStarterPackTimerStarted;
		// The loop is bounded by the source length, so the target needs at least that many slots
		// or an IndexOutOfRangeException stops the save before posting. If the target is longer,
		// its extra slots keep their old values; for example, with a source of 30 and a target of
		// 40, indices 30 to 39 are left unchanged.
		for(int i =0; i<Global.starsAchievedPerLevel.Length; i++)
		{
			gameData.pBGameData.starsInEachLevel[i] = Global.starsAchievedPerLevel[i];
		}
		gameData.pBGameData.isCollectAllCoinsOnBoardingDone = Global.isCollectAllCoinsOnBoardingDone;
		gameData.pBGameData.IsSpecialItem_1_Unlocked = Global.IsSpecialItem_1_Unlocked;
		gameData.pBGameData.IsSpecialItem_2_Unlocked = Global.IsSpecialItem_2_Unlocked;
		gameData.pBGameData.ChocolateTruffleUnlocked = Global.ChocolateTruffleUnlocked;
		gameData.pBGameData.ChurrosUnlocked = Global.ChurrosUnlocked;
		gameData.pBGameData.DonutUnlocked = Global.DonutUnlocked;
		gameData.pBGameData.BBQKeyLimePieUnlock = Global.BBQKeyLimePieUnlock;
		gameData.pBGameData.asianPuddingUnlocked = Global.AsianPuddingUnlocked;
		gameData.pBGameData.BreakfastDanishPastryUnlock = Global.BreakfastDanishPastryUnlock;
		// The bound is achIDs.Length, yet the loop reads customAchievements[i] and writes
		// saveCityAchievements[i], so both arrays need at least that many entries. Each slot gets
		// a fresh SaveCityAchievements, so earlier entries are replaced rather than edited.
		for(int i =0; i< CustomAchievementsManager.achIDs.Length; i++)
		{
			gameData.pBGameData.saveCityAchievements[i] = new SaveCityAchievements();
			gameData.pBGameData.saveCityAchievements[i].isUnlocked = CustomAchievementsManager.customAchievements[i].isUnlocked;
			gameData.pBGameData.saveCityAchievements[i].isClaimed = CustomAchievementsManager.customAchievements[i].isClaimed;
			gameData.pBGameData.saveCityAchievements[i].name = CustomAchievementsManager.customAchievements[i].title;
		}
		// Each loop from here to the challenge timers follows the same rule as the stars loop: the
		// source length sets the bound, and the target must be at least that long.
		for(int i =0; i<Global.latestLevelUnlocked.Length; i++)
		{
			gameData.pBGameData.latestLevelUnlockedPerCity[i] = Global.latestLevelUnlocked[i];
		}
		for(int i =0; i<Global.citiesUnlocked.Length; i++)
		{
			gameData.pBGameData.citiesUnlocked[i] = Global.citiesUnlocked[i];
		}
		for(int i =0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
		{
			gameData.pBGameData.starsAchievedPerChallangeLevel[i] = Global.starsAchievedPerChallangeLevel[i];
		}
		for(int i =0; i < Global.isChallengeEnabled.Length; i++)
		{
			gameData.pBGameData.isChallengeEnabled[i] = Global.isChallengeEnabled[i];
		}
		for(int i =0; i < Global.isChallangeUnlocked.Length; i++)
		{
			gameData.pBGameData.isChallangeUnlocked[i] = Global.isChallangeUnlocked[i];
		}
		for(int i =0; i < Global.isChallangeCompleted.Length; i++)
		{
			gameData.pBGameData.isChallangeCompleted[i] = Global.isChallangeCompleted[i];
		}
		for(int i =0; i < Global.isChallangeRewardClaimed.Length; i++)
		{
			gameData.pBGameData.isChallangeRewardClaimed[i] = Global.isChallangeRewardClaimed[i];
		}
		for(int i =0; i < Global.latestChallangeLevelUnlocked.Length; i++)
		{
			gameData.pBGameData.latestChallangeLevelUnlocked[i] = Global.latestChallangeLevelUnlocked[i];
		}
		// The source array is isChallangedtimerEnd and the target is isChallangeTimerEnd; the
		// names differ, so match them by this line when renaming.
		for(int i =0; i < Global.isChallangedtimerEnd.Length; i++)
		{
			gameData.pBGameData.isChallangeTimerEnd[i] = Global.isChallangedtimerEnd[i];
		}
		for(int i =0; i < Global.challangeTimer.Length; i++)
		{
			gameData.pBGameData.challangeTimer[i] = Global.challangeTimer[i];
		}
		// The challenge start date, month, year and time are stored as separate scalars, along
		// with the elapsed time and the round-robin index.
		gameData.pBGameData.challangeElapsedTime = Global.challangeElapsedTime;
		gameData.pBGameData.challangeStartDate = Global.challangeStartDate;
		gameData.pBGameData.challangeStartMonth = Global.challangeStartMonth;
		gameData.pBGameData.challangeStartYear = Global.challangeStartYear;
		gameData.pBGameData.challangeStartTime = Global.challangeStartTime;
		gameData.pBGameData.challengeFirstTime = Global.ChallengeFirstTime;
		gameData.pBGameData.roundRobinIndexForChallenge = Global.RoundRobinIndexForChallenge;
		gameData.pBGameData.CookiesUnlocked = Global.CookiesUnlocked;
		gameData.pBGameData.CupCakeUnlocked = Global.CupCakeUnlocked;
		// The source and target names differ here and on the next two lines, for example
		// FishAndChipsCherryTratUnlock feeding cherryTartUnlocked, so search by this mapping
		// rather than by name.
		gameData.pBGameData.cherryTartUnlocked = Global.FishAndChipsCherryTratUnlock;
		gameData.pBGameData.CakePopUnlocked = Global.CakePopUnlock;
		gameData.pBGameData.FortuneCookiesUnlocked = Global.BubbleTeaFortuneCookiesUnlock;
		gameData.pBGameData.isFBLaunchedOnce = FacebookManager.launchedOnce;
		gameData.pBGameData.isTwitterFollowed = StoreMenuState.isTwitterFollowed;
		gameData.pBGameData.twitterFollowedPopShown = StoreMenuState.twitterFollowedPopShown;
		gameData.pBGameData.isFBLikedOnce = StoreMenuState.isFBPageLiked;
		gameData.pBGameData.fbLikePopShown = StoreMenuState.fbLikePopShown;
		gameData.pBGameData.isExteriorUpgradeOnBoardingDone = Global.isExteriorUpgradeOnBoardingDone;

		// The auto-cooker start dates are read from PlayerPrefs instead of Global, and a missing
		// key yields an empty string. The keys must match whatever writes them; the pasta key is
		// "startDateAutoCookerTimer" with no cuisine suffix.
		gameData.pBGameData.startDateAutoCookerAvailableForPasta = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
		gameData.pBGameData.startDateAutoCookerAvailableForTexMex = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
		gameData.pBGameData.startDateAutoOvenAvailableForBBQ = PlayerPrefs.GetString("startDateAutoOvenTimerBBQ", string.Empty);
		gameData.pBGameData.startDateAutoCookerAvailableForAsian = PlayerPrefs.GetString("startDateAutoCookerTimerAsian", string.Empty);
		gameData.pBGameData.startDateAutoCookerAvailableForIceCream = PlayerPrefs.GetString("startDateAutoCookerAvailableForIceCream", string.Empty);
		gameData.pBGameData.startDateAutoCookerAvailableForBubbleTea = PlayerPrefs.GetString("startDateAutoCookerAvailableForBubbleTea", string.Empty);

		// Daily bonus timers are copied only when the target array is non-null.
		// Global.LoadDailyBonus runs first, so the values read below are the ones it loads.
		if (gameData.pBGameData.dailyBonusTimer != null)
		{
			Global.LoadDailyBonus ();
			// The bound is Global.dailyBonusTimer.Length, so the target must be at least that
			// long, and a target slot that is null is skipped and stays null.
			for(int i=0;i<Global.dailyBonusTimer.Length;i++)
			{
				if (gameData.pBGameData.dailyBonusTimer [i] != null) 
				{
					gameData.pBGameData.dailyBonusTimer [i] = Global.dailyBonusTimer [i];
				}
			}
		}

		// The payer type, the event purchase counter and the purchase count are read from
		// InAppPurchaseScript, ChineseNewYearEvent and Global.
		gameData.pBGameData.isRewardGivenForDataLoss = Global.isRewardGivenForDataLoss;
		gameData.pBGameData.playerTypePB =	InAppPurchaseScript.typeOfPayer;
		gameData.pBGameData.offerBuyCounterDuringChineseEventPB =  ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent;
		gameData.pBGameData.noOfPurchasesDonePB =  Global.noOfPurchasesDone;
		// The upload is sent with the key "appData" and the argument "-1"; any field set after
		// this call would not be included in what is posted.
		PBManager.instance.PostAppData("appData","-1");
	}
	#endregion
}
