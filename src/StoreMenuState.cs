/*
 * Runs the store screen as one menu state. OnEnter shows the store canvas and HUD, hides or shows
 * the screens behind it according to backID (the state the store was opened from), and picks which
 * bonus tags and offer labels to show for the running seasonal events and the player's payer type.
 * OnExit undoes this and restores time scale, sound and the hidden screens. Tab buttons call
 * OnClickChooseInApp to switch panels, and free-pack buttons go through FreeRewardSelector into
 * the FreeEarning coroutine, which grants social rewards. Offer countdowns run in coroutines on
 * scaled time, and Update refreshes them once per unscaled second while the game is paused.
 */
using DG.Tweening;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using TiltingPoint;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Relies on MenuState for stateID and backID: MenuSystem sets backID before calling OnEnter, and
/// both OnEnter and OnExit branch on it. Persistent flags for the social tasks are static
/// properties backed by PlayerPrefsX, so they survive restarts and can be read without an instance.
/// </summary>
public class StoreMenuState : MenuState
{
    /// <summary>
    /// Paired with offer3xObject. SetChineseOfferLabel loops over indices 0 to 3 of both arrays, so
    /// each needs at least four entries, and for each index it shows one of the pair and hides the
    /// other.
    /// </summary>
    public GameObject[] offer2xObject;
    public GameObject[] offer3xObject;
    /// <summary>
    /// Indices 0 and 2 receive a coin string and 1 and 3 a gem string. comboCoinValues and
    /// comboGemsValues need at least two entries: index 0 is written for the 2x case and index 1
    /// for the 3x case.
    /// </summary>
    public Text[] valueForComboPack;
    public string[] comboCoinValues;
    public string[] comboGemsValues;

    /// <summary>
    /// Hidden while the store is open after gameplay or the exterior upgrade screen, and switched
    /// back on in OnExit whenever it is assigned.
    /// </summary>
    public GameObject FakeBG;
    public GameObject CityMapScreenCanvas;
    public GameObject NormalLevelselection;
    public GameObject ChallengeLevelSelection;

    /// <summary>
    /// Addressed by fixed slot. Slot 0 is the Facebook login task, 1 the invite, 3 the page like, 4
    /// the Twitter follow and 5 the Google Play login, so the array needs at least six entries.
    /// SetFreePackValues reads freePackCoinValues and freePackGemValues at the same index, so those
    /// arrays must be at least as long as this one.
    /// </summary>
    public FreePacks[] freePacks;

	/// <summary>
	/// Set back to true when the like reward is granted and to false when a Facebook login is
	/// requested instead of the reward.
	/// </summary>
	public bool loginIfNot = true;

    public GameObject iapScreen;
	public GameObject menuHUD;
	public GameObject coinPackMenu;
	public GameObject gemPackMenu;
	public GameObject freePackMenu;
    public GameObject specialOfferMenu;
	public GameObject coinTabEnable;
	public GameObject coinTabDisable;
	public GameObject gemTabEnable;
	public GameObject gemTabDisable;
	public GameObject freeTabEnable;
	public GameObject freeTabDisable;
	public GameObject levelSelectionScreen;
	public GameObject citySelectionObj;
    public GameObject exteriorUpgradeScreen;
    public GameObject challengeLevelSelectionScreen;


    public GameObject specialOfferTabEnable;
    public GameObject specialOfferTabDisable;

	/// <summary>
	/// Reward amounts per free-pack slot. They are shown on the pack buttons and added to the
	/// balances in FreeEarning, and the Twitter amounts also appear in the thank-you text of
	/// CheckTwitterFollowed.
	/// </summary>
	public int[] freePackCoinValues;
	public int[] freePackGemValues;

	public Sprite enabledButtonSprite;
	public Sprite disabledButtonSprite;
	/// <summary>
	/// Defaults to false on a fresh install. FreeEarning sets it to true when the like reward is
	/// paid out, which closes that reward path for good, and CheckFreePacksAvailibility uses it to
	/// show the tick and disable the like button.
	/// </summary>
	public static bool isFBPageLiked
	{
		get { return PlayerPrefsX.GetBool ("IFPL", false); }
		set { PlayerPrefsX.SetBool ("IFPL", value); }
	}

    public static bool isGoogleAccountLiked
    {
        get { return PlayerPrefsX.GetBool("isGoogleAccountLiked", false); }
        set { PlayerPrefsX.SetBool("isGoogleAccountLiked", value); }
    }

	/// <summary>
	/// Set by FreeEarning case 4 when the follow reward is paid. While true, case 4 ends at once,
	/// so the reward is given at most once per saved profile.
	/// </summary>
	public static bool isTwitterFollowed
	{
		get { return PlayerPrefsX.GetBool ("ITF", false); }
		set { PlayerPrefsX.SetBool ("ITF", value); }
	}

	/// <summary>
	/// Makes the thank-you popup in CheckTwitterFollowed a one-time event. It is set even when that
	/// popup was skipped.
	/// </summary>
	public static bool twitterFollowedPopShown
	{
		get { return PlayerPrefsX.GetBool("TFPS", false); }
		set { PlayerPrefsX.SetBool("TFPS", value); }
	}

    public static bool fbLikePopShown
    {
        get { return PlayerPrefsX.GetBool("FLPS", false); }
        set { PlayerPrefsX.SetBool("FLPS", value); }
    }

    public GameObject gamePlay;
    public GameObject invitePopUp;

    public Button likeButton;

    public ThanksGivingEvent thanksGivingEvent;
    public IAPMenuUIElements iAPMenuUIElements;

    /// <summary>
    /// Raised when the HUD button moves the menu into this state, and lowered on the next tab
    /// choice.
    /// </summary>
    bool isHudTapped;

	/// <summary>
	/// Only the first StoreMenuState to wake claims this field, and a later one leaves it
	/// unchanged.
	/// </summary>
	public static StoreMenuState instance;
	/// <summary>
	/// tick counts unscaled seconds that Update measures while Time.timeScale is 0, and preTick
	/// holds the last tick seen by the paused branch of StartOfferTimer. unscaleTime is the
	/// unscaled time of the latest tick, so Update fires again only one full second after it.
	/// </summary>
	int preTick = -1;
	int tick = 0;
	float unscaleTime;

	/// <summary>
	/// Starts disabled so Update, with its back-key and timer handling, runs only while the store
	/// is the current state: OnEnter enables the component and OnExit disables it. The free-pack
	/// reward texts are filled only here, so changing the value arrays later does not refresh them.
	/// </summary>
	void Awake()
	{
		enabled = false;
		stateID = StateID.StoreMenuState;
        if (instance == null)
        {
            instance = this;
        }
        this.iAPMenuUIElements = this.iapScreen.GetComponent<IAPMenuUIElements>();
        SetFreePackValues();
    }

    /// <summary>
    /// Runs in this order: start the countdown coroutines, refresh the payer type, close leftover
    /// event popups, request ad content, show the store canvas and HUD, arrange the screens behind
    /// it by backID, handle level-up screens, then pick free-pack, offer and event labels. The
    /// label blocks near the end overwrite one another, so later blocks win where they overlap.
    /// </summary>
    public override void OnEnter ()
	{
        Debug.Log(InAppPurchaseScript.typeOfPayer);
        // Both timers are started by name because OnExit stops them with StopCoroutine(string),
        // and that overload only stops coroutines that were started with a string.
        if (SessionHandler.instance.IsOfferAvailable())
        {
            StartCoroutine("StartAllOfferTimer");
        }

        // GetOfferDay returns -1 when no event day is active. Any other value starts the event
        // countdown, which stops the general offer timer.
        if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
        {
            StartCoroutine("StartSummerOfferTimer");
        }

        if (InGameState.isPlayerPlaying &&FakeBG!=null)
        {
            FakeBG.SetActive(false);
        }

        CheckTwitterFollowed ();

        // Runs after the log above but before every branch below that switches on typeOfPayer, so
        // the labels use the refreshed type.
        InAppPurchaseScript.SetTypeOfPayer();
        

        // Picks the active offer ID only after the trigger condition is reached, no cooldown is
        // running and the event popup has been auto-shown once. The same three-part test later
        // decides the event labels.
        if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()&&! Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
        {
         thanksGivingEvent.SetActiveOfferID();
           
        }

        // Closes event popups left open by another screen so they do not sit over the store. The
        // shared background and decorations go with them.
        if(thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
        {
            thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
            thanksGivingEvent.thanksGivingBG.SetActive(false);
            thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
        }

        if(thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
        {
            thanksGivingEvent.thanksGivingBG.SetActive(false);
            thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
            thanksGivingEvent.cyberMondayOfferPopUp.SetActive(false);
        }
        // Creates and requests ad content, then checks the Free_Coins placement, so its state is
        // current before the free tab can be shown.
        AdManager.instance.CreateContent();
        AdManager.instance.RequestContent();

        AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins);

        // isTimerRunning must be true before the coroutine starts, because StartOfferTimer loops
        // only while it stays true.
        if (PitchSystem.IsOfferAvailable)
        {
            if (Global.isOfferEnableFromServer || Global.isStarterPackSwitchOn)
            {
                isTimerRunning = true;
                StartCoroutine(StartOfferTimer());
            }
        }

        if (enabled == false)
			enabled = true;

		// The parent is activated first because a child object is not active in the hierarchy
		// while its parent is inactive. The same parent-then-child pattern is used for every
		// screen below.
		if(!iapScreen.activeSelf)
		{
			iapScreen.transform.parent.gameObject.SetActive(true);
			iapScreen.SetActive(true);
		}

        if (!this.menuHUD.activeSelf )
        {
            this.menuHUD.transform.parent.gameObject.SetActive(true);
            this.menuHUD.SetActive(true);
        }

        // Arranges the screens behind the store by origin. From level selection, the challenge or
        // normal list stays visible; from gameplay, result or pause, the gameplay object stays
        // visible; from city selection, the city map stays visible; from exterior upgrade, that
        // screen stays visible. All other screens are hidden.
        if (backID == StateID.LevelSelectionState)
		{
            // The challenge list is shown when challenges are unlocked and enabled for the current
            // city and the play button path was not taken, or when a seasonal event is running and
            // was clicked. In every other case the normal level list is shown.
            if((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked==1))
            {
                challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(true);
                challengeLevelSelectionScreen.SetActive(true);
            }
            else
            {
                levelSelectionScreen.transform.parent.gameObject.SetActive(true);
                levelSelectionScreen.SetActive(true);
            }
			
            if (gamePlay != null)
            {
                gamePlay.SetActive(false);
            }

            if(citySelectionObj!=null)
            {
                citySelectionObj.transform.parent.gameObject.SetActive(false);
                citySelectionObj.SetActive(false);
            }

            if(exteriorUpgradeScreen!=null)
            {
                exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
                exteriorUpgradeScreen.SetActive(false);
            }
        }
		else if (backID == StateID.InGameState || backID == StateID.LevelResultState || backID ==  StateID.PauseMenuState)
        {
            if (gamePlay != null)
            {
                gamePlay.SetActive (true);
            }

			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(false);
				levelSelectionScreen.SetActive (false);
            }

            if(challengeLevelSelectionScreen !=null)
            {
                challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
                challengeLevelSelectionScreen.SetActive(false);
            }
			if(citySelectionObj!=null)
			{
				citySelectionObj.transform.parent.gameObject.SetActive(false);
				citySelectionObj.SetActive (false);
			}

            if(exteriorUpgradeScreen != null)
            {
                exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
                exteriorUpgradeScreen.SetActive(false);
            }
			// Freezes gameplay only when the store was opened straight from InGameState. OnExit
			// restores time scale 1 for the same backID, and while time is 0 Update drives the
			// offer timers instead of WaitForSeconds.
			if (backID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList (true);
            }
        }
		else if (backID == StateID.CitySelectionState)
		{
			if(citySelectionObj!=null)
			{
				citySelectionObj.SetActive (true);
			}

            if(Global.cityID<7 && gamePlay != null)
            {
                gamePlay.SetActive(false);
            }

            if (levelSelectionScreen != null)
            {
                levelSelectionScreen.transform.parent.gameObject.SetActive(false);
                levelSelectionScreen.SetActive(false);
            }

            if (challengeLevelSelectionScreen != null)
            {
                challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
                challengeLevelSelectionScreen.SetActive(false);
            }

            if (exteriorUpgradeScreen != null)
            {
                exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
                exteriorUpgradeScreen.SetActive(false);
            }

        }
        else if (backID == StateID.ExteriorUpgradeState)
        {
            if(gamePlay) gamePlay.SetActive(false);

			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(false);
				levelSelectionScreen.SetActive(false);
            }

            if (challengeLevelSelectionScreen != null)
            {
                challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
                challengeLevelSelectionScreen.SetActive(false);
            }

            if (citySelectionObj!=null)
			{
				citySelectionObj.transform.parent.gameObject.SetActive(false);
				citySelectionObj.SetActive (false);
			}

            if (exteriorUpgradeScreen != null)
            {
              
                FakeBG.SetActive(false);
                exteriorUpgradeScreen.transform.parent.gameObject.SetActive(true);
                // GetChild(0) needs the exterior upgrade screen to have at least one child, or the
                // call throws.
                exteriorUpgradeScreen.transform.GetChild(0).gameObject.SetActive(true);
                exteriorUpgradeScreen.SetActive(true);
            }

        }
        else
        {
			// For any other origin, the state name is stored in Global.invokedFromState, and
			// OnClickChooseInApp later uses it as the prefix of Global.ctaSource.
			Global.invokedFromState = backID.ToString();
		}
		// If a level-up screen is already on show it is closed. Otherwise a pending level-up flag
		// starts the coroutine that shows it, so the level-up screen is never left behind the
		// store.
		if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				MainMenuState.instance.DisableLevelUpScreen ();
			}
			else if (Global.isPlayerLevelUp)
			{
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}

		CheckFreePacksAvailibility ();
		MainMenuState.instance.UpdateTreasury ();
		if (PauseMenuState.isGamePause)
		{
			SoundManager.instance.MuteAllSFXFromList (true);
		}
		// Once a Google Play login has been recorded, slot 5 is locked with its tick and inactive
		// overlay. Update then stops polling the login.
		if (Global.isGoogleplayLoggedinOnceFreenCoin)
		{
			freePacks [5].freePackButton.GetComponent <Button> ().interactable = false;
			freePacks [5].inactiveButton.SetActive (true); 
			freePacks [5].freePackTaskTick.SetActive (true);
		}

		// When a starter pack or offer is enabled, the starter-pack tags and the offer-pack tags
		// are mutually exclusive: the starter tags show while its timer is running, and the offer
		// tags show otherwise. With no offer, both sets and the offer-ends banners are hidden. The
		// offer tag arrays need at least two entries each.
		if (PitchSystem.IsOfferAvailable && (Global.isOfferEnableFromServer || Global.isStarterPackSwitchOn))
		{
			if (PitchSystem.IsStarterPackTimerStarted && !PitchSystem.IsStarterPackTimerEnded)
			{
				iAPMenuUIElements.starterPackExtraCoinLabel.SetActive (true);
				iAPMenuUIElements.starterPackExtraGemLabel.SetActive (true);
				iAPMenuUIElements.offerPackExtraCoinLabel [0].SetActive (false);
				iAPMenuUIElements.offerPackExtraCoinLabel [1].SetActive (false);
				iAPMenuUIElements.offerPackExtraGemLabel [0].SetActive (false);
				iAPMenuUIElements.offerPackExtraGemLabel [1].SetActive (false);
			}
			else
			{
				iAPMenuUIElements.starterPackExtraCoinLabel.SetActive (false);
				iAPMenuUIElements.starterPackExtraGemLabel.SetActive (false);
				iAPMenuUIElements.offerPackExtraCoinLabel [0].SetActive (true);
				iAPMenuUIElements.offerPackExtraCoinLabel [1].SetActive (true);
				iAPMenuUIElements.offerPackExtraGemLabel [0].SetActive (true);
				iAPMenuUIElements.offerPackExtraGemLabel [1].SetActive (true);		
			}
		}
        else
        {
            iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
            iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
            iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
            iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);
            iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
            iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
            iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
            iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
        }

        // Hides the city map behind the store. OnExit shows it again without checking where the
        // store was opened from.
        if (CityMapScreenCanvas != null)
        {
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
            CityMapScreenCanvas.SetActive(false);
        }

        // isPlayButtonClicked decides which level-selection root is hidden here, and OnExit uses
        // the same flag to decide which one to restore.
        if(NormalLevelselection!=null && CitySelectionState.isPlayButtonClicked)
        {
            NormalLevelselection.transform.parent.gameObject.SetActive(false);
            NormalLevelselection.SetActive(false);
        }
        if(ChallengeLevelSelection!=null && !CitySelectionState.isPlayButtonClicked)
        {
            ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
            ChallengeLevelSelection.SetActive(false);
        }

        // Clears every extra-value tag first so only one event tag remains. A non-payer gets the
        // tag at Global.ActiveOfferID, a payer or offer-converted payer gets index 3, and other
        // payer types get none. No tag is shown once LimitFor20DollarIAPPurchase is zero or less.
        if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
        {
            iAPMenuUIElements.thanksGivingDecoration.SetActive(true);

            for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length;  i++)
            {
                iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
            }

            for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
            {
                iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
            }

            if (ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
            {
                switch(InAppPurchaseScript.typeOfPayer)
                {
                    case TypeOfPayer.NonPayer:
                        iAPMenuUIElements.coinPackExtraLabel[Global.ActiveOfferID].SetActive(true);
                        iAPMenuUIElements.gemPackExtraLabel[Global.ActiveOfferID].SetActive(true);

                        break;

                    case TypeOfPayer.OfferConvertedPayer: case TypeOfPayer.Payer:
                        iAPMenuUIElements.coinPackExtraLabel[3].SetActive(true);
                        iAPMenuUIElements.gemPackExtraLabel[3].SetActive(true);
                        break;
                }
                
            }
        }
        else if(Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
        {
            iAPMenuUIElements.thanksGivingDecoration.SetActive(true);
        }
        else if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && Global.IsThanksGivingOfferOver)
        {
            DateTime endTime = Convert.ToDateTime(ThanksGivingEvent.thanksGivingStartDate);

            TimeSpan elapsedTime;
            // Server time is used when online and the device clock when offline, so an offline
            // player's clock setting can move this window.
            if (MenuSystem.CheckInternetConnection())
            {
                elapsedTime = SessionHandler.instance.currentTimeFromServer - endTime;
            }
            else
            {
                elapsedTime = System.DateTime.Now - endTime;
            }
          
            if (elapsedTime.TotalDays > 0 && elapsedTime.TotalDays < 4)
            {
                if(PlayerExperience.PL>=4)
                {
                    iAPMenuUIElements.thanksGivingDecoration.SetActive(true); 
                }
            }
            else
            {
                iAPMenuUIElements.thanksGivingDecoration.SetActive(false);
            }
        }

        // Runs after the Thanksgiving block and replaces its tags with index 4 alone, so the Cyber
        // Monday tag wins when both apply. Both tag arrays need at least five entries.
        if(thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent() && Global.IsCyberMondayOfferAutoShownOnce)
        {
            for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
            {
                iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
            }

            for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
            {
                iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
            }

            iAPMenuUIElements.coinPackExtraLabel[4].SetActive(true);
            iAPMenuUIElements.gemPackExtraLabel[4].SetActive(true);
        }

        // Reports the store open to the analytics SDK. OnExit reports the matching close event.
        TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.store_screen_open.ToString());
    }

    /// <summary>
    /// Refreshes localized prices and then, on an event day, overwrites tags, combo texts and some
    /// price labels with event values. The price overrides run last, so they replace what
    /// LocalizePrices wrote. With no event day, only the 2x objects and the index-0 combo values
    /// are set.
    /// </summary>
    public void SetChineseOfferLabel()
    {
        InAppPurchaseScript.instance.LocalizePrices();

        int chiineseNewYearDayID = ChineseNewYearEvent.instance.GetOfferDay();

        if(chiineseNewYearDayID != -1)
        {
            InAppPurchaseScript.instance.LocalizePrices();

            for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
            {
                iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
            }

            for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
            {
                iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
            }

            // Maps the event offer ID to a tag index: 4 to 4, 2 to 2, 1 to 1, 5 to 6 and 6 to 5.
            // Any other ID shows no offer tag, and the tag arrays need seven entries to cover
            // index 6.
            switch(ChineseNewYearEvent.instance.GetOfferID())
            {
                case 4:
                    iAPMenuUIElements.coinPackExtraLabel[4].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[4].SetActive(true);
                    break;
                case 2:
                    iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
                    break;
                case 1:
                    iAPMenuUIElements.coinPackExtraLabel[1].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[1].SetActive(true);
                    break;
                case 5:
                    iAPMenuUIElements.coinPackExtraLabel[6].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[6].SetActive(true);
                    break;

                case 6:
                    iAPMenuUIElements.coinPackExtraLabel[5].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[5].SetActive(true);
                    break;

            }

           
            // Non-payers always also get tag 2 on an event day. All other payer types get tag 5
            // further down, and only Payer can switch to the 3x objects, from day 7 on.
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                if(chiineseNewYearDayID!=-1)
                {
                    iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
                }
            }
            else
            {
                if (chiineseNewYearDayID >=7 && InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.Payer))
                {
                    for (int i=0; i < 4; i++)
                    {
                        offer2xObject[i].SetActive(false);
                        offer3xObject[i].SetActive(true);
                    }

                    valueForComboPack[0].text = comboCoinValues[1];
                    valueForComboPack[2].text = comboCoinValues[1];
                    valueForComboPack[1].text = comboGemsValues[1];
                    valueForComboPack[3].text = comboGemsValues[1];
                     
                   
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        offer2xObject[i].SetActive(true);
                        offer3xObject[i].SetActive(false);
                    }
                    valueForComboPack[0].text = comboCoinValues[0];
                    valueForComboPack[2].text = comboCoinValues[0];
                    valueForComboPack[1].text = comboGemsValues[0];
                    valueForComboPack[3].text = comboGemsValues[0];
                }

                if (chiineseNewYearDayID!=-1)
                {
                    iAPMenuUIElements.coinPackExtraLabel[5].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[5].SetActive(true);
                }
               
            }

            ChineseNewYearEvent.instance.SetChineseOfferPopUpUI();
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                offer2xObject[i].SetActive(true);
                offer3xObject[i].SetActive(false);
            }
            valueForComboPack[0].text = comboCoinValues[0];
            valueForComboPack[2].text = comboCoinValues[0];
            valueForComboPack[1].text = comboGemsValues[0];
            valueForComboPack[3].text = comboGemsValues[0];
        }

        // Runs after the branch above on every event day and leaves the 2x objects shown and the
        // index-0 combo values in place, whatever that branch chose.
        if (chiineseNewYearDayID != -1)
        {
            for (int i = 0; i < 4; i++)
            {
                offer2xObject[i].SetActive(true);
                offer3xObject[i].SetActive(false);
            }
            
                valueForComboPack[0].text = comboCoinValues[0];
                valueForComboPack[2].text = comboCoinValues[0];
                valueForComboPack[1].text = comboGemsValues[0];
                valueForComboPack[3].text = comboGemsValues[0];
            
        }

        // Event prices are written only when the server enables the offer, an event day is active,
        // and localized price 20 is not the text "null". Payers on days 0 to 4 get prices 23 and
        // 24 on labels 4, 6, 11 and 13, and days 3 and 4 add price 22 on labels 3 and 10. Others
        // get price 21 on labels 2 and 9, and days 3 and 4 add price 20 on labels 1 and 8. Days
        // above 4 keep the localized prices.
        if (Global.isChineseOfferEnabledOnServer && chiineseNewYearDayID != -1 && !InAppPurchaseScript.localizedPriceValue[20].Equals("null"))
        {
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.Payer))
            {
                switch (chiineseNewYearDayID)
                {
                    case 0:
                        iAPMenuUIElements.priceLabel[4].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[6].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[11].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[13].text = InAppPurchaseScript.localizedPriceValue[24];


                        break;
                    case 1:

                        iAPMenuUIElements.priceLabel[4].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[6].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[11].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[13].text = InAppPurchaseScript.localizedPriceValue[24];

                        break;
                    case 2:
                        iAPMenuUIElements.priceLabel[4].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[6].text = InAppPurchaseScript.localizedPriceValue[24];
                         
                        iAPMenuUIElements.priceLabel[11].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[13].text = InAppPurchaseScript.localizedPriceValue[24];


                        break;
                    case 3:
                        iAPMenuUIElements.priceLabel[4].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[6].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[3].text = InAppPurchaseScript.localizedPriceValue[22];

                        iAPMenuUIElements.priceLabel[11].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[13].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[10].text = InAppPurchaseScript.localizedPriceValue[22];

                        break;

                    case 4:
                        iAPMenuUIElements.priceLabel[4].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[6].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[3].text = InAppPurchaseScript.localizedPriceValue[22];

                        iAPMenuUIElements.priceLabel[11].text = InAppPurchaseScript.localizedPriceValue[23];
                        iAPMenuUIElements.priceLabel[13].text = InAppPurchaseScript.localizedPriceValue[24];

                        iAPMenuUIElements.priceLabel[10].text = InAppPurchaseScript.localizedPriceValue[22];

                        break;
                }
            }
            else
            {

                switch (chiineseNewYearDayID)
                {
                    case 0:
                        iAPMenuUIElements.priceLabel[2].text = InAppPurchaseScript.localizedPriceValue[21];
                        iAPMenuUIElements.priceLabel[9].text = InAppPurchaseScript.localizedPriceValue[21];
                        break;
                    case 1:
                        iAPMenuUIElements.priceLabel[2].text = InAppPurchaseScript.localizedPriceValue[21];
                        iAPMenuUIElements.priceLabel[9].text = InAppPurchaseScript.localizedPriceValue[21];
                        break;
                    case 2:
                        iAPMenuUIElements.priceLabel[2].text = InAppPurchaseScript.localizedPriceValue[21];
                        iAPMenuUIElements.priceLabel[9].text = InAppPurchaseScript.localizedPriceValue[21];
                        break;
                    case 3:
                        iAPMenuUIElements.priceLabel[2].text = InAppPurchaseScript.localizedPriceValue[21];
                        iAPMenuUIElements.priceLabel[9].text = InAppPurchaseScript.localizedPriceValue[21];

                        iAPMenuUIElements.priceLabel[1].text = InAppPurchaseScript.localizedPriceValue[20];

                        iAPMenuUIElements.priceLabel[8].text = InAppPurchaseScript.localizedPriceValue[20];
                        break;
                    case 4:
                        iAPMenuUIElements.priceLabel[2].text = InAppPurchaseScript.localizedPriceValue[21];
                        iAPMenuUIElements.priceLabel[9].text = InAppPurchaseScript.localizedPriceValue[21];

                        iAPMenuUIElements.priceLabel[1].text = InAppPurchaseScript.localizedPriceValue[20];
                        iAPMenuUIElements.priceLabel[8].text = InAppPurchaseScript.localizedPriceValue[20];
                        break;
                }
            }
            
        }
    }

    /// <summary>
    /// Clears every extra-value tag before anything else, even when no Christmas day is active, so
    /// calling it outside the event leaves no tags. Offer IDs 4 and 2 light their own index.
    /// </summary>
    public void SetChristmasOfferLabel()
    {
        for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
        {
            iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
        }

        for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
        {
            iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
        }

        // Despite its name, this local holds ChristmasOffer's day, and -1 means no active day.
        int chiineseNewYearDayID = ChristmasOffer.instance.GetOfferDay();

        if (chiineseNewYearDayID != -1)
        {
            switch (ChristmasOffer.instance.GetOfferID())
            {
                case 4:
                    iAPMenuUIElements.coinPackExtraLabel[4].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[4].SetActive(true);
                    break;
                case 2:
                    iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
                    break;

            }


            // Tags grow with the day. A non-payer gets tag 1 from day 10. Other payer types get
            // tag 3 from day 10 and tag 2 as well from day 17, so a payer on day 12 sees tag 3
            // plus any offer-ID tag.
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                if (chiineseNewYearDayID >= 10)
                {
                    iAPMenuUIElements.coinPackExtraLabel[1].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[1].SetActive(true);
                }
               
            }
            else
            {
                if (chiineseNewYearDayID >= 17)
                {
                    iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
                }

                if (chiineseNewYearDayID >= 10)
                {
                    iAPMenuUIElements.coinPackExtraLabel[3].SetActive(true);
                    iAPMenuUIElements.gemPackExtraLabel[3].SetActive(true);
                }

            }

            ChristmasOffer.instance.SetChristmasOfferPopUpUI();
        }
    }

    /// <summary>
    /// Undoes OnEnter. It stops the named timers, disables Update, hides the store canvas, resets
    /// pitch and analytics state, restores time and sound for the gameplay origin, and shows the
    /// city map and level selection again. The named timers are stopped only if the same conditions
    /// that started them still hold.
    /// </summary>
    public override void OnExit ()
	{
        if (SessionHandler.instance.IsOfferAvailable())
        {
            StopCoroutine("StartAllOfferTimer");
        }

        if (ChineseNewYearEvent.instance.GetOfferDay() !=-1)
        {
            StopCoroutine("StartSummerOfferTimer");
        }

        if (FakeBG != null)
        {
            FakeBG.SetActive(true);
        }

        enabled = false;
		iapScreen.transform.parent.gameObject.SetActive (false);
		iapScreen.SetActive (false);
		// Rebind resets the Animator to its default state, so the next opening plays the store
		// animation from the start.
		iapScreen.GetComponent<Animator> ().Rebind ();

        MainMenuState.instance.isNotEnoughCurrencyPitch = false;

        TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.store_screen_close.ToString());

        // Mirrors the freeze in OnEnter. Sound effects are unmuted only if the player's SFX
        // setting is on, so a muted player stays muted.
        if (backID == StateID.InGameState)
		{
			Time.timeScale = 1f;	
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList (false);
			}
		}
        
        if (CityMapScreenCanvas != null)
        {
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
        }

        // A Unity object converts to false when missing or destroyed, so the level-selection roots
        // are restored only where no InGameState exists.
        if (NormalLevelselection != null && !InGameState.instance && CitySelectionState.isPlayButtonClicked)
        {
            NormalLevelselection.transform.parent.gameObject.SetActive(true);
            NormalLevelselection.SetActive(true);
        }
        if (ChallengeLevelSelection != null && !InGameState.instance && !CitySelectionState.isPlayButtonClicked)
        {
            ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
            ChallengeLevelSelection.SetActive(true);
        }

        // With Arabic selected on the main menu, the daily reward popup is repositioned if it is
        // open, because it may have been laid out while the store was covering it.
        if (Global.oldLanguageSelected == "Arabic")
        {
            if (SceneManager.GetActiveScene().name == "MainMenu" && DailyRewardSystem.instance != null && DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
            {
                DailyRewardSystem.instance.ResetPosForArabic();
            }
        }
	}

	// Update is called once per frame
	void Update ()
	{
		// Escape is the Android back key. It is ignored while a data-sync, reset-sync or event
		// loading popup is visible, so back cannot leave the store during those operations.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
            if (MenuSystem.instance.dataSyncInProgressPopUp.activeSelf)
            {
                return;
            }
            else if (MenuSystem.instance.resetSyncPopUp.activeSelf)
            {
                return;
            }

            if (thanksGivingEvent.loadingScreen.activeSelf)
            {
                return;
            }

            OnBack ();
		}

        // Polls the Google Play login every frame until the flag is set, so slot 5 follows a login
        // that finishes while the store is open.
        if (!Global.isGoogleplayLoggedinOnceFreenCoin)
        {
            CheckGooglePlay ();
        }

		// WaitForSeconds uses scaled time and stalls when timeScale is 0, so this block takes over
		// the offer-stack timers once per unscaled second and also advances tick for the paused
		// branch of StartOfferTimer.
		if (Time.timeScale == 0f && unscaleTime + 1f <= Time.unscaledTime)
		{
			unscaleTime = Time.unscaledTime;
			tick++;

            // Repeats the countdown of StartAllOfferTimer when no event day is active, and of
            // StartSummerOfferTimer otherwise. Only NonPayer and Payer set an end date, from the
            // server's valid-day count added to the offer trigger date.
            if (ChineseNewYearEvent.instance.GetOfferDay() == -1)
            {
                DateTime startDate = Convert.ToDateTime(Global.currentOfferTriggerDate);
                DateTime endDate = new DateTime(); ;
                switch (InAppPurchaseScript.typeOfPayer)
                {
                    case TypeOfPayer.NonPayer:

                        endDate = startDate.AddDays(SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid);

                        break;

                    case TypeOfPayer.Payer:
                        
                        endDate = startDate.AddDays(SessionHandler.instance.serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);
                        break;


                }

                if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
                {
                    DateTime starterPackStartDate = Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime);

                    var starterPackEndTime = starterPackStartDate.AddDays(3);

                    TimeSpan starterPackRemainingTime = starterPackEndTime - SessionHandler.instance.currentTimeFromServer;
                    TimeSpan remaingTime;
                    // The starter-pack window lasts 3 days from its server start time. If 1.5 days
                    // remain, that countdown is shown; if it is over or has not started (0 or
                    // less, or more than 3 days), the general offer end date is used.
                    if (starterPackRemainingTime.TotalDays > 0 && starterPackRemainingTime.TotalDays <=3)
                    {
                        remaingTime = starterPackRemainingTime;
                    }
                    else
                    {
                        
                        remaingTime = endDate - SessionHandler.instance.currentTimeFromServer;
                    }

                    int timerDays = remaingTime.Days;
                    int timerHours = remaingTime.Hours;
                    int timerMins = remaingTime.Minutes;
                    int timerSec = remaingTime.Seconds;

                    // Seconds are computed but not shown. A remaining 1 day, 5 hours, 30 minutes
                    // and 20 seconds gives "1d:5h:30m".
                    string timeRemaining = timerDays + "d:" + timerHours + "h:" + timerMins + "m";

                    // The list is written in order up to the first null entry, and entries after a
                    // null are not updated.
                    for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
                    {
                      if(iAPMenuUIElements.offerStackList[i] != null)
                        {
                            iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
                        }
                      else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    TimeSpan remaingTime = endDate - SessionHandler.instance.currentTimeFromServer;
                    int timerDays = remaingTime.Days;
                    int timerHours = remaingTime.Hours;
                    int timerMins = remaingTime.Minutes;
                    int timerSec = remaingTime.Seconds;

                    string timeRemaining = timerDays + "d:" + timerHours + "h:" + timerMins + "m";

                    for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
                    {
                        if (iAPMenuUIElements.offerStackList[i] != null)
                        {
                            iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
                        }
                        else
                        {
                            break;
                        }
                    }
                }  
            }
            else
            {
                DateTime endDate = Convert.ToDateTime(ChineseNewYearEvent.endDateChineseEvent);
              
                TimeSpan remaingTime = endDate - SessionHandler.instance.currentTimeFromServer;
                int timerDays = remaingTime.Days;
                int timerHours = remaingTime.Hours;
                int timerMins = remaingTime.Minutes;
                int timerSec = remaingTime.Seconds;

                string timeRemaining = timerDays + "d:" + timerHours + "h:" + timerMins + "m";

                for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
                {
                    if (iAPMenuUIElements.offerStackList[i] != null)
                    {
                        iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the configured amounts into the active and inactive reward texts of each pack. Null
    /// packs and unassigned texts are skipped, and a pack index past the end of a value array
    /// throws.
    /// </summary>
    void SetFreePackValues()
	{
		for (int i = 0; i < freePacks.Length; i++)
		{
			if (freePacks [i] != null)
			{
				if (freePacks[i].freePackGemRewardText!=null)
				{
					freePacks[i].freePackGemRewardText.text = freePackGemValues[i].ToString();
                }

                if (freePacks [i].freePackCoinRewardText != null)
                {
	                freePacks [i].freePackCoinRewardText.text = freePackCoinValues [i].ToString ();
                }
				if (freePacks[i].inactiveFreePackCoinRewardText!=null)
				{
					freePacks [i].inactiveFreePackCoinRewardText.text = freePackCoinValues [i].ToString ();	
				}
				if (freePacks [i].inactiveFreePackGemRewardText != null)
				{
					freePacks [i].inactiveFreePackGemRewardText.text = freePackGemValues [i].ToString ();
				}
			}
		}
    }

	/// <summary>
	/// Syncs each social slot with its saved flag: slot 0 with the Facebook launch flag, slot 1
	/// with the login state, slot 3 with the page like, and slot 4 with the Twitter follow. Slot 5
	/// is left to CheckGooglePlay and OnEnter.
	/// </summary>
	public void CheckFreePacksAvailibility()
	{
		freePacks [0].freePackTaskTick.SetActive (FacebookManager.launchedOnce);
		freePacks [0].freePackButton.GetComponent<Button>().interactable = !FacebookManager.launchedOnce;

		if (!FacebookManager.launchedOnce)
		{
			freePacks[0].inactiveButton.SetActive (false);
		}
		else
		{
			freePacks[0].inactiveButton.SetActive (true);
		}

		// Logged-in players see "invited" and no inactive overlay on the invite slot, while
		// logged-out players see "invite" with the overlay. For Arabic, the text is reshaped by
		// ArabicFixer, and only left-aligned labels are flipped to the right.
		if (FB.IsLoggedIn)
		{
		    if(Global.oldLanguageSelected == "Arabic")
            {
                iAPMenuUIElements.inviteDisabledText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("invited"), false, false);
                if(iAPMenuUIElements.inviteDisabledText.alignment == TextAnchor.MiddleLeft)
                {
                    iAPMenuUIElements.inviteDisabledText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                iAPMenuUIElements.inviteDisabledText.text = Localization.Get("invited");
            }

			freePacks[1].inactiveButton.SetActive(false);
        }
		else
		{
            if (Global.oldLanguageSelected == "Arabic")
            {
                iAPMenuUIElements.inviteDisabledText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("invite"), false, false);
                if (iAPMenuUIElements.inviteDisabledText.alignment == TextAnchor.MiddleLeft)
                {
                    iAPMenuUIElements.inviteDisabledText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                iAPMenuUIElements.inviteDisabledText.text = Localization.Get("invite");
            }

            freePacks [1].inactiveButton.SetActive(true);
        }

		freePacks [3].freePackTaskTick.SetActive (isFBPageLiked);
		freePacks [3].freePackButton.GetComponent<Button>().interactable = !isFBPageLiked;

		// The like button is open only for a logged-in player who has not liked yet. Otherwise the
		// overlay shows "liked" after the reward and "like" while a login is still needed.
		if (!isFBPageLiked && FB.IsLoggedIn)
		{
			freePacks[3].inactiveButton.SetActive(false);
		}
		else
		{
            if(isFBPageLiked)
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    iAPMenuUIElements.likeDisabledText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("liked"), false, false);
                    if (iAPMenuUIElements.likeDisabledText.alignment == TextAnchor.MiddleLeft)
                    {
                        iAPMenuUIElements.likeDisabledText.alignment = TextAnchor.MiddleRight;
                    }
                }
                else
                {
                    iAPMenuUIElements.likeDisabledText.text = Localization.Get("liked");
                }
            }
            else
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    iAPMenuUIElements.likeDisabledText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("like"), false, false);
                    if (iAPMenuUIElements.likeDisabledText.alignment == TextAnchor.MiddleLeft)
                    {
                        iAPMenuUIElements.likeDisabledText.alignment = TextAnchor.MiddleRight;
                    }
                }
                else
                {
                    iAPMenuUIElements.likeDisabledText.text = Localization.Get("like");
                }
            }
			freePacks[3].inactiveButton.SetActive(true);
		}

		// The overlay is first set on and then ends active only when the follow is recorded,
		// matching the tick. The slot's button stays clickable, and FreeEarning blocks a second
		// reward.
		freePacks [4].freePackTaskTick.SetActive (isTwitterFollowed);
		freePacks [4].inactiveButton.SetActive (true);

		if (!isTwitterFollowed)
		{
			freePacks [4].inactiveButton.SetActive (false);
		}
		else
		{
			freePacks [4].inactiveButton.SetActive (true);
		}
	}

    /// <summary>
    /// Entry point of the HUD store button. It does nothing during the bubble tea onboarding or
    /// while back is disabled, and during other onboarding it works only from the pause menu. The
    /// state change happens only once, and open settings, notification and text popups are closed
    /// so they do not cover the store.
    /// </summary>
    public void OnClickStoreState()
    {
        if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
        {
            return;
        }

        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        if (!OnBoarding.instance.onBoardingPlaying || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            // Gameplay is paused only when the store opens.
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                Time.timeScale = 0;
            }



            if (MenuSystem.CheckInternetConnection())
            {
                // When friends are sorted on the level or city screen, the sorter is reset to its
                // current index before the store covers it.
                if (FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort)
                {

                    if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                    {
                        FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);

                    }
                }
            }

            if (MenuSystem.instance.CurrentStateID != StateID.StoreMenuState)
            {
                MenuSystem.instance.changeState(StateID.StoreMenuState, true);
                isHudTapped = true;

            }

            if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
            {
                MenuSystem.instance.GetComponent<SettingScript>().OnClickSettingEvents((int)SettingScript.SettingButtonName.Close);
            }

            if (MainMenuState.instance.notificationPopUp.activeSelf)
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

            if (MenuSystem.CheckInternetConnection())
            {
                FacebookManager.instance.GetFriends();
            }

        }

    }

    /// <summary>
    /// Switches the store panel by button index: 0 coins, 1 gems, 2 free packs, 3 special offers.
    /// Each case sets all four panels and all eight tab images, so exactly one tab looks enabled.
    /// Each case also sets the analytics pitch and tab fields. ctaSource is built as origin,
    /// underscore, old value and suffix, so origin "MainMenuState" with source "X" on tab 0 gives
    /// "MainMenuState_XExtraGC". The event is sent and ctaSource is cleared at the end.
    /// </summary>
    public void OnClickChooseInApp(int buttonIndex)
	{
        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
        {
            return;
        }

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        switch (buttonIndex)
		{
		case 0:
			coinPackMenu.SetActive (true);
			gemPackMenu.SetActive (false);
            freePackMenu.SetActive(false);
            specialOfferMenu.SetActive(false);
			coinTabEnable.SetActive (true);
			coinTabDisable.SetActive (false);
			gemTabEnable.SetActive (false);
			gemTabDisable.SetActive (true);
			freeTabEnable.SetActive (false);
			freeTabDisable.SetActive (true);
            specialOfferTabEnable.SetActive(false);
            specialOfferTabDisable.SetActive(true);
            Global.pitchID = "store_coin_tab";
            Global.newScreenTab = "GCTab";
            Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraGC";

                // && binds tighter than ||, so this holds when a Thanksgiving or Cyber Monday
                // trigger is met together with the HUD coin offer, or when any Christmas or
                // Chinese New Year day is active. Only then is the pitch renamed, depending on
                // whether the store was opened for missing currency.
                if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf || (ChristmasOffer.instance.GetOfferDay()!=-1 || ChineseNewYearEvent.instance.GetOfferDay() != -1))
                {
                    if (!MainMenuState.instance.isNotEnoughCurrencyPitch)
                    {
                        Global.pitchID = "coin_plus_button_with_tag";
                    }
                    else
                    {
                        Global.pitchID = "direct_purchase_from_store";
                    }
                }

            break;
		case 1:
			coinPackMenu.SetActive (false);
			gemPackMenu.SetActive (true);
            freePackMenu.SetActive(false);
            specialOfferMenu.SetActive(false);
			coinTabEnable.SetActive (false);
			coinTabDisable.SetActive (true);
			gemTabEnable.SetActive (true);
			gemTabDisable.SetActive (false);
			freeTabEnable.SetActive (false);
			freeTabDisable.SetActive (true);
            specialOfferTabEnable.SetActive(false);
            specialOfferTabDisable.SetActive(true);
            Global.pitchID = "store_gem_tab";
            Global.newScreenTab = "PCTab";
            Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraPC";

            if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf || (ChristmasOffer.instance.GetOfferDay() != -1 || ChineseNewYearEvent.instance.GetOfferDay() != -1))
            {
                if (!MainMenuState.instance.isNotEnoughCurrencyPitch)
                {
                    Global.pitchID = "gem_plus_button_with_tag";
                }
                else
                {
                    Global.pitchID = "direct_purchase_from_store";
                }
            }
				break;

            
		case 2:
            coinPackMenu.SetActive (false);
			gemPackMenu.SetActive (false);
			freePackMenu.SetActive (true);
            specialOfferMenu.SetActive(false);
			coinTabEnable.SetActive (false);
			coinTabDisable.SetActive (true);
			gemTabEnable.SetActive (false);
			gemTabDisable.SetActive (true);
			freeTabEnable.SetActive (true);
			freeTabDisable.SetActive (false);
            specialOfferTabEnable.SetActive(false);
            specialOfferTabDisable.SetActive(true);
            Global.newScreenTab = "FreeTab";
            Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + Global.newScreenTab;
            CheckFreePacksAvailibility();

			break;

            case 3:
                coinPackMenu.SetActive(false);
                gemPackMenu.SetActive(false);
                freePackMenu.SetActive(false);
                specialOfferMenu.SetActive(true);
                coinTabEnable.SetActive(false);
                coinTabDisable.SetActive(true);
                gemTabEnable.SetActive(false);
                gemTabDisable.SetActive(true);
                freeTabEnable.SetActive(false);
                freeTabDisable.SetActive(true);
                specialOfferTabEnable.SetActive(true);
                specialOfferTabDisable.SetActive(false);

                // The auto-pitch flag is consumed here, so only the first opening of this tab
                // after an automatic popup is reported as auto_popup_pitch.
                if (!Global.isSpecialOfferStarterPackAutoPitch)
                {
                    Global.pitchID = "store_offer_tab";
                }
                else
                {
                    Global.pitchID = "auto_popup_pitch";
                }
                Global.isSpecialOfferStarterPackAutoPitch = false;
                Global.newScreenTab = "StoreOfferTab";
                Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + Global.newScreenTab;

                break;
		}
        if (isHudTapped)
        {
            isHudTapped = false;

        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_screen_shown);
        Global.ctaSource = string.Empty;
    }

	/// <summary>
	/// The login (0) and like (3) tasks leave the game, so background music is stopped when online.
	/// With no connection, main music plays instead, because those tasks cannot proceed. The tap
	/// sound plays before the coroutine starts.
	/// </summary>
	public void FreeRewardSelector(int buttonIndex)
	{
		if (buttonIndex == 0 ||buttonIndex == 3)
		{
			if (!MenuSystem.CheckInternetConnection())
			{
				SoundManager.instance.PlayBGSound (SoundState.BG_MUSIC_MAIN);
			}
			else
			{
				SoundManager.instance.StopBGSound ();
			}
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		StartCoroutine (FreeEarning (buttonIndex));
	}

	/// <summary>
	/// Waits until the SFX source stops, so the tap sound finishes before a login or external page
	/// takes over. invokedFromState is then set for every task, for use by later analytics.
	/// </summary>
	IEnumerator FreeEarning (int buttonIndex)
	{
		yield return new WaitUntil (() => !SoundManager.instance.sfxSource.isPlaying);
		Global.invokedFromState = "StoreScreen";
		switch (buttonIndex)
		{
		case 0:
			Global.sourceType = "StoreFBLogin";
			FacebookManager.instance.CallFBLogin ((int)FacebookLoginReason.StoreLaunch);                         
			break;
		case 1:
			SetInvitePopUp (true);
			break;
		case 2:
			CheckFreePacksAvailibility ();
			break;
		case 3:
			// The like reward is paid only to a player who is online and logged in, and only
			// before the like flag is set. A logged-out player is sent to the Facebook login with
			// reason 2 and the like button is disabled, so the reward needs a later tap.
			if (!isFBPageLiked)
			{
				if(MenuSystem.CheckInternetConnection())
				{
                    if (FB.IsLoggedIn)
                    {
                        // Adds the reward to the lifetime totals and the live balances, then fills
                        // the global fields that the currency_sourced event reads, which is why
                        // they are set before SendAnalyticsEvent.
                        Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues[3];
                        Global.totalGemsEarnedThroughoutTheGame += freePackGemValues[3];
                        GameManager.TC += freePackCoinValues[3];
                        GameManager.TG += freePackGemValues[3];
                        Global.sourceType = "fb_like_reward";
                        Global.gcSourced = freePackCoinValues[3].ToString();
                        Global.pcSourced = freePackGemValues[3].ToString();
                        Global.gcSourcedDouble = freePackCoinValues[3];
                        Global.pcSourcedDouble = freePackGemValues[3];
                        Global.monetizedGCCollection += freePackCoinValues[3];
                        Global.monetizedPCCollection += freePackGemValues[3];
                        Global.sourceName = "fb_like_reward";
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        Global.pitchID = "null";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                        // The store free-coins mission is checked only on the first free reward
                        // from this section, whether it comes from the like or the follow.
                        if (!Global.isEarnedFromStoreFreeSection)
                        {
                            Global.isEarnedFromStoreFreeSection = true;
                            MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
                        }
                        isFBPageLiked = true;
                        loginIfNot = true;
                        Application.OpenURL("https://www.facebook.com/examplegamepage/");
                    }
                    else
                    {
                        likeButton.enabled = false;
                        FacebookManager.instance.CallFBLogin(2);
                        loginIfNot = false;
                    }                    
                }
				else
				{
					MainMenuState.instance.ShowNoInternetPopup ();
				}
			}
			break;
		case 4:
			if (isTwitterFollowed)
			{
				break;
			}
			// Unlike the like reward, the follow reward needs only a connection, not a login, and
			// is paid before the profile page opens. The flag is set before the page opens, so a
			// second tap ends at the check above.
			if (MenuSystem.CheckInternetConnection())
            {

                // The Twitter reward is guarded by isTwitterFollowed, so it is granted only once.
                // The thank-you popup in CheckTwitterFollowed shows only once.
                Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues[4];
                Global.totalGemsEarnedThroughoutTheGame += freePackGemValues[4];
                GameManager.TC += freePackCoinValues[4];
                GameManager.TG += freePackGemValues[4];
                Global.sourceType = "twitter_follow_reward";
                Global.gcSourced = freePackCoinValues[4].ToString();
                Global.pcSourced = freePackGemValues[4].ToString();
                Global.gcSourcedDouble = freePackCoinValues[4];
                Global.pcSourcedDouble = freePackGemValues[4];
                Global.monetizedGCCollection += freePackCoinValues[4];
                Global.monetizedPCCollection += freePackGemValues[4];
                Global.sourceName = "twitter_follow_reward";
                isTwitterFollowed = true;
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
				Application.OpenURL ("https://twitter.com/examplegameaccount");
				if (!Global.isEarnedFromStoreFreeSection)
				{
					Global.isEarnedFromStoreFreeSection = true;
					MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore ();
				}
			}
			else
			{
				MainMenuState.instance.ShowNoInternetPopup ();
			}
			break;

		// Starts a Google Play login only when not authenticated and online, and pays nothing
		// here. CheckGooglePlay, called from Update, locks the slot once authentication succeeds.
		case 5:
			if (!Social.localUser.authenticated)
			{
				if (!MenuSystem.CheckInternetConnection ())
				{
					MainMenuState.instance.ShowNoInternetPopup ();
				}
				else
				{
					GooglePlayServices.instance.LogIn ();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Reflects the authentication state on slot 5 each call. On success it records the one-time
	/// login flag, which stops Update from calling this method again. The plugin login check runs
	/// in both branches.
	/// </summary>
	void CheckGooglePlay ()
	{
		if (!Social.localUser.authenticated)
		{
			freePacks [5].freePackButton.GetComponent <Button> ().interactable = true;
			freePacks [5].inactiveButton.SetActive (false);
			freePacks [5].freePackTaskTick.SetActive (false);

			InitPlugins.instance.CheckGoogleplayLoggIn ();
		}
		else
		{
			freePacks [5].freePackButton.GetComponent <Button> ().interactable = false;
			freePacks [5].inactiveButton.SetActive (true); 
			freePacks [5].freePackTaskTick.SetActive (true);
			Global.isGoogleplayLoggedinOnceFreenCoin = true;
			InitPlugins.instance.CheckGoogleplayLoggIn ();
		}
	}

    /// <summary>
    /// Returns to the state the store was opened from and resets the offer and pitch-result fields
    /// to "null" for the next analytics event.
    /// </summary>
    public void OnStoreClose()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (backID == StateID.UpgradeMenuState)
        {
            MenuSystem.instance.changeState(backID);
        }
        else
        {
            MenuSystem.instance.changeState(backID);
        }
        Global.offerID = "null";
        Global.pitchResult = "null";
    }

    /// <summary>
    /// Each back press closes only the top overlay, in this order: notification, text popup,
    /// level-up screen, invite popup. Only with none open does it play the tap, record
    /// "device_back" as the dismiss type and return to backID. UpgradeMenuState gets the extra true
    /// argument to changeState.
    /// </summary>
    public override void OnBack ()
	{
		if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp ();
			return;
		}
		else if (MainMenuState.instance.textPopUp.activeSelf)
		{
			MainMenuState.instance.DisableTextPopUp ();
		


            return;
		}
		else if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			MainMenuState.instance.DisableLevelUpScreen ();
			return;
		}
		if (invitePopUp.activeSelf)
		{
			SetInvitePopUp (false);
			return;
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
        Global.dismissType = "device_back";
        if (backID == StateID.UpgradeMenuState)
        {
            MenuSystem.instance.changeState(backID,true);
        }
        else
        {
            MenuSystem.instance.changeState(backID);
        }
	}

	/// <summary>
	/// Shows the follow thank-you only after the follow has been recorded, the popup has not been
	/// shown yet, and the current state is not the main menu. It is skipped while the daily reward
	/// popup is open or a level-up is pending, and the shown flag is set in either case, so a
	/// skipped popup is not retried.
	/// </summary>
	public void CheckTwitterFollowed ()
	{
		if(isTwitterFollowed && (!twitterFollowedPopShown) && (MenuSystem.instance.CurrentStateID != StateID.MainMenuState))
		{
            if (DailyRewardSystem.instance.dailyRewardPopUp != null)
            {
                
                if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
                {
                    if (!Global.isPlayerLevelUp)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForFollowingUs") + "\n" + Localization.Get("youEarned") + " " + freePackCoinValues[4] + " " + Localization.Get("coins") + ", " + freePackGemValues[4] + " " + Localization.Get("gems"));
                        CheckFreePacksAvailibility();
                    }
                }
            }
            else
            {
                if (!Global.isPlayerLevelUp)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForFollowingUs") + "\n" + Localization.Get("youEarned") + " " + freePackCoinValues[4] + " " + Localization.Get("coins") + ", " + freePackGemValues[4] + " " + Localization.Get("gems"));
                    CheckFreePacksAvailibility();
                }
               
            }   
            twitterFollowedPopShown = true;
		}
	}

	/// <summary>
	/// When called from CareerState, that state's own invite popup is hidden first, so only one
	/// invite popup is visible. Closing plays the tap sound; opening relies on the caller's sound.
	/// </summary>
	public void SetInvitePopUp (bool isShow)
	{
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
            GetComponent<CareerState>().invitePopUp.SetActive (false);
		}
		invitePopUp.SetActive (isShow);
		if (!isShow)
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
	}

	/// <summary>
	/// The invite leaves the game, so background music is stopped when online and kept playing
	/// otherwise. The send is attempted even when offline.
	/// </summary>
	public void OnClickInvite ()
	{
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
            GetComponent<CareerState>().invitePopUp.SetActive (false);
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		if (!MenuSystem.CheckInternetConnection())
		{
			SoundManager.instance.PlayBGSound (SoundState.BG_MUSIC_MAIN);
		}
		else
		{
			SoundManager.instance.StopBGSound ();
		}
		FacebookManager.instance.SendAppInvite (true);
	}

    /// <summary>
    /// Loop condition for StartOfferTimer. OnEnter sets it to true before starting the coroutine.
    /// </summary>
    public bool isTimerRunning;

    /// <summary>
    /// Counts down 96 hours from Global.OfferTriggerTime into both tab timer labels. The branch is
    /// chosen once at start from Time.timeScale: the running branch refreshes every scaled second,
    /// and the paused branch every frame. Elapsed time uses the device clock until the starter-pack
    /// timer ends, and after that server time when online.
    /// </summary>
    public IEnumerator StartOfferTimer()
    {
        if (Time.timeScale != 0)
        {
            while (isTimerRunning)
            {
                if (!string.IsNullOrEmpty(Global.OfferTriggerTime))
                {
                    isTimerRunning = true;
                    DateTime otherDate = Convert.ToDateTime(Global.OfferTriggerTime);
                    TimeSpan remaingTime;
                    if (!PitchSystem.IsStarterPackTimerEnded)
                    {
                        remaingTime = System.DateTime.Now - otherDate;
                    }
                    else if (MenuSystem.CheckInternetConnection())
                    {
                        remaingTime = SessionHandler.instance.currentTimeFromServer - otherDate;
                    }
                    else
                    {
                        remaingTime = System.DateTime.Now - otherDate;
                    }
                    // With a trigger 10 hours ago, 96 - 10 = 86 hours gives 3 days, 14 hours and 0
                    // minutes, shown as "3d:14h:0m".
                    TimeSpan ts = TimeSpan.FromHours(96);
                    TimeSpan currentTime = ts - remaingTime;

                    int timerDays = currentTime.Days;
                    int timerHours = currentTime.Hours;
                    int timerMins = currentTime.Minutes;
                    int timerSec = currentTime.Seconds;

                    string timeRemaining = timerDays + "d:" + timerHours + "h:" + timerMins + "m";
                    
                    iAPMenuUIElements.iapCoinTabTimerText.text = timeRemaining;
                    iAPMenuUIElements.iapGemTabTimerText.text = timeRemaining;
                    // Once the countdown passes zero, every TimeSpan component is zero or
                    // negative. For example, -5 minutes gives 0, 0, -5 and 0, which hides the
                    // offer-ends banners.
                    if (timerDays <= 0 && timerHours <= 0 && timerMins <= 0 && timerSec <= 0)
                    {
                        iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
                        iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
                    }
                }
                yield return new WaitForSeconds(1f);
            }
        }
        else
        {
            // The paused branch decides once whether to run, from a new tick since the last pass.
            // It then refreshes every frame, and each pass records the current tick in preTick.
            unscaleTime = Time.unscaledTime;
            bool run = isTimerRunning && tick > preTick;
            while (run)
            {
                preTick = tick;
                if (!string.IsNullOrEmpty(Global.OfferTriggerTime))
                {
                    isTimerRunning = true;
                    DateTime otherDate = Convert.ToDateTime(Global.OfferTriggerTime);
                    TimeSpan remaingTime;
                    if (!PitchSystem.IsStarterPackTimerEnded && InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        remaingTime = System.DateTime.Now - otherDate;
                    }
                    else if (MenuSystem.CheckInternetConnection())
                    {
                        remaingTime = SessionHandler.instance.currentTimeFromServer - otherDate;
                    }
                    else
                    {
                        remaingTime = System.DateTime.Now - otherDate;
                    }
                    TimeSpan ts = TimeSpan.FromHours(96);
                    TimeSpan currentTime = ts - remaingTime;

                    int timerDays = currentTime.Days;
                    int timerHours = currentTime.Hours;
                    int timerMins = currentTime.Minutes;
                    int timerSec = currentTime.Seconds;

                    string timeRemaining = timerDays + "d:" + timerHours + "h:" + timerMins + "m";
                    
                    iAPMenuUIElements.iapCoinTabTimerText.text = timeRemaining;
                    iAPMenuUIElements.iapGemTabTimerText.text = timeRemaining;
                    if (timerDays <= 0 && timerHours <= 0 && timerMins <= 0 && timerSec <= 0)
                    {
                        iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
                        iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Writes the general offer countdown into the offer-stack timers every scaled second, using
    /// the same end-date and starter-pack rules as Update. Only NonPayer and Payer set an end date.
    /// On reaching a null entry it asks to stop itself by name and leaves the loop.
    /// </summary>
    public IEnumerator StartAllOfferTimer()
    {
        while (true)
        {
            DateTime timerStartDate = Convert.ToDateTime(Global.currentOfferTriggerDate);
            DateTime timerEndDate = new DateTime();
            switch (InAppPurchaseScript.typeOfPayer)
            {
                case TypeOfPayer.NonPayer:

                    timerEndDate = timerStartDate.AddDays(SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid);

                    break;

                case TypeOfPayer.Payer:

                    timerEndDate = timerStartDate.AddDays(SessionHandler.instance.serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);
                    break;
            }

            TimeSpan remaingTime;
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                DateTime starterPackStartDate = Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime);

                var starterPackEndTime = starterPackStartDate.AddDays(3);

                TimeSpan starterPackRemainingTime = starterPackEndTime - SessionHandler.instance.currentTimeFromServer;
               

                if (starterPackRemainingTime.TotalDays > 0 && starterPackRemainingTime.TotalDays <=3)
                {
                    remaingTime = starterPackRemainingTime;
                }
                else
                {

                    remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;
                }

                
            }
            else
            {
                remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;
            }
            int days = remaingTime.Days;
            int hours = remaingTime.Hours;
            int mins = remaingTime.Minutes;
            int sec = remaingTime.Seconds;

            string timeRemaining = days + "d:" + hours + "h:" + mins + "m";

            for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
            {
                if (iAPMenuUIElements.offerStackList[i] != null)
                {
                    iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
                }
                else
                {
                    StopCoroutine("StartAllOfferTimer");
                    break;
                }
            }

            yield return new WaitForSeconds(1f);
        }
    }


    /// <summary>
    /// Stops the general offer timer first, so only the event countdown writes to the shared stack
    /// timers. It then counts down to the Chinese New Year end date using server time each scaled
    /// second, for example "2d:3h:15m", and stops itself by name at a null entry.
    /// </summary>
    public IEnumerator StartSummerOfferTimer()
    {
        StopCoroutine("StartAllOfferTimer");

        while (true)
        {
            DateTime timerEndDate = Convert.ToDateTime(ChineseNewYearEvent.endDateChineseEvent);


            TimeSpan remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;

            int days = remaingTime.Days;
            int hours = remaingTime.Hours;
            int mins = remaingTime.Minutes;
            int sec = remaingTime.Seconds;

            string timeRemaining = days + "d:" + hours + "h:" + mins + "m";

            for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
            {
                if (iAPMenuUIElements.offerStackList[i] != null)
                {
                    iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
                }
                else
                {
                    StopCoroutine("StartSummerOfferTimer");
                    break;
                }
            }

            yield return new WaitForSeconds(1f);
        }
    }
}
