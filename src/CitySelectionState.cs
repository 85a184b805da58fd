/*
 * Runs the city map menu state. Awake loads saved city, challenge and bonus data into Global and
 * leaves the component disabled until OnEnter turns it on. OnEnter then runs a long fixed
 * sequence: it grants pending rewards and calls LoadGame to show the map and prepare challenge and
 * bundle state. It then decides which onboarding, daily reward, offer and seasonal popups appear,
 * and checks the coin-to-gem converter banner last. Most shared state lives in static Global,
 * GameManager and PitchSystem members rather than in this object, so loads must run before the
 * checks that read them.
 */
using UnityEngine;
using System.Collections; 
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using Facebook.Unity;

public partial class CitySelectionState : MenuState
{

    /// <summary>
    /// Shown or hidden by CheckForConverterTimerEnd, which also reads an AudioSource with a clip
    /// from this object.
    /// </summary>
    public GameObject partyBusBanner;
    public Image partyBusRewardCameRefTruckImg;
    /// <summary>
    /// OnEnter calls its OnEnableCustom, and OnClickCruiseRoyale uses its errorPopUp when there is
    /// no connection.
    /// </summary>
    public    CoinToGemConverter  cointogemconverter;
    public GameObject CityMapScreenCanvas;
    public bool CanHideCityselection = false;
    public GameObject SeasonalEventAnnouncementPopUp;
    //Data loss reward
    public GameObject dataLossRewardPopUp;
    public Text dataLossRewardGemsText;
    public GameObject freshUserGemRewardPopup;
    public GameObject customerSupportPopup;
    public GameObject onboardingTapforsale;
    public UiLocalize underConstructiontext;
    public UiLocalize newQuestAvailableText;
    /// <summary>
    /// Backing field for instance; Awake stores the first copy here, and the getter searches the
    /// scene when it is read before any Awake has run.
    /// </summary>
    private static CitySelectionState _instance;
    public static CitySelectionState instance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType returns null when no such component exists in the loaded
                // scenes, so the getter can still return null.
                _instance = GameObject.FindObjectOfType<CitySelectionState>();
            }
            return _instance;
        }
    }

    public Text[] cruiseRoyaltext;

    public GameObject foodonboarding;
    public GameObject foodonboardingText;

    public UnityEngine.UI.Button missionButton;

    public GameObject[] bubbleTeaOnboardingCityMap;
    /// <summary>
    /// Set by BubbleTeaonboarding when a tour starts and cleared again at the end of ScreenTour.
    /// </summary>
    public bool isbubbleTeaOnboardingEnabled = false;
    public float tourTime;
    public GameObject gridPos;
    public ScrollRect screenScroll;

    bool OnboardingbubbleCallOnce = false;
    /// <summary>
    /// Indexed by Global.partyBusLevel in CheckForConverterTimerEnd, so that level must stay below
    /// this array's length.
    /// </summary>
    public Sprite[] cityMapTruckSprite = new Sprite[6];

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        // Awake runs even on a disabled component, but Start waits until the component is enabled,
        // which first happens in OnEnter.
        this.enabled = false;

        stateID = StateID.CitySelectionState;

        // Sized 24, the same count as the entries in cityNames and cityKeys.
        levelUnlockCount = new int[24];
        // These loads fill Global before LoadGame and CheckChallengeCompleted read the same data
        // during OnEnter.
        Global.LoadStarsAchievedPerLevel();

        Global.LoadCityDetails();
        Global.LoadDailyBonus();
        Global.LoadChallangeTimer();
        Global.LoadLevelBonusIndex();
        Global.LoadChallangedtimerEnd();
        Global.LoadIsCityDataLoadedFromCloud();


    }


    private void Start()
    {
        // No popup is started while the daily reward popup is active; a pending level-up takes
        // priority over the Facebook liked check.
        if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
        {
            if (Global.isPlayerLevelUp)
            {
                StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
            }
            else
            {

                FacebookManager.instance.CheckFacebookLikedPopup();
            }
        }
        // Start passes the current challenge city id here, while OnEnter passes -1.
        LocalizeChallangeText(Global.cityIDForEnableChallenge);
    }
	
	/// <summary>
	/// Pays out and closes the active challenge when every challenge level of
	/// Global.cityIDForEnableChallenge has at least one star, or when that city is already flagged
	/// completed. Stars live in one flat array, and the slot range starts at city id times that
	/// city's level count. For example, city 2 with 5 challenge levels gives temp 10 and tempMax
	/// 15. Slots 10 to 14 are then counted, and five starred levels make isCount 5, which triggers
	/// the reward.
	/// </summary>
	private void CheckChallengeCompleted()
    {
		if(Global.cityIDForEnableChallenge!=-1)
		{
			Global.LoadChallangeStarsAchievedPerLevel();
			int temp = Global.cityIDForEnableChallenge * Global.totalChallengeLevelsPerCity[ Global.cityIDForEnableChallenge]; 
			int tempMax = temp + Global.totalChallengeLevelsPerCity[ Global.cityIDForEnableChallenge];
			int isCount = 0;
			for(int i = temp;i < tempMax;i++)
			{
				if (Global.starsAchievedPerChallangeLevel[i] >0)
				{
					isCount++;
				}
			}
			if (isCount == Global.totalChallengeLevelsPerCity[ Global.cityIDForEnableChallenge] || Global.isChallangeCompleted[Global.cityIDForEnableChallenge])
			{
                // Coins and gems are added to the live totals first. The Global fields below hold
                // the same amounts and are filled before the currency_sourced event is sent.
                GameManager.TC += Global.challengeCoinRewarded[Global.cityIDForEnableChallenge];
                GameManager.TG += Global.challengeGemRewarded[Global.cityIDForEnableChallenge];

                Global.sourceType = "challenge_completion_reward";
                #region completed
                Global.gcSourced = Global.challengeCoinRewarded[Global.cityIDForEnableChallenge].ToString();
                Global.pcSourced = Global.challengeGemRewarded[Global.cityIDForEnableChallenge].ToString();

                Global.gcSourcedDouble = Global.challengeCoinRewarded[Global.cityIDForEnableChallenge];
                Global.pcSourcedDouble = Global.challengeGemRewarded[Global.cityIDForEnableChallenge];

                Global.monetizedGCCollection += Global.challengeCoinRewarded[Global.cityIDForEnableChallenge];
                Global.monetizedPCCollection += Global.challengeGemRewarded[Global.cityIDForEnableChallenge];

                Global.sourceName = "challenge_completion_reward";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                #endregion
                // Runs after TC and TG change so the treasury display shows the new totals.
                MainMenuState.instance.UpdateTreasury();
				// The reward popup and its parent replace the city map canvas, and
				// ClickOnChallengeRewardPopUp reverses exactly these four visibility changes.
				challengeRewardPopup.transform.parent.gameObject.SetActive(true);
				challengeRewardPopup.SetActive(true);
				CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
				CityMapScreenCanvas.SetActive(false);
				challengeRewardPopup.GetComponent<Canvas>().sortingOrder = 53;

				// These texts and the completed flag below are indexed by the challenge city, as the
				// payout above.
				challengeRewardCoinText.text = Global.challengeCoinRewarded[Global.cityIDForEnableChallenge].ToString(); 
				challengeRewardGemText.text  = Global.challengeGemRewarded[Global.cityIDForEnableChallenge].ToString();
				

				// Completed, disabled, locked and claimed flags are all set for the same challenge
				// city before its id is cleared below.
				Global.isChallangeCompleted[Global.cityIDForEnableChallenge] =true;
				Global.IsChallengeTimerStarted = false;
				Global.levelGamedata =null;
				
				Global.isChallengeEnabled[Global.cityIDForEnableChallenge] =false;
				Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] =false;

				IsChallengeForCurrentWeekCompleted= true;
				Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge] =true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);
				// Must come after every write indexed by the challenge city. Once the id is -1 the
				// outer test skips this method's body, so the payout happens once per challenge.
				Global.cityIDForEnableChallenge =-1;
				// Saves run after the id reset, so the stored state already has no active
				// challenge.
				Global.SaveChallangeTimer();
				Global.SaveCityDetails();
				Global.SaveChallengeCityDetails();
			}
		}
    }
	
	/// <summary>
	/// Hides the challenge reward popup and its parent and brings back the city map canvas, undoing
	/// the toggles made when the reward was paid.
	/// </summary>
	public void ClickOnChallengeRewardPopUp()
	{
		challengeRewardPopup.transform.parent.gameObject.SetActive(false);	
		challengeRewardPopup.SetActive(false);
		CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
		CityMapScreenCanvas.SetActive(true);
	}
	
    /// <summary>
    /// Called each time the menu system enters this state. Several steps depend on order. Rewards
    /// and LoadGame run before the daily reward and onboarding branch, CheckChallengeCompleted runs
    /// after LoadGame has reloaded challenge data, and the converter banner check comes last.
    /// </summary>
    public override void OnEnter()
    {
     
        // Copies the purchase count from the temporary value only while the main count is still
        // zero, so an existing non-zero count is kept.
        if (Global.tempPurchasesDone != 0 && Global.noOfPurchasesDone == 0)
        {
            Global.noOfPurchasesDone = Global.tempPurchasesDone;
        }
        EnableOfferButton();
        Global.skipSaveWhenReset = false;
        cointogemconverter.OnEnableCustom();
        cityMapAchievementButton.SetActive(false);
        InGameState.isPlayerPlaying = false;
        CanHideCityselection = true;
        // This first enabling is what lets Start run, since Awake left the component disabled.
        this.enabled = true;

        // An expired challenge is ended here, before LoadGame and CheckChallengeCompleted read
        // challenge state further down.
        if (SessionHandler.isChallengeExpired)
        {
            ChallengeTimerEnd();
        }

        // Sets the starting map scroll position. If both conditions hold, the second assignment
        // wins because it runs later.
        if (Global.BubbleteaunlockonboardingDone && Global.LatestPlayedCityID >= 10)
        {
            gridPos.transform.localPosition = new Vector3(-300, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
        }
        if (PlayerExperience.PL == 7 && !Global.IsPartyBusOnBoardingDone)
        {
            gridPos.transform.localPosition = new Vector3(296.5f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
        }

        // The Facebook login reward is granted once per app run, because launchedOnce is static
        // and this block sets it to true. The amounts are the first entries of the store's free
        // pack coin and gem values.
        if (FB.IsLoggedIn && !FacebookManager.launchedOnce)
        {
            Global.totalCoinsEarnedThroughoutTheGame += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
            Global.totalGemsEarnedThroughoutTheGame += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];
            GameManager.TC += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
            GameManager.TG += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];

            Global.sourceType = "fb_login_reward";
            #region FacebookReward
            Global.gcSourced = MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0].ToString();
            Global.pcSourced = MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0].ToString();

            Global.gcSourcedDouble = MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
            Global.pcSourcedDouble = MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];

            Global.monetizedGCCollection += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
            Global.monetizedPCCollection += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];

            Global.sourceName = "fb_login_reward";
            Global.offerID = "null";
            Global.pitchResult = "null";
            Global.pitchID = "null";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
            #endregion
            MainMenuState.instance.UpdateTreasury();
            FacebookManager.launchedOnce = true;
            SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"),
                Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + FacebookManager.instance.storeMenu.freePackCoinValues[0].ToString() + " " +
                Localization.Get("coins") + ", " + FacebookManager.instance.storeMenu.freePackGemValues[0].ToString() + " " + Localization.Get("singleGem"));
            GetComponent<SettingScript>().DisableFBRewardObjects();
        }


        missionButton.interactable = true;
        if (Global.shouldActivateQuestForPlayer)
        {
            cityMapAchievementButton.SetActive(false);
        }

        EnableFreshUserRewardPopup();
        EnableDataLossRewardPopUp();
        InitPlugins.instance.CheckGoogleplayLoggIn();
        // isGplayEventFired is static, so this login analytics event is sent at most once per app
        // run, even though OnEnter runs on every return to the map.
        if (Social.localUser.authenticated && !isGplayEventFired)
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.gplay_login);
            isGplayEventFired = true;
        }
        CustSupport.SavePlayerLostData();
        // LoadGame shows the HUD and map and refreshes challenge and bundle state before the
        // reward and onboarding checks below.
        LoadGame();

        // When online with no daily reward received yet, the daily reward system takes over. If no
        // server time has been fetched, the field still equals default DateTime, so server time is
        // requested first. Otherwise onboarding and the offer popup are shown directly, but only
        // when the in-game day count is zero or less.
        if (MenuSystem.CheckInternetConnection() && !DailyRewardSystem.instance.rewardRecieved)
        {
            if (SessionHandler.instance != null)
            {
                if (SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
                {
                    SessionHandler.instance.GetServerTime();
                }
            }
            DailyRewardSystem.instance.StartCustom();
        }
        else
        {
            if (DailyRewardSystem.userCurrentDayInGame <= 0)
            {
                instance.ShowOnBoarding();
            	instance.ShowCruiseRoyaleOnBoarding();
                DailyRewardSystem.instance.ShowOfferPopup();
                PitchSystem.instance.StartPitchTimer();
            }
        }
        ShowCruiseRoyaleOnBoarding();

        if (!PitchSystem.isOfferTimerEnded)
        {
            // Invoke finds the method by its name string, so renaming ShowAllLevelsCompletePopUp
            // stops this call without a compile error. The 0.1 second delay makes it run after
            // OnEnter returns.
            Invoke("ShowAllLevelsCompletePopUp", 0.1f);
        }

     

        // Runs after LoadGame has reloaded the challenge timer and called
        // GetCityIDForEnableChallenge.
        CheckChallengeCompleted();
        CheckWelcomeBackReward();
        PlayerExperience.CalculatePlayerExperience();
        PlayerExperience.SetHUDValue();
        // Any exception in the permission check is caught and dropped, so OnEnter carries on. The
        // shown flag is reset only when the block finishes without throwing.
        try
        {
            if(Global.isCustomPermissionPopupShown)
                {
                    if(Global.permissions.Contains("WRITE_EXTERNAL_STORAGE"))
                    {
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.android_write_permission_dismissed);
                    }
                    Global.isCustomPermissionPopupShown = false;
                }
        }
        catch(System.Exception){}
        if(PitchSystem.IsOfferAvailable)
        {
            if(!PitchSystem.IsStarterPackTimerEnded)
                PitchSystem.instance.offerButtonNotificationText.text = "2";
            else
                PitchSystem.instance.offerButtonNotificationText.text = "4";
        }
        // The offer pack trigger is checked only when no all-levels, daily reward, level-up or
        // onboarding flow is active and the offer timer has not ended.
        if (!Global.allLevelComplete && !Global.isShowingDailyReward && !Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying && !PitchSystem.isOfferTimerEnded)
        {
            PitchSystem.instance.CheckOfferPackTriggerCondition();
        }

        LocalLizeForSaletext();

        
        LocalizeChallangeText(-1);
        ReLocalizeCityNames();
        if (Global.cityIDForEnableChallenge != -1)
        {
            StartCoroutine(DisableCityNameOnCityChallenge());
        }
        // Announcement timing is loaded only outside onboarding and while the daily reward popup
        // is hidden.
        if (!OnBoarding.instance.onBoardingPlaying && !DailyRewardSystem.instance.dailyRewardPopUp.activeSelf )
        {
            LoadAnnouncementStartTime();
        }
        // Only location index 6 is checked for the unlock discount on entry.
        ShowLocationDiscount(6);
        // On the first eligible entry the button call waits 2 seconds, and loadedQuestData removes
        // that delay on later entries. Every other path calls it at once.
        if(Global.shouldActivateQuestForPlayer)
        {
            if(CustomQuestManager.isEligibleForQuest && !loadedQuestData && Global.shouldActivateQuestForPlayer)
            {
                Invoke("ShowCityMapAchievementButton", 2f);
                loadedQuestData = true;
            }else{
                ShowCityMapAchievementButton();
            }
        }else{
            ShowCityMapAchievementButton();
        }

		if (SeasonalEventManager.instance != null) {
			SeasonalEventManager.instance.Start ();


		}
		BundleScript.instance.SeasonalAssetsDownload();
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			int temp = ChristmasOffer.instance.GetOfferDay ();
		}
		if (!OnBoarding.instance.onBoardingPlaying) {
			int offerDay = ChineseNewYearEvent.instance.GetOfferDay ();
		}

		if (!OnBoarding.instance.onBoardingPlaying && SeasonalEventManager.isEventEnded && !Global.isShowingDailyReward) {
			SeasonalEventManager.instance.ShowOfferEndedFunction ();
		}


        //  Check city as  Popular
        cities[Global.LatestUnlockedCityID].cityHighlight.SetActive(true);

        cointogemconverter.OnEnableCustom();

        CheckForConverterTimerEnd();
    }

    /// <summary>
    /// Shows the party bus banner once, when the converter timer has started (its start time
    /// differs from default DateTime) and the end time has passed by server time. SeenBanner is set
    /// before the sound plays, so later calls take the else branch and hide the banner. Mute is set
    /// from Global.isSfxOn before PlayOneShot, so the chime stays silent when effects are off.
    /// </summary>
    public void CheckForConverterTimerEnd()
    {
        if (CoinToGemConverter.ConverterTimerStaredTime != new DateTime())
        {
            if (CoinToGemConverter.ConverterTimerEndTime <= SessionHandler.instance.currentTimeFromServer
                && !CoinToGemConverter.SeenBanner)
            {
                if (Global.isSfxOn)
                {
                    partyBusBanner.GetComponent<AudioSource> ().mute = false;
                }
                else
                {
                    partyBusBanner.GetComponent<AudioSource> ().mute = true;
                }
                partyBusRewardCameRefTruckImg.sprite = cityMapTruckSprite[Global.partyBusLevel];
                partyBusBanner.SetActive(true);
                CoinToGemConverter.SeenBanner = true;
                partyBusBanner.GetComponent<AudioSource>().PlayOneShot(partyBusBanner.GetComponent<AudioSource>().clip);
            }
            else
            {
                partyBusBanner.SetActive(false);
            }
        }
        else
        {
            partyBusBanner.SetActive(false);
        }
    }

    bool isAudioOn = false;
    /// <summary>
    /// With enable false, only the first map object is hidden. With true, it is shown and a new
    /// ScreenTour coroutine starts on each call, and that tour ends by calling this method with
    /// false.
    /// </summary>
    public void BubbleTeaonboarding(bool enable)
    {
        if (!enable)
        {
            if (bubbleTeaOnboardingCityMap[0].activeSelf)
            {
                bubbleTeaOnboardingCityMap[0].SetActive(false);
            }
        }
        else
        {
            isbubbleTeaOnboardingEnabled = true;
            if (!bubbleTeaOnboardingCityMap[0].activeSelf)
            {
                bubbleTeaOnboardingCityMap[0].SetActive(true);
            }
            StartCoroutine(ScreenTour());
        }
    }

    /// <summary>
    /// Waits until the bubble tea unlock flag is false, then pans the grid left and right with back
    /// navigation blocked. For example, tourTime 4 gives a 2 second move to x -300, a 3 second
    /// wait, a 2 second move to x 300 and a 2 second wait. Scrolling and back are then restored.
    /// Snapping is on, so positions land on whole numbers.
    /// </summary>
    IEnumerator ScreenTour()
    {
        yield return new WaitUntil(()=>Global.BubbleteaunlockonboardingDone == false );
        MenuSystem.isBackDisabled = true;
        gridPos.transform.DOLocalMoveX(-300, tourTime / 2, true);
        yield return new WaitForSeconds(tourTime * 0.75f);
        gridPos.transform.DOLocalMoveX(300, tourTime / 2, true);
        yield return new WaitForSeconds(tourTime / 2);
        screenScroll.enabled = true;
        MenuSystem.isBackDisabled = false;
        // With this flag true, later OnEnter calls place the grid at x -300 whenever
        // LatestPlayedCityID is 10 or more.
        Global.BubbleteaunlockonboardingDone = true;
        isbubbleTeaOnboardingEnabled = false;
        BubbleTeaonboarding(false);
    }

    /// <summary>
    /// NonSerialized keeps these per-city flags out of Unity serialization, so each load starts
    /// them as 24 false values instead of inspector data.
    /// </summary>
    [NonSerialized]
    public bool[] isDailyBonustimerstarted=new bool[24];
    [NonSerialized]
    public bool[] isDailyBonustimerRunning = new bool[24];
    [NonSerialized]
    public bool[] isDailyBonustimerEnd = new bool[24];


    public bool isChallangedtimerstarted = false;
    public bool isChallangedtimerRunning = false;
	
    /// <summary>
    /// Localization keys indexed by city in the same order as cityNames; the inline notes mark
    /// which street an entry belongs to.
    /// </summary>
    string[] unlockPopUpText =new string[]  {
        string.Empty,
        "moreChLvlToGo",
		"authFromMexStreet",
		"hotChocoGoodness", // Bakestreet
        "sandwichStDesc", // Sandwichstreet
        "orientalStreetDesc",
        "BBQStreetDesc",
        "breakfastStreetDesc",
        "waffleStreetDesc",
        "icecreamStreetDesc",
        "bubbleteaStreetDesc",
        "fishAndChipsStreetDesc",
		"bratwurstStreetDesc",
		"tapasStreetDesc",
		"city15StreetDesc",
		"city16StreetDesc",
		"city17StreetDesc",
		"city18StreetDesc",
		"city19StreetDesc",
		"city20StreetDesc",
		"city21StreetDesc",
		"city22StreetDesc",
		"city23StreetDesc",
		"city24StreetDesc"
    };



    /// <summary>
    /// Public, so inspector data can replace these defaults. The private cityKeys below keeps its
    /// own list, and that list is what OnDownloadCityLoadCityName reads.
    /// </summary>
    public string[] cityNames = new string[]{
        "pastaStreet",
		"pizzaStreet",
		"texMexStreet",
		"bakerStreet",
		"sandwichStreet",
        "orientalStreet",
        "bbqStreet",
        "breakfastStreet",
        "waffleStreet",
        "icecreamStreet",
        "bubbleteaStreet",
        "fishAndChipsStreet",
        "bratwurststreet",
        "tapasStreet",
        "city15Street",
		"city16Street",
		"city17Street",
		"city18Street",
		"city19Street",
		"city20Street",
		"city21Street",
		"city22Street",
		"city23Street",
		"city24Street"
    };
    string[] cityKeys = new string[]{
       
        "pastaStreet",
		"pizzaStreet",
		"texMexStreet",
		"bakerStreet",
		"sandwichStreet",
        "orientalStreet",
        "bbqStreet",
        "breakfastStreet",
            "waffleStreet",
            "icecreamStreet",
            "bubbleteaStreet",
            "fishAndChipsStreet",
        "bratwurststreet",
        "tapasStreet",
        "city15Street",
		"city16Street",
		"city17Street",
		"city18Street",
		"city19Street",
		"city20Street",
		"city21Street",
		"city22Street",
		"city23Street",
		"city24Street"
        
    };
    int[] citiesEligibleForChallengeArray = new int[] { 
    	0, 
    	1, 
    	6, 
    	2, 
    	3, 
    	4, 
    	5, 
    	7, 
    	8, 
    	9, 
    	10 
    };
    int cityIndexForChallenge = -1;

    /// <summary>
    /// Allocated with 24 slots in Awake.
    /// </summary>
    int[] levelUnlockCount;
    public CityUnlockInfoObjects cityUnlockInfoObjects;

    public Sprite cityAvailableLockImage;
    public GameObject storeOkButton;
    public GameObject ChallangeModeFineshPopup;

    public GameObject downloadCityPopup;
    public Text downloadCityNameText;
    public GameObject noInternetDownloadCityPopup;
    public GameObject internetDownloadCityPopup;
    public Sprite[] coloredCitySprites;
    public Sprite coloredCasinoShip;


    public GameObject allLevelsCompletedPopUp;
    public GameObject[] allLevelsCompletePopUpStars;
    public Text allLevelsCompletePopUpText;
    public int storeID;
    public Animator allLevelCompletePopUpPizzaGirlAnimator;
    public Animator allLevelCompletePopUpPizzaBoyAnimator;

    public NotificationManager notificationManager;
    public FbFriendUI fbFriendUI;

    //Stat screen action reference
	public GameObject loadingBarFull;
    public GameObject loadingScreen;
    public GameObject syncSuccess;

    public GameObject loginPopup;
    public Image loadingSlider;
    public StatScreenIngredientImage[] statScreenIngredientImage;
    public GameObject[] upgradeButtons;
    public Stat stats;
    public string[] statInfoTexts;
    public Text dailyBonusOnBoardingText;
    public Text syncSuccessText;

    public GameObject fortuneWheel;
    public Image cruiseRoyaleShipImage;
    public GameObject cruiseRoyalePlayButton;
    public GameObject cruiseRoyaleLockButton;
    public Camera mainCamera;

    public Text downloadPopupHeader;
    public GameObject fortuneWheelGameObject;
    public GameObject cruiseRoyalShip;

    /// <summary>
    /// Static, so the selected city state is shared by all instances. The property setter calls
    /// ChangeCity on every assignment, even when the value is unchanged.
    /// </summary>
    private static CityStateID cityState;

    public CityStateID cityStateID
    {
        get{ return cityState; }
        set{ 
            cityState = value; 
            ChangeCity(cityState);
        }
    }

    int exitValue;
    public GameObject mainMenuScreen;
    public GameObject cityNotUnlockedPopUp;

    public UnityEngine.UI.Text cityNotImplementedName;
    public Text cityNotImplementedDesc;

    public GameObject loadingScreenForWritingData;

    public GameObject cityMapAchievementButton;
    public GameObject questCallout;

    #region FB
    /// <summary>
    /// Fills the download popup header with the localized name of Global.cityID. For Arabic,
    /// ArabicFixer reshapes the text and a left-aligned header is switched to right, while other
    /// alignments are kept. The non-Arabic path never resets alignment, so a switch to right stays
    /// after the language changes.
    /// </summary>
    public void OnDownloadCityLoadCityName()
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            downloadPopupHeader.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
            if (downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
            {
                downloadPopupHeader.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            downloadPopupHeader.text = Localization.Get(cityKeys[Global.cityID]);
        }
    }
    #endregion

    private static bool isGplayEventFired;
    private static bool isFifteenDayRewardChecked;

    public GameObject welcomeBackRewardPopUp;

    public static bool isChallengeTimerEnd;

    #region Carnival Announcement

    public GameObject carnivalAnouncementTimerButton;
    public GameObject carnivalAnouncementTimerPopup;
    public Text carnivalAnouncementTimerText;
    public Text carnivalAnouncementTimerTextForPopup;

    private DateTime startDateCarnivalAnnouncement;
    private DateTime endDateCarnivalAnnouncement;

    public bool canShowAnnouncementTimer;

    #endregion

    public GameObject citySelectionObj;

    #region Base methods OnEnter & OnExit
    public GameObject menuHUD;
    /// <summary>
    /// Shows the HUD and map and reloads unlock, completion, challenge total and date data from
    /// saves. It then calls CheckChallengeTrigger, GetCityIDForEnableChallenge, settingChallengeUI
    /// and CheckCities in that order. Friend scores are requested only when online, logged in to
    /// Facebook, and the leaderboard list is still empty.
    /// </summary>
    public void LoadGame()
    {
        menuHUD.transform.parent.gameObject.SetActive(true);
        menuHUD.SetActive(true);
        SetFortuneWheel(Global.isCasinoEnabled);

        Global.LoadLFiredUnlock();
        Global.LoadLFiredEnable();
        Global.LoadLFiredCompleted();

        Global.LoadChallTotCoins();
        Global.LoadChallTotGems();
        citySelectionObj.transform.parent.gameObject.SetActive(true);
        citySelectionObj.SetActive(true);
        
        SetFriendsUI();
        Global.LoadDate();
        Global.LoadTime();
        Global.LoadMonth();
        Global.LoadYear();
        Global.LoadChallangeTimer();

        CheckChallengeTrigger();
        GetCityIDForEnableChallenge();
        settingChallengeUI();
        CheckCities();
        if (MenuSystem.CheckInternetConnection() && FB.IsLoggedIn && FacebookManager.playerLeaderBoardList.Count <= 0)
        {
            FacebookManager.instance.GetFriendScore();
        }
    }

    /// <summary>
    /// Waits 0.01 seconds, which resumes at least one frame later, before calling CheckCities.
    /// </summary>
    IEnumerator SetCityUI()
    {
        yield return new WaitForSeconds(0.01f);
        CheckCities();
    }
    #endregion

    #region CityChallengeMethods
   

    public Cities[] cities;
    public Cities tutorialCity;

    public Text cruiseRoyaleUnlockInfo;

    public GameObject cruiseRoyaleInfoPopUp;
    #endregion

    public ThanksGivingEvent thanksGivingEvent;
    private string downloadAbleSize;

    public GameObject challengeRewardPopup;
    public Text challengeRewardCoinText;
    public Text challengeRewardGemText;

    public UiLocalize menuHUDCoinOfferLabel;
    public UiLocalize menuHUDGemOfferLabel;
    public UiLocalize thanksgivingBestValue;
    public UiLocalize cyberMondayBestValue;
    public UiLocalize christmasOfferBestValue;
    public UiLocalize chineseOfferBestValue;

    #region AchievementPopup
    public static bool isPlayButtonClicked;
    #endregion

    public NewChallengeCities newChallengeCities;
    public GameObject offerButton;

    public GameObject forSaleDiscountTag;
    public UiLocalize discountTagOffText;
    private bool isLocationDiscountUI = false;
    public GameObject cityUnlockPopUpDiscountTimerObject;
    public Text cityUnlockPopUpDiscountTimer;
    public Text cityUnlockPopUpDiscountCoinAmount;
    public Text cityUnlockPopUpDiscountGemAmount;

    private bool back;
    public static bool challengeOfflinePopupActive;
    private int numberOfCitiesUnlocked;

    /// <summary>
    /// Shows location locationIndex at half price when it is still locked, the player level meets
    /// its unlock level and a city discount is available, until the discount timer expires. Integer
    /// division rounds down, so a price of 1001 coins shows 500. The start time is stored only
    /// once, and isLocationDiscountUI stops the tag and timer coroutine from starting twice on this
    /// object.
    /// </summary>
    private void ShowLocationDiscount(int locationIndex)
    {
        if (!Global.citiesUnlocked[locationIndex] && PlayerExperience.PL >= Global.unlockCityExperienceLevel[locationIndex] && Global.isDiscountAvailableForCity)
        {
            if (!Global.IsLocationDiscountTimerExpiredNew)
            {
                if (!Global.IsLocationDiscountShownNew)
                {
                    Global.IsLocationDiscountShownNew = true;
                }
                cityUnlockPopUpDiscountCoinAmount.text = ((Global.unlockCityCoinsRequired[locationIndex]) / 2).ToString();
                cityUnlockPopUpDiscountGemAmount.text = ((Global.unlockCityGemsRequired[locationIndex]) / 2).ToString();

                if (string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
                {
                    // DateTime.Now.ToString writes device local time in the current culture's
                    // format, so any code that parses it back depends on the same culture.
                    Global.LocationDiscountStartTimeNew = DateTime.Now.ToString();
                }
                if (!isLocationDiscountUI)
                {
                    isLocationDiscountUI = true;
                    forSaleDiscountTag.SetActive(true);
                    cityUnlockPopUpDiscountTimerObject.SetActive(true);
                    StartCoroutine(LocationDiscountTimer());
                }
            }

        }
    }
    #region base methods of Lateupdate,update ,start and awake
    /// <summary>
    /// Ends a finished challenge and refreshes player level. It then starts bundle loading for each
    /// downloaded city whose bundle slot is still null, so loaded bundles are not loaded again;
    /// cities 0, 1 and 6 are not checked here. Last, it refreshes the sale and challenge labels.
    /// </summary>
    public void CheckChallengeTrigger()
    {
		SessionHandler.instance.CheckChallengeOver ();
		PlayerExperience.CalculatePlayerExperience();
		PlayerExperience.SetHUDValue();
        if (Global.citiesDownloaded[2] && Game.myBundle[2] == null)
        {
            Game.instance.StartLoadingBundle(2);
        }

        if (Global.citiesDownloaded[3] && Game.myBundle[3] == null)
        {
            Game.instance.StartLoadingBundle(3);
        }

        if (Global.citiesDownloaded[4] && Game.myBundle[4] == null)
        {
            Game.instance.StartLoadingBundle(4);
        }

        if (Global.citiesDownloaded[5] && Game.myBundle[5] == null)
        {
            Game.instance.StartLoadingBundle(5);
        }


        if (Global.citiesDownloaded[7] && Game.myBundle[7] == null)
        {
            Game.instance.StartLoadingBundle(7);
        }

        if (Global.citiesDownloaded[8] && Game.myBundle[8] == null)
        {
            Game.instance.StartLoadingBundle(8);
        }

        if (Global.citiesDownloaded[9] && Game.myBundle[9] == null)
        {
            Game.instance.StartLoadingBundle(9);
        }

        if (Global.citiesDownloaded[10] && Game.myBundle[10] == null)
        {
            Game.instance.StartLoadingBundle(10);
        }

        if (Global.citiesDownloaded[11] && Game.myBundle[11] == null)
        {
            Game.instance.StartLoadingBundle(11);
        }
        if (Global.citiesDownloaded[12] && Game.myBundle[12] == null)
        {
            Game.instance.StartLoadingBundle(12);
        }
        if (Global.citiesDownloaded[13] && Game.myBundle[13] == null)
        {
            Game.instance.StartLoadingBundle(13);
        }

        if (Global.citiesDownloaded[14] && Game.myBundle[14] == null)
        {
            Game.instance.StartLoadingBundle(14);
        }

        LocalLizeForSaletext();
        
        LocalizeChallangeText(-1);
        if (Global.cityIDForEnableChallenge != -1)
        {
            StartCoroutine(DisableCityNameOnCityChallenge());
        }
    }

    /// <summary>
    /// temp is set once at the start, so WaitUntil passes only if the challenge city was already
    /// unlocked then; otherwise the coroutine stays suspended. After it passes, the carnival timer
    /// button is hidden and ChallengeFirstTime is cleared, provided a challenge city is still set.
    /// </summary>
    IEnumerator DisableCityNameOnCityChallenge()
    {
        bool temp = false;
        if (Global.cityIDForEnableChallenge != -1 && Global.isChallangeUnlocked[Global.cityIDForEnableChallenge])
        {
            temp = true;
        }
        yield return new WaitUntil(()=>temp == true);
        if (Global.cityIDForEnableChallenge != -1)
        {
            carnivalAnouncementTimerButton.SetActive(false);
            Global.ChallengeFirstTime = false;
        }
    }

    void ShowCityMapAchievementButton()
    {
       
    }

    #endregion

    /// <summary>
    /// During cruise royale onboarding a tap goes through even when back is disabled; after
    /// onboarding, a disabled back button blocks the tap. Offline, a disabled tap sound plays and
    /// the converter's error popup is shown at sorting order 75. Otherwise the state switches to
    /// the slot machine, and on the onboarding path the cruise message is hidden and onboarding is
    /// marked as not playing.
    /// </summary>
    public void OnClickCruiseRoyale()
    {
        if (MenuSystem.isBackDisabled && Global.isCruiseRoyaleOnBoardingDone)
        {
            return;
        }
        if (!MenuSystem.HasConnection())
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            cointogemconverter.errorPopUp.SetActive(true);
            cointogemconverter.errorPopUp.GetComponent<Canvas>().sortingOrder = 75;
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.SlotMachineState, false);
        if (!Global.isCruiseRoyaleOnBoardingDone)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
            OnBoarding.instance.onBoardingPlaying = false;
        }
    }
}
