/*
 * Copies a player's cloud save into the game's static state during startup.
 * WriteGoogleCloudDataToLocal first snapshots a set of device-only values, wipes PlayerPrefs, and
 * writes those values back, so they outlive the wipe while everything else comes from
 * gameData.allGameData. It then applies currency, experience, unlock flags, per-city levels,
 * upgrades, missions, achievements and challenge arrays. From what it applied, it derives mission
 * progress and each unlocked city's daily bonus, then calls the Save methods. Whether its main try
 * block finishes or throws, it calls ServerDataHandler.instance.LoadNextScene, and
 * isGoogleCloudDataWritten or isGoogleError marks which path ran.
 */
using UnityEngine;
using System;

public partial class GoogleCloudSave : MonoBehaviour
{
    #region Methods

    /// <summary>
    /// The order of steps matters. Local-only values are captured before PlayerPrefs.DeleteAll and
    /// restored right after it. Cloud values are applied next, and then values derived from them
    /// are computed: mission progress, star tallies and daily bonuses. Only then are the Save calls
    /// made and the next scene loaded. Most optional cloud arrays are copied inside their own try,
    /// so a short or malformed array stops only its own copy. The rest of the restore keeps
    /// running. The callers pass a save whose allGameData is set, since the final two reads sit
    /// outside any catch.
    /// </summary>
    public void WriteGoogleCloudDataToLocal(GameData gameData)
    {
        // Global.LoadDailyBonus is called before the timers are copied, so the snapshot below
        // reflects what it leaves in Global.dailyBonusTimer.
        Global.LoadDailyBonus();

        // The timers are copied element by element into a new array of the same length, so the
        // snapshot is a separate array. Its contents are written back slot by slot after the wipe.
        // With an empty timer array, both this loop and the restore loop do nothing.
        string[] dailyBonusTimerTemp = new string[Global.dailyBonusTimer.Length];
        for(int i = 0; i < dailyBonusTimerTemp.Length; i++)
        {
            dailyBonusTimerTemp[i] = Global.dailyBonusTimer[i];
        }

        // These locals capture daily-reward, purchase-count, coin-to-gem converter and party-bus
        // state, plus the raw "DateInitialized" string, before PlayerPrefs is cleared. Apart from
        // the payer type, none of them is later read from gameData, so the device values are the
        // ones that remain after the restore.
        int dayInGameSaveTemp = DailyRewardSystem.userCurrentDayInGame;
        // "DateInitialized" is read straight from PlayerPrefs because DeleteAll removes the key.
        // It is written back with SetString once the wipe is done, as the same string rather than
        // a re-formatted firstLaunchDate.
        string firstLaunchDateSaveTemp = PlayerPrefs.GetString("DateInitialized");
        DateTime firstLaunchDateTemp = DailyRewardSystem.firstLaunchDate;
        bool isRewardClaimedTemp = DailyRewardSystem.isRewardClaimed;
        DateTime lastTimeUserArrivedTemp = DailyRewardSystem.lastTimeUserArrived;
        // typeOfPayer is preserved here and restored after the wipe. The last line of the method
        // then overwrites it again with the cloud's playerType.
        TypeOfPayer typeOfPayerTemp = InAppPurchaseScript.typeOfPayer;
        int N0OfPurchaseTemp = Global.noOfPurchasesDone;
        DateTime converterTimerStaredTimeTemp = CoinToGemConverter.ConverterTimerStaredTime;
        DateTime converterTimerEndTimeTemp = CoinToGemConverter.ConverterTimerEndTime;
        bool isCoolDownPeriodOnTemp = CoinToGemConverter.IsCoolDownPeriodOn;
        bool canClaimConvertedRewardTemp = CoinToGemConverter.CanClaimConvertedReward;
        int partyBusLevelTemp = Global.partyBusLevel;
        int noOfPartyBusRewaredTemp = Global.noOfPartyBusRewared;
        int noOfPartyBusFundedTemp = Global.noOfPartyBusFunded;

        // PlayerPrefs.DeleteAll removes every stored key. Anything not captured in the locals
        // above and not saved again later from gameData is gone from PlayerPrefs. Moving any of
        // the snapshot reads below this line would make them read the cleared store.
        PlayerPrefs.DeleteAll();

        // The party-bus counters come back from the snapshot. None of these three is read from
        // gameData afterwards, so the device's values stay in force.
        Global.partyBusLevel = partyBusLevelTemp;
        Global.noOfPartyBusRewared = noOfPartyBusRewaredTemp;
        Global.noOfPartyBusFunded = noOfPartyBusFundedTemp;

        // The converter's cooldown flags and the timer start and end times are restored from the
        // snapshot. The cloud save has no say over these fields here.
        CoinToGemConverter.IsCoolDownPeriodOn = isCoolDownPeriodOnTemp;
        CoinToGemConverter.CanClaimConvertedReward = canClaimConvertedRewardTemp;
        CoinToGemConverter.ConverterTimerStaredTime = converterTimerStaredTimeTemp;
        CoinToGemConverter.ConverterTimerEndTime = converterTimerEndTimeTemp;
        Global.noOfPurchasesDone = N0OfPurchaseTemp;
        InAppPurchaseScript.typeOfPayer = typeOfPayerTemp;

        // The first-launch date is restored in memory from the DateTime snapshot and in
        // PlayerPrefs from the raw string snapshot. Each form keeps exactly what it held before
        // the wipe.
        DailyRewardSystem.firstLaunchDate = firstLaunchDateTemp;
        PlayerPrefs.SetString("DateInitialized", firstLaunchDateSaveTemp);
        DailyRewardSystem.userCurrentDayInGame = dayInGameSaveTemp;
        DailyRewardSystem.isRewardClaimed = isRewardClaimedTemp;
        DailyRewardSystem.lastTimeUserArrived = lastTimeUserArrivedTemp;



        // Writes each saved timer back into Global.dailyBonusTimer and passes its index to
        // Global.SaveDailyBonus. These are the device's timers. A city's timer is replaced by the
        // cloud's value further down only when that city's computed bonus exceeds its default.
        for (int i = 0; i < dailyBonusTimerTemp.Length; i++)
        {
            Global.dailyBonusTimer[i] = dailyBonusTimerTemp[i];
            Global.SaveDailyBonus(i);
        }

        // These two GooglePlayServices flags are set before any cloud field is read, so they stay
        // set even if the copy below throws.
        GooglePlayServices.userClickNoSave = false;
        GooglePlayServices.isLoadCalled = true;

        // Everything from here to the matching catch is the cloud copy. An exception that no inner
        // try catches jumps straight to the outer catch. That skips all later assignments and Save
        // calls, sets isGoogleError, and still loads the next scene.
        try
        {
            // Coins and gems replace the local totals outright. No merge or comparison with the
            // device's amounts happens here.
            GameManager.TC = gameData.allGameData.coins;
            GameManager.TG = gameData.allGameData.gems;
            Global.isGoogleplayLoggedinOnce = gameData.allGameData.isGoogleplayLoggedinOnce;
            StoreMenuState.isFBPageLiked = gameData.allGameData.isFBLikedOnce;
            FacebookManager.launchedOnce = gameData.allGameData.isFBLoggedinOnce;
            StoreMenuState.isTwitterFollowed = gameData.allGameData.isTwitterFollowed;
            StoreMenuState.twitterFollowedPopShown = gameData.allGameData.twitterFollowedPopShown;

            PlayerExperience.PX = gameData.allGameData.playerExperience;
            PlayerExperience.Target = gameData.allGameData.playerExperienceTarget;
            // A stored level of zero or below is clamped to 1, so PL is at least 1 afterward. For
            // example, a save with playerLevel 0 gives PL 1, and the new-account check below then
            // treats that account as level 1.
            if (gameData.allGameData.playerLevel > 0)
            {
                PlayerExperience.PL = gameData.allGameData.playerLevel;
            }
            else
            {
                PlayerExperience.PL = 1;
            }

            // The demo level opens only for an account that looks brand new (coins 0, gems 0, PX 0
            // and PL 1) whose demo is not completed. For example, those four values with
            // IsDemoLevelCompleted false give OpenDemoLevel true. With 50 coins and the rest
            // unchanged, the result is false.
            if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PX == 0 && PlayerExperience.PL == 1)
            {
                if (!Global.IsDemoLevelCompleted)
                {
                    ServerDataHandler.OpenDemoLevel = true;
                }
                else
                {
                    ServerDataHandler.OpenDemoLevel = false;
                }
            }
            else
            {
                ServerDataHandler.OpenDemoLevel = false;
            }
            // This second check can override the first. While the welcoming onboarding flag is
            // false and the demo is not completed, OpenDemoLevel becomes true even for an account
            // with coins or experience. The flag is read before the cloud value is assigned
            // further down, so the value already in memory decides.
            if (!Global.isWelcomingOnBoardingDone)
            {
                if (!Global.IsDemoLevelCompleted)
                {
                    ServerDataHandler.OpenDemoLevel = true;
                }
                else
                {
                    ServerDataHandler.OpenDemoLevel = false;
                }
            }

            // At player level 3 or above, the offer trigger time is stamped with the current local
            // time as a string. This happens only when the starter-pack timer has not ended and no
            // offer is available. Both PitchSystem flags are read before the cloud's
            // IsStarterPackTimerEnded is applied below, so their in-memory values decide.
            if (PlayerExperience.PL >= 3 && (!PitchSystem.IsStarterPackTimerEnded && (!PitchSystem.IsOfferAvailable)))
            {
                Global.OfferTriggerTime = DateTime.Now.ToString();
            }

            //PITCH CODING
            Global.isAutoCookerUnlockedForPasta = gameData.allGameData.isAutoCookerUnlockedForPasta;
            // Each of these cooker groups copies the enabled, unlocked and purchased flags, then
            // forces a purchased cooker to unlocked. For example, a save with purchased true and
            // unlocked false ends with both true.
            Global.isAutoCookerEnabledForPasta = gameData.allGameData.isAutoCookerEnabledForPasta;
            Global.isAutoCookerPurchased = gameData.allGameData.isAutoCookerPurchased;
            if (gameData.allGameData.isAutoCookerPurchased)
            {
                Global.isAutoCookerUnlockedForPasta = true;
            }

            // Same rule for the Maxicon cooker: a purchased one is marked unlocked whatever its
            // stored unlocked flag says.
            Global.isAutoCookerEnabledForMaxicon = gameData.allGameData.isAutoCookerEnabledForMaxicon;
            Global.isAutoCookerUnlockedForMaxicon = gameData.allGameData.isAutoCookerUnlockedForMaxicon;
            Global.isAutoCookerPurchasedForMaxicon = gameData.allGameData.isAutoCookerPurchasedForMaxicon;
            if (gameData.allGameData.isAutoCookerPurchasedForMaxicon)
            {
                Global.isAutoCookerUnlockedForMaxicon = true;
            }

            // Same purchased-implies-unlocked rule for the Asian cooker.
            Global.isAutoCookerEnabledForAsian = gameData.allGameData.isAutoCookerEnabledForAsian;
            Global.isAutoCookerUnlockedForAsian = gameData.allGameData.isAutoCookerUnlockedForAsian;
            Global.isAutoCookerPurchasedForAsian = gameData.allGameData.isAutoCookerPurchasedForAsian;
            if (gameData.allGameData.isAutoCookerPurchasedForAsian)
            {
                Global.isAutoCookerUnlockedForAsian = true;
            }

            // The BBQ oven flags are copied exactly as stored, with no purchased-implies-unlocked
            // adjustment.
            Global.isAutoOvenEnabledForBBQ = gameData.allGameData.isAutoOvenEnabledForBBQ;
            Global.isAutoOvenPurchasedForBBQ = gameData.allGameData.isAutoOvenPurchasedForBBQ;
            Global.isAutoOvenUnlockedForBBQ = gameData.allGameData.isAutoOvenUnlockedForBBQ;

            if (gameData.allGameData != null)
            {
                // Dessert and special item unlocks are copied one to one. The cloud field
                // cherryTartUnlocked feeds Global.FishAndChipsCherryTratUnlock, so the names on
                // the two sides differ.
                Global.CookiesUnlocked = gameData.allGameData.CookiesUnlocked;
                Global.ChurrosUnlocked = gameData.allGameData.ChurrosUnlocked;
                Global.ChocolateTruffleUnlocked = gameData.allGameData.ChocolateTruffleUnlocked;
                Global.IsSpecialItem_1_Unlocked = gameData.allGameData.IsSpecialItem_1_Unlocked;
                Global.IsSpecialItem_2_Unlocked = gameData.allGameData.IsSpecialItem_2_Unlocked;
                Global.DonutUnlocked = gameData.allGameData.DonutUnlocked;
                Global.BBQKeyLimePieUnlock = gameData.allGameData.BBQKeyLimePieUnlock;
                Global.FishAndChipsCherryTratUnlock = gameData.allGameData.cherryTartUnlocked;
            }

            // Starter-pack and pitch flags are copied from the save.
            PitchSystem.IsStarterPackShown = gameData.allGameData.IsStarterPackShown;
            PitchSystem.IsPurchasedHigherThanStarterPack = gameData.allGameData.IsPurchasedHigherThanStarterPack;
            PitchSystem.PurchasedIAP_ID = gameData.allGameData.PurchasedIAP_ID;
            // CityIDStr is taken only when the save holds a non-null string. Otherwise the current
            // PitchSystem.CityIDStr is left in place.
            if (gameData.allGameData.CityIDStr != null)
            {
                PitchSystem.CityIDStr = gameData.allGameData.CityIDStr;
            }
            PitchSystem.IsPurchasedStarterPack = gameData.allGameData.IsPurchasedStarterPack;
            Global.canShowPitchingSystem = gameData.allGameData.canShowPitchingSystem;
            Global.isPitchingSystemVariableSet = gameData.allGameData.isPitchingSystemVariableSet;
            PitchSystem.IsStarterPackTimerEnded = gameData.allGameData.IsStarterPackTimerEnded;
            PitchSystem.IsStarterPackTimerStarted = gameData.allGameData.IsStarterPackTimerStarted;


            // Per-city unlock state, star totals and last-level popup values are copied by city
            // index. Null city entries are skipped and leave the local values unchanged. Any
            // exception, such as an index past the end of a Global array, silently ends this copy.
            try
            {
                if (gameData.allGameData.city != null)
                {
                    for (int i = 0; i < gameData.allGameData.city.Length; i++)
                    {
                        // The loop stops once the index passes Global.totalCitiesImplemented, so
                        // an index equal to it is still copied. For example, with a value of 5,
                        // indexes 0 through 5 are copied.
                        if (i > Global.totalCitiesImplemented)
                        {
                            break;
                        }
                        if (gameData.allGameData.city[i] != null)
                        {
                            Global.citiesUnlocked[i] = gameData.allGameData.city[i].isUnlocked;
                            Global.allStarLevelsCountPerCity[i] = gameData.allGameData.city[i].allStarLevelsCountPerCity;
                            Global.lastLevelPopUpShowedPerCity[i] = gameData.allGameData.city[i].lastLevelPopUpShowedPerCity;
                        }
                    }
                }
            }
            catch (Exception e) 
            { 

            }


            try
            {
                // Star counts are copied level by level over the length of
                // Global.starsAchievedPerLevel. If the cloud array is shorter, the read past its
                // end throws and the catch swallows it. Levels from that index on keep their
                // current values, and a null cloud array copies nothing.
                for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
                {
                    if (gameData.allGameData.starsInEachLevel != null)
                    {
                        Global.starsAchievedPerLevel[i] = gameData.allGameData.starsInEachLevel[i];
                    }
                }
            }
            catch (Exception e) { }

            try
            {
                // Each city's unlocked-level count comes from city[i].unlockedLevels, looping over
                // the length of Global.latestLevelUnlocked. A cloud city array shorter than that
                // throws inside the try, and the remaining cities keep their values.
                for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
                {
                    if (gameData.allGameData.city != null && gameData.allGameData.city[i] != null)
                    {
                        Global.latestLevelUnlocked[i] = gameData.allGameData.city[i].unlockedLevels;
                    }
                }
            }
            catch (Exception e) 
            {

            }

            // The cloud's welcoming-onboarding flag is applied only here, after the demo-level
            // decision above has already used the earlier value. It can still be forced to true by
            // the achievement restore below.
            Global.isWelcomingOnBoardingDone = gameData.allGameData.isWelcomingOnBoardingDone;





            // Upgrade levels are restored only for cities now marked unlocked, using the
            // citiesUnlocked values just copied from the cloud. Locked cities keep whatever
            // upgrade levels are already in memory.
            for (int n = 0; n < Global.citiesUnlocked.Length; n++)
            {
                // The same cut-off as the city copy applies: indexes up to and including
                // Global.totalCitiesImplemented are visited.
                if (n > Global.totalCitiesImplemented)
                {
                    break;
                }
                if (Global.citiesUnlocked[n])
                {
                    switch (n)
                    {
                        // City 0 writes into one-dimensional level arrays indexed directly by
                        // item. Each loop runs over the local array and checks every cloud index
                        // for length and null first. A short or missing cloud list therefore
                        // leaves the remaining local levels untouched instead of throwing.
                        case 0:
                            for (int i = 0; i < UpgradeManager.productUpgradeLevel.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].products != null && i < gameData.allGameData.city[n].products.Length && gameData.allGameData.city[n].products[i] != null)
                                {
                                    UpgradeManager.productUpgradeLevel[i] = gameData.allGameData.city[n].products[i].level;
                                }
                            }
                            for (int i = 0; i < UpgradeManager.applianceUpgradeLevel.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].appliances != null && i < gameData.allGameData.city[n].appliances.Length && gameData.allGameData.city[n].appliances[i] != null)
                                {
                                    UpgradeManager.applianceUpgradeLevel[i] = gameData.allGameData.city[n].appliances[i].level;
                                }
                            }
                            for (int i = 0; i < UpgradeManager.ingredientUpgradeLevel.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].ingredients != null && i < gameData.allGameData.city[n].ingredients.Length && gameData.allGameData.city[n].ingredients[i] != null)
                                {
                                    UpgradeManager.ingredientUpgradeLevel[i] = gameData.allGameData.city[n].ingredients[i].level;
                                }
                            }
                            // City 0's exterior upgrades live inside exteriorUpgradePerCity[0].
                            // Each entry's upgradeLevel is set from the cloud entry at the same
                            // index.
                            for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[n].interiorUpgrade.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].exteriorUpgrades != null && i < gameData.allGameData.city[n].exteriorUpgrades.Length && gameData.allGameData.city[n].exteriorUpgrades[i] != null)
                                {
                                    UpgradeManager.exteriorUpgradePerCity[n].interiorUpgrade[i].upgradeLevel = gameData.allGameData.city[n].exteriorUpgrades[i].level;
                                }
                            }
                            break;
                        // Cities 1 through 13 share one branch that writes row n minus 1 of
                        // two-dimensional level arrays. City 1 uses row 0 and city 13 uses row 12.
                        // A city index above 13 matches no case and is not restored here.
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                            try
                            {
                                // An item index is applied only when it is below both the array's
                                // second dimension and this city's own upgrade list length. A city
                                // with fewer products than the widest city therefore leaves its
                                // extra columns as they are. If a cloud list ends early, the
                                // surrounding try catches the exception, and the rest of that
                                // city's upgrades keep their current values.
                                for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++)
                                {
                                    if (i < UpgradeManager.productUpgradePerCity[n].productUpgrade.Length && gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].products != null && gameData.allGameData.city[n].products[i] != null)
                                    {
                                        UpgradeManager.newCitiesProductUpgradeLevel[n - 1, i] = gameData.allGameData.city[n].products[i].level;
                                    }
                                }
                                // Appliance levels follow the same row and bound rules as
                                // products, using applianceUpgradePerCity[n] for the per-city
                                // length.
                                for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++)
                                {
                                    if (i < UpgradeManager.applianceUpgradePerCity[n].applianceUpgrade.Length && gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].appliances != null && gameData.allGameData.city[n].appliances[i] != null)
                                    {
                                        UpgradeManager.newCitiesApplianceUpgradeLevel[n - 1, i] = gameData.allGameData.city[n].appliances[i].level;
                                    }
                                }
                                // Ingredient levels follow the same pattern, bounded by
                                // ingredientUpgardePerCity[n].ingredientUpgrade.Length.
                                for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++)
                                {
                                    if (i < UpgradeManager.ingredientUpgardePerCity[n].ingredientUpgrade.Length && gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].ingredients != null && gameData.allGameData.city[n].ingredients[i] != null)
                                    {
                                        UpgradeManager.newCitiesIngredientUpgradeLevel[n - 1, i] = gameData.allGameData.city[n].ingredients[i].level;
                                    }
                                }
                                // Exterior upgrades for these cities are written into
                                // exteriorUpgradePerCity[n], one level per entry, like city 0.
                                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[n].interiorUpgrade.Length; i++)
                                {
                                    if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].exteriorUpgrades != null && gameData.allGameData.city[n].exteriorUpgrades[i] != null)
                                    {
                                        UpgradeManager.exteriorUpgradePerCity[n].interiorUpgrade[i].upgradeLevel = gameData.allGameData.city[n].exteriorUpgrades[i].level;
                                    }
                                }
                            }
                            catch (Exception e) { }
                            break;
                    }
                }
            }
            // Onboarding progress flags, first-order flags and the waffle served count are copied
            // straight from the save with no adjustment.
            Global.isBurnedPastaOnBoardingDone = gameData.allGameData.isBurnedPastaOnBoardingDone;
            Global.isCheeseCakeOnBoardingDone = gameData.allGameData.isCheeseCakeOnBoardingDone;
            Global.isRanOutOfCheeseOnBoardingDone = gameData.allGameData.isRanOutOfCheeseOnBoardingDone;
            Global.isRanOutOfBruschettaOnBoardingDone = gameData.allGameData.isRanOutOfBruschettaOnBoardingDone;
            Global.isBruschettaOnBoardingDone = gameData.allGameData.isBruschettaOnBoardingDone;
            Global.isCollectAllCoinsOnBoardingDone = gameData.allGameData.isCollectAllCoinsOnBoardingDone;
            Global.pizzaFirstOrder = gameData.allGameData.pizzaFirstOrder;
            Global.pizzaUnlockCheese = gameData.allGameData.pizzaUnlockCheese;
            Global.showOnBoardingForMissions = gameData.allGameData.showOnBoardingForMissions;
            Global.totalNoOfWaffleServed = gameData.allGameData.totalNoOfWaffleServed;
            Global.isBakerFirstOrderOnBoardingDone = gameData.allGameData.isBakerFirstOrderOnBoardingDone;
            Global.isBakerGlazeButterCakeOnBoardingDone = gameData.allGameData.isBakerGlazeButterCakeOnBoardingDone;
            Global.IsMeringueForGarnishingOnBoardingDone = gameData.allGameData.IsMeringueForGarnishingOnBoardingDone;
            Global.IsGlazeUnlockingOnBoardingDone = gameData.allGameData.IsGlazeUnlockingOnBoardingDone;

            // Most names match across the two sides, but noodlesUnlocked from the save is stored
            // in Global.SoyGravy.
            Global.DumplingUnlocked = gameData.allGameData.dumplingUnlocked;
            Global.FishUnlocked = gameData.allGameData.fishUnlocked;
            Global.SteakUnlocked = gameData.allGameData.steakUnlocked;
            Global.SoyGravy = gameData.allGameData.noodlesUnlocked;
            Global.AsianPuddingUnlocked = gameData.allGameData.asianPuddingUnlocked;


            // Auto-cooker flags for these later groups are copied as stored. Unlike the pasta,
            // Maxicon and Asian groups above, a purchased cooker is not forced to unlocked here.
            Global.isAutoCookerEnabledForBreakfast = gameData.allGameData.isAutoCookerEnabledForBreakfast;
            Global.isAutoCookerPurchasedForBreakFast = gameData.allGameData.isAutoCookerPurchasedForBreakFast;
            Global.isAutoCookerUnlockedForBreakFast = gameData.allGameData.isAutoCookerUnlockedForBreakFast;

            Global.isAutoCookerEnabledForIceCream = gameData.allGameData.isAutoCookerEnabledForIceCream;
            Global.isAutoCookerPurchasedForIceCream = gameData.allGameData.isAutoCookerPurchasedForIceCream;
            Global.isAutoCookerUnlockedForIceCream = gameData.allGameData.isAutoCookerUnlockedForIceCream;

            Global.isAutoCookerPurchasedForAlpine = gameData.allGameData.isAutoCookerPurchasedForAlpine;
            Global.isAutoCookerEnabledForAlpine = gameData.allGameData.isAutoCookerEnabledForAlpine;
            Global.isAutoCookerPurchasedForAlpine = gameData.allGameData.isAutoCookerPurchasedForAlpine;

            Global.isAutoCookerEnabledForBubbleTea = gameData.allGameData.isAutoCookerEnabledForBubbleTea;
            Global.isAutoCookerPurchasedForBubbleTea = gameData.allGameData.isAutoCookerPurchasedForBubbleTea;
            Global.isAutoCookerUnlockedForBubbleTea = gameData.allGameData.isAutoCookerUnlockedForBubbleTea;

            Global.isAutoCookerEnabledForTapas = gameData.allGameData.isAutoCookerEnabledForTapas;
            Global.isAutoCookerPurchasedForTapas = gameData.allGameData.isAutoCookerPurchasedForTapas;
            Global.isAutoCookerUnlockedForTapas = gameData.allGameData.isAutoCookerUnlockedForTapas;


            Global.BreakfastDanishPastryUnlock = gameData.allGameData.BreakfastDanishPastryUnlock;
            Global.PancakeUnlocked = gameData.allGameData.PancakeUnlocked;
            Global.BaconUnlocked = gameData.allGameData.BaconUnlocked;
            Global.SausageUnlocked = gameData.allGameData.SausageUnlocked;
            Global.BakedBeanUnlocked = gameData.allGameData.BakedBeanUnlocked;


            // This cloud value can still be overridden further down: if city 1 is unlocked,
            // IsCityUnlockOnBoardingDone is forced to true.
            Global.IsCityUnlockOnBoardingDone = gameData.allGameData.IsCityUnlockOnboardingDone;


            Global.CupCakeUnlocked = gameData.allGameData.CupCakeUnlocked;
            Global.VanilaMilkShakeUnlock = gameData.allGameData.VanilaMilkShakeUnlock;
            Global.ChocolateMilkShakeUnlock = gameData.allGameData.ChocolateMilkShakeUnlock;
            Global.StrawberryUnlock = gameData.allGameData.StrawberryUnlock;
            Global.BlackberryUnlock = gameData.allGameData.BlackberryUnlock;
            Global.IceCreanUnlock = gameData.allGameData.IceCreanUnlock;
            Global.WaffleDomePlateUnlocked = gameData.allGameData.WaffleDomePlateUnlocked;

            Global.WaffleMapleSyrupUnlock = gameData.allGameData.WaffleMapleSyrupUnlock;
            Global.WaffleStrawberrySyrupUnlock = gameData.allGameData.WaffleStrawberrySyrupUnlock;
            Global.WaffleBlueBerrySyrupUnlock = gameData.allGameData.WaffleBlueBerrySyrupUnlock;

            // The four per-level onboarding flags are copied one to one, each keeping its own
            // level number.
            Global.isLevel_1_OnboardingInWaffleStreetDone = gameData.allGameData.isLevel_1_OnboardingInWaffleStreetDone;
            Global.isLevel_5_OnboardingInWaffleStreetDone = gameData.allGameData.isLevel_5_OnboardingInWaffleStreetDone;
            Global.isLevel_15_OnboardingInWaffleStreetDone = gameData.allGameData.isLevel_15_OnboardingInWaffleStreetDone;
            Global.isLevel_25_OnboardingInWaffleStreetDone = gameData.allGameData.isLevel_25_OnboardingInWaffleStreetDone;


            // CakePopUnlocked is the cloud-side name for Global.CakePopUnlock. The rest of this
            // group uses matching names.
            Global.CakePopUnlock = gameData.allGameData.CakePopUnlocked;
            Global.SpearmintSmoothieUnlock = gameData.allGameData.SpearmintSmoothieUnlock;
            Global.ToffeePopcornUnlock = gameData.allGameData.ToffeePopcornUnlock;
            Global.CaramalIcecreamUnlock = gameData.allGameData.CaramalIcecreamUnlock;
            Global.WaferCigarUnlock = gameData.allGameData.WaferCigarUnlock;
            Global.RoseSmoothieUnlock = gameData.allGameData.RoseSmoothieUnlock;
            Global.MatchaIcecreamUnlock = gameData.allGameData.MatchaIcecreamUnlock;
            Global.ChocolateCandyUnlock = gameData.allGameData.ChocolateCandyUnlock;
            Global.CrystalizedFlowerUnlock = gameData.allGameData.CrystalizedFlowerUnlock;
            Global.ForestBerrySmoothieUnlock = gameData.allGameData.ForestBerrySmoothieUnlock;

            // Three items whose cloud and local names differ: FortuneCookiesUnlocked,
            // blackForestCakeUnlocked and isTresLechesCakeUnlocked.
            Global.BubbleTeaFortuneCookiesUnlock = gameData.allGameData.FortuneCookiesUnlocked;
            Global.AlpineBlackForestCakeUnlocked = gameData.allGameData.blackForestCakeUnlocked;
            Global.IsTapasTresLechesCakeUnlock = gameData.allGameData.isTresLechesCakeUnlocked;

            Global.IsLevel1_IceCreamStreetOnboardinDone = gameData.allGameData.IsLevel1_IceCreamStreetOnboardinDone;
            Global.IsIceCreamStreetFridgeOnboardingDone = gameData.allGameData.IsIceCreamStreetFridgeOnboardingDone;

            Global.Islevel_18_BubbleteaOnboardingDone = gameData.allGameData.Islevel_18_BubbleteaOnboardingDone;
            Global.Islevel_1_BubbleteaOnboardingDone = gameData.allGameData.Islevel_1_BubbleteaOnboardingDone;
            Global.BubbleteaunlockonboardingDone = gameData.allGameData.BubbleteaunlockonboardingDone;

            Global.Islevel_1_FishAndOnboardingDone = gameData.allGameData.Islevel_1_FishAndOnboardingDone;

            // Missions are restored only for unlocked cities. Each city index maps to its own
            // missionSet and missIDs pair, so city 0 uses set 1 and city 13 uses set 14. The loop
            // over each set is bounded by its IDs array.
            for (int n = 0; n < Global.citiesUnlocked.Length; n++)
            {
                if (n > Global.totalCitiesImplemented)
                {
                    break;
                }
                if (Global.citiesUnlocked[n])
                {
                    switch (n)
                    {
                        case 0:
                            // If the cloud marks a mission unlocked or claimed, its
                            // currentProgress is set to its targetProgress. For example, a claimed
                            // mission with target 50 ends with currentProgress 50, and one that is
                            // neither keeps its local progress. City 0 also checks the cloud list
                            // length and skips indexes past its end.
                            for (int i = 0; i < MissionSystemManager.missIDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && i < gameData.allGameData.city[n].cityMissions.Length && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet1[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet1[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet1[i].isUnlocked) || (MissionSystemManager.missionSet1[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet1[i].currentProgress = MissionSystemManager.missionSet1[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        // City 1 applies the same unlock, claim and progress rule to missionSet2,
                        // looping over miss2IDs.
                        case 1:
                            for (int i = 0; i < MissionSystemManager.miss2IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet2[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet2[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet2[i].isUnlocked) || (MissionSystemManager.missionSet2[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet2[i].currentProgress = MissionSystemManager.missionSet2[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 2:
                            for (int i = 0; i < MissionSystemManager.miss3IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet3[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet3[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet3[i].isUnlocked) || (MissionSystemManager.missionSet3[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet3[i].currentProgress = MissionSystemManager.missionSet3[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 3:
                            for (int i = 0; i < MissionSystemManager.miss4IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet4[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet4[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet4[i].isUnlocked) || (MissionSystemManager.missionSet4[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet4[i].currentProgress = MissionSystemManager.missionSet4[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 4:
                            for (int i = 0; i < MissionSystemManager.miss5IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet5[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet5[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet5[i].isUnlocked) || (MissionSystemManager.missionSet5[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet5[i].currentProgress = MissionSystemManager.missionSet5[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 5:
                            for (int i = 0; i < MissionSystemManager.miss6IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet6[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet6[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet6[i].isUnlocked) || (MissionSystemManager.missionSet6[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet6[i].currentProgress = MissionSystemManager.missionSet6[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 6:
                            for (int i = 0; i < MissionSystemManager.miss7IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet7[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet7[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet7[i].isUnlocked) || (MissionSystemManager.missionSet7[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet7[i].currentProgress = MissionSystemManager.missionSet7[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        // City 7's mission copy is wrapped in its own try. An exception while
                        // reading it is swallowed, and the loop moves on to the next city.
                        case 7:
                            try
                            {
                                for (int i = 0; i < MissionSystemManager.miss8IDs.Length; i++)
                                {
                                    if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                    {
                                        MissionSystemManager.missionSet8[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                        MissionSystemManager.missionSet8[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                        if ((MissionSystemManager.missionSet8[i].isUnlocked) || (MissionSystemManager.missionSet8[i].isClaimed))
                                        {
                                            MissionSystemManager.missionSet8[i].currentProgress = MissionSystemManager.missionSet8[i].targetProgress;
                                        }
                                    }
                                }
                            }
                            catch (Exception e) { }
                            break;
                        case 8:
                            for (int i = 0; i < MissionSystemManager.miss9IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet9[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet9[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet9[i].isUnlocked) || (MissionSystemManager.missionSet9[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet9[i].currentProgress = MissionSystemManager.missionSet9[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 9:
                            for (int i = 0; i < MissionSystemManager.miss10IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet10[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet10[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet10[i].isUnlocked) || (MissionSystemManager.missionSet10[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet10[i].currentProgress = MissionSystemManager.missionSet10[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 10:
                            for (int i = 0; i < MissionSystemManager.miss11IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet11[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet11[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet11[i].isUnlocked) || (MissionSystemManager.missionSet11[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet11[i].currentProgress = MissionSystemManager.missionSet11[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 11:
                            for (int i = 0; i < MissionSystemManager.miss12IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet12[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet12[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet12[i].isUnlocked) || (MissionSystemManager.missionSet12[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet12[i].currentProgress = MissionSystemManager.missionSet12[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 12:
                            for (int i = 0; i < MissionSystemManager.miss13IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet13[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet13[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet13[i].isUnlocked) || (MissionSystemManager.missionSet13[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet13[i].currentProgress = MissionSystemManager.missionSet13[i].targetProgress;
                                    }
                                }
                            }
                            break;
                        case 13:
                            for (int i = 0; i < MissionSystemManager.miss14IDs.Length; i++)
                            {
                                if (gameData.allGameData.city != null && gameData.allGameData.city[n] != null && gameData.allGameData.city[n].cityMissions != null && gameData.allGameData.city[n].cityMissions[i] != null)
                                {
                                    MissionSystemManager.missionSet14[i].isUnlocked = gameData.allGameData.city[n].cityMissions[i].isUnlocked;
                                    MissionSystemManager.missionSet14[i].isClaimed = gameData.allGameData.city[n].cityMissions[i].isClaimed;
                                    if ((MissionSystemManager.missionSet14[i].isUnlocked) || (MissionSystemManager.missionSet14[i].isClaimed))
                                    {
                                        MissionSystemManager.missionSet14[i].currentProgress = MissionSystemManager.missionSet14[i].targetProgress;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // SaveMissions runs once, after the missions of every unlocked city reached by the
            // loop have been applied.
            SaveMissions();

            // For each unlocked city, the star values of its levels are tallied from
            // starsAchievedPerLevel, which was filled from the cloud above. The city's block
            // starts at i times totalLevelsPerCity[i] and spans totalLevelsPerCity[i] entries. For
            // example, with 30 levels, city 2 reads indexes 60 to 89.
            for (int i = 0; i < Global.citiesUnlocked.Length; i++)
            {
                if (Global.citiesUnlocked[i])
                {
                    int starValue = i * Global.totalLevelsPerCity[i];
                    int threeStarCount = 0, twoStarCount = 0, oneStarCount = 0, zeroStarCount = 0;
                    int completedStarCount = 0;

                    for (int j = starValue; j < starValue + Global.totalLevelsPerCity[i]; j++)
                    {
                        // A level with 1, 2 or 3 stars counts toward completedStarCount. A 0 adds
                        // only to zeroStarCount, and any other value matches no case and is
                        // counted nowhere.
                        switch (Global.starsAchievedPerLevel[j])
                        {
                            case 3:
                                threeStarCount += 1;
                                completedStarCount += 1;
                                break;
                            case 2:
                                twoStarCount += 1;
                                completedStarCount += 1;
                                break;
                            case 1:
                                oneStarCount += 1;
                                completedStarCount += 1;
                                break;
                            case 0:
                                zeroStarCount += 1;
                                break;
                        }
                    }

                    // The number of levels with at least one star is passed to
                    // CustSupport.UnlockItemsAccordingToLevelProgressionPerCity for this city.
                    CustSupport.UnlockItemsAccordingToLevelProgressionPerCity(i, completedStarCount);

                    // The daily bonus is the city's default plus a per-tier amount for every level
                    // at that star tier; column 0 of the table is not read. For example, take a
                    // default of 100, tier amounts of 5, 10 and 20, and 2 one-star, 1 two-star and
                    // 3 three-star levels. That gives 100 + 10 + 10 + 60 = 180.
                    Global.dailyBonusAmount[i] = CitySelectionState.defaultDailyBonusAmount[i]
                        + (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 1] * oneStarCount)
                        + (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 2] * twoStarCount)
                        + (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 3] * threeStarCount);

                    // The cloud's timer for a city replaces the restored device timer only when
                    // the bonus exceeds the default. A city at exactly its default keeps its
                    // device timer. Null or empty cloud timer strings are skipped, and each
                    // replaced slot is passed to SaveDailyBonus.
                    if (Global.dailyBonusAmount[i] > CitySelectionState.defaultDailyBonusAmount[i])
                    {
                        try
                        {
                            if (gameData.allGameData.dailyBonusTimer != null && gameData.allGameData.dailyBonusTimer[i] != null && !String.IsNullOrEmpty(gameData.allGameData.dailyBonusTimer[i]))
                            {
                                Global.dailyBonusTimer[i] = gameData.allGameData.dailyBonusTimer[i];
                                Global.SaveDailyBonus(i);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
            }

            // Upgrade, city, star and level data are saved here, after the upgrade loop and the
            // star tally have used them.
            UpgradeManager.SaveUpgradeLevel();
            UpgradeManager.SaveObject();
            //Save City Unlock
            Global.SaveCityDetails();
            Global.SaveStarsAchievedPerLevel();
            Global.SaveCurrentLevelOfCities();

            try
            {
                // Achievements are restored by index over the local customAchievements array,
                // reading the cloud entry at the same index. A null cloud list or entry skips the
                // copy for that index.
                for (int i = 0; i < CustomAchievementsManager.customAchievements.Length; i++)
                {
                    if (gameData.allGameData.saveCityAchievements != null && gameData.allGameData.saveCityAchievements[i] != null)
                    {
                        CustomAchievementsManager.customAchievements[i].isUnlocked = gameData.allGameData.saveCityAchievements[i].isUnlocked;
                        CustomAchievementsManager.customAchievements[i].isClaimed = gameData.allGameData.saveCityAchievements[i].isClaimed;

                        // An achievement that the cloud marks unlocked also sets both the
                        // lets-start-cooking and welcoming onboarding flags. A save with any
                        // unlocked achievement therefore ends with both flags true, even if the
                        // save's own welcoming flag was false.
                        if (!Global.isLetsStartCookingOnBoardingDone || !Global.isWelcomingOnBoardingDone)
                        {
                            if (CustomAchievementsManager.customAchievements[i].isUnlocked)
                            {
                                Global.isLetsStartCookingOnBoardingDone = true;
                                Global.isWelcomingOnBoardingDone = true;
                            }
                        }
                    }

                    // This progress fill also runs for local achievements with no cloud entry. Any
                    // that is already unlocked or claimed has currentProgress set to
                    // targetProgress. SaveAchievements sits inside the same try, so an exception
                    // in the loop skips it.
                    if ((CustomAchievementsManager.customAchievements[i].isUnlocked) || (CustomAchievementsManager.customAchievements[i].isClaimed))
                    {
                        CustomAchievementsManager.customAchievements[i].currentProgress = CustomAchievementsManager.customAchievements[i].targetProgress;
                    }
                }
                SaveAchievements();
            }
            catch (Exception e) { }
            //CHALLENGE MODE
            try
            {
                // Challenge star counts are copied over the length of the local array. A shorter
                // cloud array stops the copy at its end through the swallowed exception.
                if (gameData.allGameData.starsAchievedPerChallangeLevel != null)
                {
                    for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
                    {
                        Global.starsAchievedPerChallangeLevel[i] = gameData.allGameData.starsAchievedPerChallangeLevel[i];
                    }
                }
            }
            catch (Exception e) { }

            // While the challenge session has not expired, the unlock and enabled flags come from
            // the save.
            if (!SessionHandler.isChallengeExpired)
            {
                try
                {
                    if (gameData.allGameData.isChallangeUnlocked != null)
                    {
                        for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
                        {
                            Global.isChallangeUnlocked[i] = gameData.allGameData.isChallangeUnlocked[i];
                        }
                    }
                }
                catch (Exception e) { }

                try
                {
                    if (gameData.allGameData.isChallengeEnabled != null)
                    {
                        for (int i = 0; i < Global.isChallengeEnabled.Length; i++)
                        {
                            Global.isChallengeEnabled[i] = gameData.allGameData.isChallengeEnabled[i];
                        }
                    }
                }
                catch (Exception e) { }
            }
            else
            {
                // When the challenge has expired, both flag sets are cleared to false, in Global
                // and also in the passed gameData object itself. The caller's object therefore
                // carries the reset too. The clearing for each set happens only when that cloud
                // array is non-null.
                try
                {
                    if (gameData.allGameData.isChallangeUnlocked != null)
                    {
                        for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
                        {
                            Global.isChallangeUnlocked[i] = false;
                            gameData.allGameData.isChallangeUnlocked[i] = false;
                        }
                    }
                }
                catch (Exception e) { }

                try
                {
                    if (gameData.allGameData.isChallengeEnabled != null)
                    {
                        for (int i = 0; i < Global.isChallengeEnabled.Length; i++)
                        {
                            Global.isChallengeEnabled[i] = false;
                            gameData.allGameData.isChallengeEnabled[i] = false;
                        }
                    }
                }
                catch (Exception e) { }
            }


            try
            {
                // Completion, reward-claimed, latest-level and timer-end arrays for challenges are
                // copied whether or not the challenge has expired. Each has its own try and the
                // same stop-at-the-shorter-array behavior.
                if (gameData.allGameData.isChallangeCompleted != null)
                {
                    for (int i = 0; i < Global.isChallangeCompleted.Length; i++)
                    {
                        Global.isChallangeCompleted[i] = gameData.allGameData.isChallangeCompleted[i];
                    }
                }
            }
            catch (Exception e) { }

            try
            {
                if (gameData.allGameData.isChallangeRewardClaimed != null)
                {
                    for (int i = 0; i < Global.isChallangeRewardClaimed.Length; i++)
                    {
                        Global.isChallangeRewardClaimed[i] = gameData.allGameData.isChallangeRewardClaimed[i];
                    }
                }
            }
            catch (Exception e) { }

            try
            {
                if (gameData.allGameData.latestChallangeLevelUnlocked != null)
                {
                    for (int i = 0; i < Global.latestChallangeLevelUnlocked.Length; i++)
                    {
                        Global.latestChallangeLevelUnlocked[i] = gameData.allGameData.latestChallangeLevelUnlocked[i];
                    }
                }
            }
            catch (Exception e) { }

            try
            {
                if (gameData.allGameData.isChallangedtimerEnd != null)
                {
                    for (int i = 0; i < Global.isChallangedtimerEnd.Length; i++)
                    {
                        Global.isChallangedtimerEnd[i] = gameData.allGameData.isChallangedtimerEnd[i];
                    }
                }
            }
            catch (Exception e) { }


            // An unlocked city 1 marks the city-unlock onboarding as done, overriding the cloud
            // flag copied earlier.
            if (Global.citiesUnlocked[1])
            {
                Global.IsCityUnlockOnBoardingDone = true;
            }


            // The first-time challenge flag and, below, the round-robin index are taken as stored,
            // with no range check here.
            Global.ChallengeFirstTime = gameData.allGameData.challengeFirstTime;

            // Finds the first city whose challenge is enabled or unlocked; -1 means none was
            // found. The search runs only when the cloud's isChallengeEnabled is non-null, but it
            // reads the Global arrays just filled. For example, enabled flags false, true, true
            // give index 1.
            int isChallangeEnabledIndex = -1;
            if (gameData.allGameData.isChallengeEnabled != null)
            {
                for (int i = 0; i < Global.isChallengeEnabled.Length; i++)
                {
                    if (Global.isChallengeEnabled[i] || Global.isChallangeUnlocked[i])
                    {
                        isChallangeEnabledIndex = i;
                        break;
                    }
                }
            }

            // An index beyond totalCitiesImplementedForChallengeMode is discarded, while one equal
            // to it is kept. For example, with a limit of 3, a first match at 4 becomes -1, and
            // cityIDForEnableChallenge is left unchanged.
            if (isChallangeEnabledIndex > Global.totalCitiesImplementedForChallengeMode)
            {
                isChallangeEnabledIndex = -1;
            }

            if (isChallangeEnabledIndex != -1)
            {
                // The chosen city is stored as both the current and the previous challenge city,
                // so the two match right after a restore.
                Global.cityIDForEnableChallenge = isChallangeEnabledIndex;
                Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
            }


            Global.RoundRobinIndexForChallenge = gameData.allGameData.roundRobinIndexForChallenge;

            //ENSURE THAT THE EXTERIOR IS DISPLAYED AFTER THE EXTERIOR UPGRADE ONBOARDING
            if (Global.isExteriorUpgradeOnBoardingDone && UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel == 0)
            {
                // When the exterior-upgrade onboarding is done but city 0's first exterior upgrade
                // is still at level 0, the level is raised to 1 regardless of funds. Its first gem
                // cost is then deducted only if TG covers it. For example, with a cost of 10 and
                // 25 gems, TG becomes 15. With 5 gems, the level still becomes 1 and TG stays 5.
                UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel = 1;
                if (GameManager.TG >= UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0])
                {
                    GameManager.TG -= UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0];
                    // The sink fields are filled before SendAnalyticsEvent is called. gcSunk and
                    // gcSunkDouble are zero, the pc fields carry the gem cost, and the item's
                    // current level is reported as 0.
                    Global.sinkType = "exterior_upgrade";
                    Global.gcSunk = "0";
                    Global.pcSunk = UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0].ToString();
                    Global.gcSunkDouble = 0;
                    Global.pcSunkDouble = UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0];
                    Global.upgradeName = "L1_ExteriorUpgrade_Speakers";
                    Global.itemCurrentUpgradeLevel = 0;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
                }
            }

            // A local true for isRewardGivenForDataLoss is kept. Only a false local value is
            // replaced with the cloud's, so a restore never turns this flag from true back to
            // false.
            if (!Global.isRewardGivenForDataLoss)
            {
                Global.isRewardGivenForDataLoss = gameData.allGameData.isRewardGivenForDataLoss;
            }
            //CHALLENGE MODE

            Global.SaveDate();
            // Date, time and challenge state are saved after the wipe. SaveCityDetails runs a
            // second time here, after the challenge flags and the city-1 onboarding override have
            // been applied.
            Global.SaveTime();
            Global.SaveMonth();
            Global.SaveYear();
            Global.SaveChallangeTimer();
            Global.SaveChallengeCityDetails();
            Global.SaveCityDetails();
            Global.SaveChallangeStarsAchievedPerLevel();
            // The written flag is set only after the save calls above return, just before the
            // scene loads. The catch path sets isGoogleError instead and loads the same next
            // scene.
            isGoogleCloudDataWritten = true;
            ServerDataHandler.instance.LoadNextScene();
        }
        catch (Exception e)
        {
            isGoogleError = true;
            ServerDataHandler.instance.LoadNextScene();
        }

        // These two assignments come after the try/catch and run on both paths. The cloud's
        // playerType replaces the typeOfPayer restored from the snapshot, and the event offer
        // counter is taken from the save.
        InAppPurchaseScript.typeOfPayer = gameData.allGameData.playerType;
        ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent = gameData.allGameData.offerBuyCounterDuringChineseEvent;
    }

    #endregion


}
