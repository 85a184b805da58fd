/*
 * Applies a cloud save snapshot (PBGameData) to the game's static state and then writes that state
 * back to local storage. WriteCloudPBGameDataToLocal does most of the work: it copies or merges
 * each saved field into Global, PitchSystem, PlayerExperience and other static holders, derives
 * the demo-level and per-city daily bonus values, persists everything through the Global.Save*
 * helpers and PlayerPrefs, and finally refreshes the active menu. The mission and achievement
 * helpers write in-memory progress to PlayerPrefs under indexed keys. ShowSuccess runs after a
 * sync and either reloads the current scene or moves to city selection.
 */
using UnityEngine;
using System;


public partial class GoogleCloudSave : MonoBehaviour {
    /// <summary>
    /// Overwrites local progress with the cloud snapshot in a fixed order, since later steps read
    /// values set by earlier ones: stars are merged before daily bonuses are computed from them,
    /// and challenge arrays are copied before the challenge city is picked from them. Most of the
    /// body is in one try; if anything throws, every later assignment in that block is skipped and
    /// ServerDataHandler.instance.LoadNextScene runs instead. Several array copies have their own
    /// empty catch, so a failure there skips only the rest of that one array.
    /// </summary>
    public void WriteCloudPBGameDataToLocal(PBGameData allGameData)
    {
        // This is cleared before the try, so it is reset even when applying the snapshot fails.
        GooglePlayServices.userClickNoSave = false;
        try
        {
            // TC, TG, PX and Target are copied from the snapshot as they are, with no merge
            // against local values.
            GameManager.TC = allGameData.coins;
            GameManager.TG = allGameData.gems;
            PlayerExperience.PX = allGameData.playerExperience;
			PlayerExperience.Target = allGameData.playerExperienceTarget;
            // A stored level of 0 or below becomes 1, so PL is at least 1 from here on; the
            // fresh-player check below depends on that.
            if(allGameData.playerLevel > 0){
				PlayerExperience.PL = allGameData.playerLevel;
			} else {
				PlayerExperience.PL = 1;
			}
            // The player counts as fresh only when TC, TG and PX are all 0 and PL is 1. A fresh
            // player who has not finished the demo gets OpenDemoLevel true; every other case gets
            // false.
            if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PX == 0 && PlayerExperience.PL == 1 )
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
            

            // This runs after the fresh-player check and can override it. While the welcoming
            // onboarding is not done, OpenDemoLevel follows only the demo-completed flag, so a
            // player with coins who skipped onboarding and never finished the demo still gets the
            // demo level.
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


            // IsStarterPackTimerEnded and IsOfferAvailable are read here before the snapshot's own
            // values are copied below, so this test uses the local values from before the sync.
            // When it passes, the current local time is stored as a string.
            if (PlayerExperience.PL >= 3 && 
                (PitchSystem.IsStarterPackTimerEnded == false) && 
                (PitchSystem.IsOfferAvailable == false))
            {

                Global.OfferTriggerTime = System.DateTime.Now.ToString();
            }
            // At level 7 or above this onboarding is marked done whatever the snapshot says.
            if (PlayerExperience.PL >= 7)
            {
                Global.isCruiseRoyaleOnBoardingDone = true;
            }

            // The auto-cooker and auto-oven flags for each cuisine are copied one to one from the
            // snapshot, replacing the local values.
            Global.isAutoCookerUnlockedForPasta = allGameData.isAutoCookerUnlockedForPasta;
            Global.isAutoCookerEnabledForPasta = allGameData.isAutoCookerEnabledForPasta;
            Global.isAutoCookerPurchased = allGameData.isAutoCookerPurchased;

            Global.isAutoCookerEnabledForMaxicon = allGameData.isAutoCookerEnabledForMaxicon;
            Global.isAutoCookerUnlockedForMaxicon = allGameData.isAutoCookerUnlockedForMaxicon;
            Global.isAutoCookerPurchasedForMaxicon = allGameData.isAutoCookerPurchasedForMaxicon;

            Global.isAutoOvenEnabledForBBQ = allGameData.isAutoOvenEnabledForBBQ;
            Global.isAutoOvenPurchasedForBBQ = allGameData.isAutoOvenPurchasedForBBQ;
            Global.isAutoOvenUnlockedForBBQ = allGameData.isAutoOvenUnlockedForBBQ;

            Global.isAutoCookerEnabledForAsian = allGameData.isAutoCookerEnabledForAsian;
            Global.isAutoCookerUnlockedForAsian = allGameData.isAutoCookerUnlockedForAsian;
            Global.isAutoCookerPurchasedForAsian = allGameData.isAutoCookerPurchasedForAsian;
            Global.isAutoCookerEnabledForBreakfast = allGameData.isAutoCookerEnabledForBreakfast;
            Global.isAutoCookerPurchasedForBreakFast = allGameData.isAutoCookerPurchasedForBreakFast;
            Global.isAutoCookerUnlockedForBreakFast = allGameData.isAutoCookerUnlockedForBreakFast;
            Global.isAutoCookerEnabledForIceCream = allGameData.isAutoCookerEnabledForIceCream;
            Global.isAutoCookerPurchasedForIceCream = allGameData.isAutoCookerPurchasedForIceCream;
            Global.isAutoCookerUnlockedForIceCream = allGameData.isAutoCookerUnlockedForIceCream;
            Global.isAutoCookerEnabledForBubbleTea = allGameData.isAutoCookerEnabledForBubbleTea;
            Global.isAutoCookerPurchasedForBubbleTea = allGameData.isAutoCookerPurchasedForBubbleTea;
            Global.isAutoCookerUnlockedForBubbleTea = allGameData.isAutoCookerUnlockedForBubbleTea;

            // This flag is only raised from the snapshot. Once it is true locally, a false in the
            // cloud data does not clear it.
            if (!Miveria.PBManager.IsMigrationDoneEventCalled)
            {
               
                    Miveria.PBManager.IsMigrationDoneEventCalled = allGameData.isDataMigrationDone;
                
            }
            // Unlike the flag above, this one is overwritten from the snapshot every time.
            Global.isiOSMigrationDone = allGameData.isIOSDataMigrationDone;

			if(allGameData != null)
			{
	            Global.CookiesUnlocked = allGameData.CookiesUnlocked;
				Global.CupCakeUnlocked = allGameData.CupCakeUnlocked;
				Global.FishAndChipsCherryTratUnlock = allGameData.cherryTartUnlocked;
				Global.CakePopUnlock = allGameData.CakePopUnlocked;
				Global.BubbleTeaFortuneCookiesUnlock = allGameData.FortuneCookiesUnlocked;
			}

            // The pitching system and starter-pack fields are replaced with the snapshot values.
            // IsStarterPackTimerEnded now takes the cloud value, after the offer check above has
            // already used the local one.
            Global.canShowPitchingSystem = allGameData.canShowPitchingSystem;
            Global.isPitchingSystemVariableSet = allGameData.isPitchingSystemVariableSet;            

            PitchSystem.IsStarterPackShown = allGameData.IsStarterPackShown;
            PitchSystem.IsPurchasedHigherThanStarterPack = allGameData.IsPurchasedHigherThanStarterPack;
            PitchSystem.PurchasedIAP_ID = allGameData.PurchasedIAP_ID;
            PitchSystem.IsPurchasedStarterPack = allGameData.IsPurchasedStarterPack;
            PitchSystem.CityIDStr = allGameData.CityIDStr;
            PitchSystem.IsStarterPackTimerEnded = allGameData.IsStarterPackTimerEnded;

            PitchSystem.IsStarterPackTimerStarted = allGameData.IsStarterPackTimerStarted;

            try
            {

            // Stars are merged per level by keeping the higher of the local and cloud counts, so a
            // sync never lowers a level's stars. For example, local 2 and cloud 1 stays 2, and
            // local 1 and cloud 3 becomes 3. The loop runs over the local array's length; if the
            // cloud array is shorter, the out-of-range exception is caught here and the levels
            // already merged are kept.
            for (int gl = 0; gl < Global.starsAchievedPerLevel.Length; gl++)
            {
				if (allGameData.starsInEachLevel != null && allGameData.starsInEachLevel[gl] > Global.starsAchievedPerLevel[gl])
                {
					Global.starsAchievedPerLevel[gl] = allGameData.starsInEachLevel[gl];
                }
            }
            }

            catch (Exception e1)
            {
            }
            // Onboarding and unlock flags are overwritten from the snapshot.
            // IsCityUnlockOnBoardingDone can be forced to true again further down.
            Global.isCollectAllCoinsOnBoardingDone = allGameData.isCollectAllCoinsOnBoardingDone;
            Global.IsSpecialItem_1_Unlocked = allGameData.IsSpecialItem_1_Unlocked;
            Global.IsSpecialItem_2_Unlocked = allGameData.IsSpecialItem_2_Unlocked;

            Global.ChocolateTruffleUnlocked = allGameData.ChocolateTruffleUnlocked;
            Global.ChurrosUnlocked = allGameData.ChurrosUnlocked;
            Global.DonutUnlocked = allGameData.DonutUnlocked;
			Global.AsianPuddingUnlocked = allGameData.asianPuddingUnlocked;
            Global.BBQKeyLimePieUnlock = allGameData.BBQKeyLimePieUnlock;
            Global.BreakfastDanishPastryUnlock = allGameData.BreakfastDanishPastryUnlock;
           
            Global.IsCityUnlockOnBoardingDone = allGameData.IsCityUnlockOnboardingDone;

            try
            {
                // For each achievement with a cloud entry, the unlocked and claimed flags are
                // copied. Any unlocked achievement also marks both early onboarding steps done.
                // Any achievement that is unlocked or claimed, whether from the cloud or already
                // local, has its progress set to its target so the progress bar shows it as full.
                for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
                {
                    if (allGameData.saveCityAchievements != null && allGameData.saveCityAchievements[i] != null)
                    {
                        CustomAchievementsManager.customAchievements[i].isUnlocked = allGameData.saveCityAchievements[i].isUnlocked;
                        CustomAchievementsManager.customAchievements[i].isClaimed = allGameData.saveCityAchievements[i].isClaimed;
                        if (!Global.isLetsStartCookingOnBoardingDone || !Global.isWelcomingOnBoardingDone)
                        {
                            if (CustomAchievementsManager.customAchievements[i].isUnlocked)
                            {
                                Global.isLetsStartCookingOnBoardingDone = true;
                                Global.isWelcomingOnBoardingDone = true;
                            }
                        }
                    }
                    if (CustomAchievementsManager.customAchievements[i].isUnlocked || CustomAchievementsManager.customAchievements[i].isClaimed)
                    {
                        CustomAchievementsManager.customAchievements[i].currentProgress = CustomAchievementsManager.customAchievements[i].targetProgress;
                    }
                }
                // This persists the updated achievements. It runs only if the loop finished; an
                // exception part way through skips the save, and the in-memory changes already
                // made are kept.
                SaveAchievements();
            }
            catch (Exception e5)
            {
            }

            try
            {

                // Unlike stars, the latest unlocked level per city is overwritten from the cloud
                // and not merged, so a lower cloud value replaces a higher local one.
                if (allGameData.latestLevelUnlockedPerCity != null)
                {
                    for (int lvl = 0; lvl < Global.latestLevelUnlocked.Length; lvl++)
                    {

 
                            Global.latestLevelUnlocked[lvl] = allGameData.latestLevelUnlockedPerCity[lvl];

                    }
 
                }
            }
            catch (Exception e6)
            {
            }


            try
            {
                // Unlocked cities are replaced by index over the local array length. A shorter
                // cloud array stops the copy at the exception and leaves the remaining cities with
                // their local values.
                if (allGameData.citiesUnlocked != null)
                {
                    for (int ct = 0; ct < Global.citiesUnlocked.Length; ct++)
                    {
                        Global.citiesUnlocked[ct] = allGameData.citiesUnlocked[ct];
                    }
                }
            }
            catch (Exception e7)
            {
            }
            

            // For each unlocked city, the merged stars are tallied per level. The totals drive
            // item unlocks and that city's daily bonus.
            for (int ct = 0; ct < Global.citiesUnlocked.Length; ct++)
            {

                if (Global.citiesUnlocked[ct])
                {
                    // The city's first level index is ct times that city's level count. For
                    // example, with ct = 2 and 20 levels per city, startingLevel is 40 and levels
                    // 40 to 59 are scanned.
                    int startingLevel = ct * Global.totalLevelsPerCity[ct];
                    int gold_star_level_count = 0;
                    int silver_star_level_count = 0;
                    int bronze_star_level_count = 0;
                    int level_unlocked_but_not_yet_complete_count = 0;
                    int levels_completed_so_far = 0;
                    
                        for (int lvl = startingLevel; lvl < (startingLevel + Global.totalLevelsPerCity[ct]); lvl++)
                        {
                            // Star values 1 to 3 each count as a completed level in their own
                            // tier. A 0 counts as unlocked but not complete. Any other value is
                            // counted nowhere.
                            switch (Global.starsAchievedPerLevel[lvl])
                            {
                                case 3:
                                    gold_star_level_count++;
                                    levels_completed_so_far++;
                                    break;
                                case 2:
                                    silver_star_level_count++;
                                    levels_completed_so_far++;
                                    break;
                                case 1:
                                    bronze_star_level_count++;
                                    levels_completed_so_far++;
                                    break;
                                case 0:
                                    level_unlocked_but_not_yet_complete_count++;
                                    break;
                            }
                        }

                    // Items for the city are unlocked from the number of levels completed,
                    // whatever their star tier.
                    CustSupport.UnlockItemsAccordingToLevelProgressionPerCity(ct, levels_completed_so_far);
                    
                        #region daily Bonus
                        // The bonus is the city's default plus a per-tier rate times the number of
                        // levels in that tier, using columns 1 to 3 of the rate table. For
                        // example, with default 100, rates of 5, 10 and 20, and 2 bronze, 1 silver
                        // and 3 gold levels: 100 + 10 + 10 + 60 = 180.
                        Global.dailyBonusAmount[ct] = CitySelectionState.defaultDailyBonusAmount[ct] +
                                                      CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[ct, 1] * bronze_star_level_count +
                                                    ((CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[ct, 2] * silver_star_level_count) +
                                                     (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[ct, 3] * gold_star_level_count));

                        // The saved timer is restored only when the star terms push the bonus
                        // above the default. A city whose levels give nothing extra keeps its
                        // local timer.
                        if (Global.dailyBonusAmount[ct] > CitySelectionState.defaultDailyBonusAmount[ct])
                        {
                            try
                            {

                                if (allGameData.dailyBonusTimer != null)
                                {
                                    // A missing or empty cloud timer for the city leaves the local
                                    // timer as it is. Otherwise the cloud timer is stored and
                                    // saved for that city alone.
                                    if (allGameData.dailyBonusTimer[ct] != null && !String.IsNullOrEmpty(allGameData.dailyBonusTimer[ct]))
                                    {
                                        Global.dailyBonusTimer[ct] = allGameData.dailyBonusTimer[ct];
                                        Global.SaveDailyBonus(ct);
                                    }
                                    else
                                    {
                                    }
                                }
                                else
                                {
                                }
                            }
                            catch (Exception e7)
                            {
                            }
                        }
                        #endregion daily Bonus
                    }
                }

            // Like the migration flag, this is only ever raised from the cloud. A local true is
            // never turned back to false.
            if (!Global.isRewardGivenForDataLoss)
            {
                Global.isRewardGivenForDataLoss = allGameData.isRewardGivenForDataLoss;
            }
            
           // City details and the current level per city are saved now, after cities, levels and
           // bonuses have been updated. City details are saved again at the end, after the
           // challenge data has been applied.
           Global.SaveCityDetails();
           Global.SaveCurrentLevelOfCities();




           try
           {
               // Each challenge array below is overwritten index by index over the local array
               // length, and each copy has its own catch. A short or bad array in one of them does
               // not stop the others from being copied.
               if (allGameData.starsAchievedPerChallangeLevel != null)
               {
                   for (int ChLvl = 0; ChLvl < Global.starsAchievedPerChallangeLevel.Length; ChLvl++)
                   {
                       Global.starsAchievedPerChallangeLevel[ChLvl] = allGameData.starsAchievedPerChallangeLevel[ChLvl];
                   }
               }
           }
           catch (Exception e)
           {

           }

           try
           {
               if (allGameData.isChallangeUnlocked != null)
               {
                   for (int cUnlock = 0; cUnlock < Global.isChallangeUnlocked.Length; cUnlock++)
                   {
                       Global.isChallangeUnlocked[cUnlock] = allGameData.isChallangeUnlocked[cUnlock];
                   }
               }
           }
           catch (Exception e)

           {

           }

           try
           {
               if (allGameData.isChallengeEnabled != null)
               {
                   for (int cEnable = 0; cEnable < Global.isChallengeEnabled.Length; cEnable++)
                   {
                       Global.isChallengeEnabled[cEnable] = allGameData.isChallengeEnabled[cEnable];
                   }
               }
           }
           catch (Exception e)
           {

           }

           try
           {
               if (allGameData.isChallangeCompleted != null)
               {

                   for (int cComplete = 0; cComplete < Global.isChallangeCompleted.Length; cComplete++)
                   {
                       Global.isChallangeCompleted[cComplete] = allGameData.isChallangeCompleted[cComplete];
                   }
               }
           }
           catch (Exception e)
           {

           }

           try
           {
               if (allGameData.isChallangeRewardClaimed != null)
               {
                   for (int cReward = 0; cReward < Global.isChallangeRewardClaimed.Length; cReward++)
                   {
                       Global.isChallangeRewardClaimed[cReward] = allGameData.isChallangeRewardClaimed[cReward];
                   }
               }
           }
           catch (Exception e)
           {

           }

           try
           {
               if (allGameData.latestChallangeLevelUnlocked != null)
               {
                   for (int cLevel = 0; cLevel < Global.latestChallangeLevelUnlocked.Length; cLevel++)
                   {
                       Global.latestChallangeLevelUnlocked[cLevel] = allGameData.latestChallangeLevelUnlocked[cLevel];
                   }
               }
           }
           catch (Exception e)
           {

           }

           try
           {
               // The cloud field isChallangeTimerEnd is copied into Global.isChallangedtimerEnd,
               // which is why the names differ.
               if (allGameData.isChallangeTimerEnd != null)
               {
                   for (int cTimer = 0; cTimer < Global.isChallangedtimerEnd.Length; cTimer++)
                   {
                       Global.isChallangedtimerEnd[cTimer] = allGameData.isChallangeTimerEnd[cTimer];
                   }
               }
           }
           catch (Exception e)
           {

           }


           // Having city index 1 unlocked always marks the city-unlock onboarding done, which
           // overrides the value copied from the snapshot earlier.
           if (Global.citiesUnlocked[1])
           {
               Global.IsCityUnlockOnBoardingDone = true;
           }

           Global.ChallengeFirstTime = allGameData.challengeFirstTime;

            // The challenge city is the first index whose challenge is enabled or unlocked, read
            // from the local arrays just overwritten above. For example, if only index 3 is
            // unlocked, 3 is chosen. If the first match is above 7, or nothing matches, the result
            // is -1 and the current Global.cityIDForEnableChallenge is left as it is.
            int enableChallengeForCityID = -1;
            if (allGameData.isChallengeEnabled != null)
            {
                for (int cEnable = 0; cEnable < Global.isChallengeEnabled.Length; cEnable++)
                {
                    if (Global.isChallengeEnabled[cEnable] || Global.isChallangeUnlocked[cEnable])
                    {
                        enableChallengeForCityID = cEnable;
                        break;
                    }
                }
            }
            if (enableChallengeForCityID > 7)
            {
                enableChallengeForCityID = -1;
            }

            if (enableChallengeForCityID != -1)
            {
                // The previous-city value is kept equal to the new choice, so the two agree right
                // after a sync.
                Global.cityIDForEnableChallenge = enableChallengeForCityID;
                Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
            }
           
            // The round-robin index and the social flags below are copied from the snapshot as
            // they are.
            Global.RoundRobinIndexForChallenge = allGameData.roundRobinIndexForChallenge;

            FacebookManager.launchedOnce = allGameData.isFBLaunchedOnce;
            StoreMenuState.isTwitterFollowed = allGameData.isTwitterFollowed;
            StoreMenuState.twitterFollowedPopShown = allGameData.twitterFollowedPopShown;
            StoreMenuState.isFBPageLiked = allGameData.isFBLikedOnce;
            StoreMenuState.fbLikePopShown = allGameData.fbLikePopShown;

            Global.isExteriorUpgradeOnBoardingDone = allGameData.isExteriorUpgradeOnBoardingDone;

            // Each auto-cooker start date is written to its PlayerPrefs key only when the cloud
            // string is non-empty; otherwise the local key is left untouched. Each key name has to
            // match the one used where that timer is read back.
            if (!allGameData.startDateAutoCookerAvailableForPasta.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoCookerTimer", allGameData.startDateAutoCookerAvailableForPasta);
            }

            if (!allGameData.startDateAutoCookerAvailableForTexMex.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoCookerTimerTexMex", allGameData.startDateAutoCookerAvailableForTexMex);
            }

            if (!allGameData.startDateAutoOvenAvailableForBBQ.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoOvenTimerBBQ", allGameData.startDateAutoOvenAvailableForBBQ);
            }

            if (!allGameData.startDateAutoCookerAvailableForAsian.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoCookerTimerAsian", allGameData.startDateAutoCookerAvailableForAsian);
            }

            if (!allGameData.startDateAutoCookerAvailableForIceCream.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoCookerAvailableForIceCream", allGameData.startDateAutoCookerAvailableForIceCream);
            }

            if (!allGameData.startDateAutoCookerAvailableForBubbleTea.Equals(string.Empty))
            {
                PlayerPrefs.SetString("startDateAutoCookerAvailableForBubbleTea", allGameData.startDateAutoCookerAvailableForBubbleTea);
            }

           // These save calls write the globals updated above to local storage. They run after all
           // the copies, so the saved state includes the cloud data; stars are saved here in their
           // merged form.
           Global.SaveDate();
           Global.SaveTime();
           Global.SaveMonth();
           Global.SaveYear();
           Global.SaveChallangeTimer();
           Global.SaveChallengeCityDetails();
       Global.SaveStarsAchievedPerLevel();
           Global.SaveCityDetails();
           Global.SaveChallangeStarsAchievedPerLevel();
        
            // The UI is refreshed only when a menu system exists. Outside the pause menu, the
            // current state is entered again so it redraws with the new values. While paused, only
            // the treasury and player experience are recalculated, so the pause menu stays open.
            if (MenuSystem.instance != null)
            {
                if (!MenuSystem.instance.CurrentStateID.Equals(StateID.PauseMenuState))
                {
                    MenuSystem.instance.CurrentState.OnEnter();
                }
                else
                {
                    if (MainMenuState.instance != null)
                    {
                        MainMenuState.instance.UpdateTreasury();
                    }
                    PlayerExperience.CalculatePlayerExperience();
                }
            }


        }
        catch (Exception e)
        {
            // Any exception in the main block ends up here, and the next scene loads with whatever
            // part of the snapshot had already been applied.
            ServerDataHandler.instance.LoadNextScene();
        }

        // These two lines run after the try/catch, on both the success and the failure path. The
        // payer type is read from gameData.pBGameData, not from allGameData.
        InAppPurchaseScript.typeOfPayer = gameData.pBGameData.playerTypePB;
        ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent = allGameData.offerBuyCounterDuringChineseEventPB;

    }
   
    #region MissionManagerStuff
    /// <summary>
    /// Writes every mission in sets 1 to 14 to PlayerPrefs. Each set has three keys per mission
    /// index, for unlocked, claimed and progress. The key is the prefix plus the set number plus
    /// the index, so the loading side must build the keys exactly the same way.
    /// </summary>
    void SaveMissions()
    {

        #region MissionSet1-11
        for (int i = 0; i < MissionSystemManager.missionSet1.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, MissionSystemManager.missionSet1[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed1" + i, MissionSystemManager.missionSet1[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress1" + i, MissionSystemManager.missionSet1[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet2.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, MissionSystemManager.missionSet2[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed2" + i, MissionSystemManager.missionSet2[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress2" + i, MissionSystemManager.missionSet2[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet3.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, MissionSystemManager.missionSet3[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed3" + i, MissionSystemManager.missionSet3[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress3" + i, MissionSystemManager.missionSet3[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet4.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, MissionSystemManager.missionSet4[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed4" + i, MissionSystemManager.missionSet4[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress4" + i, MissionSystemManager.missionSet4[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet5.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, MissionSystemManager.missionSet5[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed5" + i, MissionSystemManager.missionSet5[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress5" + i, MissionSystemManager.missionSet5[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet6.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, MissionSystemManager.missionSet6[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed6" + i, MissionSystemManager.missionSet6[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress6" + i, MissionSystemManager.missionSet6[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet7.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, MissionSystemManager.missionSet7[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed7" + i, MissionSystemManager.missionSet7[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress7" + i, MissionSystemManager.missionSet7[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet8.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, MissionSystemManager.missionSet8[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed8" + i, MissionSystemManager.missionSet8[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress8" + i, MissionSystemManager.missionSet8[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet9.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked9" + i, MissionSystemManager.missionSet9[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed9" + i, MissionSystemManager.missionSet9[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress9" + i, MissionSystemManager.missionSet9[i].currentProgress);
        }


        for (int i = 0; i < MissionSystemManager.missionSet10.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked10" + i, MissionSystemManager.missionSet10[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed10" + i, MissionSystemManager.missionSet10[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress10" + i, MissionSystemManager.missionSet10[i].currentProgress);
        }


        #endregion MissionSet1-11
        // Set 11 puts an underscore before its number. This keeps its keys apart from set 1: set 1
        // index 10 gives "MissionIsUnlocked110", while set 11 index 0 gives
        // "MissionIsUnlocked_110".
        for (int i = 0; i < MissionSystemManager.missionSet11.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked_11" + i, MissionSystemManager.missionSet11[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed_11" + i, MissionSystemManager.missionSet11[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress_11" + i, MissionSystemManager.missionSet11[i].currentProgress);
        }

        #region MissionSetI

        for (int i = 0; i < MissionSystemManager.missionSet12.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked12" + i, MissionSystemManager.missionSet12[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed12" + i, MissionSystemManager.missionSet12[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress12" + i, MissionSystemManager.missionSet12[i].currentProgress);
        }

        #endregion MissionSetI
        #region MissionSet13

        for (int i = 0; i < MissionSystemManager.missionSet13.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked13" + i, MissionSystemManager.missionSet13[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed13" + i, MissionSystemManager.missionSet13[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress13" + i, MissionSystemManager.missionSet13[i].currentProgress);
        }


        #endregion MissionSetI3
        #region MissionSet14

        // Set 14 puts an underscore after its number. Set 14 index 0 gives
        // "MissionIsUnlocked14_0", which keeps it apart from set 1 index 40,
        // "MissionIsUnlocked140".
        for (int i = 0; i < MissionSystemManager.missionSet14.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked14_" + i, MissionSystemManager.missionSet14[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed14_" + i, MissionSystemManager.missionSet14[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress14_" + i, MissionSystemManager.missionSet14[i].currentProgress);
        }


        

        #endregion MissionSetI14
    }

    /// <summary>
    /// Saves one mission, at index i, from the set for the current city. City IDs 0 to 13 map to
    /// sets 1 to 14, using the same keys as the full save above. Any other city ID writes nothing,
    /// and i must be a valid index in that city's set or the array access throws.
    /// </summary>
    public void SaveMissions(int i)
    {
        switch (Global.cityID)
        {

            case 0:
                {
                    #region MissionSet1
                    PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, MissionSystemManager.missionSet1[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed1" + i, MissionSystemManager.missionSet1[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress1" + i, MissionSystemManager.missionSet1[i].currentProgress);
                    #endregion MissionSet1
                    break;
                }
               
            case 1:
                {
                    #region MissionSet2
                    PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, MissionSystemManager.missionSet2[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed2" + i, MissionSystemManager.missionSet2[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress2" + i, MissionSystemManager.missionSet2[i].currentProgress);
                    #endregion MissionSet2
                    break;
                }
            case 2:
                {
                    #region MissionSet3
                    PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, MissionSystemManager.missionSet3[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed3" + i, MissionSystemManager.missionSet3[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress3" + i, MissionSystemManager.missionSet3[i].currentProgress);
                    #endregion MissionSet3
                    break;
                }
               
            case 3:
                {
                    #region MissionSet4
                    PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, MissionSystemManager.missionSet4[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed4" + i, MissionSystemManager.missionSet4[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress4" + i, MissionSystemManager.missionSet4[i].currentProgress);
                    #endregion MissionSet4
                    break;
                }
            case 4:
                {
                    #region MissionSet5
                    PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, MissionSystemManager.missionSet5[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed5" + i, MissionSystemManager.missionSet5[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress5" + i, MissionSystemManager.missionSet5[i].currentProgress);
                    #endregion MissionSet5
                    break;
                }
            case 5:
                {
                    #region MissionSet6
                    PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, MissionSystemManager.missionSet6[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed6" + i, MissionSystemManager.missionSet6[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress6" + i, MissionSystemManager.missionSet6[i].currentProgress);
                    #endregion MissionSet6
                    break;
                }
            case 6:
                {
                    #region MissionSet7
                    PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, MissionSystemManager.missionSet7[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed7" + i, MissionSystemManager.missionSet7[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress7" + i, MissionSystemManager.missionSet7[i].currentProgress);
                    #endregion MissionSet7
                    break;
                }
            case 7:
                {
                    #region MissionSet8
                    PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, MissionSystemManager.missionSet8[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed8" + i, MissionSystemManager.missionSet8[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress8" + i, MissionSystemManager.missionSet8[i].currentProgress);
                    #endregion MissionSet8
                    break;
                }
            case 8:
                {
                    #region MissionSet9
                    PlayerPrefsX.SetBool("MissionIsUnlocked9" + i, MissionSystemManager.missionSet9[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed9" + i, MissionSystemManager.missionSet9[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress9" + i, MissionSystemManager.missionSet9[i].currentProgress);
                    #endregion MissionSet9
                    break;
                }
            case 9:
                {
                    #region MissionSet10
                    PlayerPrefsX.SetBool("MissionIsUnlocked10" + i, MissionSystemManager.missionSet10[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed10" + i, MissionSystemManager.missionSet10[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress10" + i, MissionSystemManager.missionSet10[i].currentProgress);
                    #endregion MissionSet10
                    break;
                }
            // City 10 uses set 11's underscore key form, so a mission saved one at a time matches
            // the keys from the full save.
            case 10:
                {
                    #region MissionSet11
                    PlayerPrefsX.SetBool("MissionIsUnlocked_11" + i, MissionSystemManager.missionSet11[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed_11" + i, MissionSystemManager.missionSet11[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress_11" + i, MissionSystemManager.missionSet11[i].currentProgress);
                    #endregion MissionSet11
                    break;
                }
            case 11:
                {
                    #region MissionSet12
                    PlayerPrefsX.SetBool("MissionIsUnlocked12" + i, MissionSystemManager.missionSet12[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed12" + i, MissionSystemManager.missionSet12[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress12" + i, MissionSystemManager.missionSet12[i].currentProgress);
                    #endregion MissionSet12
                    break;
                }
            case 12:
                {
                    #region MissionSet13
                    PlayerPrefsX.SetBool("MissionIsUnlocked13" + i, MissionSystemManager.missionSet13[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed13" + i, MissionSystemManager.missionSet13[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress13" + i, MissionSystemManager.missionSet13[i].currentProgress);
                    #endregion MissionSet13
                    break;
                }
            case 13:
                {
                    #region MissionSet14
                    PlayerPrefsX.SetBool("MissionIsUnlocked14_" + i, MissionSystemManager.missionSet14[i].isUnlocked);
                    PlayerPrefsX.SetBool("MissionIsClaimed14_" + i, MissionSystemManager.missionSet14[i].isClaimed);
                    PlayerPrefs.SetInt("MissionCurrentProgress14_" + i, MissionSystemManager.missionSet14[i].currentProgress);
                    #endregion MissionSet14
                    break;
                }
        }

    }
    #endregion  MissionManagerStuff

    /// <summary>
    /// Writes each achievement's unlocked flag, claimed flag and progress under keys built from the
    /// index. The write goes up to noOfAchievements, so the customAchievements array needs at least
    /// that many entries.
    /// </summary>
    void SaveAchievements()
    {
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
        {
            PlayerPrefsX.SetBool("isUnlocked" + i, CustomAchievementsManager.customAchievements[i].isUnlocked);
            PlayerPrefsX.SetBool("isClaimed" + i, CustomAchievementsManager.customAchievements[i].isClaimed);
            PlayerPrefs.SetInt("currentProgress" + i, CustomAchievementsManager.customAchievements[i].currentProgress);
        }
    }
    /// <summary>
    /// Reloads the scene that is currently loaded, by its index. It is called through Invoke by
    /// name, so renaming this method breaks the call without a compile error.
    /// </summary>
    void ReloadSuccess()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Finishes a successful sync. When isOldDataFound is set, the scene reloads after a one-second
    /// delay; otherwise the menu switches to city selection. syncSuccessShown is set at once,
    /// before the delayed reload runs.
    /// </summary>
    public void ShowSuccess()
    {
        
        if(isOldDataFound)
        {
            Invoke("ReloadSuccess", 1);
        }
        else
        {
            MenuSystem.instance.changeState(StateID.CitySelectionState, true);
        }
        GooglePlayServices.syncSuccessShown = true;
    }
   
}
