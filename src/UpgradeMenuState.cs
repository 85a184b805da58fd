/*
 * Runs the kitchen upgrade screen for the current city. OnEnter records which state the player
 * came from and, on a fresh visit, checks the city's auto-cooker unlocks and hides their timer and
 * gem cost once bought. It then swaps in the city's sprites, picks the first category, marks which
 * appliance, ingredient and product slots are available, and opens either the challenge or the
 * normal level-selection panel. Most shared state lives in Global: cityID picks every per-city
 * branch, and its unlock flags drive the availability calls. Awake must have run before OnEnter,
 * because it caches the grid positions and the LevelSelection component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Hidden on entry when CitySelectionState.isPlayButtonClicked is true. ChallengeLevelSelection
	/// is the reverse case and is hidden when that flag is false. Both fields are null-checked
	/// before use.
	/// </summary>
	public GameObject NormalLevelselection;

	public GameObject ChallengeLevelSelection;

	public GameObject upgradeScreen;

	public Transform xpHUDTargetPos;

	public RectTransform appliancesGrid;

	public RectTransform ingredientsGrid;

	/// <summary>
	/// Local position of appliancesGrid, read once in Awake; ingredientsGridPos below is the same
	/// for ingredientsGrid.
	/// </summary>
	private Vector3 appliancesGridPos;

	private Vector3 ingredientsGridPos;

	public GameObject levelSelection;

	public GameObject storeOkButton;
	public GameObject challangeLevelSelection;
    
    public UiButtonsUpgradeMenu upgradeCategory;

    public UiButtonsUpgradeMenu enableButtons;

    public UiButtonsUpgradeMenu disableButtons;

    public AvailabilityIndicators availabilityIndicators;

    public UpgradeDetailsForKitchen tutorialForUpgrade;

    public KitchenUpgradeDetails[] kitchenUpgradeDetails;

	public IngredientUpgradeDetails[] ingredientUpgradeDetails;

	public ProductUpgradeDetails[] productUpgradeDetails;

	/// <summary>
	/// Each refilledOnce property reads and writes a PlayerPrefsX bool under a key spelled exactly
	/// like the property, defaulting to false. The value therefore persists across sessions, and
	/// every get or set goes to storage rather than a cached field.
	/// </summary>
	public static bool refilledOnceSI1
	{
		get { return PlayerPrefsX.GetBool("refilledOnceSI1", false); }
		set { PlayerPrefsX.SetBool("refilledOnceSI1", value); }
	}

	public static bool refilledOnceSI2
	{
		get { return PlayerPrefsX.GetBool("refilledOnceSI2", false); }
		set { PlayerPrefsX.SetBool("refilledOnceSI2", value); }
	}

	public static bool refilledOnceChocolateTruffle
	{
		get { return PlayerPrefsX.GetBool("refilledOnceChocolateTruffle", false); }
		set { PlayerPrefsX.SetBool("refilledOnceChocolateTruffle", value); }
	}

	public static bool refilledOnceChurros
	{
		get { return PlayerPrefsX.GetBool("refilledOnceChurros", false); }
		set { PlayerPrefsX.SetBool("refilledOnceChurros", value); }
	}

	public static bool refilledOnceCookies
	{
		get { return PlayerPrefsX.GetBool("refilledOnceCookies", false); }
		set { PlayerPrefsX.SetBool("refilledOnceCookies", value); }
	}

	public static bool refilledOnceAsianPudding
	{
		get { return PlayerPrefsX.GetBool("refilledOnceAsianPudding", false); }
		set { PlayerPrefsX.SetBool("refilledOnceAsianPudding", value); }
	}

	public static bool refilledOnceDonuts
	{
		get { return PlayerPrefsX.GetBool("refilledOnceDonuts", false); }
		set { PlayerPrefsX.SetBool("refilledOnceDonuts", value); }
	}

	public static bool refilledOnceBBQ_KeyLime
	{
		get { return PlayerPrefsX.GetBool("refilledOnceBBQ_KeyLime", false); }
		set { PlayerPrefsX.SetBool("refilledOnceBBQ_KeyLime", value); }
	}

	public static bool refilledOnceDanishPastry
	{
		get { return PlayerPrefsX.GetBool("refilledOnceDanishPastry", false); }
		set { PlayerPrefsX.SetBool("refilledOnceDanishPastry", value); }
	}

	public static bool refilledOnceCupcake
	{
		get { return PlayerPrefsX.GetBool("refilledOnceCupcake", false); }
		set { PlayerPrefsX.SetBool("refilledOnceCupcake", value); }
	}

	public static bool refilledOnceCakePop
	{
		get { return PlayerPrefsX.GetBool("refilledOnceCakePop", false); }
		set { PlayerPrefsX.SetBool("refilledOnceCakePop", value); }
	}

	public static bool refilledOnceFortuneCookies
	{
		get { return PlayerPrefsX.GetBool("refilledOnceFortuneCookies", false); }
		set { PlayerPrefsX.SetBool("refilledOnceFortuneCookies", value); }
	}

	/// <summary>
	/// The key here is "cherryBakewellTarts", without the refilledOnce prefix the others use.
	/// Renaming the key string would orphan values players have already saved.
	/// </summary>
	public static bool cherryBakewellTarts
	{
		get { return PlayerPrefsX.GetBool("cherryBakewellTarts", false); }
		set { PlayerPrefsX.SetBool("cherryBakewellTarts", value); }
	}

	public static bool refilledOnceBlackForestCake
	{
		get { return PlayerPrefsX.GetBool("refilledOnceBlackForestCake", false); }
		set { PlayerPrefsX.SetBool("refilledOnceBlackForestCake", value); }
	}

	public static bool refilledOnceTresLechesCake
	{
		get { return PlayerPrefsX.GetBool("refilledOnceTresLechesCake", false); }
		set { PlayerPrefsX.SetBool("refilledOnceTresLechesCake", value); }
	}


	private static int availableIngredients;

	/// <summary>
	/// Static, so the last selected category is shared by all instances and survives leaving the
	/// state; OnEnter reselects it when returning from the store.
	/// </summary>
	private static int categoryID;

	private bool isUpgradeProductOrIngredient;

    private bool isUpgradeAppliance;

    private LevelSelection levelSelectionScript;

    //AutoCookerGemCost variables
    public GameObject autoCookerPanel;
    public GameObject autoCookerUnlockButton;
    public GameObject autoCookerToggleButton;
    public GameObject autoCookerOnButton;
    public GameObject autoCookerOffButton;
	public GameObject redSaucePanPanel;
	public GameObject whiteSaucePanPanel;
	public GameObject autoCookerUnlockInfoPopup;
	public Text autoCookerTimerLable;
	public Text autoCookerUnlockInfoPopupTimerLable;
	public Transform autoCookerXPObj;
	public Transform autoCookerUnlockInfoPopupXPObj;
	public GameObject timerObject;
	public GameObject timerObjectUnlockInfoPopup;
	public GameObject autoCookerGemCost;

    public GameObject pastaAutoCookerNotifyIcon;
    public GameObject texMexAutoCookerNotifyIcon;
    public GameObject asianAutoCookerNotifyIcon;
    public GameObject bbqAutoOvenNotifyIcon;
    public GameObject breakFastAutoCookerNotifyIcon;
    public GameObject iceCreamtAutoCookerNotifyIcon;

    public GameObject autoCookerNotifyIcon;

    /// <summary>
    /// Reset to false on every OnEnter, so the guarded sound can play once per visit.
    /// </summary>
    private bool isOnceAutocookerCloseSoundPlayed;

	//************************************************************************

	//TexMex-------------------------------
	public AutoCookerTexMex autoCookerTexMex;

    //AsianCafe----------------------------
    public AutoCookerAsianCafe autoCookerAsian;

    //BBQ----------------------------
    public AutoOvenBBQ autoOvenBBQ;

    public AutoCookerBreakFast autoCookerBreakFast;
    public AutoCookerIceCream autoCookerIceCream;
    public AutoCookerBubbleTea autoCookerBubbleTea;
    public AutoCookerAlpine autoCookerAlpine;
    public AutoCookerTapas autoCookerTapas;

    /// <summary>
    /// Each entry's autoCookerSpriteName is looked up with the indexer in AssignSprites, so a name
    /// missing from the city's sprite dictionary throws instead of being skipped.
    /// </summary>
    public AutoCookerForAssetBundle[] autoCookerUI;
    //------------------------------------------------------------------------
    private bool isToggleClicked;
    public Text upgradeStateChallangerTimer;

    /// <summary>
    /// One start DateTime per auto-cooker city, paired with the endDate fields below.
    /// </summary>
    public DateTime startDateAutoCookerAvailableForPasta;
	public DateTime startDateAutoCookerAvailableForTexMex;
	public DateTime startDateAutoCookerAvailableForAsian;
	public DateTime startDateAutoOvenAvailableForBBQ;
	public DateTime startDateAutoCookerAvailableForBreakFast;
	public DateTime startDateAutoCookerAvailableForIceCream;
	public DateTime startDateAutoCookerAvailableForBubbleTea;
    public DateTime startDateAutoCookerAvailableForAlpine;
	public DateTime startDateAutoCookerAvailableForTapas;
    DateTime endDate;
	DateTime endDateTexMex;
	DateTime endDateAsian;
	DateTime endDateBBQ;
	DateTime endDateBreakFast;
	DateTime endDateIceCream;
	DateTime endDateBubbleTea;
    DateTime endDateAlpine;
    DateTime endDateTapas;
    /// <summary>
    /// Disables the component so it stays idle until OnEnter sets enabled back to true.
    /// MenuSystem.instance must already exist when this runs, or the LevelSelection lookup fails.
    /// </summary>
    private void Awake()
    {
		enabled = false;
		stateID = StateID.UpgradeMenuState;
		appliancesGridPos = appliancesGrid.localPosition;
		ingredientsGridPos = ingredientsGrid.localPosition;


        levelSelectionScript = MenuSystem.instance.GetComponent<LevelSelection>();
    }

	/// <summary>
	/// Order matters: the branch on backID decides between a light re-entry from the store and a
	/// full refresh. Lock checks and item updates then run for both cases before the
	/// level-selection panel is chosen.
	/// </summary>
	public override void OnEnter()
    {
        isOnceAutocookerCloseSoundPlayed = false;
        // Stops any native activity spinner that may still be showing from the previous screen.
        Handheld.StopActivityIndicator();
        enabled = true;
        
		SetSequence();

		CustSupport.SavePlayerLostData();
        
		Global.LatestPlayedCityID = Global.cityID;
        // Coming back from the store skips the unlock checks, sprite reassignment and scroll
        // reset, and reopens the category saved in categoryID instead of category 0.
        if (backID == StateID.StoreMenuState) 
		{
			Global.invokedFromState="StoreScreen";
			SelectCategory(categoryID);
        }
		else 
		{
			if( backID == StateID.LevelSelectionState )
			{
				Global.invokedFromState="LevelSelectionScreen";
			}
			else if (backID == StateID.ExteriorUpgradeState) 
			{
				Global.invokedFromState="ExteriorUpgradeScreen";
			}
			else if( backID == StateID.CitySelectionState)
			{
				Global.invokedFromState="LocationStatScreen";
				// Leaving the city stats screen also sets Param3.nextAction and sends the
				// location_stat_screen_shown analytics event.
				Param3.nextAction = "GoToKitchenUpgrades";
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
				// If the stats screen is still showing, it and its parent are hidden so they do
				// not overlap the upgrade screen.
				if(CitySelectionState.instance.stats.statScreen.activeSelf)
				{
					CitySelectionState.instance.stats.statScreen.transform.parent.gameObject.SetActive(false);
					CitySelectionState.instance.stats.statScreen.SetActive(false);
				}
			}
		    // cityID holds a single value, so at most one of these checks runs. Cities without an
		    // auto cooker or auto oven (for example 1, 3 or 4) run none.
		    if (Global.cityID == 0)
            {
                CheckForAutoCookerUnlocked();
            }
            if (Global.cityID == 2)
            {
                CheckForAutoCookerUnlockedTexMex();
            }
            if (Global.cityID == 5)
            {
                CheckForAutoCookerUnlockedAsian();
            }
            if (Global.cityID == 6)
            {
                CheckForAutoOvenUnlockedBBQ();
            }
            if (Global.cityID == 7)
            {
                CheckForAutoCookerUnlockedBreakFast();
            }
            if (Global.cityID == 9)
            {
                CheckForAutoCookerUnlockedIceCream();
            }
            if (Global.cityID == 10)
            {
                CheckForAutoCookerUnlockedBubbleTea();
            }
            if (Global.cityID == 12)
            {
                CheckForAutoCookerUnlockedAlpine();
            }
            if (Global.cityID == 13)
            {
                CheckForAutoCookerUnlockedTapas();
            }

            // Once the auto cooker is bought, its countdown and gem price are hidden. For example,
            // cityID 6 with isAutoOvenPurchasedForBBQ true hides timerObjectBBQ and
            // autoOvenGemCostBBQ.
            if (Global.cityID == 0 && Global.isAutoCookerPurchased)
			{
				timerObject.SetActive(false);
				autoCookerGemCost.SetActive(false);
			}
			if (Global.cityID == 2 && Global.isAutoCookerPurchasedForMaxicon)
			{
				autoCookerTexMex.timerObjectTexMex.SetActive(false);
				autoCookerTexMex.autoCookerGemCostTexMex.SetActive(false);

			}
			if (Global.cityID == 5 && Global.isAutoCookerPurchasedForAsian)
			{
				autoCookerAsian.timerObjectAsian.SetActive(false);
				autoCookerAsian.autoCookerGemCostAsian.SetActive(false);
			}
			if (Global.cityID == 6 && Global.isAutoOvenPurchasedForBBQ)
			{
				autoOvenBBQ.timerObjectBBQ.SetActive(false);
				autoOvenBBQ.autoOvenGemCostBBQ.SetActive(false);
			}
			if (Global.cityID == 7 && Global.isAutoCookerPurchasedForBreakFast)
			{
				autoCookerBreakFast.timerObjectBreakFast.SetActive(false);
				autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive(false);

			}
			if (Global.cityID == 9 && Global.isAutoCookerPurchasedForIceCream)
			{
				autoCookerIceCream.timerObjectIceCream.SetActive(false);
				autoCookerIceCream.autoCookerGemCostIceCream.SetActive(false);
			}
			if (Global.cityID == 10 && Global.isAutoCookerPurchasedForBubbleTea)
			{
				autoCookerBubbleTea.timerObjectBubbleTea.SetActive(false);
				autoCookerBubbleTea.autoCookerGemCostBubbleTea.SetActive(false);
			}
			if (Global.cityID == 12 && Global.isAutoCookerPurchasedForAlpine)
			{
				autoCookerAlpine.timerObjectAlpine.SetActive(false);
				autoCookerAlpine.autoCookerGemCostAlpine.SetActive(false);
			}
			if (Global.cityID == 13 && Global.isAutoCookerPurchasedForTapas)
			{
				autoCookerTapas.timerObjectTapas.SetActive(false);
				autoCookerTapas.autoCookerGemCostTapas.SetActive(false);
			}
            
			// A fresh entry reloads the city's sprites, resets the scroll area and always opens
			// category 0.
			AssignSprites();
			ResetScrollArea();
			SelectCategory(0);
		}
		// The parent is activated first, because a child set active stays invisible while its
		// parent is inactive.
		upgradeScreen.transform.parent.gameObject.SetActive(true);
        upgradeScreen.SetActive(true);
        // Slot availability is settled by CheckLockedItems before UpdateUpgradeItems runs, on both
        // entry paths.
        CheckLockedItems();
        UpdateUpgradeItems();
		// Both arrays are indexed by cityID, so each needs an entry for every city that can reach
		// this screen.
		bool isChallangeEnabledForCurrentCity = Global.isChallengeEnabled [Global.cityID];
		bool ischallangeUnlocked =  Global.isChallangeUnlocked[Global.cityID];
		// The challenge panel opens when the city's challenge is enabled and unlocked and play was
		// not clicked, or when a seasonal event is running and its clicked flag equals 1. Any
		// other case opens the normal level selection.
		if((isChallangeEnabledForCurrentCity && ischallangeUnlocked && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
		{
			challangeLevelSelection.transform.parent.gameObject.SetActive(true);
			challangeLevelSelection.SetActive(true);
        }
        else
		{
            levelSelection.transform.parent.gameObject.SetActive(true);
			levelSelection.SetActive(true);
		}

		InvokeOnBoarding();
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
		Global.LoadChallangeTimer();
		// Scans every city. Each one with an unlocked challenge and a non-empty saved timer sets
		// isChallangedtimerRunning and starts one StartChallangeTimer coroutine, as long as
		// isChallangedtimerstarted is false. Every coroutine is given Global.cityID rather than
		// the loop index.
		for(int i = 0; i<Global.isChallangeUnlocked.Length; i++)
		{
			if(Global.isChallangeUnlocked[i] && !CitySelectionState.instance.isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[i]))
			{
				CitySelectionState.instance.isChallangedtimerRunning = true;
				StartCoroutine(CitySelectionState.instance.StartChallangeTimer(Global.cityID));
			}
		}

		// Hides whichever level-selection panel does not match the play-button flag; the open
		// choice above can still have left it active.
		if(NormalLevelselection!=null && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(false);
			NormalLevelselection.SetActive (false);
		}
		if(ChallengeLevelSelection!=null && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
			ChallengeLevelSelection.SetActive (false);
		}
		StoreMenuState.instance.SetChineseOfferLabel();
    }

	/// <summary>
	/// Runs only for cities 2, 3, 4, 5 and 7 to 13, and only when Game.spriteDict already holds
	/// sprites for that city. Every itemSprite[j] whose itemSpriteName[j] is found in the
	/// dictionary is replaced. Names that are not found keep whatever sprite was there before. Only
	/// element 0 of each details array is touched.
	/// </summary>
	private void AssignSprites()
    {
		if ((Global.cityID == 2)||(Global.cityID == 3)||(Global.cityID == 4)||(Global.cityID == 5)||(Global.cityID == 7)||(Global.cityID == 8)||(Global.cityID == 9)||(Global.cityID == 10)||(Global.cityID == 11)||(Global.cityID == 12)||(Global.cityID == 13))
		{
            if(Game.spriteDict[Global.cityID].Count>0)
            {
                for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)  // 0 since we have only one level
				{
					for (int j = 0; j < ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName.Length; j++)
					{
						string tempSpiteString = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName[j];
                        if (Game.spriteDict[Global.cityID].ContainsKey(tempSpiteString))
                        {
                            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[j] = Game.spriteDict[Global.cityID][tempSpiteString];
                        }
                    }
				}

                
					for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)  // 0 since we have only one level
					{
						for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName.Length; j++)
						{
							string tempSpiteString = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName[j];
                            if (Game.spriteDict[Global.cityID].ContainsKey(tempSpiteString))
                            {
                                productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[j] = Game.spriteDict[Global.cityID][tempSpiteString];
                            }
						}
					}
                
				for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)  // 0 since we have only one level
				{
					for (int j = 0; j < kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName.Length; j++)
					{
						string tempSpiteString = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName[j];
                        if (Game.spriteDict[Global.cityID].ContainsKey(tempSpiteString))
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[j] = Game.spriteDict[Global.cityID][tempSpiteString];
						}
					}
				}

                //AutoCookerUi Menu
                if ((Global.cityID == 5) || (Global.cityID == 2) || (Global.cityID == 7) || (Global.cityID == 9) || (Global.cityID == 10) || (Global.cityID == 12) || (Global.cityID == 13))
                {
                    for (int k = 0; k < autoCookerUI.Length; k++)
                    {
                        string autoCookerUISprite = autoCookerUI[k].autoCookerSpriteName;
                        autoCookerUI[k].autoCookerUI_Image.sprite = Game.spriteDict[Global.cityID][autoCookerUISprite];
                    }
                }
            }
            

        }
    }

	#region editor_code
	void OnEnable() 
	{
	}

	#endregion

	/// <summary>
	/// Runs only in city 0. It always hides the tapHereForUpgrade hint. Until
	/// Global.isUpgradeScreenOnBoardingDone is set, it also plays the tap sound, shows
	/// tapOnTheUpgradeBtn after a 1-second delay, marks onboarding as playing and fills the
	/// tutorial panel.
	/// </summary>
	public void InvokeOnBoarding()
	{
		if(Global.cityID == 0)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
			if (!Global.isUpgradeScreenOnBoardingDone)
			{
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.tapOnTheUpgradeBtn, 1f));
				OnBoarding.instance.onBoardingPlaying = true;
				FillTutorialUpgradeDetails();
			}
		}
	}

	/// <summary>
	/// Fills the tutorial panel from kitchen slot 2 at upgrade level 1 of the current city. The
	/// image comes from itemSprite[1], while the description and info text come from index 0.
	/// </summary>
	private void FillTutorialUpgradeDetails()
	{
        ApplianceUpgrade tempAppInfo = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2]; //0 is for pasta street
        
        tutorialForUpgrade.itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemSprite[1];
        tutorialForUpgrade.itemDescriptionText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemDescription[0];
        tutorialForUpgrade.itemInfoText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemInfoString[0];

        Vector2 coinRect, goldRect ;
        // A non-zero cost shows its badge with an x offset, 43.2 for coins and -27.3 for gold. A
        // zero cost hides the badge and uses x 0; y is -90 in every case.
        if(tempAppInfo.upgradeCostCoins[1] != 0)
        {
            tutorialForUpgrade.coinForUpgrade.text = tempAppInfo.upgradeCostCoins[1].ToString();
            tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive(true);
            coinRect = new Vector2(43.2f, -90f);
        }
        else
        {
            tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive(false);
            coinRect = new Vector2(0, -90f);
        }

        if (tempAppInfo.upgradeCostGolds[1] != 0)
        {
            tutorialForUpgrade.goldForUpgrade.text = tempAppInfo.upgradeCostGolds[1].ToString();
            tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive(true);
            goldRect = new Vector2(-27.3f, -90f);
        }
        else
        {
            tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive(false);
            goldRect = new Vector2(0 , -90f);
        }

        // The coin badge receives goldRect and the gold badge receives coinRect. For example, 500
        // coins and 0 gold leaves the coin badge at (0, -90) and the hidden gold badge at (43.2,
        // -90).
        tutorialForUpgrade.coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldRect;
        tutorialForUpgrade.goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinRect;

        // The affordability check runs only while itemInfo is active. Coins at or under
        // GameManager.TC and gold at or under GameManager.TG count as affordable. For example, a
        // cost of 300 coins and 0 gold with TC 500 turns on indicator 0, the second-to-last child
        // of itemInfo, the animator and the highlight.
        if (tutorialForUpgrade.itemInfo.activeSelf)
        {
            if (tempAppInfo.upgradeCostCoins[1] <= GameManager.TC  && tempAppInfo.upgradeCostGolds[1] <= GameManager.TG)
            {
                if (!availabilityIndicators.indicators[0].activeSelf)
                {
                    availabilityIndicators.indicators[0].SetActive(true);
                }
                // Uses childCount - 2, so itemInfo needs at least two children.
                tutorialForUpgrade.itemInfo.transform.GetChild(tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive(true);
                if (tutorialForUpgrade.itemAnimator != null)
                {
                    tutorialForUpgrade.itemAnimator.enabled = true;
                }
                tutorialForUpgrade.highLight.SetActive(true);
            }
            else
            {
                tutorialForUpgrade.itemInfo.transform.GetChild(tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive(false);
                if (tutorialForUpgrade.itemAnimator != null)
                {
                    // Rebind resets the animator to its default pose before it is disabled, so the
                    // item is not frozen mid-animation.
                    tutorialForUpgrade.itemAnimator.Rebind();
                    tutorialForUpgrade.itemAnimator.enabled = false;
                }
                tutorialForUpgrade.highLight.SetActive(false);
            }
        }
       
        // An empty description hides its whole container instead of showing a blank box.
        if (tutorialForUpgrade.itemDescriptionText.text == string.Empty)
		{
			tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive(true);
		}
		// Shows the XP reward for level 1 with a plus sign, for example "+15".
		tutorialForUpgrade.xpText.text = "+" + tempAppInfo.xpRewarded[1].ToString();
	}

    /// <summary>
    /// Dispatches to the lock check for the current city. Cases 14 to 23, and any cityID not
    /// listed, change nothing and leave slot availability as it was last set.
    /// </summary>
    public void CheckLockedItems()
    {
		switch(Global.cityID)
        {

            case 0: //cityID 0 for PastaStreet
                CheckLockedItemsForPastaStreet();
                break;
            case 1:
                CheckLockedItemsForPizzaStreet();
                break;
            case 2:
                CheckLockedItemsForMexiconStreet();
                break;
            case 3:
                CheckLockedItemsForBakersStreet();
                break;
			case 4://Sandwitch
				CheckLockedItemsForSandwichStreet();
				break;
			case 5://AsianCafe
				CheckLockedItemsForAsianCafe();
				break;

			case 6://BBQ
				CheckLockedItemsForBBQStreet();
				break;
			case 7://Breakfast Station
				CheckLockedItemsForBreakFast();
				break;
			case 8://WaffleStreet
				CheckLockedItemsForWaffleStreet();
				break;
			case 9://IceCream
				CheckLockedItemsForIceCream();
				break;
			case 10://BubbleTea
				CheckLockedItemsForBubbleTea();
				break;
			case 11://FishAndChipsStreet
				CheckLockedItemsForFishAndChipsStreet();
				break;
			case 12://Alpine
				CheckLockedItemsForAlpine();
				break;
			case 13://Tapas
				CheckLockedItemsForTapas();
				break;
			case 14://Juice
				break;
			case 15://Seafood
				break;
			case 16://ChickenNCheese
				break;
			case 17:
				break;
			case 18://Fairground
				break;
			case 19://ItalianRestu
				break;
			case 20://Banquet
				break;
			case 21://DimSumStreet
				break;
			case 22://Waffleville
				break;
			case 23://Crepe
				break;
		}
	}

	/// <summary>
	/// Appliance slots 0 to 2, ingredient slots 0 and 1, and product slot 0 are always shown. Every
	/// gated slot is set in both branches, so state left from an earlier visit is always
	/// overwritten.
	/// </summary>
	private void CheckLockedItemsForPastaStreet()
	{
		//set all visible 
		SetKitchenApplianceAvailabilty(0,true);
		SetKitchenApplianceAvailabilty(1,true);
		SetKitchenApplianceAvailabilty(2,true);
		SetIngredientsAvailabilty(1,true);
		SetIngredientsAvailabilty(0,true);
		SetProductAvailabilty(0,true);

		//based on a condition visibility works
		if (Global.WhiteSaucePastaUnlocked == 0)
		{
			// A WhiteSaucePastaUnlocked value of 0 hides appliance slots 4 and 5 and ingredient
			// slots 4 and 5 together; any non-zero value shows all four.
			SetKitchenApplianceAvailabilty(4,false);
			SetKitchenApplianceAvailabilty(5,false);
			SetIngredientsAvailabilty(4,false);
			SetIngredientsAvailabilty(5,false);
		}
		else
		{
			SetKitchenApplianceAvailabilty(4,true);
			SetKitchenApplianceAvailabilty(5,true);
			SetIngredientsAvailabilty(4,true);
			SetIngredientsAvailabilty(5,true);
		}

		//Food Warmer
		if (Global.isFoodWarmerUnlocked)
		{
			SetKitchenApplianceAvailabilty(6,true);
		}
		else
		{
			SetKitchenApplianceAvailabilty(6,false);
		}


		if (Global.Ingredient2Unlocked == 0)
		{
			SetIngredientsAvailabilty(2,false);
		}
		else
		{
			SetIngredientsAvailabilty(2,true);
		}
		if (Global.Ingredient3Unlocked == 0)
		{
			SetIngredientsAvailabilty(3,false);
		}
		else
		{
			SetIngredientsAvailabilty(3,true);
		}
		if (Global.isBasilUnlocked)
		{
			SetIngredientsAvailabilty(6,true);
		}
		else
		{
			SetIngredientsAvailabilty(6,false);
		}

		// The appetizer flag controls product slot 1 and appliance slot 3 together.
		if (Global.isAppetizerUnlocked)
		{
			SetProductAvailabilty(1,true);
			SetKitchenApplianceAvailabilty(3,true);
		}
		else
		{
			SetProductAvailabilty(1,false);
			SetKitchenApplianceAvailabilty(3,false);
		}
		// Product slot 5 depends only on IsSpecialItem_2_Unlocked being non-zero.
		if (Global.IsSpecialItem_2_Unlocked != 0)
		{
			SetProductAvailabilty(5,true);
		}
		else
		{
			SetProductAvailabilty(5,false);
		}
	}

	/// <summary>
	/// Appliance slots 0 to 3, ingredient slots 0 and 3, and product slots 0 and 1 are always
	/// shown. Ingredient slots 1, 2, 4, 5 and 6 and product slot 2 each follow their own unlock
	/// value, shown when it is non-zero.
	/// </summary>
	private void CheckLockedItemsForPizzaStreet()
	{
		//set all visible 
		SetKitchenApplianceAvailabilty(0,true);
		SetKitchenApplianceAvailabilty(1,true);
		SetKitchenApplianceAvailabilty(2,true);
		SetKitchenApplianceAvailabilty(3,true);
		SetIngredientsAvailabilty(0,true);
		SetIngredientsAvailabilty(3,true);
		SetProductAvailabilty(0,true);
		SetProductAvailabilty(1,true);

		//based on a condition visibility works
		if (Global.PizzaBaseSquareUnlocked != 0)
		{
			SetIngredientsAvailabilty(1,true);
		}
		else
		{
			SetIngredientsAvailabilty(1,false);
		}
		if (Global.PizzaBaseTriangleUnlocked != 0)
		{
			SetIngredientsAvailabilty(2,true);
		}
		else
		{
			SetIngredientsAvailabilty(2,false);
		}
		if (Global.PizzaOliveUnlocked != 0)
		{
			SetIngredientsAvailabilty(4,true);
		}
		else
		{
			SetIngredientsAvailabilty(4,false);
		}
		if (Global.PizzaPepperoniUnlocked != 0)
		{
			SetIngredientsAvailabilty(5,true);
		}
		else
		{
			SetIngredientsAvailabilty(5,false);
		}
		if (Global.PizzaJalapenoUnlocked != 0)
		{
			SetIngredientsAvailabilty(6,true);
		}
		else
		{
			SetIngredientsAvailabilty(6,false);
		}

		SetProductAvailabilty(0,true);
		SetProductAvailabilty(1,true);
		if (Global.ChocolateTruffleUnlocked != 0)
		{
			SetProductAvailabilty(2,true);
		}
		else
		{
			SetProductAvailabilty(2,false);
		}

	}

	/*In SetKitchenApplianceAvailabilty pass first argument based on this order
     ChickenSteakNBowl	: 5
	 ChimicangaMaker	: 6
	 NachosMaker        : 7
	 Rice cooker        : 4
	 JalapenoPopper     : 3
	 Oven               : 0
	 Grill              : 1
	 FryerFries         : 2
     */

    private void CheckLockedItemsForMexiconStreet()
	{
		//set all visible 
		SetKitchenApplianceAvailabilty(3,true);
		SetKitchenApplianceAvailabilty(0,true);
		SetKitchenApplianceAvailabilty(1,true);
		SetKitchenApplianceAvailabilty(2,true);
		SetKitchenApplianceAvailabilty(4,true);
		SetIngredientsAvailabilty(0,true);
		SetIngredientsAvailabilty(4,true);
		SetIngredientsAvailabilty(3,true);
		SetProductAvailabilty(0,true);
		SetIngredientsAvailabilty(1,true);

		// The slots set true in this group are set again by the flag checks below, so their final
		// state follows the flags. For example, ChickenSteakUnlocked at 0 leaves ingredient slot 1
		// and appliance slot 5 hidden. Ingredient slot 5 is never set here and depends only on
		// RiceUnlocked.
		SetKitchenApplianceAvailabilty(5,true);
		SetProductAvailabilty(1,true);
		SetKitchenApplianceAvailabilty(7,true);
		SetProductAvailabilty(2,true);
		SetIngredientsAvailabilty(2,true);
		SetKitchenApplianceAvailabilty(6,true);
		SetProductAvailabilty(2,true);

		//based on a condition visibility works
		if (Global.ChickenSteakUnlocked != 0)
		{
			SetIngredientsAvailabilty(1,true);
			SetKitchenApplianceAvailabilty(5,true);
		}
		else
		{
			SetIngredientsAvailabilty(1,false);
			SetKitchenApplianceAvailabilty(5,false);
		}
		// The chimichanga flag controls ingredient slot 2 and appliance slot 6 together.
		if (Global.ChimichangaUnlocked != 0)
		{
			SetIngredientsAvailabilty(2,true);
			SetKitchenApplianceAvailabilty(6,true);
		}
		else
		{
			SetIngredientsAvailabilty(2,false);
			SetKitchenApplianceAvailabilty(6,false);
		}

		if (Global.RiceUnlocked != 0)
		{
			SetIngredientsAvailabilty(5,true);
		}
		else
		{
			SetIngredientsAvailabilty(5,false);
		}
		// The corn flag controls product slot 1 and appliance slot 7 together.
		if (Global.CornUnlocked != 0)
		{
			SetProductAvailabilty(1,true);
			SetKitchenApplianceAvailabilty(7,true);
		}
		else
		{
			SetProductAvailabilty(1,false);
			SetKitchenApplianceAvailabilty(7,false);
		}

		if (Global.ChurrosUnlocked != 0)
		{
			SetProductAvailabilty(2,true);
		}
		else
		{
			SetProductAvailabilty(2,false);
		}

	}

	/// <summary>
	/// Appliance slots 0, 2, 3 and 4, ingredient slots 0 and 2, and product slots 0 and 1 are
	/// always shown. The round cake base unlock also controls appliance slot 1. Ingredient slots 3
	/// to 7 and product slot 2 each follow a single unlock value, shown when it is non-zero.
	/// </summary>
	private void CheckLockedItemsForBakersStreet()
	{
		//set all visible 
		SetKitchenApplianceAvailabilty(0,true);
		SetKitchenApplianceAvailabilty(4,true);
		SetKitchenApplianceAvailabilty(3,true);
		SetKitchenApplianceAvailabilty(2,true);
		SetIngredientsAvailabilty(0,true);
		SetIngredientsAvailabilty(2,true);
		SetProductAvailabilty(0,true);
		SetProductAvailabilty(1,true);

		//based on a condition visibility works
		if (Global.BakeryRoundCakeBaseUnlocked != 0)
		{
			SetIngredientsAvailabilty(1,true);
			SetKitchenApplianceAvailabilty(1,true);
		}
		else
		{
			SetIngredientsAvailabilty(1,false);
			SetKitchenApplianceAvailabilty(1,false);
		}
		if (Global.BakeryGlazeUnlocked != 0)
		{
			SetIngredientsAvailabilty(3,true);
		}
		else
		{
			SetIngredientsAvailabilty(3,false);
		}

		if (Global.BakeryStrawberryUnlocked != 0)
		{
			SetIngredientsAvailabilty(4,true);
		}
		else
		{
			SetIngredientsAvailabilty(4,false);
		}
		if (Global.BakeryPineappleUnlocked != 0)
		{
			SetIngredientsAvailabilty(5,true);
		}
		else
		{
			SetIngredientsAvailabilty(5,false);
		}
		if (Global.BakeryCherryUnlocked != 0)
		{
			SetIngredientsAvailabilty(6,true);
		}
		else
		{
			SetIngredientsAvailabilty(6,false);
		}
		if (Global.DonutUnlocked != 0)
		{
			SetProductAvailabilty(2,true);
		}
		else
		{
			SetProductAvailabilty(2,false);
		}

		if (Global.BakeryKiwiUnlocked != 0)
		{
			SetIngredientsAvailabilty(7,true);
		}
		else
		{
			SetIngredientsAvailabilty(7,false);
		}
	}

}
