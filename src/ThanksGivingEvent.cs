/*
 * Runs the Thanksgiving and Cyber Monday offers on the main menu. The event day is counted from
 * the server clock against a fixed start date, so the offers stay hidden offline or before the
 * time is synced. Start waits for the daily reward to close, auto-shows at most one pop-up, then
 * turns on the matching offer button and HUD badges. Opening a pop-up writes to Global how it was
 * reached and which pack pays double.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThanksGivingEvent : MonoBehaviour {
	// Month/day/year, parsed with the invariant culture like the Chinese New Year dates.
	// Thanksgiving runs four days from it (Thursday to Sunday), Cyber Monday the day after.
	public static string thanksGivingStartDate = "11/22/2018 00:00:00";
	/// <summary>
	/// Days 0 to 3 of the count are Thanksgiving and day 4 is Cyber Monday.
	/// </summary>
	const int thanksGivingDays = 4;
	/// <summary>
	/// Hours from the cool-down start before the Thanksgiving offer may show again.
	/// </summary>
	const int coolDownHours = 24;

	public GameObject loadingScreen;
	public GameObject thanksGivingBG;
	public GameObject thanksGivingEventDecorations;
	public GameObject thanksGivingOfferButton;
	public GameObject thanksGivingOfferPopUp;
	public Text thanksGivingOfferPackCoinValue;
	public Text thanksGivingOfferPackGemValue;
	public GameObject cyberMondayOfferButton;
	public GameObject cyberMondayOfferPopUp;
	public Text cyberMondayOfferPackCoinValue;
	public Text cyberMondayOfferPackGemValue;

	public GameObject menuHUDCoinOffer;
	public GameObject menuHUDGemOffer;

	/// <summary>
	/// Set just before an automatic opening so that SetPitchID and the pop-up can tell it from a
	/// tap. Each Display method clears it again.
	/// </summary>
	bool isAutoShownPopUp = false;

	public static int LimitFor20DollarIAPPurchase {
		// Allowed purchases of the 20-dollar pack, 4 by default. At zero the Thanksgiving trigger
		// returns false.
		get { return PlayerPrefs.GetInt("LimitFor20DollarIAPPurchase", 4); }
		set { PlayerPrefs.SetInt("LimitFor20DollarIAPPurchase", value); }
	}

	void Start () {
		StartCoroutine (ShowEventPopUp ());
	}

	IEnumerator ShowEventPopUp () {
		// A second's wait, then the daily reward pop-up must be closed, so the two pop-ups never
		// stack.
		yield return new WaitForSeconds (1);
		yield return new WaitUntil (() => !Global.isShowingDailyReward);
		if (SceneManager.GetActiveScene ().name == "MainMenu" && !OnBoarding.instance.onBoardingPlaying) {
			if (IsTriggerConditionReachedForThanksGivingEvent () && !Global.IsThanksGivingOfferCooldownPeriodOn && !IsThanksgivingPopUpAutoShownOnce ()) {
				isAutoShownPopUp = true;
				DisplayThanksGivingPopUp ();
			} else if (IsTriggerConditionReachedForCyberMondayEvent () && !Global.IsCyberMondayOfferAutoShownOnce) {
				isAutoShownPopUp = true;
				DisplayCyberMondayPopUp ();
			}
		}
		// The buttons are set whether or not a pop-up was shown. On the Cyber Monday day only that
		// button is handled.
		if (IsTriggerConditionReachedForCyberMondayEvent ()) {
			SetCyberMondayOfferButton ();
		} else {
			SetThanksGivingOfferButton ();
		}
	}

	// -1 when offline or before the server time is known.
	int GetEventDay () {
		DateTime now = SessionHandler.instance.currentTimeFromServer;
		if (now.Equals (default (DateTime)) || !MenuSystem.CheckInternetConnection ())
			return -1;
		DateTime startDate = Convert.ToDateTime (thanksGivingStartDate, CultureInfo.InvariantCulture);
		if (now < startDate)
			return -1;
		// Whole days since the start. Example: 3 days 23 hours in gives day 3, the last
		// Thanksgiving day, and 4 days in gives Cyber Monday.
		return (now - startDate).Days;
	}

	public bool IsTriggerConditionReachedForThanksGivingEvent () {
		if (!Global.isThanksGivingEnabledOnServer || PlayerExperience.PL < 4)
			return false;
		int day = GetEventDay ();
		if (day < 0 || day >= thanksGivingDays)
			return false;
		// The last allowed 20-dollar purchase ends the offer.
		if (LimitFor20DollarIAPPurchase <= 0) {
			// The check has side effects: it marks the offer over here, and below it ends an
			// expired cool-down, so callers see the fresh cool-down flag right after calling it.
			Global.IsThanksGivingOfferOver = true;
			return false;
		}
		if (Global.IsThanksGivingOfferCooldownPeriodOn && !string.IsNullOrEmpty (Global.ThanksGivingOfferCoolDownStartTime)) {
			DateTime coolDownStart = Convert.ToDateTime (Global.ThanksGivingOfferCoolDownStartTime);
			// Example: a cool-down started 25 hours ago clears the flag. One started 23 hours ago
			// keeps it on, and callers still hide the offer.
			if ((SessionHandler.instance.currentTimeFromServer - coolDownStart).TotalHours >= coolDownHours) {
				Global.IsThanksGivingOfferCooldownPeriodOn = false;
			}
		}
		return true;
	}

	public bool IsTriggerConditionReachedForCyberMondayEvent () {
		if (!Global.isCyberMondayEnabledOnServer || PlayerExperience.PL < 4)
			return false;
		return GetEventDay () == thanksGivingDays;
	}

	public bool IsThanksgivingPopUpAutoShownOnce () {
		return PlayerPrefsX.GetBool ("IsThanksgivingPopUpAutoShownOnce", false);
	}

	// Global.ActiveOfferID names the pack that pays double: 0 to 2 the non-payer offers, 3 the
	// payer offer, 4 Cyber Monday.
	public void SetActiveOfferID () {
		// Cyber Monday comes first. Otherwise a non-payer's pack follows the event day clamped to
		// 0..2, so day 3 stays on pack 2. Every other payer type gets pack 3.
		if (IsTriggerConditionReachedForCyberMondayEvent ()) {
			Global.ActiveOfferID = 4;
		} else if (InAppPurchaseScript.typeOfPayer.Equals (TypeOfPayer.NonPayer)) {
			// Non-payers move up one offer a day: 1, 3, then 10 dollars.
			Global.ActiveOfferID = Mathf.Clamp (GetEventDay (), 0, 2);
		} else {
			Global.ActiveOfferID = 3;
		}
	}

	public void SetThanksGivingOfferButton () {
		// The button appears only after the pop-up has auto-shown once, so the player first meets
		// the offer through the pop-up.
		bool isOfferOn = IsTriggerConditionReachedForThanksGivingEvent () && !Global.IsThanksGivingOfferCooldownPeriodOn && IsThanksgivingPopUpAutoShownOnce ();
		thanksGivingOfferButton.SetActive (isOfferOn);
		menuHUDCoinOffer.SetActive (isOfferOn);
		menuHUDGemOffer.SetActive (isOfferOn);
	}

	public void SetCyberMondayOfferButton () {
		bool isOfferOn = IsTriggerConditionReachedForCyberMondayEvent () && Global.IsCyberMondayOfferAutoShownOnce;
		cyberMondayOfferButton.SetActive (isOfferOn);
		menuHUDCoinOffer.SetActive (isOfferOn);
		menuHUDGemOffer.SetActive (isOfferOn);
	}

	void SetPitchID () {
		// A tap without the not-enough-currency flag counts as a direct call to action. An
		// automatic opening takes precedence over that flag.
		if (!isAutoShownPopUp && !MainMenuState.instance.isNotEnoughCurrencyPitch) {
			Global.pitchID = "special_offer_cta";
		} else if (isAutoShownPopUp) {
			Global.pitchID = "auto_popup_pitch";
		} else {
			Global.pitchID = "not_enough_currency_pitch";
		}
	}

	public void DisplayThanksGivingPopUp () {
		if (OnBoarding.instance.onBoardingPlaying)
			return;
		SetPitchID ();
		if (isAutoShownPopUp) {
			PlayerPrefsX.SetBool ("IsThanksgivingPopUpAutoShownOnce", true);
		}
		isAutoShownPopUp = false;
		// The payer type is refreshed first because SetActiveOfferID picks the non-payer or payer
		// pack from it.
		InAppPurchaseScript.SetTypeOfPayer ();
		SetActiveOfferID ();
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		thanksGivingOfferPopUp.SetActive (true);
		thanksGivingBG.SetActive (true);
		thanksGivingEventDecorations.SetActive (true);
	}

	public void DisableThanksGivingPopUp () {
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		thanksGivingOfferPopUp.SetActive (false);
		thanksGivingBG.SetActive (false);
		thanksGivingEventDecorations.SetActive (false);
	}

	public void DisplayCyberMondayPopUp () {
		if (OnBoarding.instance.onBoardingPlaying)
			return;
		SetPitchID ();
		if (isAutoShownPopUp) {
			Global.IsCyberMondayOfferAutoShownOnce = true;
		}
		isAutoShownPopUp = false;
		SetActiveOfferID ();
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		cyberMondayOfferPopUp.SetActive (true);
		thanksGivingBG.SetActive (true);
		thanksGivingEventDecorations.SetActive (true);
	}

	public void DisableCyberMondayPopUp () {
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		cyberMondayOfferPopUp.SetActive (false);
		thanksGivingBG.SetActive (false);
		thanksGivingEventDecorations.SetActive (false);
	}
}
