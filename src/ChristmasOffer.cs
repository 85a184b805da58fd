/*
 * Runs a time-boxed holiday sale. GetOfferDay gates on the server flag, player level, purchase
 * count, starter-pack expiry and server time; it switches the offer button and HUD tags and opens
 * the auto popup once per day. GetOfferID and SetChristmasOfferPopUpUI read that day's entry of
 * offerDay, which has a payer row and a non-payer row. The day index and whether today's auto
 * popup ran are kept in PlayerPrefs, so they carry across sessions. offerDay needs an entry for
 * every day the window spans.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasOffer : MonoBehaviour {
	private static ChristmasOffer _instance;

	public OfferDay[] offerDay;
	// Month/day/year, parsed with the invariant culture like the Chinese New Year dates.
	public static string startDateChristmasOffer = "12/06/2018 11:00:00";
	public static string endDateChristmasOffer = "01/02/2019 11:00:00";

	public GameObject christmasEventDecorations;
	public GameObject christmasBG;
	public GameObject christmasOfferPopUp;
	public Text christmasOfferPackCoinValue;
	public Text christmasOfferPackGemValue;
	public Text popupTimer;
	public GameObject christmasOfferButton;

	public GameObject menuHUDCoinOffer;
	public GameObject menuHUDGemOffer;

	/// <summary>
	/// Set just before GetOfferDay opens the popup itself and cleared by
	/// DisplayChristmasOfferPopUp, so it marks only that one opening.
	/// </summary>
	bool isAutoShownPopUp = false;

	public static int OfferBuyCounterDuringChristmas {
		get { return PlayerPrefs.GetInt("OfferBuyCounterDuringChristmas", 0); }
		set { PlayerPrefs.SetInt("OfferBuyCounterDuringChristmas", value); }
	}

	/// <summary>
	/// Defaults to -1, which no day index equals, so the first check inside the window always
	/// resets the auto popup flag.
	/// </summary>
	public static int PreOfferDayChristmas {
		get { return PlayerPrefs.GetInt("PreOfferDayChristmas", -1); }
		set { PlayerPrefs.SetInt("PreOfferDayChristmas", value); }
	}

	public static bool AutoPopupShownForChristmasOffer {
		get { return PlayerPrefsX.GetBool("AutoPopupShownForChristmasOffer", false); }
		set { PlayerPrefsX.SetBool("AutoPopupShownForChristmasOffer", value); }
	}

	public static ChristmasOffer instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ChristmasOffer> ();
			}
			return _instance;
		}
	}

	void Awake () {
		if (_instance == null) {
			_instance = this;
		}
	}

	// The zero-based day of the offer, or -1 when it does not run; like the Chinese New Year event
	// it also switches the offer buttons and opens the auto popup once per day.
	public int GetOfferDay () {
		// This return, and those for low level and an unexpired starter pack, leave the offer
		// objects as they were.
		if (Global.isShowingDailyReward || !Global.isChristmasOfferEnabledOnServer)
			return -1;
		if (PlayerExperience.PL < 3) {
			return -1;
		}
		DateTime startDate = Convert.ToDateTime (startDateChristmasOffer, CultureInfo.InvariantCulture);
		DateTime endDate = Convert.ToDateTime (endDateChristmasOffer, CultureInfo.InvariantCulture);
		// A count above 9 hides the button and HUD offers but leaves the slot machine tags
		// untouched.
		if (InAppPurchaseScript.OfferBuyCount > 9) {
			menuHUDCoinOffer.SetActive (false);
			menuHUDGemOffer.SetActive (false);
			christmasOfferButton.SetActive (false);
			return -1;
		}
		if (!ServerDataConfigHandler.IsStarterPackExpired)
			return -1;

		DateTime now = SessionHandler.instance.currentTimeFromServer;
		// A default DateTime means no server time has arrived yet; both ends of the window are
		// inclusive.
		if (!now.Equals (default (DateTime)) && MenuSystem.CheckInternetConnection () && startDate <= now && endDate >= now) {
			// Counts whole days since the start: 3 days and 2 hours gives 3, and 23 hours gives 0.
			int day = (now - startDate).Days;
			if (PreOfferDayChristmas != day) {
				PreOfferDayChristmas = day;
				AutoPopupShownForChristmasOffer = false;
			}
			if (!AutoPopupShownForChristmasOffer && !OnBoarding.instance.onBoardingPlaying) {
				if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
					// Set before the popup opens because DisplayChristmasOfferPopUp leads back
					// here through SetChristmasOfferPopUpUI; with the flag still false, this
					// branch would run again.
					AutoPopupShownForChristmasOffer = true;
					isAutoShownPopUp = true;
					DisplayChristmasOfferPopUp ();
				}
			}
			SetOfferObjects (true);
			return day;
		}
		// When the time is out of the window, the device is offline or there is no server time
		// yet, the popup closes, with a tap sound only if it was open.
		DisableChristmasOfferPopUp (true);
		SetOfferObjects (false);
		return -1;
	}

	void SetOfferObjects (bool active) {
		christmasOfferButton.SetActive (active);
		menuHUDCoinOffer.SetActive (active);
		menuHUDGemOffer.SetActive (active);
		SlotMachineState slotMachineState = MenuSystem.instance.GetComponent<SlotMachineState> ();
		if (slotMachineState) {
			slotMachineState.menuHUDCoinOfferTag.SetActive (active);
			slotMachineState.menuHUDGemOfferTag.SetActive (active);
		}
	}

	// The IAP index of today's featured pack for this payer type: 4 for coin pack 5, 2 for coin
	// pack 3, else -1.
	public int GetOfferID () {
		int day = GetOfferDay ();
		// SetTypeOfPayer runs before typeOfPayer is read; GetOfferDay above may already have
		// opened the popup.
		InAppPurchaseScript.SetTypeOfPayer ();
		if (day != -1) {
			// Row 1 is for non-payers and row 0 for every other payer type.
			int check = 0;
			if (InAppPurchaseScript.typeOfPayer.Equals (TypeOfPayer.NonPayer)) {
				check = 1;
			}
			switch (offerDay[day].payerType[check].offerPack[0]) {
			case PackRequested.christmasOffer_coinpack5:
				return 4;
			case PackRequested.christmasOffer_coinpack3:
				return 2;
			default:
				return -1;
			}
		}
		return -1;
	}

	public void SetChristmasOfferPopUpUI () {
		if (GetOfferID () == -1)
			return;
		int check = 0;
		if (InAppPurchaseScript.typeOfPayer.Equals (TypeOfPayer.NonPayer)) {
			check = 1;
		}
		PayerType row = offerDay[GetOfferDay ()].payerType[check];
		int coinIndex = 0;
		// With more than two values, the coin and gem pair starts at index 2; otherwise it starts
		// at 0.
		if (row.storeOnlyOfferValue.Length > 2) {
			coinIndex = 2;
		}
		// The shown amount is value times percent over 100, e.g. 1000 at 150 gives 1500, printed
		// with group separators and no decimals.
		christmasOfferPackCoinValue.text = ((row.storeOnlyOfferValue[coinIndex] * row.storeOnlyOfferPercent[coinIndex]) / 100).ToString ("N0");
		christmasOfferPackGemValue.text = ((row.storeOnlyOfferValue[coinIndex + 1] * row.storeOnlyOfferPercent[coinIndex + 1]) / 100).ToString ("N0");
	}

	public void DisplayChristmasOfferPopUp () {
		if (OnBoarding.instance.onBoardingPlaying)
			return;
		// An auto-opened popup always reports the auto pitch; otherwise the currency-shortage flag
		// picks between the two other ids.
		if (!isAutoShownPopUp && !MainMenuState.instance.isNotEnoughCurrencyPitch) {
			Global.pitchID = "special_offer_cta";
		} else if (isAutoShownPopUp) {
			Global.pitchID = "auto_popup_pitch";
		} else {
			Global.pitchID = "not_enough_currency_pitch";
		}
		isAutoShownPopUp = false;

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		christmasOfferPopUp.SetActive (true);
		christmasBG.SetActive (true);
		christmasEventDecorations.SetActive (true);
		StartCoroutine ("StartChristmasOfferTimer");

		SetChristmasOfferPopUpUI ();
	}

	public void DisableChristmasOfferPopUp (bool playSound) {
		if (christmasOfferPopUp.activeSelf && playSound) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
		christmasOfferPopUp.SetActive (false);
		christmasBG.SetActive (false);
		christmasEventDecorations.SetActive (false);
		StopCoroutine ("StartChristmasOfferTimer");
	}

	IEnumerator StartChristmasOfferTimer () {
		while (true) {
			DateTime endDate = Convert.ToDateTime (endDateChristmasOffer, CultureInfo.InvariantCulture);
			TimeSpan remainingTime = endDate - SessionHandler.instance.currentTimeFromServer;
			popupTimer.text = remainingTime.Days + "d:" + remainingTime.Hours + "h:" + remainingTime.Minutes + "m";
			yield return new WaitForSeconds (1f);
		}
	}
}
