/*
 * Picks which unlocked city gets the next weekly challenge, starts its enable timing, and sends
 * one-time eligibility analytics; it also holds the settings button handler, screen loaders and
 * the upgrade badges on the stats screen. GetCityIDForEnableChallenge is the main path: it resets
 * city highlights, builds comma-separated lists of eligible cities, expires a stale trigger time,
 * then chooses a city from the new-city queue, a shuffled order once every challenge is done, or a
 * round-robin over citiesEligibleForChallengeArray. Its choice and both cursors live in Global
 * fields, so they persist between calls, and the method calls itself again whenever a candidate is
 * skipped. The screen loaders set one Global load flag and clear the other three before any
 * transition. The badge methods compare each upgrade's next-level cost against GameManager.TC and
 * GameManager.TG.
 */
using TiltingPoint;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
    /// <summary>
    /// Runs three early exits, then refreshes highlights, builds the eligibility lists and picks
    /// Global.cityIDForEnableChallenge only when none is held. A held city is kept; an empty
    /// trigger time only leads to a new enable date for that same city. When a candidate is
    /// completed or locked, the cursor moves and the method re-enters, so the whole pass,
    /// highlights included, runs again from the top.
    /// </summary>
    public void GetCityIDForEnableChallenge()
    {
        // Leaves all Global challenge state untouched when a seasonal event conflicts, this week's
        // challenge is already done, or the challenge has expired while offline.
        if(SeasonalEventManager.isConflictsWithChallenge) return;
        if (IsChallengeForCurrentWeekCompleted) return;
        if (SessionHandler.IsChallengeExpiredWithoutInternet) return;
        int count = 0;
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            // Only implemented city indices have their highlight switched off.
            if (i <= Global.totalCitiesImplemented)
            {
                // Highlights are cleared first so that the block below leaves the latest unlocked
                // city as the only lit one on this screen.
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    cities[i].cityHighlight.SetActive(false);
                }

                if (i != 0)
                {
                    if (Global.citiesUnlocked[i])
                    {
                        count++;
                    }
                }
            }
        }

        if (MenuSystem.instance.CurrentStateID.Equals(StateID.CitySelectionState))
        {
            cities[Global.LatestUnlockedCityID].cityHighlight.SetActive(true);
        }
        
        // Players with PL below 3 still get the highlight refresh but no challenge selection or
        // analytics.
        if (PlayerExperience.PL < 3) return;
        // Both lists are comma-terminated strings of city indices; unlocked, uncompleted cities 1
        // and 3 give "1,3,". The first is capped by totalCitiesImplementedForChallengeMode, the
        // second by totalCitiesImplemented.
        string unlockedChallengeCities = string.Empty;
        string unlockedCityListFirebase = string.Empty;
        
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            // Only cities whose challenge is not currently enabled go into either list.
            if (!Global.isChallengeEnabled[i])
            {
                if (Global.citiesUnlocked[i] && !Global.isChallangeCompleted[i] && i <= Global.totalCitiesImplementedForChallengeMode)
                {
                    unlockedChallengeCities = unlockedChallengeCities + i + ",";
                }
                    
                if (Global.citiesUnlocked[i] && !Global.isChallangeCompleted[i] && i <= Global.totalCitiesImplemented)
                {
                    unlockedCityListFirebase = unlockedCityListFirebase + i + ",";
                }
            }

            // This test reads the current city's flag, not city i's, so while the current city's
            // challenge is enabled each Lfirebase_Enabled entry that is still false is set and
            // saved.
            if (Global.isChallengeEnabled[Global.cityID])
            {
                if (!Global.Lfirebase_Enabled[i])
                {
                    Global.Lfirebase_Enabled[i] = true;
                    Global.SaveLFiredEnable();
                }
            }
        }

        // A held city whose challenge button is still hidden is checked for staleness against the
        // server time.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && Global.cityIDForEnableChallenge != -1 &&
            !String.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            if (cities[Global.cityIDForEnableChallenge].challangeButton != null &&
                !cities[Global.cityIDForEnableChallenge].challangeButton.activeSelf)
            {
                // The stored time is parsed with the invariant culture, so it has to be stored in
                // a culture-neutral format.
                DateTime lastChallngeTriggerTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
                // Example: a trigger time T with server time T plus 7 days gives 7 > 6, so the
                // trigger is cleared; at T plus 6 days it is kept.
                if ((SessionHandler.instance.currentTimeFromServer - lastChallngeTriggerTime).TotalDays >
                    6d) // if expired then reset the trigger date and try with other city
                {
                    Global.ChallengeTriggerTime = string.Empty;
                }
            }
        }
        
        // With a city held but no trigger time, whether new or just cleared above,
        // CalculateChallengeEnableDate runs for the city already stored in
        // cityIDForEnableChallenge.
        if (string.IsNullOrEmpty(Global.ChallengeTriggerTime) && Global.cityIDForEnableChallenge != -1)
        {
            CalculateChallengeEnableDate();
        }

        // -1 marks that no city is held; only then does selection and the analytics block run.
        if (Global.cityIDForEnableChallenge == -1)
        {
            int cityIndexForChallngeThisTime = -1;
            // On the first challenge, a customer-support unlock forces city 0 and resets the
            // round-robin cursor. Otherwise the latest unlocked city is used if it appears in
            // citiesEligibleForChallengeArray, and the array's first entry if not.
            if (Global.ChallengeFirstTime)
            {
                if (CustSupport.isCityUnlockedUsingCustomerSupport)
                {
                    Global.RoundRobinIndexForChallenge = 0;
                    cityIndexForChallngeThisTime = 0;
                }
                else
                {
                    bool isLatestCityExists = false;
                    for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
                    {
                        if (citiesEligibleForChallengeArray[i] == Global.LatestUnlockedCityID)
                        {
                            isLatestCityExists = true;
                            break;
                        }
                    }

                    if (isLatestCityExists)
                        cityIndexForChallngeThisTime = Global.LatestUnlockedCityID;
                    else
                    {
                        Global.RoundRobinIndexForChallenge = 0;
                        cityIndexForChallngeThisTime = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                    }
                }
            }
            else
            {
                // Queued new cities take priority; the first one not yet shown is used, and the
                // method returns without moving the round-robin cursor or reaching the analytics
                // block.
                if(IsNewChallengeCityImplemented() && cityIndexForChallenge != -1)
                {
                    Global.cityIDForEnableChallenge = cityIndexForChallenge;
                    if (Global.cityIDForEnableChallenge != -1)
                    {
                        CalculateChallengeEnableDate();
                    }

                    return;
                }
                // Called for its side effect: it may latch Global.IsAllChallengeCompleteOnce,
                // which the next branch reads.
                AreAllCityChallengesComplete();
                
                //random city after completing all city challenge
                if (Global.IsAllChallengeCompleteOnce)
                {
                    // Once every challenge has been completed, completion flags, unlocked
                    // challenge levels (back to 1) and stars are reset and saved, and cities are
                    // then drawn from a shuffled order instead of the round-robin.
                    for (int i = 0; i < Global.isChallangeCompleted.Length; i++)
                    {
                        Global.isChallangeCompleted[i] = false;
                    }
                    for (int i = 0; i < Global.latestChallangeLevelUnlocked.Length; i++)
                    {
                        Global.latestChallangeLevelUnlocked[i] = 1;
                    }
                    for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
                    {
                        Global.starsAchievedPerChallangeLevel[i] = 0;
                    }
                    
                    Global.SaveChallangeStarsAchievedPerLevel();
                    Global.SaveChallengeCityDetails();

                    // The shuffled order is rebuilt when its cursor has passed the end or its
                    // first slot still holds -1.
                    if (Global.UniqueIndexForRandomChallenge >= Global.randomCitiesChallengeArray.Length ||
                        Global.randomCitiesChallengeArray[0] == -1)
                    {
                        Global.UniqueIndexForRandomChallenge = 0;
                        FillRandomIndexListForChallenge();
                    }
                    
                    // Completion flags were cleared just above, so this skip is taken for locked
                    // cities; the cursor moves on and the method re-runs, rebuilding the shuffle
                    // once the cursor passes the end.
                    if (Global.isChallangeCompleted[Global.randomCitiesChallengeArray[Global.UniqueIndexForRandomChallenge]]
                        || !Global.citiesUnlocked[Global.randomCitiesChallengeArray[Global.UniqueIndexForRandomChallenge]])
                    {
                        Global.UniqueIndexForRandomChallenge++;
                        GetCityIDForEnableChallenge();
                        return;
                    }

                    // The cursor is advanced after use so the next selection takes the following
                    // shuffled city.
                    Global.cityIDForEnableChallenge = Global.randomCitiesChallengeArray[Global.UniqueIndexForRandomChallenge];
                    Global.UniqueIndexForRandomChallenge++;
                    
                    if (Global.cityIDForEnableChallenge != -1)
                    {
                        CalculateChallengeEnableDate();
                    }
                    
                    return;
                }

                // Round-robin: a completed or locked candidate moves the cursor on, wrapping to 0,
                // and the method re-enters to test the next one. Example: with four eligible
                // cities and cursor 3, a skip makes it 4, which wraps to 0.
                if (Global.isChallangeCompleted[
                        citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge]]
                    ||
                    !Global.citiesUnlocked[
                        citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge]])
                {
                    Global.RoundRobinIndexForChallenge++;
                    if (Global.RoundRobinIndexForChallenge >= citiesEligibleForChallengeArray.Length)
                    {
                        Global.RoundRobinIndexForChallenge = 0;
                    }
                    
                    GetCityIDForEnableChallenge();
                    return;
                }
                
                // The candidate is taken and the cursor advanced for the next selection, with the
                // same wrap to 0.
                cityIndexForChallngeThisTime = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                Global.RoundRobinIndexForChallenge++;
                
                if (Global.RoundRobinIndexForChallenge >= citiesEligibleForChallengeArray.Length)
                {
                    Global.RoundRobinIndexForChallenge = 0;
                }
            }
            
            // Only indices from 0 to totalCitiesImplementedForChallengeMode are stored; any other
            // value leaves cityIDForEnableChallenge at -1.
            if (cityIndexForChallngeThisTime <= Global.totalCitiesImplementedForChallengeMode && cityIndexForChallngeThisTime >= 0)
            {
                Global.cityIDForEnableChallenge = cityIndexForChallngeThisTime;
                if (Global.cityIDForEnableChallenge != -1)
                {
                    CalculateChallengeEnableDate();
                }
            }
            
           int cityIndex = 0;
            // Analytics run only when at least one challenge-mode city was listed, but the loop
            // walks the wider unlockedCityListFirebase list.
            if (!string.IsNullOrEmpty(unlockedChallengeCities))
            {
                var unlockedCitiesArray = unlockedChallengeCities.Split(',');
                var unlockedActiveCities = unlockedCityListFirebase.Split(',');

                foreach (var unlockedCity in unlockedActiveCities)
                {
                    // Split leaves an empty entry after the final comma, which this check drops.
                    if (!string.IsNullOrEmpty(unlockedCity))
                    {
                        int LfiredCityId = int.Parse(unlockedCity);
                        if (LfiredCityId >= 0 && Global.cityIDForEnableChallenge != -1)
                        {
                            // City 6 uses slot 23 of seg_container and seg_temp_container; every
                            // other city uses its own index.
                            if (LfiredCityId == 6)
                                cityIndex = 23;
                            else
                                cityIndex = LfiredCityId;
                            
                            // The event is sent only when neither Lfirebase_Unlocked for the city
                            // nor its seg_container slot is set; both become set during this pass,
                            // so later passes skip the city.
                            if(!Global.Lfirebase_Unlocked[LfiredCityId] && !Global.seg_container[cityIndex])
                            { 
                                Global.seg_container[cityIndex] = true;
                                Global.seg_temp_container[cityIndex] = true;

                                // Each case sends the matching one-based eligibility event both to
                                // the analytics manager and to the SDK's custom event tracker;
                                // city indices above 11 get their flags set but send nothing.
                                switch (LfiredCityId)
                                {
                                    case 0:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1.ToString(), null, true);
                                        break;
                                    case 1:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2.ToString(), null, true);
                                        break;
                                    case 2:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3.ToString(), null, true);
                                        break;
                                    case 3:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4.ToString(), null, true);
                                        break;
                                    case 4:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5.ToString(), null, true);
                                        break;
                                    case 5:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6.ToString(), null, true);
                                        break;
                                    case 6:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7.ToString(), null, true);
                                        break;
                                    case 7:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city8);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city8.ToString(), null, true);
                                        break;
                                    case 8:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city9);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city9.ToString(), null, true);
                                        break;
                                    case 9:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city10);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city10.ToString(), null, true);
                                        break;
                                    case 10:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city11);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city11.ToString(), null, true);
                                        break;
                                    case 11:
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city12);
                                        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city12.ToString(), null, true);
                                        break;
                                }    
                            }
                            // Marked and saved whether or not an event was sent.
                            Global.Lfirebase_Unlocked[LfiredCityId] = true;
                            Global.SaveLFiredUnlock(LfiredCityId);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shuffles citiesEligibleForChallengeArray into Global.randomCitiesChallengeArray by rejection
    /// sampling: when a random pick is already in the list, i-- makes the loop retry the same slot.
    /// Eligible entries need to be distinct, since each city can be added only once.
    /// </summary>
    private void FillRandomIndexListForChallenge()
    {
        List<int> indexList = new List<int>();
        for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, citiesEligibleForChallengeArray.Length);
            if (!indexList.Contains(citiesEligibleForChallengeArray[randomIndex]))
            {
                indexList.Add(citiesEligibleForChallengeArray[randomIndex]);
            }
            else
            {
                i--;
            }
        }

        if (indexList.Count != citiesEligibleForChallengeArray.Length)
        {
            FillRandomIndexListForChallenge();
        }
        else
        {
            // Copies as many entries as randomCitiesChallengeArray holds, so its length must not
            // exceed the number of eligible cities.
            for (int i = 0; i < Global.randomCitiesChallengeArray.Length; i++)
            {
                Global.randomCitiesChallengeArray[i] = indexList[i];
            }
        }
    }

    /// <summary>
    /// Takes the first queued new city whose shown flag is clear, sets that flag, stores the city
    /// in cityIndexForChallenge and removes it from the queue. The flag array is indexed by queue
    /// position, and RemoveAt shifts later entries down by one. An empty queue, or one with every
    /// flag set, returns false.
    /// </summary>
    private bool IsNewChallengeCityImplemented()
    {
        if (newChallengeCities.newChallengeCityList.Count > 0)
        {
            for (int i = 0; i < newChallengeCities.newChallengeCityList.Count; i++)
            {
                if (!Global.isChallengeShownForNewCity[i])
                {
                    cityIndexForChallenge = newChallengeCities.newChallengeCityList[i];
                    Global.isChallengeShownForNewCity[i] = true;
                    newChallengeCities.newChallengeCityList.RemoveAt(i);
                    return true;
                }
            }
        }
        
        return false;
    }

    /// <summary>
    /// Counts unlocked eligible cities into numberOfCitiesUnlocked and completed flags up to
    /// totalCitiesImplementedForChallengeMode, and latches IsAllChallengeCompleteOnce when the two
    /// match. Example: three unlocked eligible cities with three completed flags latch it; two
    /// completed return false. Once latched, it returns true without recounting.
    /// </summary>
    private bool AreAllCityChallengesComplete()
    {
        if (Global.IsAllChallengeCompleteOnce) return true;

        int completedCount = 0;

        numberOfCitiesUnlocked = 0;
        for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
        {
            if (Global.citiesUnlocked[citiesEligibleForChallengeArray[i]])
                numberOfCitiesUnlocked++;
        }
        
        for (int i = 0; i < Global.isChallangeCompleted.Length; i++)
        {
            if (i > Global.totalCitiesImplementedForChallengeMode)
                break;
            
            if (Global.isChallangeCompleted[i])
                completedCount++;
        }

        if (completedCount == numberOfCitiesUnlocked)
        {
            Global.IsAllChallengeCompleteOnce = true;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Zeroes stored stars, coins and gems for each challenge entry straight in PlayerPrefs, under
    /// each key prefix plus the index. The Global arrays only supply the counts and keep their
    /// in-memory values.
    /// </summary>
    public void resettingChallengeDate()
    {
        for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
        {
            PlayerPrefs.SetInt("starsChallangeAchievedPerLevel"+ i, 0);
        }
        for (int i = 0; i < Global.totalCoinsEarnedPerChallengeLocation.Length; i++)
        {
            PlayerPrefs.SetInt("totalCoinsEarnedPerChallengeLocation" + i, 0);
        }

        for (int i = 0; i < Global.totalGemsEarnedPerChallengeLocation.Length; i++)
        {
            PlayerPrefs.SetInt("totalGemsEarnedPerChallengeLocation" + i, 0);
        }
    }

    /// <summary>
    /// Opens settings by enabling the SettingScript on the menu system; it returns at once during
    /// bubble tea onboarding or while back is disabled.
    /// </summary>
    public void OnClickSettingButton()
    {
        if (isbubbleTeaOnboardingEnabled)
            return;

        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        // A sorted friends display on the city screen is reset to its current index before
        // settings open.
        if (FacebookFriendDisplaySorter.instance != null)
        {
            if (FacebookFriendDisplaySorter.instance.isSort && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
            }
        }
            

        // Outside onboarding, settings open freely. During onboarding only the listed steps allow
        // it, and the achievement step only until achievement onboarding is done.
        if(!OnBoarding.instance.onBoardingPlaying || ( OnBoarding.instance.onBoardingPlaying &&
           ((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn &&
             Global.isAchievementOnBoardingDone == false) ||
            OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1 ||
            OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForUpgrade ||
            OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade)))
        {
            // Blocked during a level-up. Open notification and text popups are hidden and their
            // text cleared so they do not stay over settings.
            if (!Global.isPlayerLevelUp)
            {
                if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }

                if (MainMenuState.instance.textPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.textPopUp.SetActive(false);
                    MainMenuState.instance.popupText.text = string.Empty;
                }

                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                MenuSystem.instance.GetComponent<SettingScript>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Plays the tap sound, sets its own load flag and clears the other three, so exactly one of
    /// the four is true when the cloud transition with argument 0 starts.
    /// </summary>
    public void LoadInteriorUpgradeScreen()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.loadInteriorUpgradeScreen = true;
        Global.loadLevelSelectionScreen = false;
        Global.loadCitySelectionState = false;
        Global.loadExteriorUpgradeScreen = false;
        MenuSystem.instance.CloudStateTransition(0);
    }

    /// <summary>
    /// Same pattern as the interior loader, with the exterior flag as the one left true.
    /// </summary>
    public void LoadExteriorUpgradeScreen()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.loadExteriorUpgradeScreen = true;
        Global.loadLevelSelectionScreen = false;
        Global.loadCitySelectionState = false;
        Global.loadInteriorUpgradeScreen = false;
        MenuSystem.instance.CloudStateTransition(0);
    }

    /// <summary>
    /// Only sets the flags; it plays no sound and starts no transition, so the caller has to
    /// trigger the scene change.
    /// </summary>
    public void LoadLevelSelectionScreen()
    {
        Global.loadLevelSelectionScreen = true;
        Global.loadCitySelectionState = false;
        Global.loadExteriorUpgradeScreen = false;
        Global.loadInteriorUpgradeScreen = false;
    }

    /// <summary>
    /// Scene names are one-based: cityIndex 0 loads "City1", cityIndex 4 loads "City5".
    /// </summary>
    public void LoadNextScene(int cityIndex)
    {
        SceneManager.LoadScene("City" + (cityIndex + 1));
    }

    /// <summary>
    /// Lights the exterior upgrade badge when at least one interior upgrade of the current city can
    /// be bought now. An upgrade counts when its next level's coin and gold costs are within
    /// GameManager.TC and GameManager.TG; level 2 of max 5 reads index 3 of each cost array. The
    /// loop stops at the first affordable upgrade.
    /// </summary>
    public void SetExteriorUpgradeButtonIndicatorOnStatScreen()
    {
        int cnt = 0;
        bool usedAllStars = true;

        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
        {
            InteriorUpgrade interior = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
            int upgradeLevel = interior.upgradeLevel;
            int maxUpgradeLevel = interior.maxUpgradeLevel;
            if (upgradeLevel < maxUpgradeLevel)
            {
                usedAllStars = false;

                // Index upgradeLevel + 1 can reach maxUpgradeLevel, so each cost array needs an
                // entry at that index.
                if (interior.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC &&
                    interior.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
                {
                    cnt++;
                    break;
                }
            }
        }

        if (cnt == 0)
        {
            stats.exteriorUpgradeIndicator.SetActive(false);
            stats.exteriorUpgradeButtonAnimator.enabled = false;
        }
        else
        {
            // Shown only after upgrade onboarding and once the city's latest unlocked level is
            // above 2; otherwise the badge keeps whatever state it had.
            if (Global.isUpgradeScreenOnBoardingDone && Global.latestLevelUnlocked[Global.cityID] > 2)
            {
                stats.exteriorUpgradeIndicator.SetActive(true);
                stats.exteriorUpgradeButtonAnimator.enabled = true;
            }
        }

        // With every upgrade at its max level, the badge and its animation are forced off.
        if (usedAllStars)
        {
            stats.exteriorUpgradeIndicator.SetActive(false);
            stats.exteriorUpgradeButtonAnimator.enabled = false;
        }
    }

    /// <summary>
    /// Same affordability test over the ingredient, product and appliance upgrades of the current
    /// city. Each loop breaks at its first affordable item, but all three still run, so cnt can
    /// reach 3; only zero versus non-zero matters.
    /// </summary>
    public void SetFoodUpgradeButtonIndicatorOnStatScreen()
    {
        int cnt = 0;
        bool usedAllStars = true;
        
        //Ingredient
        for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
        {
            IngredientUpgrade ingredients = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
            int upgradeLevel = ingredients.upgradeLevel;
            int maxUpgradeLevel = ingredients.maxUpgradeLevel;
            if (upgradeLevel < maxUpgradeLevel)
            {
                usedAllStars = false;

                if (ingredients.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC &&
                    ingredients.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
                {
                    cnt++;
                    break;
                }
            }
        }

        // Product
        for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
        {
            // upgradeType is the product index, or -1 when that product is skipped.
            var upgradeType = i; 
           
            // In city 0, product upgrades 2, 3 and 4 are skipped, so they neither count as
            // affordable nor keep usedAllStars from staying true.
            if(Global.cityID == 0)
            { 	
                if(i == 2 || i == 3 || i == 4 )
                {
                	upgradeType = -1;
                }
            }	

            if(upgradeType != -1)
            { 
                ProductUpgrade product = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[upgradeType];
                int upgradeLevel = product.upgradeLevel;
                int maxUpgradeLevel = product.maxUpgradeLevel;
                if (upgradeLevel < maxUpgradeLevel)
                {
                    usedAllStars = false;

                    if (product.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC &&
                        product.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
                    {
                        cnt++;
                        break;
                    }
                }
            }
        }

        // Appliance
        for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
        {
            ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
            int upgradeLevel = appliance.upgradeLevel;
            int maxUpgradeLevel = appliance.maxUpgradeLevel;
            if (upgradeLevel < maxUpgradeLevel)
            {
                usedAllStars = false;

                if (appliance.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC &&
                    appliance.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
                {
                    cnt++;
                    break;
                }
            }
        }

        if (cnt == 0)
        {
            stats.foodUpgradeIndicator.SetActive(false);
            stats.foodUpgradeButtonAnimator.enabled = false;
        }
        else
        {
            // Unlike the exterior badge, either finished upgrade onboarding or a latest unlocked
            // level above 2 is enough to show this one.
            if (Global.isUpgradeScreenOnBoardingDone || Global.latestLevelUnlocked[Global.cityID] > 2)
            {
                stats.foodUpgradeIndicator.SetActive(true);
                stats.foodUpgradeButtonAnimator.enabled = true;
            }
        }

        // If no ingredient, non-skipped product or appliance has a level left, the food badge is
        // forced off.
        if (usedAllStars)
        {
            stats.foodUpgradeIndicator.SetActive(false);
            stats.foodUpgradeButtonAnimator.enabled = false;
        }
    }
}
