/*
 * Drives the city map screen and the panels opened from it. It shows each city as locked, unlocked
 * or not yet built, fills a city's stat screen with star tallies and its daily bonus, and charges
 * coins and gems to unlock a city. It also schedules the weekly challenge:
 * CalculateChallengeEnableDate stores the trigger and end times in Global, settingChallengeUI
 * unlocks the challenge inside that window and starts StartChallangeTimer, and that coroutine
 * calls ChallengeTimerEnd once the end time passes. Reward popups and onboarding steps come last.
 * Almost all state lives in Global statics and PlayerPrefs, and every localized label goes through
 * Fixed.
 */
using System;
using System.Collections;
using System.Globalization;
using ArabicSupport;
using Facebook.Unity;
using UnityEngine;

public partial class CitySelectionState : MenuState
{
    // A weekly challenge runs this many days from Global.ChallengeTriggerTime.
    const int challengeDurationInDays = 4;
    // The Cruise Royale ship opens at this player level (the map scrolls to it then).
    const int cruiseRoyaleUnlockLevel = 7;
    // A player away this many days is welcomed back.
    const int welcomeBackAfterDays = 15;
    /// <summary>
    /// LocationDiscountTimer counts this many hours from Global.LocationDiscountStartTimeNew.
    /// </summary>
    const int locationDiscountDurationInHours = 48;

    // Daily bonus of each city: its base, plus for every level the amount of its star count
    // (index 1 to 3; index 0, no star, adds nothing).
    public static int[] defaultDailyBonusAmount = NewDefaultDailyBonusAmount();
    /// <summary>
    /// Row per city and column per star count, built by NewDailyBonusAmountBasedOnStars;
    /// DailyBonusAmount reads it with a level's stars as the column.
    /// </summary>
    public static int[,] dailyBonusAmountBasedOnStarsAchieved = NewDailyBonusAmountBasedOnStars();

    /// <summary>
    /// Kept in PlayerPrefs through PlayerPrefsX, so it survives restarts; it reads false until
    /// first set.
    /// </summary>
    public static bool IsChallengeForCurrentWeekCompleted
    {
        get { return PlayerPrefsX.GetBool("IsChallengeForCurrentWeekCompleted", false); }
        set { PlayerPrefsX.SetBool("IsChallengeForCurrentWeekCompleted", value); }
    }

    /// <summary>
    /// Set by ChallengeTimerEnd when it shows the challenge-over popup. It is held in memory only,
    /// not in PlayerPrefs.
    /// </summary>
    public static bool isChallengeOverPopUpShown;
    // Levels of the city on the stat screen finished with at least one star.
    public static int levelCompleted;
    // Whole hours from the start of the running challenge to its unlock on this device.
    public static int timeFromChallengeUnlockedForAnalytic;

    /// <summary>
    /// Unity does not serialize this flag, so it starts false and never takes a value from the
    /// scene or the inspector.
    /// </summary>
    [NonSerialized]
    public bool loadedQuestData;

    // The freshUserGemRewardPopup gift.
    public int freshUserRewardGems = 10;

    /// <summary>
    /// The base bonus grows by 50 for each city index: city 0 gets 100, city 3 gets 250, city 23
    /// gets 1250.
    /// </summary>
    static int[] NewDefaultDailyBonusAmount()
    {
        // One entry per city index from 0 to 23; looking up a higher index throws.
        int[] amounts = new int[24];
        for (int i = 0; i < amounts.Length; i++)
        {
            amounts[i] = 100 + 50 * i;
        }
        return amounts;
    }

    static int[,] NewDailyBonusAmountBasedOnStars()
    {
        // New C# arrays start zeroed, so column 0 (a level with no stars) keeps adding nothing.
        int[,] amounts = new int[24, 4];
        for (int i = 0; i < 24; i++)
        {
            amounts[i, 1] = 5;
            amounts[i, 2] = 10;
            amounts[i, 3] = 20;
        }
        return amounts;
    }

    /// <summary>
    /// Uses the server time once SessionHandler has one (anything but the default DateTime), else
    /// the device's local clock. The challenge and announcement code measures time with it.
    /// </summary>
    static DateTime CurrentTime()
    {
        if (SessionHandler.instance != null && !SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
        {
            return SessionHandler.instance.currentTimeFromServer;
        }
        return DateTime.Now;
    }

    /// <summary>
    /// Arabic text goes through ArabicFixer.Fix before it reaches a label; any other language is
    /// returned unchanged.
    /// </summary>
    static string Fixed(string text)
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            return ArabicFixer.Fix(text, false, false);
        }
        return text;
    }

    /// <summary>
    /// Finds the level's slot in the flat star array as city times that city's level count plus
    /// level: city 2 with 15 levels, level 4, reads index 34. The level must be below the city's
    /// level count.
    /// </summary>
    static int StarsOfLevel(int city, int level)
    {
        return Global.starsAchievedPerLevel[city * Global.totalLevelsPerCity[city] + level];
    }

    /// <summary>
    /// Counts the levels that have at least one star; a city with zero levels gives 0.
    /// </summary>
    static int CompletedLevels(int city)
    {
        int count = 0;
        for (int level = 0; level < Global.totalLevelsPerCity[city]; level++)
        {
            if (StarsOfLevel(city, level) > 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Base plus each level's star bonus. Example: city 2 with three levels holding 3, 1 and 0
    /// stars gives 200 + 20 + 5 + 0 = 225.
    /// </summary>
    static int DailyBonusAmount(int city)
    {
        int amount = defaultDailyBonusAmount[city];
        for (int level = 0; level < Global.totalLevelsPerCity[city]; level++)
        {
            // The star count is used as the column index, so it must stay between 0 and 3.
            amount += dailyBonusAmountBasedOnStarsAchieved[city, StarsOfLevel(city, level)];
        }
        return amount;
    }

    #region City map

    /// <summary>
    /// Refreshes every city item on the map, then the casino ship. Unlocked cities show their
    /// counters, locked but built cities show a lock that glows once the player level is high
    /// enough, and cities past the built range are greyed.
    /// </summary>
    public void CheckCities()
    {
        for (int i = 0; i < cities.Length; i++)
        {
            // The comparison is inclusive, so totalCitiesImplemented is the highest built index:
            // with 5, cities 0 to 5 count as built.
            bool implemented = i <= Global.totalCitiesImplemented;
            bool unlocked = implemented && Global.citiesUnlocked[i];
            cities[i].itemUnlocked.SetActive(unlocked);
            cities[i].itemLocked.SetActive(!unlocked);
            // The grey shadow depends only on being built, not on being unlocked.
            cities[i].greyShadow.SetActive(!implemented);
            if (unlocked)
            {
                // Example: 7 levels with stars out of 15 reads "7/15".
                cities[i].totalLevelsText.text = CompletedLevels(i) + "/" + Global.totalLevelsPerCity[i];
                cities[i].allStarsAchievedText.text = Global.allStarLevelsCountPerCity[i].ToString();
                cities[i].glowButton.SetActive(false);
            }
            else if (implemented)
            {
                // A city the player has reached the level for shows the open lock and glows.
                bool canUnlock = PlayerExperience.PL >= Global.unlockCityExperienceLevel[i];
                if (canUnlock)
                {
                    // Only the open-lock sprite is set here; nothing in this method sets the
                    // closed one back.
                    cities[i].lockImage.sprite = cityAvailableLockImage;
                }
                cities[i].glowButton.SetActive(canUnlock);
            }
        }
        // The casino flag is applied again on every refresh.
        SetFortuneWheel(Global.isCasinoEnabled);
    }

    public void ReLocalizeCityNames()
    {
        // Bounded by both arrays, so cities beyond the end of cityKeys keep their current names.
        for (int i = 0; i < cities.Length && i < cityKeys.Length; i++)
        {
            string cityName = Fixed(Localization.Get(cityKeys[i]));
            cities[i].nameText.text = cityName;
            cities[i].lockedNameText.text = cityName;
            // The four localizer components are optional on a city item, so each one is checked
            // for null before use.
            if (cities[i].lockedCityName != null)
            {
                cities[i].lockedCityName.CheckLocalization();
            }
            if (cities[i].lockedStreetName != null)
            {
                cities[i].lockedStreetName.CheckLocalization();
            }
            if (cities[i].unlockedCityName != null)
            {
                cities[i].unlockedCityName.CheckLocalization();
            }
            if (cities[i].unlockedStreetName != null)
            {
                cities[i].unlockedStreetName.CheckLocalization();
            }
        }
    }

    public void LocalLizeForSaletext()
    {
        for (int i = 0; i < cities.Length; i++)
        {
            // Every city gets the same "forSale" text.
            cities[i].truckForSaleText.text = Fixed(Localization.Get("forSale"));
        }
        discountTagOffText.CheckLocalization();
        underConstructiontext.CheckLocalization();
    }

    // cityID -1 relocalizes the challenge texts of every city.
    public void LocalizeChallangeText(int cityID)
    {
        for (int i = 0; i < cities.Length; i++)
        {
            // With a city ID, every other city is skipped; with -1, none is.
            if (cityID != -1 && i != cityID)
            {
                continue;
            }
            cities[i].challengeText.text = Fixed(Localization.Get("challenge"));
            cities[i].carnivalText.text = Fixed(Localization.Get("carnival"));
            cities[i].complete15LevelText.text = Fixed(Localization.Get("complete15Levels"));
        }
        // The stat screen's two labels are updated on every call, whichever city was passed.
        stats.chalangeText.text = Fixed(Localization.Get("challenge"));
        stats.carnivalText.text = Fixed(Localization.Get("carnival"));
    }

    /// <summary>
    /// isEnabled shows or hides the fortune wheel and the ship, and the player level picks the play
    /// or the lock button. The ship image and the lock text follow the level even while the casino
    /// is off.
    /// </summary>
    public void SetFortuneWheel(bool isEnabled)
    {
        fortuneWheel.SetActive(isEnabled);
        cruiseRoyalShip.SetActive(isEnabled);
        bool unlocked = PlayerExperience.PL >= cruiseRoyaleUnlockLevel;
        cruiseRoyalePlayButton.SetActive(isEnabled && unlocked);
        cruiseRoyaleLockButton.SetActive(isEnabled && !unlocked);
        if (unlocked)
        {
            cruiseRoyaleShipImage.sprite = coloredCasinoShip;
        }
        else
        {
            // The localized "reqExpLvl" text, a space and 7, passed through Fixed as a whole.
            cruiseRoyaleUnlockInfo.text = Fixed(Localization.Get("reqExpLvl") + " " + cruiseRoyaleUnlockLevel);
        }
    }

    public void SetFriendsUI()
    {
        // The friends' pictures show only while a Facebook login is active.
        fbFriendUI.picParent.SetActive(FB.IsLoggedIn);
    }

    public void EnableOfferButton()
    {
        // The button stays hidden when no SessionHandler exists.
        offerButton.SetActive(SessionHandler.instance != null && SessionHandler.instance.IsOfferAvailable());
    }

    #endregion

    #region Stat screen

    /// <summary>
    /// Undoes DisplayStatScreen. Parents are switched as well because, in Unity, a child object
    /// shows only when its parents are active.
    /// </summary>
    public void HideStatScreen()
    {
        stats.statScreen.transform.parent.gameObject.SetActive(false);
        stats.statScreen.SetActive(false);
        stats.challangestatScreen.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
    }

    // The stat screen of an unlocked city, or its challenge screen while its challenge runs.
    public IEnumerator DisplayStatScreen(int cityID)
    {
        // The city images start loading in the same frame.
        yield return null;
        // The challenge screen replaces the stat screen only when the city's challenge is both
        // unlocked and enabled.
        bool isChallenge = Global.isChallangeUnlocked[cityID] && Global.isChallengeEnabled[cityID];
        // Stored in the static levelCompleted as well as shown below.
        levelCompleted = CompletedLevels(cityID);
        int totalLevels = Global.totalLevelsPerCity[cityID];
        int threeStars = 0, twoStars = 0, oneStar = 0, noStar = 0;
        for (int level = 0; level < totalLevels; level++)
        {
            switch (StarsOfLevel(cityID, level))
            {
                case 3:
                    threeStars++;
                    break;
                case 2:
                    twoStars++;
                    break;
                case 1:
                    oneStar++;
                    break;
                // The default branch counts 0 stars and any value outside 1 to 3.
                default:
                    noStar++;
                    break;
            }
        }

        stats.statsScreenHeading.text = Fixed(Localization.Get(cityKeys[cityID]));
        stats.levelCompletedText.text = levelCompleted + "/" + totalLevels;
        stats.levelCompletedWith3StarsText.text = threeStars.ToString();
        // Each bar is that tally's share of the city's levels: 5 three-star levels of 15 fill a
        // third of the bar.
        stats.levelCompletedWith3StarsBar.fillAmount = (float)threeStars / totalLevels;
        stats.levelCompletedWith2StarsText.text = twoStars.ToString();
        stats.levelCompletedWith2StarsBar.fillAmount = (float)twoStars / totalLevels;
        stats.levelCompletedWith1StarText.text = oneStar.ToString();
        stats.levelCompletedWith1StarBar.fillAmount = (float)oneStar / totalLevels;
        stats.levelWithoutAnyStarText.text = noStar.ToString();
        stats.levelWithoutAnyStarBar.fillAmount = (float)noStar / totalLevels;
        // The info text and ingredient images are set only when their arrays reach this city;
        // otherwise the previous values stay.
        if (cityID < statInfoTexts.Length)
        {
            stats.infoText.text = Fixed(Localization.Get(statInfoTexts[cityID]));
        }
        if (cityID < statScreenIngredientImage.Length)
        {
            stats.statsScreenIngredientImage1.sprite = statScreenIngredientImage[cityID].ingredient1;
            stats.statsScreenIngredientImage2.sprite = statScreenIngredientImage[cityID].ingredient2;
        }
        // The stored daily bonus only ever rises here. It is replaced and saved when the amount
        // worked out from the current stars is higher, and never lowered.
        if (Global.dailyBonusAmount[cityID] < DailyBonusAmount(cityID))
        {
            Global.dailyBonusAmount[cityID] = DailyBonusAmount(cityID);
            Global.SaveDailyBonus(cityID);
        }
        stats.dailyBonusAmountText.text = Global.dailyBonusAmount[cityID].ToString();

        if (isChallenge)
        {
            stats.coinReward.text = Global.challengeCoinRewarded[cityID].ToString();
            stats.gemReward.text = Global.challengeGemRewarded[cityID].ToString();
            // The subtraction runs before the string joins because + and - are evaluated left to
            // right: with level 4 unlocked out of 10 this shows "3/10".
            stats.completeLevelstext.text = Global.latestChallangeLevelUnlocked[cityID] - 1 + "/" + Global.totalChallengeLevelsPerCity[cityID];
        }
        stats.statScreen.transform.parent.gameObject.SetActive(true);
        stats.statScreen.SetActive(!isChallenge);
        stats.challangestatScreen.SetActive(isChallenge);
        // The city heading is hidden while the challenge screen is showing.
        stats.statsScreenHeading.gameObject.SetActive(!isChallenge);

        // Only the first city triggers onboarding: the stats tour until the welcome onboarding is
        // done, then the upgrade hint once the city's latest unlocked level is past 2.
        if (cityID == 0 && !Global.isWelcomingOnBoardingDone)
        {
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.statsOnBoarding);
        }
        else if (cityID == 0 && !Global.isUpgradeScreenOnBoardingDone && Global.latestLevelUnlocked[0] > 2)
        {
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
        }
        // Both upgrade indicators are refreshed every time the screen opens.
        SetFoodUpgradeButtonIndicatorOnStatScreen();
        SetExteriorUpgradeButtonIndicatorOnStatScreen();
    }

    #endregion

    #region City unlock

    // The map button of a locked city (SetStatScreen takes only unlocked ones): its unlock popup,
    // filled by OnClickStatPlayButton.
    public void OnClickLockedCity(int cityID)
    {
        // Taps are ignored while MenuSystem.isBackDisabled is set and for cities that are already
        // unlocked.
        if (MenuSystem.isBackDisabled || Global.citiesUnlocked[cityID])
        {
            return;
        }
        // OnClickUnlockCity reads Global.cityID later to know which city to charge for.
        Global.cityID = cityID;
        // Analytics numbers cities from 1, so city 0 is sent as 1.
        Global.locationNoForAnalytics = cityID + 1;
        OnClickStatPlayButton();
    }

    // The green button of the unlock popup: the city opens for its coins and gems, else the
    // not-enough popup offers the store tab of what is short (storeID).
    public void OnClickUnlockCity()
    {
        // Checks run in order: already unlocked or too low a level, then coins, then gems. A
        // player short of both currencies is sent to the coin store (storeID 0).
        int city = Global.cityID;
        if (Global.citiesUnlocked[city] || PlayerExperience.PL < Global.unlockCityExperienceLevel[city])
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        if (GameManager.TC < Global.unlockCityCoinsRequired[city])
        {
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
            storeOkButton.SetActive(true);
            storeID = 0;
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        if (GameManager.TG < Global.unlockCityGemsRequired[city])
        {
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
            storeOkButton.SetActive(true);
            storeID = 1;
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        // Nothing is deducted until both checks pass. The spent totals are what
        // CustomAchievementsManager measures its spend achievements against.
        GameManager.TC -= Global.unlockCityCoinsRequired[city];
        GameManager.TG -= Global.unlockCityGemsRequired[city];
        Global.totalCoinsSpent += Global.unlockCityCoinsRequired[city];
        Global.totalGemsSpent += Global.unlockCityGemsRequired[city];
        Global.citiesUnlocked[city] = true;
        // Saved before the UI changes, so the unlock is stored even if the refresh below fails.
        Global.SaveCityDetails();
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        MainMenuState.instance.UpdateTreasury();
        cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(false);
        cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
        // Rebuilds the map so the new city shows as unlocked.
        CheckCities();
        Debug.Log("City " + city + " unlocked");
    }

    #endregion

    #region Challenge

    // Fixes the week of the chosen challenge city: the current week's trigger time, or the next
    // week's once the current challenge is over.
    public void CalculateChallengeEnableDate()
    {
        // Moves the stored trigger forward one week at a time until its four-day window has not
        // yet ended. Example: a Monday 10:00 trigger read on the next Sunday ended Friday 10:00,
        // so it moves to the next Monday. A trigger in the future stays as it is, and with no
        // stored trigger the challenge starts now.
        DateTime now = CurrentTime();
        // Read with the invariant culture in the same format written below, so the round trip
        // matches on any device language.
        DateTime trigger = string.IsNullOrEmpty(Global.ChallengeTriggerTime) ? now : Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
        while (now >= trigger.AddDays(challengeDurationInDays))
        {
            trigger = trigger.AddDays(7);
        }
        Global.ChallengeTriggerTime = trigger.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        // The end time is written in the current culture's default format, and StartChallangeTimer
        // reads it back with the current culture.
        Global.ChallengeEndTime = trigger.AddDays(challengeDurationInDays).ToString();
        // Day, month and year of the start are also saved as separate values.
        Global.challangeStartDate = trigger.Day;
        Global.challangeStartMonth = trigger.Month;
        Global.challangeStartYear = trigger.Year;
        Global.SaveDate();
        Global.SaveMonth();
        Global.SaveYear();
        int city = Global.cityIDForEnableChallenge;
        // -1 means no challenge city has been chosen; then only the dates are saved.
        if (city != -1)
        {
            Global.isChallengeEnabled[city] = true;
            Global.isChallangedtimerEnd[city] = false;
            Global.challangeTimer[city] = Global.ChallengeEndTime;
            Global.SaveChallangeTimer();
            Global.SaveChallengeCityDetails();
        }
        Debug.Log("Challenge for city " + city + " from " + Global.ChallengeTriggerTime + " to " + Global.ChallengeEndTime);
    }

    // Unlocks the chosen city's challenge during its week and shows its button on the map.
    public void settingChallengeUI()
    {
        int challengeCity = Global.cityIDForEnableChallenge;
        // The challenge unlocks only for an enabled, unfinished city, and only from the trigger
        // time up to four days later; before the trigger the difference is negative and nothing
        // happens.
        if (challengeCity != -1 && Global.isChallengeEnabled[challengeCity] && !Global.isChallangeCompleted[challengeCity]
            && !string.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            TimeSpan sinceStart = CurrentTime() - Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
            if (sinceStart.TotalDays >= 0 && sinceStart.TotalDays < challengeDurationInDays)
            {
                // The unlock is recorded once. The analytics value is whole hours since the start:
                // opened 30.5 hours in, it records 30.
                if (!Global.isChallangeUnlocked[challengeCity])
                {
                    Global.isChallangeUnlocked[challengeCity] = true;
                    timeFromChallengeUnlockedForAnalytic = (int)sinceStart.TotalHours;
                    Global.SaveChallengeCityDetails();
                }
                Global.IsChallengeTimerStarted = true;
            }
        }
        // Only built cities are touched, and the button shows only on the challenge city while it
        // is unlocked and enabled.
        for (int i = 0; i < cities.Length && i <= Global.totalCitiesImplemented; i++)
        {
            bool isShown = i == challengeCity && Global.isChallangeUnlocked[i] && Global.isChallengeEnabled[i];
            cities[i].challangeButton.SetActive(isShown);
            cities[i].challangeImage.SetActive(isShown);
            if (isShown)
            {
                cities[i].coinreward.text = Global.challengeCoinRewarded[i].ToString();
                cities[i].gemreward.text = Global.challengeGemRewarded[i].ToString();
            }
        }
        // isChallangedtimerstarted stops a second timer coroutine from starting while one runs.
        if (challengeCity != -1 && Global.isChallangeUnlocked[challengeCity] && !isChallangedtimerstarted)
        {
            StartCoroutine(StartChallangeTimer(challengeCity));
        }
    }

    /// <summary>
    /// Ticks once a real-time second, so Time.timeScale does not slow it. It stops when
    /// isChallangedtimerRunning is cleared or the end time is empty, and calls ChallengeTimerEnd
    /// when no time is left. The text has no zero padding, for example "1d:5h:3m:9s".
    /// </summary>
    public IEnumerator StartChallangeTimer(int cityID)
    {
        isChallangedtimerstarted = true;
        isChallangedtimerRunning = true;
        while (isChallangedtimerRunning && !string.IsNullOrEmpty(Global.ChallengeEndTime))
        {
            TimeSpan remaining = Convert.ToDateTime(Global.ChallengeEndTime) - CurrentTime();
            if (remaining.TotalSeconds <= 0)
            {
                ChallengeTimerEnd();
                break;
            }
            string timeRemaining = remaining.Days + "d:" + remaining.Hours + "h:" + remaining.Minutes + "m:" + remaining.Seconds + "s";
            LevelSelection.challengeTimeRemaining = timeRemaining;
            stats.challangeTimer.text = timeRemaining;
            // The share of the four days still left: 2 days remaining fills half the bar.
            stats.challangeTimerProgressBar.fillAmount = (float)(remaining.TotalSeconds / TimeSpan.FromDays(challengeDurationInDays).TotalSeconds);
            // Guarded so that a city index past the map items does not throw.
            if (cityID < cities.Length)
            {
                cities[cityID].TimeText.text = timeRemaining;
            }
            yield return new WaitForSecondsRealtime(1f);
        }
        // Cleared on every way out of the loop, so settingChallengeUI can start a new timer later.
        isChallangedtimerstarted = false;
    }

    // The week of the challenge is over: it closes, and an unfinished one says so once.
    public void ChallengeTimerEnd()
    {
        // Clearing isChallangedtimerRunning ends StartChallangeTimer's loop if this was called
        // from elsewhere.
        isChallengeTimerEnd = true;
        isChallangedtimerRunning = false;
        SessionHandler.isChallengeExpired = false;
        int city = Global.cityIDForEnableChallenge;
        if (city != -1)
        {
            Global.isChallangeUnlocked[city] = false;
            Global.isChallengeEnabled[city] = false;
            Global.isChallangedtimerEnd[city] = true;
            Global.challangeTimer[city] = string.Empty;
            if (city < cities.Length)
            {
                cities[city].challangeButton.SetActive(false);
                cities[city].challangeImage.SetActive(false);
            }
            // The popup appears only for an unfinished challenge and only once, since
            // isChallengeOverPopUpShown stays set.
            if (!Global.isChallangeCompleted[city] && !isChallengeOverPopUpShown)
            {
                isChallengeOverPopUpShown = true;
                ChallangeModeFineshPopup.transform.parent.gameObject.SetActive(true);
                ChallangeModeFineshPopup.SetActive(true);
            }
            // With the city reset to -1, the challenge methods skip their city steps until a new
            // city is chosen.
            Global.cityIDForEnableChallenge = -1;
        }
        Global.IsChallengeTimerStarted = false;
        LevelSelection.challengeTimeRemaining = string.Empty;
        // The cleared timer and flags are saved even when no city was set.
        Global.SaveChallangeTimer();
        Global.SaveChallengeCityDetails();
        Debug.Log("Challenge over for city " + city);
    }

    // Until the chosen city's challenge starts, the map counts down to it.
    public void LoadAnnouncementStartTime()
    {
        // Reset first, so a running AnnouncementTimer stops at its next check when no countdown
        // applies.
        canShowAnnouncementTimer = false;
        if (Global.cityIDForEnableChallenge != -1 && !string.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            startDateCarnivalAnnouncement = CurrentTime();
            endDateCarnivalAnnouncement = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
            // The countdown shows only while the trigger is still in the future.
            canShowAnnouncementTimer = startDateCarnivalAnnouncement < endDateCarnivalAnnouncement;
        }
        carnivalAnouncementTimerButton.SetActive(canShowAnnouncementTimer);
        if (canShowAnnouncementTimer)
        {
            StartCoroutine(AnnouncementTimer());
        }
    }

    /// <summary>
    /// Uses the same text format as the challenge timer. When the trigger arrives it stops and
    /// hides both the button and the popup.
    /// </summary>
    IEnumerator AnnouncementTimer()
    {
        while (canShowAnnouncementTimer)
        {
            TimeSpan remaining = endDateCarnivalAnnouncement - CurrentTime();
            if (remaining.TotalSeconds <= 0)
            {
                canShowAnnouncementTimer = false;
                carnivalAnouncementTimerButton.SetActive(false);
                carnivalAnouncementTimerPopup.SetActive(false);
                break;
            }
            string timeRemaining = remaining.Days + "d:" + remaining.Hours + "h:" + remaining.Minutes + "m:" + remaining.Seconds + "s";
            carnivalAnouncementTimerText.text = timeRemaining;
            carnivalAnouncementTimerTextForPopup.text = timeRemaining;
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    #endregion

    #region Rewards and offers

    public void EnableFreshUserRewardPopup()
    {
        // Given only while the server switch is on, before it has been given, and while the player
        // level is 1 or lower.
        if (!Global.isFreshUserRewardSwitchOn || Global.isFreshUserAwardedWithGems || PlayerExperience.PL > 1)
        {
            return;
        }
        // Marked as given before the gems are added, so a second call returns early.
        Global.isFreshUserAwardedWithGems = true;
        GameManager.TG += freshUserRewardGems;
        MainMenuState.instance.UpdateTreasury();
        freshUserGemRewardPopup.transform.parent.gameObject.SetActive(true);
        freshUserGemRewardPopup.SetActive(true);
    }

    // A returning player is paid the gems the server names, once.
    public void EnableDataLossRewardPopUp()
    {
        // The reverse level rule from the fresh-user gift: only players above level 1 receive it,
        // once, for as many gems as Global.gemValueForDataLossReward holds.
        if (!Global.dataLossRewardEnableOnServer || Global.isRewardGivenForDataLoss || PlayerExperience.PL <= 1)
        {
            return;
        }
        Global.isRewardGivenForDataLoss = true;
        GameManager.TG += Global.gemValueForDataLossReward;
        MainMenuState.instance.UpdateTreasury();
        dataLossRewardGemsText.text = Global.gemValueForDataLossReward.ToString();
        dataLossRewardPopUp.transform.parent.gameObject.SetActive(true);
        dataLossRewardPopUp.SetActive(true);
    }

    // Once a launch: the player's last visit is kept in PlayerPrefs "LastVisitTime".
    public void CheckWelcomeBackReward()
    {
        // Runs once per launch. Example: a last visit 20 days ago shows the popup, which this
        // method only displays. On a first launch nothing is stored, so only the date is saved.
        if (isFifteenDayRewardChecked)
        {
            return;
        }
        isFifteenDayRewardChecked = true;
        string lastVisit = PlayerPrefs.GetString("LastVisitTime", string.Empty);
        if (!string.IsNullOrEmpty(lastVisit) && (DateTime.Now - Convert.ToDateTime(lastVisit)).TotalDays >= welcomeBackAfterDays)
        {
            welcomeBackRewardPopUp.transform.parent.gameObject.SetActive(true);
            welcomeBackRewardPopUp.SetActive(true);
        }
        // Rewritten on every check, so the gap is measured from the previous launch. It is written
        // and read back in the current culture.
        PlayerPrefs.SetString("LastVisitTime", DateTime.Now.ToString());
    }

    /// <summary>
    /// Counts down 48 hours from the stored start on the device clock, not on CurrentTime. Hours
    /// are shown as total hours, so 1 day 6 hours left reads "30h:…". At zero it marks the discount
    /// expired and hides the discount tag and the timer.
    /// </summary>
    public IEnumerator LocationDiscountTimer()
    {
        while (isLocationDiscountUI)
        {
            TimeSpan remaining = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddHours(locationDiscountDurationInHours) - DateTime.Now;
            if (remaining.TotalSeconds <= 0)
            {
                Global.IsLocationDiscountTimerExpiredNew = true;
                isLocationDiscountUI = false;
                forSaleDiscountTag.SetActive(false);
                cityUnlockPopUpDiscountTimerObject.SetActive(false);
                break;
            }
            cityUnlockPopUpDiscountTimer.text = (int)remaining.TotalHours + "h:" + remaining.Minutes + "m:" + remaining.Seconds + "s";
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    #endregion

    #region Onboarding

    // The first steps on the city map: the first city's stat screen, then the mission button.
    public void ShowOnBoarding()
    {
        // Does nothing while another onboarding is playing.
        if (OnBoarding.instance.onBoardingPlaying)
        {
            return;
        }
        if (!Global.isWelcomingOnBoardingDone)
        {
            SetStatScreen(0);
        }
        else if (Global.showOnBoardingForMissions && !Global.isMissionOnBoardingDone)
        {
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
        }
    }

    // The step ends with the party bus onboarding of the ship.
    public void ShowCruiseRoyaleOnBoarding()
    {
        // A finished party bus onboarding marks this one done, so it is then skipped.
        if (Global.IsPartyBusOnBoardingDone && !Global.isCruiseRoyaleOnBoardingDone)
        {
            Global.isCruiseRoyaleOnBoardingDone = true;
        }
        // Also waits for player level 7, the level that unlocks the ship.
        if (OnBoarding.instance.onBoardingPlaying || Global.isCruiseRoyaleOnBoardingDone || PlayerExperience.PL < cruiseRoyaleUnlockLevel)
        {
            return;
        }
        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
    }

    #endregion
}
