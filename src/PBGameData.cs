/*
 * A serializable snapshot of the player's progress: currencies, XP and level, per-cuisine
 * auto-cooker flags, starter-pack and offer state, special-item unlocks, per-city and
 * per-challenge arrays, social flags, timers and payer data. It only holds values; other code
 * fills it and reads it back.
 */
using System;

[Serializable]
public class PBGameData
{
    public int coins;
    public int gems;
    public int playerExperience;
    public int playerExperienceTarget;
    public int playerLevel;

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
    public bool isAutoOvenEnabledForBBQ;
    public bool isAutoOvenPurchasedForBBQ;
    public bool isAutoOvenUnlockedForBBQ;

    public bool isDataMigrationDone;
    public bool isIOSDataMigrationDone;
    public bool IsCityUnlockOnboardingDone;
    public bool canShowPitchingSystem;
    public bool isPitchingSystemVariableSet;

    /// <summary>
    /// These mirror PitchSystem's PlayerPrefs properties of the same names. There, PurchasedIAP_ID
    /// reads -1 before any purchase, while this int field stays 0 unless it is filled.
    /// </summary>
    public bool IsStarterPackShown;
    public bool IsPurchasedHigherThanStarterPack;
    public int PurchasedIAP_ID;
    public bool IsPurchasedStarterPack;
    public string CityIDStr;
    public bool IsStarterPackTimerEnded;
    public bool IsStarterPackTimerStarted;

    public int[] starsInEachLevel;
    public bool isCollectAllCoinsOnBoardingDone;
    /// <summary>
    /// The special-item unlock states are ints here, unlike the bool flags above.
    /// </summary>
    public int IsSpecialItem_1_Unlocked;
    public int IsSpecialItem_2_Unlocked;
    public int ChocolateTruffleUnlocked;
    public int ChurrosUnlocked;
    public int DonutUnlocked;
    public int BBQKeyLimePieUnlock;
    public int asianPuddingUnlocked;
    public int BreakfastDanishPastryUnlock;
    public int CookiesUnlocked;
    public int CupCakeUnlocked;
    public int cherryTartUnlocked;
    public int CakePopUnlocked;
    public int FortuneCookiesUnlocked;

    public SaveCityAchievements[] saveCityAchievements;
    public int[] latestLevelUnlockedPerCity;
    public bool[] citiesUnlocked;

    public int[] starsAchievedPerChallangeLevel;
    public bool[] isChallengeEnabled;
    public bool[] isChallangeUnlocked;
    public bool[] isChallangeCompleted;
    public bool[] isChallangeRewardClaimed;
    public int[] latestChallangeLevelUnlocked;
    public bool[] isChallangeTimerEnd;
    public string[] challangeTimer;
    public float challangeElapsedTime;
    /// <summary>
    /// The challenge start date is split into day, month and year ints, and its time of day is kept
    /// apart as a string.
    /// </summary>
    public int challangeStartDate;
    public int challangeStartMonth;
    public int challangeStartYear;
    public string challangeStartTime;
    public bool challengeFirstTime;
    public int roundRobinIndexForChallenge;

    public bool isFBLaunchedOnce;
    public bool isTwitterFollowed;
    public bool twitterFollowedPopShown;
    public bool isFBLikedOnce;
    public bool fbLikePopShown;
    public bool isExteriorUpgradeOnBoardingDone;

    /// <summary>
    /// Start dates are kept as strings, so whatever reads them must parse them in the format they
    /// were written in.
    /// </summary>
    public string startDateAutoCookerAvailableForPasta;
    public string startDateAutoCookerAvailableForTexMex;
    public string startDateAutoOvenAvailableForBBQ;
    public string startDateAutoCookerAvailableForAsian;
    public string startDateAutoCookerAvailableForIceCream;
    public string startDateAutoCookerAvailableForBubbleTea;

    public string[] dailyBonusTimer;
    public bool isRewardGivenForDataLoss;
    public TypeOfPayer playerTypePB;
    public int offerBuyCounterDuringChineseEventPB;
    public int noOfPurchasesDonePB;
}
