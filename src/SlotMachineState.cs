using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

/// <summary>
/// Slot machine state.
/// </summary>
public class SlotMachineState : MenuState
{
	/// <summary>
	/// City map screen object.
	/// </summary>
	public GameObject cityMapScreen;
	
	/// <summary>
	/// Slot machine manager object.
	/// </summary>
	public GameObject slotMachineManager;

    /// <summary>
    /// Slot machine UI object.
    /// </summary>
    public GameObject slotMachineUI;

	/// <summary>
	/// HUD parent object.
	/// </summary>
	public GameObject hUD;
	
	/// <summary>
	/// Back button object.
	/// </summary>
	public GameObject backButton;

	/// <summary>
	/// Coin to gem converter.
	/// </summary>
	public CoinToGemConverter coinToGemConverter;

	/// <summary>
	/// HUD player xp progress bar image.
	/// </summary>
	public Image hUDPlayerXpProgressBar;

	/// <summary>
	/// Loading image progress bar image.
	/// </summary>
	public Image loadingImageProgressBar;

	/// <summary>
	/// HUD player xp level text.
	/// </summary>
	public Text hUDPlayerXpLevel;

	/// <summary>
	/// HUD player xp current progress text.
	/// </summary>
	public Text hUDPlayerXpCurrentProgress;

	/// <summary>
	/// Coin text.
	/// </summary>
	public Text coinText;

	/// <summary>
	/// Gem text.
	/// </summary>
	public Text gemText;

	/// <summary>
	/// Main HUD.
	/// </summary>
	public GameObject mainHUD;

	public GameObject textPopUp;

	public Canvas thanksGivingEventBlackBGCanvas;
	
	public Canvas christmasOfferEventBlackBGCanvas;

	public Canvas chineseOfferEventBlackBGCanvas;

	/// <summary>
	/// The slot machine index.
	/// </summary>
	public int slotMachineButtonIndex;

	public GameObject menuHUDCoinOfferTag;

	public GameObject menuHUDGemOfferTag; 

	public GameObject adObjects;
	public ThanksGivingEvent thanksGivingEvent;
	public FortuneWheelManager fortuneWheelManager;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() 
	{
        //Disable this component
        this.enabled = false;
        // The component stays disabled until OnEnter, so Update only polls the back key while this
        // state is the active one.
        stateID = StateID.SlotMachineState;
    }
	
	/// <summary>
	/// Raises the enter event.
	/// </summary>
	public override void OnEnter()
	{
		SoundManager.instance.StopBGSound();
		//Check if cool down period is play cool down sound
		if(CoinToGemConverter.IsCoolDownPeriodOn)
		{
			SoundManager.instance.PlayBGSound (SoundState.PARTY_BUS_SEA_AMBIENCE);
		}
		//Otherwise, regular BGM
		else
		{
			SoundManager.instance.PlayBGSound (SoundState.BG_PARTY_SOUND);
		}
		// && binds tighter than ||, so the Cyber Monday trigger alone shows the offer tags, with
		// no cooldown or auto-shown check.
		if(thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
		}
		else if(ChristmasOffer.instance.GetOfferDay() != -1)
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
			// On entry the offer canvases move to the "Fortune Wheel" layer so they draw above the
			// slot machine UI; OnExit puts them back on "CanvasLayer" at order 55.
			christmasOfferEventBlackBGCanvas.sortingLayerName = "Fortune Wheel";
			christmasOfferEventBlackBGCanvas.sortingOrder = 6;
		}
		else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
			chineseOfferEventBlackBGCanvas.sortingLayerName = "Fortune Wheel";
			chineseOfferEventBlackBGCanvas.sortingOrder = 6;
		}
		else
		{
			// Tags are cleared when no event applies so a tag left on by an earlier entry does not
			// linger.
			menuHUDCoinOfferTag.SetActive (false);
			menuHUDGemOfferTag.SetActive (false);
		}

		//Hide city map
		cityMapScreen.SetActive(false);
		(cityMapScreen.transform.parent.gameObject as GameObject).SetActive(false);
		// The Thanksgiving canvases are re-layered on every entry, whether or not that event is
		// running, to mirror the unconditional reset in OnExit.
		thanksGivingEventBlackBGCanvas.sortingLayerName = "Fortune Wheel";
		thanksGivingEventBlackBGCanvas.sortingOrder = 6;
		thanksGivingEvent.loadingScreen.GetComponent<Canvas>().sortingLayerName = "Fortune Wheel";
		// Order 60 keeps the loading screen above the offer backgrounds at order 6 within the same
		// layer.
		thanksGivingEvent.loadingScreen.GetComponent<Canvas>().sortingOrder = 60;
		AdManager.instance.CheckAdStatus (AdPlacement.Free_Spin);
        // Enabling here starts Update, and with it back key handling, for this state.
        this.enabled = true;
        slotMachineUI.SetActive(true);
        hUD.SetActive(true);
		// During onboarding the back button is left as it is, so onboarding keeps control of its
		// visibility here and in OnExit.
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			backButton.SetActive(true);
		}
		// UpdateHUD runs before the main HUD is hidden, and it also refreshes the main menu
		// treasury through MainMenuState.
		UpdateHUD();
		mainHUD.SetActive (false);		
		coinToGemConverter.OnEnableCustom();
	}
	
	/// <summary>
	/// Raises the exit event.
	/// </summary>
	public override void OnExit() 
	{
		// OnExit reverses OnEnter: layers and orders return to the values the other screens
		// expect.
		thanksGivingEventBlackBGCanvas.sortingLayerName = "CanvasLayer";
		thanksGivingEventBlackBGCanvas.sortingOrder = 55;
		thanksGivingEvent.loadingScreen.GetComponent<Canvas>().sortingLayerName = "CanvasLayer";
		thanksGivingEvent.loadingScreen.GetComponent<Canvas>().sortingOrder	= 70;
		christmasOfferEventBlackBGCanvas.sortingLayerName = "CanvasLayer";
		christmasOfferEventBlackBGCanvas.sortingOrder = 55;
		chineseOfferEventBlackBGCanvas.sortingLayerName = "CanvasLayer";
		chineseOfferEventBlackBGCanvas.sortingOrder = 55;
		cityMapScreen.SetActive(true);
		(cityMapScreen.transform.parent.gameObject as GameObject).SetActive(true);
        this.enabled = false;		
        slotMachineUI.SetActive(false);
        hUD.SetActive(false);
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			backButton.SetActive(false);
		}
		mainHUD.SetActive (true);
		// A text pop-up left open would otherwise stay visible over the city map after leaving.
		if(textPopUp.activeSelf == true)
		{
			textPopUp.SetActive(false);
		}
		coinToGemConverter.OnExitCustom();
		// The party bus background is stopped explicitly before the main music starts, since it is
		// not covered by the StopBGSound used on entry.
		SoundManager.instance.StopPartyBusBG ();
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
	}
	
	/// <summary>
	/// Raises the closed error pop up event.
	/// </summary>
	public void CloseErrorPopUp()
	{
		//Close error pop up box if open  (HACK)
		if(coinToGemConverter.errorPopUp.activeSelf == true && coinToGemConverter.errorPopUp != null)
		{
			// The pop-up's sorting order is set back to 61 as it closes.
			coinToGemConverter.errorPopUp.SetActive(false);
			(coinToGemConverter.errorPopUp.GetComponent<Canvas>() as Canvas).sortingOrder = 61;
		}
	}
	
	/// <summary>
	/// Raises the back event.
	/// </summary>
	public override void OnBack()
	{
		// The back key does nothing while onboarding plays, so the tutorial flow cannot be left.
		if(OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		//Close error pop up if active
		if(coinToGemConverter.errorPopUp.activeSelf)
		{
			// Back closes only the topmost open pop-up, in this priority order; the state is left
			// only when none is open.
			CloseErrorPopUp();
		}
		else if(textPopUp.activeSelf)
		{
			OnCloseTextPopUp();
		}
		else if(InAppPurchaseScript.instance.thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
		{
			InAppPurchaseScript.instance.thanksGivingEvent.DisableThanksGivingPopUp();
		}
		else if(InAppPurchaseScript.instance.thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
		{
			InAppPurchaseScript.instance.thanksGivingEvent.DisableCyberMondayPopUp();
		}
		else
		{
			//Play button tap sound effect
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            //Go back to city selection state
            MenuSystem.instance.changeState(StateID.CitySelectionState, true);
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {

	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() 
	{
		//Handle device back key
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
		}
	}

	/// <summary>
	/// Updates the HUD.
	/// </summary>
	public void UpdateHUD()
	{
		//Update player's xp bar
		float progress = (float)PlayerExperience.PX / (float)PlayerExperience.Target;
		//Set HUD 
		hUDPlayerXpProgressBar.fillAmount = progress;
		// Concatenating onto string.Empty turns the number into text.
		hUDPlayerXpLevel.text = string.Empty + PlayerExperience.PL;
		// Shows raw values, for example "150 / 400", while the bar above fills to 150 / 400 =
		// 0.375.
		hUDPlayerXpCurrentProgress.text = PlayerExperience.PX + " / " + PlayerExperience.Target;
		//Set Coin and Gem HUD
		coinText.text = string.Empty + GameManager.TC;
		gemText.text = string.Empty + GameManager.TG;
        MainMenuState.instance.UpdateTreasury();
    }

	/// <summary>
	/// Updates the coins and gems in slot machine HUD.
	/// </summary>
	public void UpdateCoinsAndGemsInSlotMachineHUD()
	{
		//Set Coin and Gem HUD
		coinText.text = string.Empty + GameManager.TC;
		gemText.text = string.Empty + GameManager.TG;

		//Turn off event tags if condition is no longer met
		if(thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
		}
		else if(ChristmasOffer.instance.GetOfferDay() != -1)
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
		}
		else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
		{
			menuHUDCoinOfferTag.SetActive (true);
			menuHUDGemOfferTag.SetActive (true);
		}
		else
		{
			menuHUDCoinOfferTag.SetActive (false);
			menuHUDGemOfferTag.SetActive (false);
		}
	}

    /// <summary>
    /// On click store state.
    /// </summary>
    public void OnClickStoreState()
	{
		// Nothing happens on the first time through the converter, so the store cannot be opened
		// from here then.
		if(!CoinToGemConverter.IsGoingFirstTime)
		{
			// With the text pop-up open, the first in-app item is chosen before the store is
			// shown.
			if(textPopUp.activeSelf == true)
			{
				(MenuSystem.instance.GetComponent<StoreMenuState>() as StoreMenuState).OnClickChooseInApp(0);
			}
			//Set not enough currency pitch bool to true
			MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			//Change menu state to store state
			MenuSystem.instance.changeState(StateID.StoreMenuState, true);
			// The flag set just above is re-evaluated after the state change: it stays true only
			// while a seasonal offer is running.
			if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			}
			else if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			}
			else if(ChristmasOffer.instance.GetOfferDay() != -1)
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			}
			else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			}
			else
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = false;
			}
		}
	}
	
	/// <summary>
	/// Raises the close text pop up event.
	/// </summary>
	public void OnCloseTextPopUp()
	{
		//Only on when text pop up active
		if(textPopUp.activeSelf == true)
		{
			//Play button tap sound
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			//Set text pop up active to false
			textPopUp.SetActive(false);
			//If thanksgiving event is triggered and not cooling down, show thanksgiving store pop up
			if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn)
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
				MainMenuState.instance.thanksGivingEvent.DisplayThanksGivingPopUp();
			}
			else if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
				MainMenuState.instance.thanksGivingEvent.DisplayCyberMondayPopUp();
			}
			else if(ChristmasOffer.instance.GetOfferDay() != -1)
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
				ChristmasOffer.instance.DisplayChristmasOfferPopUp();
			}
			else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
			{
				MainMenuState.instance.isNotEnoughCurrencyPitch = true;
				ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
			}
			else
			{
				// With no offer running the flag is cleared, so a later store visit does not show
				// the not-enough-currency pitch.
				MainMenuState.instance.isNotEnoughCurrencyPitch = false;
			}
		}
	}
}
