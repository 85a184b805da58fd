/*
 * Defines the serializable progress record and its per-city part. AllGameData holds the player's
 * currencies, level, flags, unlocks and challenge and offer state. Its city array holds a SaveCity
 * for each city, and each SaveCity holds arrays of product, appliance, ingredient, upgrade and
 * mission records. Every type in the graph must carry [Serializable] for the whole record to be
 * written and read. The field names and types are the stored shape, so renaming, retyping or
 * removing one changes what an existing saved record reads back into.
 */
using System;

// The progress record of the old Google Play saved game (BinaryFormatter), read back when a
// player migrates to the Miveria backend.
[Serializable]
public class AllGameData
{
	/// <summary>
	/// Currency balances and the player's level and experience, with the experience target stored
	/// too.
	/// </summary>
	public int coins;
	public int gems;
	public int playerExperience;
	public int playerExperienceTarget;
	public int playerLevel;

	public bool isGoogleplayLoggedinOnce;
	public bool isFBLoggedinOnce;
	public bool isFBLikedOnce;
	public bool isTwitterFollowed;
	public bool twitterFollowedPopShown;

	/// <summary>
	/// Each kitchen keeps three auto-cooker flags (unlocked, purchased, enabled); Pasta's purchase
	/// flag is the unsuffixed isAutoCookerPurchased, and the BBQ set is named for an auto oven.
	/// </summary>
	public bool isAutoCookerUnlockedForPasta;
	public bool isAutoCookerEnabledForPasta;
	public bool isAutoCookerPurchased;
	public bool isAutoCookerEnabledForMaxicon;
	public bool isAutoCookerUnlockedForMaxicon;
	public bool isAutoCookerPurchasedForMaxicon;
	public bool isAutoCookerEnabledForAsian;
	public bool isAutoCookerUnlockedForAsian;
	public bool isAutoCookerPurchasedForAsian;
	public bool isAutoCookerEnabledForBreakfast;
	public bool isAutoCookerPurchasedForBreakFast;
	public bool isAutoCookerUnlockedForBreakFast;
	public bool isAutoCookerEnabledForIceCream;
	public bool isAutoCookerPurchasedForIceCream;
	public bool isAutoCookerUnlockedForIceCream;
	public bool isAutoCookerEnabledForBubbleTea;
	public bool isAutoCookerPurchasedForBubbleTea;
	public bool isAutoCookerUnlockedForBubbleTea;
	public bool isAutoCookerEnabledForAlpine;
	public bool isAutoCookerPurchasedForAlpine;
	public bool isAutoCookerUnlockedForAlpine;
	public bool isAutoCookerEnabledForTapas;
	public bool isAutoCookerPurchasedForTapas;
	public bool isAutoCookerUnlockedForTapas;
	public bool isAutoOvenEnabledForBBQ;
	public bool isAutoOvenPurchasedForBBQ;
	public bool isAutoOvenUnlockedForBBQ;

	/// <summary>
	/// Starter-pack and pitch state, with the purchased IAP kept as an int id and the city id as a
	/// string.
	/// </summary>
	public bool canShowPitchingSystem;
	public bool isPitchingSystemVariableSet;
	public bool IsStarterPackTimerEnded;
	public bool IsStarterPackTimerStarted;
	public bool IsStarterPackShown;
	public bool IsPurchasedHigherThanStarterPack;
	public int PurchasedIAP_ID;
	public string CityIDStr;
	public bool IsPurchasedStarterPack;

	/// <summary>
	/// One bool per tutorial step, false until that step is recorded as done.
	/// </summary>
	public bool IsCityUnlockOnboardingDone;
	public bool isBakerFirstOrderOnBoardingDone;
	public bool isBakerGlazeButterCakeOnBoardingDone;
	public bool IsMeringueForGarnishingOnBoardingDone;
	public bool IsGlazeUnlockingOnBoardingDone;
	public bool isLevel_1_OnboardingInWaffleStreetDone;
	public bool isLevel_5_OnboardingInWaffleStreetDone;
	public bool isLevel_15_OnboardingInWaffleStreetDone;
	public bool isLevel_25_OnboardingInWaffleStreetDone;
	public bool IsLevel1_IceCreamStreetOnboardinDone;
	public bool IsIceCreamStreetFridgeOnboardingDone;
	public bool Islevel_18_BubbleteaOnboardingDone;
	public bool Islevel_1_BubbleteaOnboardingDone;
	public bool BubbleteaunlockonboardingDone;
	public bool Islevel_1_FishAndOnboardingDone;
	public bool isWelcomingOnBoardingDone;
	public bool isLevelUpOnBoardingDone;
	public bool isPastaOnboardingDone;
	public bool isBurnedPastaOnBoardingDone;
	public bool isLemonTeaOnBoardingDone;
	public bool isCheeseCakeOnBoardingDone;
	public bool isRanOutOfCheeseOnBoardingDone;
	public bool isRanOutOfBruschettaOnBoardingDone;
	public bool isPeachTeaOnBoardingDone;
	public bool isBruschettaOnBoardingDone;
	public bool isCollectAllCoinsOnBoardingDone;
	public bool pizzaFirstOrder;
	public bool pizzaUnlockCheese;
	public bool showOnBoardingForMissions;

	// Item unlock flags: 0 locked, 1 unlocked.
	public int BreakfastDanishPastryUnlock;
	public int PancakeUnlocked;
	public int BaconUnlocked;
	public int SausageUnlocked;
	public int BakedBeanUnlocked;
	public int CupCakeUnlocked;
	public int VanilaMilkShakeUnlock;
	public int ChocolateMilkShakeUnlock;
	public int StrawberryUnlock;
	public int BlackberryUnlock;
	public int IceCreanUnlock;
	public int WaffleDomePlateUnlocked;
	public int WaffleMapleSyrupUnlock;
	public int WaffleStrawberrySyrupUnlock;
	public int WaffleBlueBerrySyrupUnlock;
	public int SpearmintSmoothieUnlock;
	public int CakePopUnlocked;
	public int FortuneCookiesUnlocked;
	public int blackForestCakeUnlocked;
	public int isTresLechesCakeUnlocked;
	public int ToffeePopcornUnlock;
	public int CaramalIcecreamUnlock;
	public int WaferCigarUnlock;
	public int RoseSmoothieUnlock;
	public int MatchaIcecreamUnlock;
	public int ChocolateCandyUnlock;
	public int CrystalizedFlowerUnlock;
	public int ForestBerrySmoothieUnlock;
	public int dumplingUnlocked;
	public int fishUnlocked;
	public int steakUnlocked;
	public int noodlesUnlocked;
	public int asianPuddingUnlocked;
	public int CookiesUnlocked;
	public int ChurrosUnlocked;
	public int ChocolateTruffleUnlocked;
	public int IsSpecialItem_1_Unlocked;
	public int IsSpecialItem_2_Unlocked;
	public int DonutUnlocked;
	public int cherryTartUnlocked;
	public int BBQKeyLimePieUnlock;
	/// <summary>
	/// A served count, not a 0/1 unlock flag like the ints above it.
	/// </summary>
	public int totalNoOfWaffleServed;

	// One entry per city slot.
	public SaveCity[] city;
	/// <summary>
	/// An array written as null reads back as null, so code reading these arrays has to check
	/// before indexing.
	/// </summary>
	public int[] starsInEachLevel;
	public SaveCityAchievements[] saveCityAchievements;

	/// <summary>
	/// Challenge state is spread over separate arrays; the start date is split into int day, month
	/// and year, with the time kept as a string.
	/// </summary>
	public int[] starsAchievedPerChallangeLevel;
	public bool[] isChallengeEnabled;
	public bool[] isChallangeUnlocked;
	public bool[] isChallangeCompleted;
	public bool[] isChallangeRewardClaimed;
	public int[] latestChallangeLevelUnlocked;
	public bool[] isChallangedtimerEnd;
	public string[] challangeTimer;
	public float challangeElapsedTime;
	public int challangeStartDate;
	public int challangeStartMonth;
	public int challangeStartYear;
	public string challangeStartTime;
	public bool challengeFirstTime;
	public int roundRobinIndexForChallenge;

	/// <summary>
	/// Daily bonus timers are stored as strings, like challangeTimer.
	/// </summary>
	public string[] dailyBonusTimer;
	public bool isRewardGivenForDataLoss;
	/// <summary>
	/// The payer category, stored as its TypeOfPayer enum value.
	/// </summary>
	public TypeOfPayer playerType;
	/// <summary>
	/// A purchase count kept for the Chinese event, separate from noOfPurchasesDone.
	/// </summary>
	public int offerBuyCounterDuringChineseEvent;
	public int noOfPurchasesDone;
}

// One city of AllGameData.
[Serializable]
public class SaveCity
{
	/// <summary>
	/// Per-city unlock state, star and popup counters, and the number of unlocked levels.
	/// </summary>
	public bool isUnlocked;
	public int allStarLevelsCountPerCity;
	public int lastLevelPopUpShowedPerCity;
	public int unlockedLevels;
	/// <summary>
	/// Per-item records of this city; each array is serialized in full with the city.
	/// </summary>
	public SaveKitchenProducts[] products;
	public SaveKitchenAppliances[] appliances;
	public SaveKitchenIngredients[] ingredients;
	public SaveExteriorUpgrades[] exteriorUpgrades;
	public SaveCityMissions[] cityMissions;
}
