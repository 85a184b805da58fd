/*
 * Holds the game's shared player state in one static class, in three kinds of storage. Fixed-size
 * per-city tables are indexed by city number, and Save and Load methods copy most of them to and
 * from PlayerPrefs keys made by appending the index to a base name, such as citiesUnlocked0
 * through citiesUnlocked23. Hundreds of properties read and write one PlayerPrefs key on every
 * access, each with its own default, so they need no load step. Plain static fields live only for
 * the current run and start from their declared values on each launch. The in-memory tables keep
 * their initializer values until the matching Load method runs, so loading has to come before any
 * code reads them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As a static class, every member is process-wide, so all scenes and scripts share one copy. The
/// field initializers below run once, before the class is first used. The per-city tables therefore
/// start from their literal values on each launch and change only when code assigns them or a Load
/// method overwrites them.
/// </summary>
public static class Global {

	// City slots: CITY0..CITY23 in the cloud save; cities 0 to totalCitiesImplemented are playable.
	const int noOfCities = 24;
	/// <summary>
	/// Sets the block width of starsAchievedPerLevel and the starting value of every
	/// totalLevelsPerCity entry. The flat stars array holds 24 × 40 = 960 entries, so a per-city
	/// level count above 40 would reach into the next city's block, and for the last city past the
	/// end of the array.
	/// </summary>
	const int levelsPerCity = 40;
	/// <summary>
	/// Gives challenge mode the same block layout. starsAchievedPerChallangeLevel holds 24 × 5 =
	/// 120 entries, and its saved keys run from starsChallangeAchievedPerLevel0 to
	/// starsChallangeAchievedPerLevel119.
	/// </summary>
	const int challengeLevelsPerCity = 5;
	/// <summary>
	/// Length of isQuestClaimed. SaveQuestData therefore writes exactly three keys, isQuestClaimed0
	/// to isQuestClaimed2, and ResetQuestData clears the same three entries.
	/// </summary>
	const int noOfQuests = 3;

	/// <summary>
	/// Unlike the constants, this can be changed at run time. LatestUnlockedCityID scans up to and
	/// including this value, so it must stay below noOfCities (24), or that scan indexes past the
	/// end of citiesUnlocked and throws.
	/// </summary>
	public static int totalCitiesImplemented = 13;
	/// <summary>
	/// A separate bound for challenge mode, held in its own field. With the values shown it is 3
	/// lower than totalCitiesImplemented, so raising one does not raise the other.
	/// </summary>
	public static int totalCitiesImplementedForChallengeMode = 10;

	/// <summary>
	/// Starts at 0, the index of the first city, which is the only city citiesUnlocked opens by
	/// default.
	/// </summary>
	public static int cityID;

	#region CITY TABLES
	/// <summary>
	/// This table needs exactly 24 literals, because C# rejects an array initializer whose element
	/// count differs from the constant size. Changing noOfCities therefore means editing this table
	/// and the five other literal tables in step. Only index 0 starts true, which matches the i ==
	/// 0 default in LoadCityDetails, so a fresh install and a loaded empty save agree.
	/// </summary>
	public static bool[] citiesUnlocked = new bool[noOfCities] { true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
	/// <summary>
	/// All false until LoadCityDetails reads the citiesDownloaded keys. SaveCityDetails writes this
	/// table in the same loop as citiesUnlocked, so the two are always saved together.
	/// </summary>
	public static bool[] citiesDownloaded = new bool[noOfCities];
	/// <summary>
	/// Holds one count per city, written and read alongside the other city details under
	/// allStarLevelsCountPerCity plus the index. A city with no saved key loads as 0.
	/// </summary>
	public static int[] allStarLevelsCountPerCity = new int[noOfCities];
	/// <summary>
	/// Saved and loaded in the same loops as allStarLevelsCountPerCity. A missing key loads as 0,
	/// the same as the initial value, so load before save and save before load give the same result
	/// on an empty store.
	/// </summary>
	public static int[] lastLevelPopUpShowedPerCity = new int[noOfCities];
	/// <summary>
	/// Every city starts at level 1, and LoadCurrentLevelOfCities uses the same default. A city
	/// with no saved key therefore reads as level 1, not 0, both before and after loading.
	/// </summary>
	public static int[] latestLevelUnlocked = NewIntArray(noOfCities, 1);
	/// <summary>
	/// Zero-filled and held in memory only. None of the Save methods here write it, so it returns
	/// to 0 for every city on each launch.
	/// </summary>
	public static int[] currentLevelNo = new int[noOfCities];
	/// <summary>
	/// NewIntArray fills every entry with 40. This table can be changed at run time while
	/// starsAchievedPerLevel is sized from the constant, so any entry raised above 40 overlaps the
	/// next city's block of stars.
	/// </summary>
	public static int[] totalLevelsPerCity = NewIntArray(noOfCities, levelsPerCity);
	// One block of levelsPerCity entries per city: city c starts at c * totalLevelsPerCity[c].
	public static int[] starsAchievedPerLevel = new int[noOfCities * levelsPerCity];
	/// <summary>
	/// Grows by 3 per city: city i needs 3 × i. For example, city 5 needs 15, city 23 needs 69, and
	/// city 0 needs none.
	/// </summary>
	public static int[] unlockCityExperienceLevel = new int[noOfCities] { 0, 3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 45, 48, 51, 54, 57, 60, 63, 66, 69 };
	/// <summary>
	/// Equals 2500 × the city index. City 4 costs 10000 coins and city 23 costs 57500. Index 0
	/// costs nothing, which is consistent with it starting unlocked.
	/// </summary>
	public static int[] unlockCityCoinsRequired = new int[noOfCities] { 0, 2500, 5000, 7500, 10000, 12500, 15000, 17500, 20000, 22500, 25000, 27500, 30000, 32500, 35000, 37500, 40000, 42500, 45000, 47500, 50000, 52500, 55000, 57500 };
	/// <summary>
	/// Equals 25 × the city index, exactly one hundredth of the coin price in the table above. City
	/// 4 costs 100 gems and city 23 costs 575.
	/// </summary>
	public static int[] unlockCityGemsRequired = new int[noOfCities] { 0, 25, 50, 75, 100, 125, 150, 175, 200, 225, 250, 275, 300, 325, 350, 375, 400, 425, 450, 475, 500, 525, 550, 575 };
	/// <summary>
	/// Written by SaveIsCityDataLoadedFromCloud and read by LoadIsCityDataLoadedFromCloud. Each
	/// entry is false until that load runs, and a city with no saved key also loads as false.
	/// </summary>
	public static bool[] isCityDataLoadedFromCloud = new bool[noOfCities];
	/// <summary>
	/// Entries are null, not empty, until LoadDailyBonus fills all 24 cities. After that load, a
	/// city with no saved key holds string.Empty.
	/// </summary>
	public static string[] dailyBonusTimer = new string[noOfCities];
	/// <summary>
	/// SaveDailyBonus saves this table one city at a time, but LoadDailyBonus reads all 24 cities
	/// at once. Cities never saved therefore load as 0.
	/// </summary>
	public static int[] dailyBonusAmount = new int[noOfCities];
	/// <summary>
	/// LoadLevelBonusIndex fills this from the levelBonusIndex keys, defaulting to 0 for each city.
	/// </summary>
	public static int[] levelBonusIndex = new int[noOfCities];
	#endregion

	#region CHALLENGE TABLES
	/// <summary>
	/// The first of four per-city flags that SaveChallengeCityDetails and LoadChallengeCityDetails
	/// handle in one loop, together with latestChallangeLevelUnlocked. Each missing key loads as
	/// false.
	/// </summary>
	public static bool[] isChallengeEnabled = new bool[noOfCities];
	public static bool[] isChallangeUnlocked = new bool[noOfCities];
	public static bool[] isChallangeCompleted = new bool[noOfCities];
	/// <summary>
	/// Saved and loaded beside isChallangeCompleted. The two are separate keys, so setting one does
	/// not set the other.
	/// </summary>
	public static bool[] isChallangeRewardClaimed = new bool[noOfCities];
	/// <summary>
	/// SaveChallangeTimer writes this table, but only LoadChallangedtimerEnd reads it back.
	/// LoadChallangeTimer does not, so both load methods must run to restore what one save call
	/// wrote.
	/// </summary>
	public static bool[] isChallangedtimerEnd = new bool[noOfCities];
	/// <summary>
	/// Held in memory only. No save method here writes it, so every city starts false on each
	/// launch.
	/// </summary>
	public static bool[] isChallengeShownForNewCity = new bool[noOfCities];
	/// <summary>
	/// Entries are null until LoadChallangeTimer runs, and a missing key then loads as
	/// string.Empty. Each SaveChallangeTimer call writes all 24 entries, not just the one that
	/// changed.
	/// </summary>
	public static string[] challangeTimer = new string[noOfCities];
	/// <summary>
	/// Starts at 1 per city, and LoadChallengeCityDetails uses the same default of 1. A city whose
	/// challenge was never saved therefore opens at its first level.
	/// </summary>
	public static int[] latestChallangeLevelUnlocked = NewIntArray(noOfCities, 1);
	/// <summary>
	/// Held in memory only. No save method here writes it.
	/// </summary>
	public static int[] challangeCurrentLevelNo = new int[noOfCities];
	/// <summary>
	/// NewIntArray fills every entry with 5. The same limit as totalLevelsPerCity applies: entries
	/// above 5 overlap the next city's block in the 120-entry challenge stars array.
	/// </summary>
	public static int[] totalChallengeLevelsPerCity = NewIntArray(noOfCities, challengeLevelsPerCity);
	// One block of challengeLevelsPerCity entries per city, like starsAchievedPerLevel.
	public static int[] starsAchievedPerChallangeLevel = new int[noOfCities * challengeLevelsPerCity];
	/// <summary>
	/// Equals 1000 plus 500 per city index. City 0 pays 1000, city 4 pays 3000, and city 23 pays
	/// 12500.
	/// </summary>
	public static int[] challengeCoinRewarded = new int[noOfCities] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500 };
	/// <summary>
	/// Equals 10 plus 2 per city index. City 0 gives 10, city 4 gives 18, and city 23 gives 56.
	/// </summary>
	public static int[] challengeGemRewarded = new int[noOfCities] { 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 42, 44, 46, 48, 50, 52, 54, 56 };
	/// <summary>
	/// LoadChallTotCoins fills this from the totalCoinsEarnedPerChallengeLocation keys. Its loop
	/// runs to this array's length of 24, and each missing key loads as 0.
	/// </summary>
	public static int[] totalCoinsEarnedPerChallengeLocation = new int[noOfCities];
	/// <summary>
	/// LoadChallTotGems fills this the same way from the totalGemsEarnedPerChallengeLocation keys,
	/// with 0 for each missing key.
	/// </summary>
	public static int[] totalGemsEarnedPerChallengeLocation = new int[noOfCities];
	// A shuffle of the cities eligible for a challenge (11 of them); -1 until it is first filled.
	public static int[] randomCitiesChallengeArray = NewIntArray(11, -1);
	#endregion

	#region ANALYTICS FLAGS
	/// <summary>
	/// Saved one city per call by SaveLFiredUnlock, while SaveLFiredEnable writes all 24
	/// Lfirebase_Enabled entries at once. Both load methods read every city and use false for
	/// missing keys.
	/// </summary>
	public static bool[] Lfirebase_Unlocked = new bool[noOfCities];
	public static bool[] Lfirebase_Enabled = new bool[noOfCities];
	/// <summary>
	/// Read from the Lfirebase_Completed keys by LoadLFiredCompleted, which uses false when a key
	/// is absent.
	/// </summary>
	public static bool[] Lfirebase_Completed = new bool[noOfCities];
	/// <summary>
	/// Held in memory only, and false for every city at launch.
	/// </summary>
	public static bool[] seg_container = new bool[noOfCities];
	/// <summary>
	/// Held in memory only, like seg_container, and kept as a separate array, so writing one never
	/// changes the other.
	/// </summary>
	public static bool[] seg_temp_container = new bool[noOfCities];
	#endregion

	#region OTHER LISTS
	// Indices 1 to 3 hold FTUE flags across a reset.
	public static bool[] ftue_temp_container = new bool[4];
	/// <summary>
	/// SaveQuestData writes one key per entry. ResetQuestData clears the array in memory before
	/// saving, so both copies end up false.
	/// </summary>
	public static bool[] isQuestClaimed = new bool[noOfQuests];
	/// <summary>
	/// GameManager.QueueProgressForCloud checks Contains before each Add, so a key it queues
	/// appears only once. LoadCloudSaveList replaces this field with a new List object, so any code
	/// that kept a reference to the old list stops seeing later additions.
	/// </summary>
	public static List<int> listOfKeysToBePushedtoCloud = new List<int>();
	/// <summary>
	/// Starts empty on each launch. No save or load method here touches it.
	/// </summary>
	public static List<int> levelAllStars = new List<int>();
	/// <summary>
	/// Starts empty on each launch. It is kept only in memory.
	/// </summary>
	public static List<string> permissions = new List<string>();
	#endregion

	#region ITEM UNLOCKS
	/// <summary>
	/// Every property in this block follows one pattern. The getter reads the key of the same name
	/// with default 0, and the setter writes it at once, so there is no cache to refresh and no
	/// load step. Saved data is found by the key string, not the property name: a property can be
	/// renamed freely, but changing its key string leaves existing saves unread. Keys are
	/// case-sensitive.
	/// </summary>
	public static int AlpineBlackForestCakeUnlocked {
		get { return PlayerPrefs.GetInt("AlpineBlackForestCakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("AlpineBlackForestCakeUnlocked", value); }
	}

	/// <summary>
	/// The setters do not call PlayerPrefs.Save. Writing the values to disk is therefore left to
	/// Unity's own timing or to some other caller.
	/// </summary>
	public static int AlpineCheeseUnlock {
		get { return PlayerPrefs.GetInt("AlpineCheeseUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineCheeseUnlock", value); }
	}

	public static int AlpineCurrySauceUnlock {
		get { return PlayerPrefs.GetInt("AlpineCurrySauceUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineCurrySauceUnlock", value); }
	}

	public static int AlpineFondueUnlock {
		get { return PlayerPrefs.GetInt("AlpineFondueUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineFondueUnlock", value); }
	}

	public static int AlpineMustardSauceUnlock {
		get { return PlayerPrefs.GetInt("AlpineMustardSauceUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineMustardSauceUnlock", value); }
	}

	public static int AlpineRostiUnlock {
		get { return PlayerPrefs.GetInt("AlpineRostiUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineRostiUnlock", value); }
	}

	public static int AlpineSauerkrautUnlock {
		get { return PlayerPrefs.GetInt("AlpineSauerkrautUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineSauerkrautUnlock", value); }
	}

	public static int AlpineShorleUnlock {
		get { return PlayerPrefs.GetInt("AlpineShorleUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineShorleUnlock", value); }
	}

	public static int AsianPuddingUnlocked {
		get { return PlayerPrefs.GetInt("AsianPuddingUnlocked", 0); }
		set { PlayerPrefs.SetInt("AsianPuddingUnlocked", value); }
	}

	public static int BaconUnlocked {
		get { return PlayerPrefs.GetInt("BaconUnlocked", 0); }
		set { PlayerPrefs.SetInt("BaconUnlocked", value); }
	}

	public static int BakedBeanUnlocked {
		get { return PlayerPrefs.GetInt("BakedBeanUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakedBeanUnlocked", value); }
	}

	public static int BakeryCherryUnlocked {
		get { return PlayerPrefs.GetInt("BakeryCherryUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryCherryUnlocked", value); }
	}

	public static int BakeryGlazeUnlocked {
		get { return PlayerPrefs.GetInt("BakeryGlazeUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryGlazeUnlocked", value); }
	}

	public static int BakeryKiwiUnlocked {
		get { return PlayerPrefs.GetInt("BakeryKiwiUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryKiwiUnlocked", value); }
	}

	public static int BakeryPineappleUnlocked {
		get { return PlayerPrefs.GetInt("BakeryPineappleUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryPineappleUnlocked", value); }
	}

	public static int BakeryRoundCakeBaseUnlocked {
		get { return PlayerPrefs.GetInt("BakeryRoundCakeBaseUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryRoundCakeBaseUnlocked", value); }
	}

	public static int BakeryStrawberryUnlocked {
		get { return PlayerPrefs.GetInt("BakeryStrawberryUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryStrawberryUnlocked", value); }
	}

	public static int BBQBakedBeansUnlock {
		get { return PlayerPrefs.GetInt("BBQBakedBeansUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQBakedBeansUnlock", value); }
	}

	public static int BBQBreadUnlock {
		get { return PlayerPrefs.GetInt("BBQBreadUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQBreadUnlock", value); }
	}

	public static int BBQCapsUnlock {
		get { return PlayerPrefs.GetInt("BBQCapsUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQCapsUnlock", value); }
	}

	public static int BBQCornDogUnlock {
		get { return PlayerPrefs.GetInt("BBQCornDogUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQCornDogUnlock", value); }
	}

	public static int BBQGrilledCornUnlock {
		get { return PlayerPrefs.GetInt("BBQGrilledCornUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQGrilledCornUnlock", value); }
	}

	public static int BBQGrilledZucchiniUnlock {
		get { return PlayerPrefs.GetInt("BBQGrilledZucchiniUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQGrilledZucchiniUnlock", value); }
	}

	public static int BBQKeyLimePieUnlock {
		get { return PlayerPrefs.GetInt("BBQKeyLimePieUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQKeyLimePieUnlock", value); }
	}

	public static int BBQLollipopUnlock {
		get { return PlayerPrefs.GetInt("BBQLollipopUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQLollipopUnlock", value); }
	}

	public static int BBQMacCheeseUnlock {
		get { return PlayerPrefs.GetInt("BBQMacCheeseUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQMacCheeseUnlock", value); }
	}

	public static int BBQMugsUnlock {
		get { return PlayerPrefs.GetInt("BBQMugsUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQMugsUnlock", value); }
	}

	public static int BBQRootBeerUnlock {
		get { return PlayerPrefs.GetInt("BBQRootBeerUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQRootBeerUnlock", value); }
	}

	public static int BlackberryUnlock {
		get { return PlayerPrefs.GetInt("BlackberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BlackberryUnlock", value); }
	}

	public static int BreakfastDanishPastryUnlock {
		get { return PlayerPrefs.GetInt("BreakfastDanishPastryUnlock", 0); }
		set { PlayerPrefs.SetInt("BreakfastDanishPastryUnlock", value); }
	}

	public static int BubbleTeaBalloonUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaBalloonUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaBalloonUnlock", value); }
	}

	public static int BubbleTeaBlackberryAndBlueberryUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaBlackberryAndBlueberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaBlackberryAndBlueberryUnlock", value); }
	}

	public static int BubbleTeaCoconutAndVanillaUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaCoconutAndVanillaUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaCoconutAndVanillaUnlock", value); }
	}

	public static int BubbleTeaCupsUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaCupsUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaCupsUnlock", value); }
	}

	public static int BubbleTeaFortuneCookiesUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaFortuneCookiesUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFortuneCookiesUnlock", value); }
	}

	public static int BubbleTeaFruitGarnishUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaFruitGarnishUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFruitGarnishUnlock", value); }
	}

	public static int BubbleTeaLollipopUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaLollipopUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaLollipopUnlock", value); }
	}

	public static int BubbleTeaMangoAndPassionFruitUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaMangoAndPassionFruitUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaMangoAndPassionFruitUnlock", value); }
	}

	public static int BubbleTeaPopcornUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaPopcornUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaPopcornUnlock", value); }
	}

	public static int BubbleTeaPretzelUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaPretzelUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaPretzelUnlock", value); }
	}

	public static int BubbleTeaStrawberryAndRaspberryUnlock {
		get { return PlayerPrefs.GetInt("BubbleTeaStrawberryAndRaspberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaStrawberryAndRaspberryUnlock", value); }
	}

	public static int CakePopUnlock {
		get { return PlayerPrefs.GetInt("CakePopUnlock", 0); }
		set { PlayerPrefs.SetInt("CakePopUnlock", value); }
	}

	public static int CaramalIcecreamUnlock {
		get { return PlayerPrefs.GetInt("CaramalIcecreamUnlock", 0); }
		set { PlayerPrefs.SetInt("CaramalIcecreamUnlock", value); }
	}

	public static int ChickenSteakUnlocked {
		get { return PlayerPrefs.GetInt("ChickenSteakUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChickenSteakUnlocked", value); }
	}

	public static int ChimichangaUnlocked {
		get { return PlayerPrefs.GetInt("ChimichangaUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChimichangaUnlocked", value); }
	}

	public static int ChocolateCandyUnlock {
		get { return PlayerPrefs.GetInt("ChocolateCandyUnlock", 0); }
		set { PlayerPrefs.SetInt("ChocolateCandyUnlock", value); }
	}

	public static int ChocolateMilkShakeUnlock {
		get { return PlayerPrefs.GetInt("ChocolateMilkShakeUnlock", 0); }
		set { PlayerPrefs.SetInt("ChocolateMilkShakeUnlock", value); }
	}

	public static int ChocolateTruffleUnlocked {
		get { return PlayerPrefs.GetInt("ChocolateTruffleUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChocolateTruffleUnlocked", value); }
	}

	public static int ChurrosUnlocked {
		get { return PlayerPrefs.GetInt("ChurrosUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChurrosUnlocked", value); }
	}

	public static int CookiesUnlocked {
		get { return PlayerPrefs.GetInt("CookiesUnlocked", 0); }
		set { PlayerPrefs.SetInt("CookiesUnlocked", value); }
	}

	public static int CornUnlocked {
		get { return PlayerPrefs.GetInt("CornUnlocked", 0); }
		set { PlayerPrefs.SetInt("CornUnlocked", value); }
	}

	public static int CrystalizedFlowerUnlock {
		get { return PlayerPrefs.GetInt("CrystalizedFlowerUnlock", 0); }
		set { PlayerPrefs.SetInt("CrystalizedFlowerUnlock", value); }
	}

	public static int CupCakeUnlocked {
		get { return PlayerPrefs.GetInt("CupCakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("CupCakeUnlocked", value); }
	}

	public static int DonutUnlocked {
		get { return PlayerPrefs.GetInt("DonutUnlocked", 0); }
		set { PlayerPrefs.SetInt("DonutUnlocked", value); }
	}

	public static int DumplingUnlocked {
		get { return PlayerPrefs.GetInt("DumplingUnlocked", 0); }
		set { PlayerPrefs.SetInt("DumplingUnlocked", value); }
	}

	public static int FishAndChipsCherryTratUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsCherryTratUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCherryTratUnlock", value); }
	}

	public static int FishAndChipsCrumpetUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsCrumpetUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCrumpetUnlock", value); }
	}

	public static int FishAndChipsFoodWarmerUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsFoodWarmerUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsFoodWarmerUnlock", value); }
	}

	public static int FishAndChipsHandCutChipsUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsHandCutChipsUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsHandCutChipsUnlock", value); }
	}

	public static int FishAndChipsMushyBeansUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsMushyBeansUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsMushyBeansUnlock", value); }
	}

	public static int FishAndChipsMustardUnlock {
		get { return PlayerPrefs.GetInt("FishAndChipsMustardUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsMustardUnlock", value); }
	}

	public static int FishUnlocked {
		get { return PlayerPrefs.GetInt("FishUnlocked", 0); }
		set { PlayerPrefs.SetInt("FishUnlocked", value); }
	}

	public static int ForestBerrySmoothieUnlock {
		get { return PlayerPrefs.GetInt("ForestBerrySmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("ForestBerrySmoothieUnlock", value); }
	}

	/// <summary>
	/// The key begins with a lowercase letter, and because keys are case-sensitive it has to be
	/// used exactly as written here.
	/// </summary>
	public static int fridgeUnlockedForIceCream {
		get { return PlayerPrefs.GetInt("fridgeUnlockedForIceCream", 0); }
		set { PlayerPrefs.SetInt("fridgeUnlockedForIceCream", value); }
	}

	public static int IceCreanUnlock {
		get { return PlayerPrefs.GetInt("IceCreanUnlock", 0); }
		set { PlayerPrefs.SetInt("IceCreanUnlock", value); }
	}

	public static int Ingredient2Unlocked {
		get { return PlayerPrefs.GetInt("Ingredient2Unlocked", 0); }
		set { PlayerPrefs.SetInt("Ingredient2Unlocked", value); }
	}

	public static int Ingredient3Unlocked {
		get { return PlayerPrefs.GetInt("Ingredient3Unlocked", 0); }
		set { PlayerPrefs.SetInt("Ingredient3Unlocked", value); }
	}

	/// <summary>
	/// These unlock flags are ints, not PlayerPrefsX bools, so callers compare them as numbers. A
	/// missing key reads as 0.
	/// </summary>
	public static int IsSpecialItem_1_Unlocked {
		get { return PlayerPrefs.GetInt("IsSpecialItem_1_Unlocked", 0); }
		set { PlayerPrefs.SetInt("IsSpecialItem_1_Unlocked", value); }
	}

	public static int IsSpecialItem_2_Unlocked {
		get { return PlayerPrefs.GetInt("IsSpecialItem_2_Unlocked", 0); }
		set { PlayerPrefs.SetInt("IsSpecialItem_2_Unlocked", value); }
	}

	public static int IsTapasBechamelSauceUnlock {
		get { return PlayerPrefs.GetInt("IsTapasBechamelSauceUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasBechamelSauceUnlock", value); }
	}

	public static int IsTapasChilliAioliUnlock {
		get { return PlayerPrefs.GetInt("IsTapasChilliAioliUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasChilliAioliUnlock", value); }
	}

	public static int IsTapasChorizoUnlock {
		get { return PlayerPrefs.GetInt("IsTapasChorizoUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasChorizoUnlock", value); }
	}

	public static int IsTapasCroquetteUnlock {
		get { return PlayerPrefs.GetInt("IsTapasCroquetteUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasCroquetteUnlock", value); }
	}

	public static int IsTapasLemonSliceUnlock {
		get { return PlayerPrefs.GetInt("IsTapasLemonSliceUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasLemonSliceUnlock", value); }
	}

	public static int IsTapasPadronPepperUnlock {
		get { return PlayerPrefs.GetInt("IsTapasPadronPepperUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasPadronPepperUnlock", value); }
	}

	public static int IsTapasPineappleFrescaUnlock {
		get { return PlayerPrefs.GetInt("IsTapasPineappleFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasPineappleFrescaUnlock", value); }
	}

	public static int IsTapasTamarindFrescaUnlock {
		get { return PlayerPrefs.GetInt("IsTapasTamarindFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasTamarindFrescaUnlock", value); }
	}

	public static int IsTapasTresLechesCakeUnlock {
		get { return PlayerPrefs.GetInt("IsTapasTresLechesCakeUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasTresLechesCakeUnlock", value); }
	}

	public static int IsTapasWatermelonFrescaUnlock {
		get { return PlayerPrefs.GetInt("IsTapasWatermelonFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasWatermelonFrescaUnlock", value); }
	}

	public static int MatchaIcecreamUnlock {
		get { return PlayerPrefs.GetInt("MatchaIcecreamUnlock", 0); }
		set { PlayerPrefs.SetInt("MatchaIcecreamUnlock", value); }
	}

	public static int PancakeUnlocked {
		get { return PlayerPrefs.GetInt("PancakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("PancakeUnlocked", value); }
	}

	public static int PizzaBaseSquareUnlocked {
		get { return PlayerPrefs.GetInt("PizzaBaseSquareUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaBaseSquareUnlocked", value); }
	}

	public static int PizzaBaseTriangleUnlocked {
		get { return PlayerPrefs.GetInt("PizzaBaseTriangleUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaBaseTriangleUnlocked", value); }
	}

	public static int PizzaJalapenoUnlocked {
		get { return PlayerPrefs.GetInt("PizzaJalapenoUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaJalapenoUnlocked", value); }
	}

	public static int PizzaOliveUnlocked {
		get { return PlayerPrefs.GetInt("PizzaOliveUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaOliveUnlocked", value); }
	}

	public static int PizzaPepperoniUnlocked {
		get { return PlayerPrefs.GetInt("PizzaPepperoniUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaPepperoniUnlocked", value); }
	}

	public static int RiceUnlocked {
		get { return PlayerPrefs.GetInt("RiceUnlocked", 0); }
		set { PlayerPrefs.SetInt("RiceUnlocked", value); }
	}

	public static int RoseSmoothieUnlock {
		get { return PlayerPrefs.GetInt("RoseSmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("RoseSmoothieUnlock", value); }
	}

	public static int SandwichHamUnlocked {
		get { return PlayerPrefs.GetInt("SandwichHamUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichHamUnlocked", value); }
	}

	public static int SandwichLettuceUnlocked {
		get { return PlayerPrefs.GetInt("SandwichLettuceUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichLettuceUnlocked", value); }
	}

	public static int SandwichOnionUnlocked {
		get { return PlayerPrefs.GetInt("SandwichOnionUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichOnionUnlocked", value); }
	}

	public static int SandwichTomatoUnlocked {
		get { return PlayerPrefs.GetInt("SandwichTomatoUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichTomatoUnlocked", value); }
	}

	public static int SausageUnlocked {
		get { return PlayerPrefs.GetInt("SausageUnlocked", 0); }
		set { PlayerPrefs.SetInt("SausageUnlocked", value); }
	}

	public static int SoupUnlocked {
		get { return PlayerPrefs.GetInt("SoupUnlocked", 0); }
		set { PlayerPrefs.SetInt("SoupUnlocked", value); }
	}

	/// <summary>
	/// Unlike its neighbours, this key has no Unlock or Unlocked suffix. The getter still defaults
	/// to 0.
	/// </summary>
	public static int SoyGravy {
		get { return PlayerPrefs.GetInt("SoyGravy", 0); }
		set { PlayerPrefs.SetInt("SoyGravy", value); }
	}

	public static int SpearmintSmoothieUnlock {
		get { return PlayerPrefs.GetInt("SpearmintSmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("SpearmintSmoothieUnlock", value); }
	}

	public static int SteakUnlocked {
		get { return PlayerPrefs.GetInt("SteakUnlocked", 0); }
		set { PlayerPrefs.SetInt("SteakUnlocked", value); }
	}

	public static int StrawberryUnlock {
		get { return PlayerPrefs.GetInt("StrawberryUnlock", 0); }
		set { PlayerPrefs.SetInt("StrawberryUnlock", value); }
	}

	public static int ToffeePopcornUnlock {
		get { return PlayerPrefs.GetInt("ToffeePopcornUnlock", 0); }
		set { PlayerPrefs.SetInt("ToffeePopcornUnlock", value); }
	}

	/// <summary>
	/// A stored running total, not one computed from the flags around it. It changes only when a
	/// caller assigns it, so it can differ from the number of nonzero unlock keys.
	/// </summary>
	public static int totalNumberOfItemsUnlocked {
		get { return PlayerPrefs.GetInt("totalNumberOfItemsUnlocked", 0); }
		set { PlayerPrefs.SetInt("totalNumberOfItemsUnlocked", value); }
	}

	public static int VanilaMilkShakeUnlock {
		get { return PlayerPrefs.GetInt("VanilaMilkShakeUnlock", 0); }
		set { PlayerPrefs.SetInt("VanilaMilkShakeUnlock", value); }
	}

	public static int WaferCigarUnlock {
		get { return PlayerPrefs.GetInt("WaferCigarUnlock", 0); }
		set { PlayerPrefs.SetInt("WaferCigarUnlock", value); }
	}

	public static int WaffleBlueBerrySyrupUnlock {
		get { return PlayerPrefs.GetInt("WaffleBlueBerrySyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleBlueBerrySyrupUnlock", value); }
	}

	public static int WaffleDomePlateUnlocked {
		get { return PlayerPrefs.GetInt("WaffleDomePlateUnlocked", 0); }
		set { PlayerPrefs.SetInt("WaffleDomePlateUnlocked", value); }
	}

	public static int WaffleMapleSyrupUnlock {
		get { return PlayerPrefs.GetInt("WaffleMapleSyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleMapleSyrupUnlock", value); }
	}

	public static int WaffleStrawberrySyrupUnlock {
		get { return PlayerPrefs.GetInt("WaffleStrawberrySyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleStrawberrySyrupUnlock", value); }
	}

	public static int WhiteSaucePastaUnlocked {
		get { return PlayerPrefs.GetInt("WhiteSaucePastaUnlocked", 0); }
		set { PlayerPrefs.SetInt("WhiteSaucePastaUnlocked", value); }
	}

	#endregion

	#region SPECIAL ITEM STOCK
	/// <summary>
	/// Stock counts use the same read-through pattern, with a default of 0 for all of them except
	/// CookiesCount. Nothing here clamps them, so a count decremented below zero is stored as that
	/// negative number.
	/// </summary>
	public static int AlpineBlackForestCakeCount {
		get { return PlayerPrefs.GetInt("AlpineBlackForestCakeCount", 0); }
		set { PlayerPrefs.SetInt("AlpineBlackForestCakeCount", value); }
	}

	public static int AsianPuddingCount {
		get { return PlayerPrefs.GetInt("AsianPuddingCount", 0); }
		set { PlayerPrefs.SetInt("AsianPuddingCount", value); }
	}

	public static int BBQKeyLimePieCount {
		get { return PlayerPrefs.GetInt("BBQKeyLimePieCount", 0); }
		set { PlayerPrefs.SetInt("BBQKeyLimePieCount", value); }
	}

	public static int BreakfastDanishPastryCount {
		get { return PlayerPrefs.GetInt("BreakfastDanishPastryCount", 0); }
		set { PlayerPrefs.SetInt("BreakfastDanishPastryCount", value); }
	}

	public static int BubbleTeaFortuneCookiesCount {
		get { return PlayerPrefs.GetInt("BubbleTeaFortuneCookiesCount", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFortuneCookiesCount", value); }
	}

	public static int CakePopCount {
		get { return PlayerPrefs.GetInt("CakePopCount", 0); }
		set { PlayerPrefs.SetInt("CakePopCount", value); }
	}

	public static int ChocolateTruffleCount {
		get { return PlayerPrefs.GetInt("ChocolateTruffleCount", 0); }
		set { PlayerPrefs.SetInt("ChocolateTruffleCount", value); }
	}

	public static int ChurrosCount {
		get { return PlayerPrefs.GetInt("ChurrosCount", 0); }
		set { PlayerPrefs.SetInt("ChurrosCount", value); }
	}

	public static int CookiesCount {
		// Defaults to 8 instead of 0, so a player with no saved key already has 8. Writing 0
		// stores a real 0, which then takes the place of the default on later reads.
		get { return PlayerPrefs.GetInt("CookiesCount", 8); }
		set { PlayerPrefs.SetInt("CookiesCount", value); }
	}

	public static int CupCakeCount {
		get { return PlayerPrefs.GetInt("CupCakeCount", 0); }
		set { PlayerPrefs.SetInt("CupCakeCount", value); }
	}

	public static int DonutCount {
		get { return PlayerPrefs.GetInt("DonutCount", 0); }
		set { PlayerPrefs.SetInt("DonutCount", value); }
	}

	public static int FishAndChipsCherryTratCount {
		get { return PlayerPrefs.GetInt("FishAndChipsCherryTratCount", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCherryTratCount", value); }
	}

	/// <summary>
	/// Stored under the key SI_2_Count exactly as shown. The getter returns 0 until a value is
	/// written.
	/// </summary>
	public static int SI_2_Count {
		get { return PlayerPrefs.GetInt("SI_2_Count", 0); }
		set { PlayerPrefs.SetInt("SI_2_Count", value); }
	}

	public static int TapasTresLechesCakeCount {
		get { return PlayerPrefs.GetInt("TapasTresLechesCakeCount", 0); }
		set { PlayerPrefs.SetInt("TapasTresLechesCakeCount", value); }
	}

	#endregion

	#region ONBOARDING
	/// <summary>
	/// Onboarding flags are stored through PlayerPrefsX.GetBool and SetBool, each defaulting to
	/// false, so a fresh install shows every step as not done. Each key must be read back through
	/// PlayerPrefsX, not through PlayerPrefs directly, so that reads and writes use the same stored
	/// form.
	/// </summary>
	public static bool BubbleteaunlockonboardingDone {
		get { return PlayerPrefsX.GetBool("BubbleteaunlockonboardingDone", false); }
		set { PlayerPrefsX.SetBool("BubbleteaunlockonboardingDone", value); }
	}

	public static bool isAchievementOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isAchievementOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isAchievementOnBoardingDone", value); }
	}

	public static bool isBakerFirstOrderOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isBakerFirstOrderOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBakerFirstOrderOnBoardingDone", value); }
	}

	public static bool isBakerGlazeButterCakeOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isBakerGlazeButterCakeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBakerGlazeButterCakeOnBoardingDone", value); }
	}

	public static bool isBruschettaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isBruschettaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBruschettaOnBoardingDone", value); }
	}

	public static bool isBurnedPastaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isBurnedPastaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBurnedPastaOnBoardingDone", value); }
	}

	public static bool isCheeseCakeOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isCheeseCakeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCheeseCakeOnBoardingDone", value); }
	}

	public static bool IsCityUnlockOnBoardingDone {
		get { return PlayerPrefsX.GetBool("IsCityUnlockOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsCityUnlockOnBoardingDone", value); }
	}

	public static bool isCoffeeOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isCoffeeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCoffeeOnBoardingDone", value); }
	}

	public static bool isCollectAllCoinsOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isCollectAllCoinsOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCollectAllCoinsOnBoardingDone", value); }
	}

	public static bool isCruiseRoyaleOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isCruiseRoyaleOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCruiseRoyaleOnBoardingDone", value); }
	}

	/// <summary>
	/// Starts false. Once set true, it stays true across launches until a caller clears it.
	/// </summary>
	public static bool IsDemoLevelCompleted {
		get { return PlayerPrefsX.GetBool("IsDemoLevelCompleted", false); }
		set { PlayerPrefsX.SetBool("IsDemoLevelCompleted", value); }
	}

	public static bool isExteriorUpgradeOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isExteriorUpgradeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isExteriorUpgradeOnBoardingDone", value); }
	}

	/// <summary>
	/// The number inside the key is part of the key string. It must stay as written to keep reading
	/// the saved flag.
	/// </summary>
	public static bool IsFTUE026_SecondUpgradeDone {
		get { return PlayerPrefsX.GetBool("IsFTUE026_SecondUpgradeDone", false); }
		set { PlayerPrefsX.SetBool("IsFTUE026_SecondUpgradeDone", value); }
	}

	public static bool IsFTUE028_WhiteSaucePastaFTUEDone {
		get { return PlayerPrefsX.GetBool("IsFTUE028_WhiteSaucePastaFTUEDone", false); }
		set { PlayerPrefsX.SetBool("IsFTUE028_WhiteSaucePastaFTUEDone", value); }
	}

	public static bool IsFTUE029_L2_FTUETapOnPizzaBase_Done {
		get { return PlayerPrefsX.GetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", false); }
		set { PlayerPrefsX.SetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", value); }
	}

	public static bool IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done {
		get { return PlayerPrefsX.GetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", false); }
		set { PlayerPrefsX.SetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", value); }
	}

	/// <summary>
	/// Defaults to false like the other onboarding flags. It is a separate key from
	/// isMissionOnBoardingDone and showOnBoardingForMissions, so setting one never sets the others.
	/// </summary>
	public static bool IsFTUENonLinear_MissionFTUE {
		get { return PlayerPrefsX.GetBool("IsFTUENonLinear_MissionFTUE", false); }
		set { PlayerPrefsX.SetBool("IsFTUENonLinear_MissionFTUE", value); }
	}

	public static bool IsGlazeUnlockingOnBoardingDone {
		get { return PlayerPrefsX.GetBool("IsGlazeUnlockingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsGlazeUnlockingOnBoardingDone", value); }
	}

	public static bool IsIceCreamStreetFridgeOnboardingDone {
		get { return PlayerPrefsX.GetBool("IsIceCreamStreetFridgeOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("IsIceCreamStreetFridgeOnboardingDone", value); }
	}

	public static bool isLemonTeaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isLemonTeaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isLemonTeaOnBoardingDone", value); }
	}

	public static bool isLetsStartCookingOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isLetsStartCookingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isLetsStartCookingOnBoardingDone", value); }
	}

	public static bool IsLevel1_IceCreamStreetOnboardinDone {
		get { return PlayerPrefsX.GetBool("IsLevel1_IceCreamStreetOnboardinDone", false); }
		set { PlayerPrefsX.SetBool("IsLevel1_IceCreamStreetOnboardinDone", value); }
	}

	public static bool isLevel_15_OnboardingInWaffleStreetDone {
		get { return PlayerPrefsX.GetBool("isLevel_15_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_15_OnboardingInWaffleStreetDone", value); }
	}

	public static bool Islevel_18_BubbleteaOnboardingDone {
		get { return PlayerPrefsX.GetBool("Islevel_18_BubbleteaOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_18_BubbleteaOnboardingDone", value); }
	}

	public static bool Islevel_1_BubbleteaOnboardingDone {
		get { return PlayerPrefsX.GetBool("Islevel_1_BubbleteaOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_1_BubbleteaOnboardingDone", value); }
	}

	public static bool Islevel_1_FishAndOnboardingDone {
		get { return PlayerPrefsX.GetBool("Islevel_1_FishAndOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_1_FishAndOnboardingDone", value); }
	}

	public static bool isLevel_1_OnboardingInWaffleStreetDone {
		get { return PlayerPrefsX.GetBool("isLevel_1_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_1_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevel_25_OnboardingInWaffleStreetDone {
		get { return PlayerPrefsX.GetBool("isLevel_25_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_25_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevel_5_OnboardingInWaffleStreetDone {
		get { return PlayerPrefsX.GetBool("isLevel_5_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_5_OnboardingInWaffleStreetDone", value); }
	}

	public static bool isLevelUpOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isLevelUpOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isLevelUpOnBoardingDone", value); }
	}

	public static bool IsMeringueForGarnishingOnBoardingDone {
		get { return PlayerPrefsX.GetBool("IsMeringueForGarnishingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsMeringueForGarnishingOnBoardingDone", value); }
	}

	public static bool isMissionOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isMissionOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMissionOnBoardingDone", value); }
	}

	public static bool IsPartyBusOnBoardingDone {
		get { return PlayerPrefsX.GetBool("IsPartyBusOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsPartyBusOnBoardingDone", value); }
	}

	public static bool isPastaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isPastaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isPastaOnBoardingDone", value); }
	}

	public static bool isPeachTeaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isPeachTeaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isPeachTeaOnBoardingDone", value); }
	}

	/// <summary>
	/// The trailing 1 is part of the key. Without it, the property would read a different,
	/// never-written key and return the default false.
	/// </summary>
	public static bool IsQuestActivatedOnBoardingDone1 {
		get { return PlayerPrefsX.GetBool("IsQuestActivatedOnBoardingDone1", false); }
		set { PlayerPrefsX.SetBool("IsQuestActivatedOnBoardingDone1", value); }
	}

	public static bool isRanOutOfBruschettaOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isRanOutOfBruschettaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRanOutOfBruschettaOnBoardingDone", value); }
	}

	public static bool isRanOutOfCheeseOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isRanOutOfCheeseOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRanOutOfCheeseOnBoardingDone", value); }
	}

	public static bool isUpgradeScreenOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isUpgradeScreenOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isUpgradeScreenOnBoardingDone", value); }
	}

	public static bool isWelcomingOnBoardingDone {
		get { return PlayerPrefsX.GetBool("isWelcomingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", value); }
	}

	/// <summary>
	/// The name does not end in Done, but it follows the same false-by-default pattern as the flags
	/// around it.
	/// </summary>
	public static bool pizzaFirstOrder {
		get { return PlayerPrefsX.GetBool("pizzaFirstOrder", false); }
		set { PlayerPrefsX.SetBool("pizzaFirstOrder", value); }
	}

	public static bool pizzaUnlockCheese {
		get { return PlayerPrefsX.GetBool("pizzaUnlockCheese", false); }
		set { PlayerPrefsX.SetBool("pizzaUnlockCheese", value); }
	}

	/// <summary>
	/// Although the name starts with show, it defaults to false like the done flags. It stays false
	/// until a caller sets it true.
	/// </summary>
	public static bool showOnBoardingForMissions {
		get { return PlayerPrefsX.GetBool("showOnBoardingForMissions", false); }
		set { PlayerPrefsX.SetBool("showOnBoardingForMissions", value); }
	}

	public static bool TeachBratwurstDone {
		get { return PlayerPrefsX.GetBool("TeachBratwurstDone", false); }
		set { PlayerPrefsX.SetBool("TeachBratwurstDone", value); }
	}

	#endregion

	#region AUTO COOKER
	/// <summary>
	/// Each cuisine has up to four flags here: Unlocked, Purchased, Enabled and PurchasedTimerEnd.
	/// All default to false and each has its own key, so setting one never changes another. Keys
	/// are case-sensitive: isAutoCookerEnabledForBreakfast and isAutoCookerPurchasedForBreakFast
	/// differ in case and must each be used as written.
	/// </summary>
	public static bool isAutoCookerEnabledForAlpine {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAlpine", value); }
	}

	public static bool isAutoCookerEnabledForAsian {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAsian", value); }
	}

	public static bool isAutoCookerEnabledForBreakfast {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBreakfast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBreakfast", value); }
	}

	public static bool isAutoCookerEnabledForBubbleTea {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBubbleTea", value); }
	}

	public static bool isAutoCookerEnabledForIceCream {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForIceCream", value); }
	}

	public static bool isAutoCookerEnabledForMaxicon {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForMaxicon", value); }
	}

	public static bool isAutoCookerEnabledForPasta {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForPasta", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForPasta", value); }
	}

	public static bool isAutoCookerEnabledForTapas {
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForTapas", value); }
	}

	/// <summary>
	/// This key has no cuisine suffix. It is stored separately from every per-cuisine purchase flag
	/// below, so setting it leaves those flags unchanged.
	/// </summary>
	public static bool isAutoCookerPurchased {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchased", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchased", value); }
	}

	public static bool isAutoCookerPurchasedForAlpine {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAlpine", value); }
	}

	public static bool isAutoCookerPurchasedForAsian {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAsian", value); }
	}

	public static bool isAutoCookerPurchasedForBreakFast {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBreakFast", value); }
	}

	public static bool isAutoCookerPurchasedForBubbleTea {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBubbleTea", value); }
	}

	public static bool isAutoCookerPurchasedForIceCream {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForIceCream", value); }
	}

	public static bool isAutoCookerPurchasedForMaxicon {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForMaxicon", value); }
	}

	public static bool isAutoCookerPurchasedForTapas {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForTapas", value); }
	}

	/// <summary>
	/// This timer-end flag has no cuisine suffix. Like isAutoCookerPurchased, it has its own key,
	/// separate from the suffixed timer-end flags that follow.
	/// </summary>
	public static bool isAutoCookerPurchasedTimerEnd {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEnd", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEnd", value); }
	}

	public static bool isAutoCookerPurchasedTimerEndAsian {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndAsian", value); }
	}

	public static bool isAutoCookerPurchasedTimerEndBreakFast {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndBreakFast", value); }
	}

	public static bool isAutoCookerPurchasedTimerEndIceCream {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndIceCream", value); }
	}

	public static bool isAutoCookerPurchasedTimerEndTexMex {
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndTexMex", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndTexMex", value); }
	}

	public static bool isAutoCookerUnlockedForAlpine {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAlpine", value); }
	}

	public static bool isAutoCookerUnlockedForAsian {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAsian", value); }
	}

	public static bool isAutoCookerUnlockedForBreakFast {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBreakFast", value); }
	}

	public static bool isAutoCookerUnlockedForBubbleTea {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBubbleTea", value); }
	}

	public static bool isAutoCookerUnlockedForIceCream {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForIceCream", value); }
	}

	public static bool isAutoCookerUnlockedForMaxicon {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForMaxicon", value); }
	}

	public static bool isAutoCookerUnlockedForPasta {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForPasta", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForPasta", value); }
	}

	public static bool isAutoCookerUnlockedForTapas {
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForTapas", value); }
	}

	/// <summary>
	/// BBQ uses AutoOven keys instead of AutoCooker ones, with its own Enabled, Purchased,
	/// PurchasedTimerEnd and Unlocked flags, all false by default.
	/// </summary>
	public static bool isAutoOvenEnabledForBBQ {
		get { return PlayerPrefsX.GetBool("isAutoOvenEnabledForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenEnabledForBBQ", value); }
	}

	public static bool isAutoOvenPurchasedForBBQ {
		get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenPurchasedForBBQ", value); }
	}

	public static bool isAutoOvenPurchasedTimerEndBBQ {
		get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedTimerEndBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenPurchasedTimerEndBBQ", value); }
	}

	public static bool isAutoOvenUnlockedForBBQ {
		get { return PlayerPrefsX.GetBool("isAutoOvenUnlockedForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenUnlockedForBBQ", value); }
	}

	#endregion

	#region PLAYER PROGRESS
	/// <summary>
	/// This block mixes types: bools through PlayerPrefsX, and ints, floats and strings through
	/// PlayerPrefs. Each property must use the same accessor type for get and set, or it would read
	/// the default instead of the stored value.
	/// </summary>
	public static bool canShowPitchingSystem {
		get { return PlayerPrefsX.GetBool("canShowPitchingSystem", false); }
		set { PlayerPrefsX.SetBool("canShowPitchingSystem", value); }
	}

	/// <summary>
	/// Stored as text, so its format is set by whoever writes it. The empty default means it has
	/// never been set, and code parsing it with DateTime.Parse would get a FormatException on that
	/// empty string.
	/// </summary>
	public static string ChallengeEndTime {
		get { return PlayerPrefs.GetString("ChallengeEndTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeEndTime", value); }
	}

	/// <summary>
	/// Defaults to true, one of the few properties here that do. It reads true until a caller
	/// stores false.
	/// </summary>
	public static bool ChallengeFirstTime {
		get { return PlayerPrefsX.GetBool("ChallengeFirstTime", true); }
		set { PlayerPrefsX.SetBool("ChallengeFirstTime", value); }
	}

	/// <summary>
	/// Defaults to empty, like ChallengeEndTime. Callers have to treat empty as never triggered
	/// before parsing it.
	/// </summary>
	public static string ChallengeTriggerTime {
		get { return PlayerPrefs.GetString("ChallengeTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeTriggerTime", value); }
	}

	/// <summary>
	/// Defaults to -1, which matches the starting value of preCityIDForEnableChallenge. -1 is not a
	/// valid city index, so callers must check for it before using the value to index any per-city
	/// table.
	/// </summary>
	public static int cityIDForEnableChallenge {
		get { return PlayerPrefs.GetInt("cityIDForEnableChallenge", -1); }
		set { PlayerPrefs.SetInt("cityIDForEnableChallenge", value); }
	}

	public static bool Is20DollarIapPurchasedOnce {
		get { return PlayerPrefsX.GetBool("Is20DollarIapPurchasedOnce", false); }
		set { PlayerPrefsX.SetBool("Is20DollarIapPurchasedOnce", value); }
	}

	public static bool IsAgreementPopUpShown {
		get { return PlayerPrefsX.GetBool("IsAgreementPopUpShown", false); }
		set { PlayerPrefsX.SetBool("IsAgreementPopUpShown", value); }
	}

	public static bool IsAllChallengeCompleteOnce {
		get { return PlayerPrefsX.GetBool("IsAllChallengeCompleteOnce", false); }
		set { PlayerPrefsX.SetBool("IsAllChallengeCompleteOnce", value); }
	}

	public static bool IsAllDataPushedToPB {
		get { return PlayerPrefsX.GetBool("IsAllDataPushedToPB", false); }
		set { PlayerPrefsX.SetBool("IsAllDataPushedToPB", value); }
	}

	/// <summary>
	/// Defaults to true, so music is on for a new install until a caller stores false.
	/// </summary>
	public static bool isBGMusicOn {
		get { return PlayerPrefsX.GetBool("isBGMusicOn", true); }
		set { PlayerPrefsX.SetBool("isBGMusicOn", value); }
	}

	public static bool IsChallengeTimerStarted {
		get { return PlayerPrefsX.GetBool("IsChallengeTimerStarted", false); }
		set { PlayerPrefsX.SetBool("IsChallengeTimerStarted", value); }
	}

	public static bool IsCyberMondayOfferAutoShownOnce {
		get { return PlayerPrefsX.GetBool("IsCyberMondayOfferAutoShownOnce", false); }
		set { PlayerPrefsX.SetBool("IsCyberMondayOfferAutoShownOnce", value); }
	}

	public static bool isEarnedFromStoreFreeSection {
		get { return PlayerPrefsX.GetBool("isEarnedFromStoreFreeSection", false); }
		set { PlayerPrefsX.SetBool("isEarnedFromStoreFreeSection", value); }
	}

	/// <summary>
	/// Defaults to true, so deleting all PlayerPrefs makes it read true again. It returns to false
	/// only when a caller stores false.
	/// </summary>
	public static bool IsFirstLaunch {
		get { return PlayerPrefsX.GetBool("IsFirstLaunch", true); }
		set { PlayerPrefsX.SetBool("IsFirstLaunch", value); }
	}

	public static bool isFirstSpinDoneThenResetForAd {
		get { return PlayerPrefsX.GetBool("isFirstSpinDoneThenResetForAd", false); }
		set { PlayerPrefsX.SetBool("isFirstSpinDoneThenResetForAd", value); }
	}

	public static bool isFreshUserAwardedWithGems {
		get { return PlayerPrefsX.GetBool("isFreshUserAwardedWithGems", false); }
		set { PlayerPrefsX.SetBool("isFreshUserAwardedWithGems", value); }
	}

	public static bool isGiftBoxClaimed {
		get { return PlayerPrefsX.GetBool("isGiftBoxClaimed", false); }
		set { PlayerPrefsX.SetBool("isGiftBoxClaimed", value); }
	}

	public static bool isGoogleplayLoggedinOnce {
		get { return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnce", false); }
		set { PlayerPrefsX.SetBool("isGoogleplayLoggedinOnce", value); }
	}

	public static bool isGoogleplayLoggedinOnceFreenCoin {
		get { return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnceFreenCoin", false); }
		set { PlayerPrefsX.SetBool("isGoogleplayLoggedinOnceFreenCoin", value); }
	}

	public static bool isiOSMigrationDone {
		get { return PlayerPrefsX.GetBool("isiOSMigrationDone", false); }
		set { PlayerPrefsX.SetBool("isiOSMigrationDone", value); }
	}

	public static bool IsLocationDiscountShownNew {
		get { return PlayerPrefsX.GetBool("IsLocationDiscountShownNew", false); }
		set { PlayerPrefsX.SetBool("IsLocationDiscountShownNew", value); }
	}

	public static bool IsLocationDiscountTimerExpiredNew {
		get { return PlayerPrefsX.GetBool("IsLocationDiscountTimerExpiredNew", false); }
		set { PlayerPrefsX.SetBool("IsLocationDiscountTimerExpiredNew", value); }
	}

	public static bool IsPeriodicOfferStartedEventSent {
		get { return PlayerPrefsX.GetBool("IsPeriodicOfferStartedEventSent", false); }
		set { PlayerPrefsX.SetBool("IsPeriodicOfferStartedEventSent", value); }
	}

	public static bool IsPeriodicOfferTerminatedEventSent {
		get { return PlayerPrefsX.GetBool("IsPeriodicOfferTerminatedEventSent", false); }
		set { PlayerPrefsX.SetBool("IsPeriodicOfferTerminatedEventSent", value); }
	}

	public static bool isPitchingSystemVariableSet {
		get { return PlayerPrefsX.GetBool("isPitchingSystemVariableSet", false); }
		set { PlayerPrefsX.SetBool("isPitchingSystemVariableSet", value); }
	}

	public static bool isRewardGivenForDataLoss {
		get { return PlayerPrefsX.GetBool("isRewardGivenForDataLoss", false); }
		set { PlayerPrefsX.SetBool("isRewardGivenForDataLoss", value); }
	}

	public static bool isSeasonalEventBoughtIn {
		get { return PlayerPrefsX.GetBool("isSeasonalEventBoughtIn", false); }
		set { PlayerPrefsX.SetBool("isSeasonalEventBoughtIn", value); }
	}

	/// <summary>
	/// Defaults to true, like isBGMusicOn. The two are separate keys.
	/// </summary>
	public static bool isSfxOn {
		get { return PlayerPrefsX.GetBool("isSfxOn", true); }
		set { PlayerPrefsX.SetBool("isSfxOn", value); }
	}

	public static bool IsThanksGivingOfferConvertedPayer {
		get { return PlayerPrefsX.GetBool("IsThanksGivingOfferConvertedPayer", false); }
		set { PlayerPrefsX.SetBool("IsThanksGivingOfferConvertedPayer", value); }
	}

	public static bool IsThanksGivingOfferCooldownPeriodOn {
		get { return PlayerPrefsX.GetBool("IsThanksGivingOfferCooldownPeriodOn", false); }
		set { PlayerPrefsX.SetBool("IsThanksGivingOfferCooldownPeriodOn", value); }
	}

	public static bool IsThanksGivingOfferOver {
		get { return PlayerPrefsX.GetBool("IsThanksGivingOfferOver", false); }
		set { PlayerPrefsX.SetBool("IsThanksGivingOfferOver", value); }
	}

	/// <summary>
	/// A stored value, separate from LatestUnlockedCityID, which is computed from citiesUnlocked.
	/// The two can disagree: this one changes only when assigned.
	/// </summary>
	public static int LatestPlayedCityID {
		get { return PlayerPrefs.GetInt("LatestPlayedCityID", 0); }
		set { PlayerPrefs.SetInt("LatestPlayedCityID", value); }
	}

	public static string LevelsPlayedAlpine {
		get { return PlayerPrefs.GetString("LevelsPlayedAlpine", string.Empty); }
		set { PlayerPrefs.SetString("LevelsPlayedAlpine", value); }
	}

	/// <summary>
	/// Stored with PlayerPrefs.GetFloat and SetFloat. ResetFlurryData sets it back to 0f.
	/// </summary>
	public static float LifeTimeSessionTime {
		get { return PlayerPrefs.GetFloat("LifeTimeSessionTime", 0f); }
		set { PlayerPrefs.SetFloat("LifeTimeSessionTime", value); }
	}

	public static string LocationDiscountStartTimeNew {
		get { return PlayerPrefs.GetString("LocationDiscountStartTimeNew", string.Empty); }
		set { PlayerPrefs.SetString("LocationDiscountStartTimeNew", value); }
	}

	/// <summary>
	/// ResetFlurryData sets this back to 0, together with monetizedPCCollection, SessionCount and
	/// LifeTimeSessionTime.
	/// </summary>
	public static int monetizedGCCollection {
		get { return PlayerPrefs.GetInt("monetizedGCCollection", 0); }
		set { PlayerPrefs.SetInt("monetizedGCCollection", value); }
	}

	public static int monetizedPCCollection {
		get { return PlayerPrefs.GetInt("monetizedPCCollection", 0); }
		set { PlayerPrefs.SetInt("monetizedPCCollection", value); }
	}

	/// <summary>
	/// A lifetime count that nothing in this class resets. It defaults to 0.
	/// </summary>
	public static int NumberOfUpgardesDoneThroughoutTheGame {
		get { return PlayerPrefs.GetInt("NumberOfUpgardesDoneThroughoutTheGame", 0); }
		set { PlayerPrefs.SetInt("NumberOfUpgardesDoneThroughoutTheGame", value); }
	}

	public static string OfferTriggerTime {
		get { return PlayerPrefs.GetString("OfferTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("OfferTriggerTime", value); }
	}

	/// <summary>
	/// Defaults to the string English, while userSelectedLanguage and SystemOldlanguage default to
	/// empty. Code comparing these values has to allow for those different starting values.
	/// </summary>
	public static string oldLanguageSelected {
		get { return PlayerPrefs.GetString("oldLanguageSelected", "English"); }
		set { PlayerPrefs.SetString("oldLanguageSelected", value); }
	}

	/// <summary>
	/// The first of three separate bools that share a name pattern. Each has its own key and
	/// defaults to false.
	/// </summary>
	public static bool ow_engagement_1 {
		get { return PlayerPrefsX.GetBool("ow_engagement_1", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_1", value); }
	}

	public static bool ow_engagement_2 {
		get { return PlayerPrefsX.GetBool("ow_engagement_2", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_2", value); }
	}

	public static bool ow_engagement_3 {
		get { return PlayerPrefsX.GetBool("ow_engagement_3", false); }
		set { PlayerPrefsX.SetBool("ow_engagement_3", value); }
	}

	public static int partyBusLevel {
		get { return PlayerPrefs.GetInt("partyBusLevel", 0); }
		set { PlayerPrefs.SetInt("partyBusLevel", value); }
	}

	/// <summary>
	/// A stored int with default 0. Nothing here wraps or limits it, so keeping it within range is
	/// left to the code that advances it.
	/// </summary>
	public static int RoundRobinIndexForChallenge {
		get { return PlayerPrefs.GetInt("RoundRobinIndexForChallenge", 0); }
		set { PlayerPrefs.SetInt("RoundRobinIndexForChallenge", value); }
	}

	/// <summary>
	/// Set back to 0 by ResetFlurryData. It otherwise only grows when callers assign it.
	/// </summary>
	public static int SessionCount {
		get { return PlayerPrefs.GetInt("SessionCount", 0); }
		set { PlayerPrefs.SetInt("SessionCount", value); }
	}

	public static bool setlanguageOnce {
		get { return PlayerPrefsX.GetBool("setlanguageOnce", false); }
		set { PlayerPrefsX.SetBool("setlanguageOnce", value); }
	}

	public static int specificQuestLocationIndex {
		get { return PlayerPrefs.GetInt("specificQuestLocationIndex", 0); }
		set { PlayerPrefs.SetInt("specificQuestLocationIndex", value); }
	}

	/// <summary>
	/// Empty by default. It is stored independently of oldLanguageSelected.
	/// </summary>
	public static string SystemOldlanguage {
		get { return PlayerPrefs.GetString("SystemOldlanguage", string.Empty); }
		set { PlayerPrefs.SetString("SystemOldlanguage", value); }
	}

	public static string ThanksGivingOfferCoolDownStartTime {
		get { return PlayerPrefs.GetString("ThanksGivingOfferCoolDownStartTime", string.Empty); }
		set { PlayerPrefs.SetString("ThanksGivingOfferCoolDownStartTime", value); }
	}

	public static int totalCoinsCollectedByCompletingTask {
		get { return PlayerPrefs.GetInt("totalCoinsCollectedByCompletingTask", 0); }
		set { PlayerPrefs.SetInt("totalCoinsCollectedByCompletingTask", value); }
	}

	public static int totalCoinsCollectedFromDailyReward {
		get { return PlayerPrefs.GetInt("totalCoinsCollectedFromDailyReward", 0); }
		set { PlayerPrefs.SetInt("totalCoinsCollectedFromDailyReward", value); }
	}

	/// <summary>
	/// Plain int storage. A += near int.MaxValue (2147483647) wraps to a negative number under C#'s
	/// default unchecked arithmetic, and that negative value is what gets stored.
	/// </summary>
	public static int totalCoinsEarnedThroughoutTheGame {
		get { return PlayerPrefs.GetInt("totalCoinsEarnedThroughoutTheGame", 0); }
		set { PlayerPrefs.SetInt("totalCoinsEarnedThroughoutTheGame", value); }
	}

	/// <summary>
	/// Paired in meaning with totalCoinsEarnedThroughoutTheGame, but stored separately. Neither
	/// property is derived from the other.
	/// </summary>
	public static int totalCoinsSpent {
		get { return PlayerPrefs.GetInt("totalCoinsSpent", 0); }
		set { PlayerPrefs.SetInt("totalCoinsSpent", value); }
	}

	public static int totalGemsCollectedFromDailReward {
		get { return PlayerPrefs.GetInt("totalGemsCollectedFromDailReward", 0); }
		set { PlayerPrefs.SetInt("totalGemsCollectedFromDailReward", value); }
	}

	public static int totalGemsEarnedThroughoutTheGame {
		get { return PlayerPrefs.GetInt("totalGemsEarnedThroughoutTheGame", 0); }
		set { PlayerPrefs.SetInt("totalGemsEarnedThroughoutTheGame", value); }
	}

	public static int totalGemsSpent {
		get { return PlayerPrefs.GetInt("totalGemsSpent", 0); }
		set { PlayerPrefs.SetInt("totalGemsSpent", value); }
	}

	public static int totalNoCustomersLost {
		get { return PlayerPrefs.GetInt("totalNoCustomersLost", 0); }
		set { PlayerPrefs.SetInt("totalNoCustomersLost", value); }
	}

	public static int totalTipsEarned {
		get { return PlayerPrefs.GetInt("totalTipsEarned", 0); }
		set { PlayerPrefs.SetInt("totalTipsEarned", value); }
	}

	public static int totalXPEarned {
		get { return PlayerPrefs.GetInt("totalXPEarned", 0); }
		set { PlayerPrefs.SetInt("totalXPEarned", value); }
	}

	/// <summary>
	/// Empty until the player chooses a language. Callers need to test for empty before using it as
	/// a language name.
	/// </summary>
	public static string userSelectedLanguage {
		get { return PlayerPrefs.GetString("userSelectedLanguage", string.Empty); }
		set { PlayerPrefs.SetString("userSelectedLanguage", value); }
	}

	#endregion

	#region MISSION PROGRESS
	/// <summary>
	/// Lifetime mission counters. A statement such as Counter++ on one of these properties is a get
	/// followed by a set, so it makes one PlayerPrefs read and one write, and updating inside a
	/// loop writes storage on every pass.
	/// </summary>
	public static int MakeEverySingleAsianDish {
		get { return PlayerPrefs.GetInt("MakeEverySingleAsianDish", 0); }
		set { PlayerPrefs.SetInt("MakeEverySingleAsianDish", value); }
	}

	public static int MakeEverySingleDish {
		get { return PlayerPrefs.GetInt("MakeEverySingleDish", 0); }
		set { PlayerPrefs.SetInt("MakeEverySingleDish", value); }
	}

	public static int noOfAnyLevelClearedWithoutLosingCustomer {
		get { return PlayerPrefs.GetInt("noOfAnyLevelClearedWithoutLosingCustomer", 0); }
		set { PlayerPrefs.SetInt("noOfAnyLevelClearedWithoutLosingCustomer", value); }
	}

	public static int NoOfAsianFishServed {
		get { return PlayerPrefs.GetInt("NoOfAsianFishServed", 0); }
		set { PlayerPrefs.SetInt("NoOfAsianFishServed", value); }
	}

	public static int NoOfAsianPuddingServed {
		get { return PlayerPrefs.GetInt("NoOfAsianPuddingServed", 0); }
		set { PlayerPrefs.SetInt("NoOfAsianPuddingServed", value); }
	}

	public static int NoOfAsianSoyGravyServed {
		get { return PlayerPrefs.GetInt("NoOfAsianSoyGravyServed", 0); }
		set { PlayerPrefs.SetInt("NoOfAsianSoyGravyServed", value); }
	}

	public static int NoOfBBQPorkChopServed {
		get { return PlayerPrefs.GetInt("NoOfBBQPorkChopServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBBQPorkChopServed", value); }
	}

	public static int NoOfBlackForestCakeServed {
		get { return PlayerPrefs.GetInt("NoOfBlackForestCakeServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBlackForestCakeServed", value); }
	}

	public static int NoOfBreakfastIngredientsServed {
		get { return PlayerPrefs.GetInt("NoOfBreakfastIngredientsServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBreakfastIngredientsServed", value); }
	}

	public static int NoOfBreakfastPanCakeServed {
		get { return PlayerPrefs.GetInt("NoOfBreakfastPanCakeServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBreakfastPanCakeServed", value); }
	}

	public static int NoOfBubbleTeaFortuneCookiesServed {
		get { return PlayerPrefs.GetInt("NoOfBubbleTeaFortuneCookiesServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBubbleTeaFortuneCookiesServed", value); }
	}

	public static int NoOfBubbleTeaServed {
		get { return PlayerPrefs.GetInt("NoOfBubbleTeaServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBubbleTeaServed", value); }
	}

	public static int noOfCakeServedWithCherry {
		get { return PlayerPrefs.GetInt("noOfCakeServedWithCherry", 0); }
		set { PlayerPrefs.SetInt("noOfCakeServedWithCherry", value); }
	}

	public static int NoOfCandyFlossIceCreamServed {
		get { return PlayerPrefs.GetInt("NoOfCandyFlossIceCreamServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCandyFlossIceCreamServed", value); }
	}

	public static int NoOfCherryTartServed {
		get { return PlayerPrefs.GetInt("NoOfCherryTartServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCherryTartServed", value); }
	}

	public static int NoOfChurrosServed {
		get { return PlayerPrefs.GetInt("NoOfChurrosServed", 0); }
		set { PlayerPrefs.SetInt("NoOfChurrosServed", value); }
	}

	public static int NoOfCodServed {
		get { return PlayerPrefs.GetInt("NoOfCodServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCodServed", value); }
	}

	public static int noOfCookiesServed {
		get { return PlayerPrefs.GetInt("noOfCookiesServed", 0); }
		set { PlayerPrefs.SetInt("noOfCookiesServed", value); }
	}

	public static int NoOfCornDishesServed {
		get { return PlayerPrefs.GetInt("NoOfCornDishesServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCornDishesServed", value); }
	}

	public static int NoOfCornPancakeServed {
		get { return PlayerPrefs.GetInt("NoOfCornPancakeServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCornPancakeServed", value); }
	}

	public static int NoOfCrumpetServed {
		get { return PlayerPrefs.GetInt("NoOfCrumpetServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCrumpetServed", value); }
	}

	public static int NoOfCucumberFrescaServed {
		get { return PlayerPrefs.GetInt("NoOfCucumberFrescaServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCucumberFrescaServed", value); }
	}

	public static int NoOfCupCakesServed {
		get { return PlayerPrefs.GetInt("NoOfCupCakesServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCupCakesServed", value); }
	}

	public static int NoOfCustomersServedInBreakfast {
		get { return PlayerPrefs.GetInt("NoOfCustomersServedInBreakfast", 0); }
		set { PlayerPrefs.SetInt("NoOfCustomersServedInBreakfast", value); }
	}

	public static int NoOfCustomersServedInTexMex {
		get { return PlayerPrefs.GetInt("NoOfCustomersServedInTexMex", 0); }
		set { PlayerPrefs.SetInt("NoOfCustomersServedInTexMex", value); }
	}

	/// <summary>
	/// Defaults to 0. Whatever counts a new day does so by assigning this property.
	/// </summary>
	public static int noOfDaysPlayerPlayed {
		get { return PlayerPrefs.GetInt("noOfDaysPlayerPlayed", 0); }
		set { PlayerPrefs.SetInt("noOfDaysPlayerPlayed", value); }
	}

	public static int NoOfIceCreamDishesMade {
		get { return PlayerPrefs.GetInt("NoOfIceCreamDishesMade", 0); }
		set { PlayerPrefs.SetInt("NoOfIceCreamDishesMade", value); }
	}

	public static int NoOfIceCreamsCandyPopsServed {
		get { return PlayerPrefs.GetInt("NoOfIceCreamsCandyPopsServed", 0); }
		set { PlayerPrefs.SetInt("NoOfIceCreamsCandyPopsServed", value); }
	}

	public static int NoOfIceCreamSmoothiesServed {
		get { return PlayerPrefs.GetInt("NoOfIceCreamSmoothiesServed", 0); }
		set { PlayerPrefs.SetInt("NoOfIceCreamSmoothiesServed", value); }
	}

	public static int NoOfIceCreamsServedInIceCreamStreet {
		get { return PlayerPrefs.GetInt("NoOfIceCreamsServedInIceCreamStreet", 0); }
		set { PlayerPrefs.SetInt("NoOfIceCreamsServedInIceCreamStreet", value); }
	}

	public static int NoOfIceCreamsSmoothieInTheRecycleBin {
		get { return PlayerPrefs.GetInt("NoOfIceCreamsSmoothieInTheRecycleBin", 0); }
		set { PlayerPrefs.SetInt("NoOfIceCreamsSmoothieInTheRecycleBin", value); }
	}

	/// <summary>
	/// Stored, so the streak survives restarts. Breaking the streak is up to callers, who must
	/// assign 0.
	/// </summary>
	public static int noOfLevelClearedWithoutBurningDishInARow {
		get { return PlayerPrefs.GetInt("noOfLevelClearedWithoutBurningDishInARow", 0); }
		set { PlayerPrefs.SetInt("noOfLevelClearedWithoutBurningDishInARow", value); }
	}

	/// <summary>
	/// Same streak rule as the burned-dish counter: stored across launches, and reset only by a
	/// caller assigning 0.
	/// </summary>
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutively {
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutively", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutively", value); }
	}

	/// <summary>
	/// A separate BBQ streak with its own key, so it changes independently of the general streak
	/// above.
	/// </summary>
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ {
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ", value); }
	}

	/// <summary>
	/// Has its own key like the BBQ streak. Updating one of these counters never changes another.
	/// </summary>
	public static int noOfLevelsClearedWithoutLosingCustomerTapas {
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerTapas", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerTapas", value); }
	}

	public static int NoOfMainDishesServedInAsianStreat {
		get { return PlayerPrefs.GetInt("NoOfMainDishesServedInAsianStreat", 0); }
		set { PlayerPrefs.SetInt("NoOfMainDishesServedInAsianStreat", value); }
	}

	public static int NoOfMainDishesServedInSandwichStreet {
		get { return PlayerPrefs.GetInt("NoOfMainDishesServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("NoOfMainDishesServedInSandwichStreet", value); }
	}

	public static int NoOfMainDishesServedInTexMex {
		get { return PlayerPrefs.GetInt("NoOfMainDishesServedInTexMex", 0); }
		set { PlayerPrefs.SetInt("NoOfMainDishesServedInTexMex", value); }
	}

	/// <summary>
	/// Stored separately from noOfPartyBusRewared. The two counts move independently.
	/// </summary>
	public static int noOfPartyBusFunded {
		get { return PlayerPrefs.GetInt("noOfPartyBusFunded", 0); }
		set { PlayerPrefs.SetInt("noOfPartyBusFunded", value); }
	}

	public static int noOfPartyBusRewared {
		get { return PlayerPrefs.GetInt("noOfPartyBusRewared", 0); }
		set { PlayerPrefs.SetInt("noOfPartyBusRewared", value); }
	}

	public static int NoOfPotSServed {
		get { return PlayerPrefs.GetInt("NoOfPotSServed", 0); }
		set { PlayerPrefs.SetInt("NoOfPotSServed", value); }
	}

	/// <summary>
	/// A persisted count, distinct from the in-memory tempPurchasesDone, which resets on every
	/// launch.
	/// </summary>
	public static int noOfPurchasesDone {
		get { return PlayerPrefs.GetInt("noOfPurchasesDone", 0); }
		set { PlayerPrefs.SetInt("noOfPurchasesDone", value); }
	}

	public static int NoOfSandwichWithCheesServedInSandwichStreet {
		get { return PlayerPrefs.GetInt("NoOfSandwichWithCheesServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("NoOfSandwichWithCheesServedInSandwichStreet", value); }
	}

	public static int NoOfVanillaShakesServed {
		get { return PlayerPrefs.GetInt("NoOfVanillaShakesServed", 0); }
		set { PlayerPrefs.SetInt("NoOfVanillaShakesServed", value); }
	}

	public static int NoOfWafflesMade {
		get { return PlayerPrefs.GetInt("NoOfWafflesMade", 0); }
		set { PlayerPrefs.SetInt("NoOfWafflesMade", value); }
	}

	public static int totalNoOfCakeBaked {
		get { return PlayerPrefs.GetInt("totalNoOfCakeBaked", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCakeBaked", value); }
	}

	public static int totalNoOfChickenWingsServed {
		get { return PlayerPrefs.GetInt("totalNoOfChickenWingsServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfChickenWingsServed", value); }
	}

	public static int totalNoOfChocolateTruffleServed {
		get { return PlayerPrefs.GetInt("totalNoOfChocolateTruffleServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfChocolateTruffleServed", value); }
	}

	public static int totalNoOfCoffeeServed {
		get { return PlayerPrefs.GetInt("totalNoOfCoffeeServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCoffeeServed", value); }
	}

	public static int totalNoOfCustomersServed {
		get { return PlayerPrefs.GetInt("totalNoOfCustomersServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCustomersServed", value); }
	}

	public static int totalNoOfDishesBurned {
		get { return PlayerPrefs.GetInt("totalNoOfDishesBurned", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDishesBurned", value); }
	}

	public static int totalNoOfDrinksServed {
		get { return PlayerPrefs.GetInt("totalNoOfDrinksServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDrinksServed", value); }
	}

	public static int totalNoOfDrinksServedInSandwichStreet {
		get { return PlayerPrefs.GetInt("totalNoOfDrinksServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDrinksServedInSandwichStreet", value); }
	}

	public static int TotalNoOfPeachIcedTeaServed {
		get { return PlayerPrefs.GetInt("TotalNoOfPeachIcedTeaServed", 0); }
		set { PlayerPrefs.SetInt("TotalNoOfPeachIcedTeaServed", value); }
	}

	public static int totalNoOfRedPastaServed {
		get { return PlayerPrefs.GetInt("totalNoOfRedPastaServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfRedPastaServed", value); }
	}

	/// <summary>
	/// A lifetime total that nothing in this class resets.
	/// </summary>
	public static int totalNoOfTimesLevelFailed {
		get { return PlayerPrefs.GetInt("totalNoOfTimesLevelFailed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfTimesLevelFailed", value); }
	}

	public static int totalNoOfWaffleServed {
		get { return PlayerPrefs.GetInt("totalNoOfWaffleServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfWaffleServed", value); }
	}

	public static int totalNoOfWhitePastaServed {
		get { return PlayerPrefs.GetInt("totalNoOfWhitePastaServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfWhitePastaServed", value); }
	}

	public static int totalNumberOfRedPastaSauceBurnt {
		get { return PlayerPrefs.GetInt("totalNumberOfRedPastaSauceBurnt", 0); }
		set { PlayerPrefs.SetInt("totalNumberOfRedPastaSauceBurnt", value); }
	}

	#endregion

	#region SERVER SWITCHES
	/// <summary>
	/// These are plain static fields, not PlayerPrefs. Every launch starts them at false, 0 or
	/// string.Empty, so any feature gated by them stays off until they are assigned during the
	/// current run.
	/// </summary>
	public static int carnivalChallengeRewardMultipierInPercent;
	public static string currentOfferConfigVersionOnServer = string.Empty;
	public static string currentOfferTriggerDate = string.Empty;
	public static string currentOfferType = string.Empty;
	public static string currentPartyBusConfigVersionOnServer = string.Empty;
	/// <summary>
	/// Starts false on every launch, unlike the persisted isRewardGivenForDataLoss property, which
	/// keeps its value across launches.
	/// </summary>
	public static bool dataLossRewardEnableOnServer;
	/// <summary>
	/// 0 until assigned in the current run.
	/// </summary>
	public static int gemValueForDataLossReward;
	public static bool isAdEnabledFromServer;
	public static bool isCapTVEnabled;
	public static bool isChineseOfferEnabledOnServer;
	public static bool isChristmasOfferEnabledOnServer;
	public static bool isCyberMondayEnabledOnServer;
	public static bool isDiscountAvailableForCity;
	public static bool isFreshUserRewardSwitchOn;
	public static bool isLowPayoutQuestBucket;
	/// <summary>
	/// Starts false, as does skipMaintenance. Both are memory only.
	/// </summary>
	public static bool isMaintenanceEnabledOnServer;
	public static bool isOfferEnableFromServer;
	public static bool isOfferWallEnabledFromServer;
	public static bool isPeriodicOfferEnabledOnServer;
	public static bool isRateEnabledFromServer;
	public static bool isStarterPackEnabledOnServer;
	public static bool isStarterPackSwitchOn;
	public static bool isThanksGivingEnabledOnServer;
	public static bool isUpdateAvailableForAndroid;
	public static string offerWeekOnServer = string.Empty;
	public static int rewardAmountForCapTV;
	/// <summary>
	/// Empty until assigned. Code that parses it has to handle the empty starting value, which
	/// DateTime.Parse rejects.
	/// </summary>
	public static string ServerTime = string.Empty;
	public static string serverTimeForFreeSpin = string.Empty;
	public static string serverTimeForQuest = string.Empty;
	public static bool shouldActivateQuestForPlayer;
	public static bool skipMaintenance;
	#endregion

	#region ANALYTICS
	/// <summary>
	/// Memory-only values held between the moment something happens and the moment it is reported.
	/// They reset on each launch and are not saved by any method here.
	/// </summary>
	public static int achievementCompletedCount;
	public static string bucketID = string.Empty;
	public static int challangeLevelNumber;
	public static string ctaSource = string.Empty;
	public static string dismissType = string.Empty;
	public static string experimentID = string.Empty;
	public static int FBFriendsCount;
	public static string FirebaseMessage = string.Empty;
	public static string flurryID = string.Empty;
	public static string gcSourced = string.Empty;
	/// <summary>
	/// A separate field from the gcSourced string, so assigning one leaves the other unchanged. The
	/// same holds for the gcSunk, pcSourced and pcSunk pairs.
	/// </summary>
	public static double gcSourcedDouble;
	public static string gcSunk = string.Empty;
	public static double gcSunkDouble;
	public static string IAPCurrencyCode = string.Empty;
	public static string IAPPrice = string.Empty;
	public static string invokedFromState = string.Empty;
	public static string isAdAvailable = string.Empty;
	public static int itemCurrentUpgradeLevel;
	public static int levelNoForAnalytics;
	public static int levelNumber;
	public static int locationNoForAnalytics;
	public static string missionAchievementID = string.Empty;
	public static int missionCompletedCount;
	public static string newScreenTab = string.Empty;
	public static int noOfFriendsInvited;
	public static int noOfInvitesUsed;
	public static int NumberOfTimesErrorPopUpShown;
	public static string offerID = string.Empty;
	public static string offerNameForSpecialOffer = string.Empty;
	/// <summary>
	/// The only field in this block with a non-empty default.
	/// </summary>
	public static string partyBusStatus = "bus_idle";
	public static string pcSourced = string.Empty;
	public static double pcSourcedDouble;
	public static string pcSunk = string.Empty;
	public static double pcSunkDouble;
	public static string pitchID = string.Empty;
	public static string pitchResult = string.Empty;
	public static string placementName = string.Empty;
	public static bool questFTUE;
	public static int questGC;
	public static int questId;
	public static string questLoadReason = string.Empty;
	public static bool questNotification;
	public static int questPC;
	public static string questSourceScreen = string.Empty;
	public static string sinkType = string.Empty;
	public static string skuOfProduct = string.Empty;
	public static string sourceName = string.Empty;
	public static string sourceType = string.Empty;
	/// <summary>
	/// The first of four separate doubles, each 0 until assigned.
	/// </summary>
	public static double udidForAmazonaPart1;
	public static double udidForAmazonaPart2;
	public static double udidForAmazonaPart3;
	public static double udidForAmazonaPart4;
	public static string upgradeName = string.Empty;
	public static string writePermissionStatus = string.Empty;
	#endregion

	#region CHALLENGE
	/// <summary>
	/// Memory only. It starts at 0f on each launch.
	/// </summary>
	public static float challangeElapsedTime;
	/// <summary>
	/// Persisted through SaveDate and LoadDate. LoadDate returns 0 when nothing was saved, as do
	/// LoadMonth and LoadYear for their fields.
	/// </summary>
	public static int challangeStartDate;
	public static int challangeStartMonth;
	/// <summary>
	/// Persisted through SaveTime and LoadTime, and empty when never saved.
	/// </summary>
	public static string challangeStartTime = string.Empty;
	public static int challangeStartYear;
	/// <summary>
	/// Starts at -1, matching the default of cityIDForEnableChallenge. The two agree before
	/// anything has been set.
	/// </summary>
	public static int preCityIDForEnableChallenge = -1;
	/// <summary>
	/// Held in memory only, and 0 at each launch.
	/// </summary>
	public static int UniqueIndexForRandomChallenge;
	#endregion

	#region LEVEL TRACKERS
	/// <summary>
	/// Per-level counters and flags that live only in memory. Nothing in this class resets them
	/// between levels, so code starting a level must clear the ones it uses, or values carry over
	/// from the previous level.
	/// </summary>
	public static int customersComingOrederInAsianStreat;
	public static int discardDishesIntoDustbinInALevel;
	public static bool is4CoinsPickedInASec;
	public static bool IsAllCustermerServedInComingOrder;
	public static bool isAlldoomFilled;
	public static bool IsAsianNinePanAreUsedOnce;
	public static bool isBreakfastEggPanEmptyFor6Sec;
	public static bool isCollectMoneyOf4PeopleFromLeftToRight;
	public static bool isCollectTipFromEveryCustomer;
	public static bool isCollectTipFromEveryCustomerInAlpine;
	public static bool isCollectTipFromEveryCustomerInAsian;
	public static bool isCollectTipFromEveryCustomerInBBQ;
	public static bool isCollectTipFromEveryCustomerInMexican;
	public static bool isCollectTipFromEveryCustomerInTapas;
	public static bool isCustomerLost;
	public static bool isCustomerWentSad;
	public static bool isdifferentCakeOnTableTop;
	public static bool isdifferentDishesOnTableTop;
	public static bool isdifferentPizzaOnTableTop;
	public static bool isDishBurned;
	public static bool isDishDumpInDustbinWhileEarningZero;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4;
	public static bool isEarningDifferenceFromTargetIs200;
	public static bool isEveryBakeryAppUpgrdToLv1;
	public static bool isFillTheTabletopWithDifferentAsianDishes;
	public static bool isFillTheTabletopWithDifferentDishes;
	public static bool isFillTheTabletopWithDifferentDishesInBreakfastCity;
	public static bool isGrillEmptyFor5Sec;
	public static bool isLevelCompleteUsingOneTableTop;
	public static bool isMainDishMadeInKitchen;
	public static bool isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger;
	public static bool isPastasInAllPlates;
	public static bool isSandwichMadewithAllIngredients;
	public static bool leaveBurntMealMoreThanAMinute;
	/// <summary>
	/// Counters named for a number of seconds hold only a count. No timestamps are kept here, so
	/// any time window has to be tracked and cleared by the code that increments them.
	/// </summary>
	public static int NoOf3SmoothiesIn15SecInIceCream;
	public static int noOfBBQCornDogsServe3In6Seconds;
	public static int noOfBBQMac_N_CheeseServe3In6Seconds;
	public static int noOfBBQPork_N_ZucchiniServedIn10Seconds;
	public static int noOfBBQRootBeersServe3In6Seconds;
	public static int noOfBreakfast2EggsServeIn3Seconds;
	public static int noOfBreakfast2JuiceServeIn2Seconds;
	public static int noOfBreakfast2PancakeServeIn7Seconds;
	public static int noOfBreakfast4SausageServeIn6Seconds;
	public static int noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds;
	public static int noOfBreakfastCustomerServeIn1Seconds;
	public static int noOfCakeServedIn5Seconds;
	public static int noOfCheeseCakeServedInALevel;
	public static int noOfChickenWingsServedIn8Seconds;
	public static int noOfChimichangaServedIn6Seconds;
	public static int noOfChocolateTruffleOrderedInALevel;
	public static int noOfChocolateTruffleServedInALevel;
	public static int noOfCoffeeServedIn3Seconds;
	public static int noOfCoffeeServedIn5Seconds;
	public static int noOfCroquetteServerdWithBechamelSauce;
	public static int noOfCustomerServedWearingGlasses;
	public static int noOfCustomerServerdInTapasIn8Secs;
	public static int noOfCustomersGaveTipInALevel;
	public static int noOfCustomersLostInALevel;
	public static int NoOfCustomersServedIn7SecondsAlpine;
	public static int noOfCustomerWhoPayedTipInALevel;
	public static int noOfGreenTeaServedIn8Seconds;
	public static int noOfHappyCustomer;
	public static int noOfHotCholteServedIn5sec;
	public static int noOfKidServedInALevel;
	public static int noOfKidServedInSandwichStreetALevel;
	public static int noOfLemonIcedTeaServedIn7Seconds;
	public static int noOfLevelCompletedInADay;
	public static int noOfPastaServedInALevel;
	public static int noOfPizzaServedIn10Seconds;
	public static int noOfPizzaServedIn5Seconds;
	public static int noOfPuddingServedIn2Seconds;
	public static int noOfQuesadillaServedIn10Seconds;
	public static int noOfQuesadillaServedIn4Seconds;
	public static int noOfRedVelvetHotChocolateServe3In3Seconds;
	public static int noOfServe3BubbleTeasIn5Seconds;
	public static int noOfSmoothiesServedIn7Seconds;
	public static int noOfTofuServedIn7Seconds;
	public static int noOfWaffleMade3In7Seconds;
	public static int noOfWaffleStreetWaffleServe3In3Seconds;
	public static int noOfWomenServedInALevelBreakFast;
	public static int RepetALevelRightAfterPlayingIt;
	/// <summary>
	/// An int count of whole seconds, 0 until assigned.
	/// </summary>
	public static int sausageKeepOnTableTimeInSec;
	public static int TotalDailyCoinCollectInAsianStreat;
	public static int TotalNoOfCakesServedIn8Sec;
	public static int totalNoOfClientsServedIn3SecondsInSandwich;
	public static int TotalNoOfCoinsCollectedFromRTtoLT;
	public static int TotalNoOfSandWichServedIn3Sec;
	public static int totalTipRecievedInALevel;
	public static int upgradeCostForMission;
	/// <summary>
	/// An int count of whole seconds like sausageKeepOnTableTimeInSec, kept as a separate field.
	/// </summary>
	public static int waffleKeepOnTableTimeInSec;
	#endregion

	#region SESSION STATE
	/// <summary>
	/// Memory-only state for the current run. Every field here returns to its declared value on the
	/// next launch.
	/// </summary>
	public static int ActiveOfferID;
	public static bool allLevelComplete;
	public static bool autoEnableQuestPopup;
	public static bool dailyQuestAnimationOver;
	public static string gameData = string.Empty;
	public static bool isAppetizerUnlocked;
	public static bool isBasilUnlocked;
	/// <summary>
	/// The only bool in this block that starts true.
	/// </summary>
	public static bool isCasinoEnabled = true;
	public static bool isCheatEnabled;
	public static bool isCustomPermissionPopupShown;
	public static bool isFoodWarmerUnlocked;
	public static bool isGamePlayState;
	public static bool isPlayerLevelUp;
	public static bool isShowingDailyReward;
	public static bool isSpecialOfferStarterPackAutoPitch;
	public static bool isTapasFoodWormerUnlocked;
	public static bool isTapped;
	public static bool isTPInitialized;
	public static string levelGamedata = string.Empty;
	public static bool loadCitySelectionState;
	public static bool loadCitySelectionStateFromIngame;
	public static bool loadExteriorUpgradeScreen;
	public static bool loadInteriorUpgradeScreen;
	public static bool loadLevelResetScreen;
	public static bool loadLevelSelectionScreen;
	/// <summary>
	/// Starts false. It stays false unless a caller sets it during the run.
	/// </summary>
	public static bool skipSaveWhenReset;
	/// <summary>
	/// Resets to 0 on every launch, unlike the persisted noOfPurchasesDone.
	/// </summary>
	public static int tempPurchasesDone;
	public static string userGPlayID = string.Empty;
	#endregion

	#region DEVICE
	/// <summary>
	/// Reads SystemInfo.deviceUniqueIdentifier on each access instead of storing it. Clearing
	/// PlayerPrefs therefore does not change it.
	/// </summary>
	public static string guID {
		get { return SystemInfo.deviceUniqueIdentifier; }
	}
	/// <summary>
	/// Computed on every read, not stored, so it always reflects the current contents of
	/// citiesUnlocked.
	/// </summary>
	public static int LatestUnlockedCityID {
		get {
			int latest = 0;
			// The upper bound is inclusive. With totalCitiesImplemented at 13 it checks indices 0
			// to 13, which is 14 cities, and ignores unlocked flags at 14 and above.
			for (int i = 0; i <= totalCitiesImplemented; i++) {
				// There is no break, so each later unlocked index overwrites an earlier one. With
				// cities 0, 1 and 3 unlocked the result is 3; the locked city 2 does not stop the
				// scan.
				if (citiesUnlocked[i]) {
					latest = i;
				}
			}
			// Returns 0 when only city 0 is unlocked, and also when none are. The result is
			// therefore a valid index into every per-city table.
			return latest;
		}
	}
	/// <summary>
	/// Returns the name of Unity's reachability value, such as NotReachable, as a string. It is
	/// read anew on each access.
	/// </summary>
	public static string NetworkType {
		get { return Application.internetReachability.ToString(); }
	}
	#endregion

	#region SAVE AND LOAD
	/// <summary>
	/// Called from field initializers. It uses only its arguments and the constants, so it works
	/// before the other static fields are set. For example, length 24 with value 1 gives 24 ones,
	/// and length 0 gives an empty array.
	/// </summary>
	static int[] NewIntArray(int length, int value) {
		int[] array = new int[length];
		for (int i = 0; i < length; i++) {
			array[i] = value;
		}
		return array;
	}

	/// <summary>
	/// Writes four keys per city, 96 writes in all, each named by appending the index to the field
	/// name. It does not call PlayerPrefs.Save.
	/// </summary>
	public static void SaveCityDetails() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefsX.SetBool("citiesUnlocked" + i, citiesUnlocked[i]);
			PlayerPrefsX.SetBool("citiesDownloaded" + i, citiesDownloaded[i]);
			PlayerPrefs.SetInt("allStarLevelsCountPerCity" + i, allStarLevelsCountPerCity[i]);
			PlayerPrefs.SetInt("lastLevelPopUpShowedPerCity" + i, lastLevelPopUpShowedPerCity[i]);
		}
	}

	/// <summary>
	/// Overwrites all four in-memory tables. Until it runs, citiesUnlocked holds only its
	/// initializer, so an earlier save is not visible.
	/// </summary>
	public static void LoadCityDetails() {
		for (int i = 0; i < noOfCities; i++) {
			// The first city is open from the start.
			citiesUnlocked[i] = PlayerPrefsX.GetBool("citiesUnlocked" + i, i == 0);
			citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i);
			allStarLevelsCountPerCity[i] = PlayerPrefs.GetInt("allStarLevelsCountPerCity" + i, 0);
			lastLevelPopUpShowedPerCity[i] = PlayerPrefs.GetInt("lastLevelPopUpShowedPerCity" + i, 0);
		}
	}

	/// <summary>
	/// Writes latestLevelUnlocked0 through latestLevelUnlocked23, one key per city.
	/// </summary>
	public static void SaveCurrentLevelOfCities() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefs.SetInt("latestLevelUnlocked" + i, latestLevelUnlocked[i]);
		}
	}

	/// <summary>
	/// A missing key loads as 1, the same starting value the array had before loading.
	/// </summary>
	public static void LoadCurrentLevelOfCities() {
		for (int i = 0; i < noOfCities; i++) {
			latestLevelUnlocked[i] = PlayerPrefs.GetInt("latestLevelUnlocked" + i, 1);
		}
	}

	/// <summary>
	/// Loops over the whole 960-entry array regardless of totalLevelsPerCity, so the keys run from
	/// starsAchievedPerLevel0 to starsAchievedPerLevel959. For example, city 2's block is entries
	/// 80 to 119.
	/// </summary>
	public static void SaveStarsAchievedPerLevel() {
		for (int i = 0; i < starsAchievedPerLevel.Length; i++) {
			PlayerPrefs.SetInt("starsAchievedPerLevel" + i, starsAchievedPerLevel[i]);
		}
	}

	/// <summary>
	/// Reads back the same 960 keys, loading 0 for any level never saved.
	/// </summary>
	public static void LoadStarsAchievedPerLevel() {
		for (int i = 0; i < starsAchievedPerLevel.Length; i++) {
			starsAchievedPerLevel[i] = PlayerPrefs.GetInt("starsAchievedPerLevel" + i, 0);
		}
	}

	/// <summary>
	/// Writes all 24 flags on each call, not only the city that changed.
	/// </summary>
	public static void SaveIsCityDataLoadedFromCloud() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefsX.SetBool("isCityDataLoadedFromCloud" + i, isCityDataLoadedFromCloud[i]);
		}
	}

	/// <summary>
	/// A missing key loads as false.
	/// </summary>
	public static void LoadIsCityDataLoadedFromCloud() {
		for (int i = 0; i < noOfCities; i++) {
			isCityDataLoadedFromCloud[i] = PlayerPrefsX.GetBool("isCityDataLoadedFromCloud" + i, false);
		}
	}

	/// <summary>
	/// cityIndex must be 0 to 23. The array read in the first call's argument happens before any
	/// write, so an index out of range throws an IndexOutOfRangeException without touching storage.
	/// </summary>
	public static void SaveDailyBonus(int cityIndex) {
		PlayerPrefs.SetString("dailyBonusTimer" + cityIndex, dailyBonusTimer[cityIndex]);
		PlayerPrefs.SetInt("dailyBonusAmount" + cityIndex, dailyBonusAmount[cityIndex]);
	}

	/// <summary>
	/// Reads every city. A timer with no saved key becomes string.Empty and an amount becomes 0.
	/// </summary>
	public static void LoadDailyBonus() {
		for (int i = 0; i < noOfCities; i++) {
			dailyBonusTimer[i] = PlayerPrefs.GetString("dailyBonusTimer" + i, string.Empty);
			dailyBonusAmount[i] = PlayerPrefs.GetInt("dailyBonusAmount" + i, 0);
		}
	}

	/// <summary>
	/// Reads the levelBonusIndex keys for all 24 cities, with 0 as the default.
	/// </summary>
	public static void LoadLevelBonusIndex() {
		for (int i = 0; i < noOfCities; i++) {
			levelBonusIndex[i] = PlayerPrefs.GetInt("levelBonusIndex" + i, 0);
		}
	}

	/// <summary>
	/// Writes five keys per city, 120 writes in all. The key names keep the spelling of their
	/// fields.
	/// </summary>
	public static void SaveChallengeCityDetails() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefsX.SetBool("isChallengeEnabled" + i, isChallengeEnabled[i]);
			PlayerPrefsX.SetBool("isChallangeUnlocked" + i, isChallangeUnlocked[i]);
			PlayerPrefsX.SetBool("isChallangeCompleted" + i, isChallangeCompleted[i]);
			PlayerPrefsX.SetBool("isChallangeRewardClaimed" + i, isChallangeRewardClaimed[i]);
			PlayerPrefs.SetInt("latestChallangeLevelUnlocked" + i, latestChallangeLevelUnlocked[i]);
		}
	}

	/// <summary>
	/// The level count defaults to 1 and each flag to false, which matches the arrays' starting
	/// values.
	/// </summary>
	public static void LoadChallengeCityDetails() {
		for (int i = 0; i < noOfCities; i++) {
			isChallengeEnabled[i] = PlayerPrefsX.GetBool("isChallengeEnabled" + i, false);
			isChallangeUnlocked[i] = PlayerPrefsX.GetBool("isChallangeUnlocked" + i, false);
			isChallangeCompleted[i] = PlayerPrefsX.GetBool("isChallangeCompleted" + i, false);
			isChallangeRewardClaimed[i] = PlayerPrefsX.GetBool("isChallangeRewardClaimed" + i, false);
			latestChallangeLevelUnlocked[i] = PlayerPrefs.GetInt("latestChallangeLevelUnlocked" + i, 1);
		}
	}

	/// <summary>
	/// Saves two tables in one loop. Restoring both needs LoadChallangeTimer and
	/// LoadChallangedtimerEnd.
	/// </summary>
	public static void SaveChallangeTimer() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefs.SetString("challangeTimer" + i, challangeTimer[i]);
			PlayerPrefsX.SetBool("isChallangedtimerEnd" + i, isChallangedtimerEnd[i]);
		}
	}

	/// <summary>
	/// Replaces null entries with string.Empty when a key is missing.
	/// </summary>
	public static void LoadChallangeTimer() {
		for (int i = 0; i < noOfCities; i++) {
			challangeTimer[i] = PlayerPrefs.GetString("challangeTimer" + i, string.Empty);
		}
	}

	/// <summary>
	/// Reads the timer-end flags that SaveChallangeTimer wrote, with false for missing keys.
	/// </summary>
	public static void LoadChallangedtimerEnd() {
		for (int i = 0; i < noOfCities; i++) {
			isChallangedtimerEnd[i] = PlayerPrefsX.GetBool("isChallangedtimerEnd" + i, false);
		}
	}

	// The same keys are zeroed by CitySelectionState.resettingChallengeDate.
	public static void SaveChallangeStarsAchievedPerLevel() {
		// Runs over all 120 entries. The keys use the starsChallangeAchievedPerLevel spelling,
		// which differs from the field name, and that exact spelling has to be kept.
		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++) {
			PlayerPrefs.SetInt("starsChallangeAchievedPerLevel" + i, starsAchievedPerChallangeLevel[i]);
		}
	}

	/// <summary>
	/// Reads the same 120 keys back, with 0 for any level never saved.
	/// </summary>
	public static void LoadChallangeStarsAchievedPerLevel() {
		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++) {
			starsAchievedPerChallangeLevel[i] = PlayerPrefs.GetInt("starsChallangeAchievedPerLevel" + i, 0);
		}
	}

	/// <summary>
	/// The loop bound comes from the array length, which is 24.
	/// </summary>
	public static void LoadChallTotCoins() {
		for (int i = 0; i < totalCoinsEarnedPerChallengeLocation.Length; i++) {
			totalCoinsEarnedPerChallengeLocation[i] = PlayerPrefs.GetInt("totalCoinsEarnedPerChallengeLocation" + i, 0);
		}
	}

	/// <summary>
	/// Same pattern as LoadChallTotCoins, with its own key base.
	/// </summary>
	public static void LoadChallTotGems() {
		for (int i = 0; i < totalGemsEarnedPerChallengeLocation.Length; i++) {
			totalGemsEarnedPerChallengeLocation[i] = PlayerPrefs.GetInt("totalGemsEarnedPerChallengeLocation" + i, 0);
		}
	}

	/// <summary>
	/// Each part of the challenge start is saved by its own call. A caller changing the start has
	/// to call SaveDate, SaveMonth, SaveYear and SaveTime together to keep the stored parts
	/// consistent.
	/// </summary>
	public static void SaveDate() {
		PlayerPrefs.SetInt("challangeStartDate", challangeStartDate);
	}

	/// <summary>
	/// Loads 0 when nothing was saved, and the month and year loaders do the same. A date, month
	/// and year of all 0 means no start has been stored.
	/// </summary>
	public static void LoadDate() {
		challangeStartDate = PlayerPrefs.GetInt("challangeStartDate", 0);
	}

	public static void SaveMonth() {
		PlayerPrefs.SetInt("challangeStartMonth", challangeStartMonth);
	}

	public static void LoadMonth() {
		challangeStartMonth = PlayerPrefs.GetInt("challangeStartMonth", 0);
	}

	public static void SaveYear() {
		PlayerPrefs.SetInt("challangeStartYear", challangeStartYear);
	}

	public static void LoadYear() {
		challangeStartYear = PlayerPrefs.GetInt("challangeStartYear", 0);
	}

	public static void SaveTime() {
		PlayerPrefs.SetString("challangeStartTime", challangeStartTime);
	}

	public static void LoadTime() {
		challangeStartTime = PlayerPrefs.GetString("challangeStartTime", string.Empty);
	}

	/// <summary>
	/// Saves one city only. cityIndex outside 0 to 23 throws before anything is written.
	/// </summary>
	public static void SaveLFiredUnlock(int cityIndex) {
		PlayerPrefsX.SetBool("Lfirebase_Unlocked" + cityIndex, Lfirebase_Unlocked[cityIndex]);
	}

	/// <summary>
	/// Reads all 24 cities, with false for missing keys.
	/// </summary>
	public static void LoadLFiredUnlock() {
		for (int i = 0; i < noOfCities; i++) {
			Lfirebase_Unlocked[i] = PlayerPrefsX.GetBool("Lfirebase_Unlocked" + i, false);
		}
	}

	/// <summary>
	/// Writes all 24 entries in each call.
	/// </summary>
	public static void SaveLFiredEnable() {
		for (int i = 0; i < noOfCities; i++) {
			PlayerPrefsX.SetBool("Lfirebase_Enabled" + i, Lfirebase_Enabled[i]);
		}
	}

	/// <summary>
	/// A missing key loads as false.
	/// </summary>
	public static void LoadLFiredEnable() {
		for (int i = 0; i < noOfCities; i++) {
			Lfirebase_Enabled[i] = PlayerPrefsX.GetBool("Lfirebase_Enabled" + i, false);
		}
	}

	/// <summary>
	/// Fills Lfirebase_Completed for all 24 cities, with false when a key is missing.
	/// </summary>
	public static void LoadLFiredCompleted() {
		for (int i = 0; i < noOfCities; i++) {
			Lfirebase_Completed[i] = PlayerPrefsX.GetBool("Lfirebase_Completed" + i, false);
		}
	}

	/// <summary>
	/// ToArray takes a snapshot. Keys added afterwards are not stored until this runs again.
	/// </summary>
	public static void SaveCloudSaveList() {
		PlayerPrefsX.SetIntArray("listOfKeysToBePushedtoCloud", listOfKeysToBePushedtoCloud.ToArray());
	}

	public static void LoadCloudSaveList() {
		// Builds a new List and assigns it to the field, so any earlier reference to the old list
		// no longer matches. The list holds exactly the saved values, duplicates included.
		listOfKeysToBePushedtoCloud = new List<int>(PlayerPrefsX.GetIntArray("listOfKeysToBePushedtoCloud"));
	}

	public static void SaveQuestData() {
		// Writes isQuestClaimed0 to isQuestClaimed2.
		for (int i = 0; i < isQuestClaimed.Length; i++) {
			PlayerPrefsX.SetBool("isQuestClaimed" + i, isQuestClaimed[i]);
		}
	}

	public static void ResetQuestData() {
		// The order matters: clearing first and then saving stores false. Saving first would write
		// the old claimed flags.
		for (int i = 0; i < isQuestClaimed.Length; i++) {
			isQuestClaimed[i] = false;
		}
		SaveQuestData();
	}

	// The lifetime values that every analytics event carries.
	public static void ResetFlurryData() {
		// Each assignment goes through a property setter, so this makes four immediate PlayerPrefs
		// writes. Lifetime totals such as totalCoinsEarnedThroughoutTheGame are left unchanged.
		SessionCount = 0;
		LifeTimeSessionTime = 0f;
		monetizedGCCollection = 0;
		monetizedPCCollection = 0;
	}
	#endregion
}
