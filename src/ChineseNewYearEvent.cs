/*
 * Runs a time-limited store offer. From server time it decides whether the event window is open
 * and which day of it is current, then shows or hides the offer popup, menu buttons and HUD tags
 * to match. GetOfferDay is the hub: GetOfferID, the purchase handlers and the popup UI all call
 * it, and each call repeats its checks and sets those objects again. DisplayChineseOfferPopUp
 * fills the amounts from the offerDay table, starts the countdown and waits for localized store
 * prices. Flags kept in PlayerPrefs carry state between sessions, such as the day that last
 * auto-opened the popup and whether the end-of-event popup was shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class ChineseNewYearEvent : MonoBehaviour {
	/// <summary>
	/// Set by Awake or found lazily by the instance getter; a later duplicate never replaces it.
	/// </summary>
	private static ChineseNewYearEvent _instance;

	/// <summary>
	/// Indexed by the day number GetOfferDay returns, so its length must exceed the last day of the
	/// window. Each entry's payerType uses index 0 for payers and 1 for non-payers.
	/// </summary>
	public OfferDay[] offerDay;
    /// <summary>
    /// Parsed with the invariant culture, so the string is read month first. The timer and
    /// GetOfferDay parse it again on every call.
    /// </summary>
    public static string startDateChineseEvent = "05/18/2018 11:00:00";
    public static string endDateChineseEvent = "05/28/2018 11:00:00";
    public GameObject chineseEventDecorations;
    public GameObject chineseBG;
	public GameObject chineseOfferEventEndPopup;
	public GameObject chineseOfferPopUp;
	public Text chineseOfferPackCoinValue;
	public Text chineseOfferPackGemValue;
	public Text chineseOfferPackCoinPrice;
	public Text chineseOfferPackGemPrice;
	public Text chineseOfferPackCoinExtraValue;
	public Text chineseOfferPackGemExtraValue;
	public Text popupTimer;
	public GameObject[] chinesePriceLoadingIndicator;
	public GameObject chineseOfferButton;
    public GameObject chineseOfferButtonChallenge;

	public GameObject menuHUDCoinOffer;
	public GameObject menuHUDGemOffer;

	public static int maxCountToBuyOffer = 5;
	/// <summary>
	/// Saved in PlayerPrefs, so the count survives restarts.
	/// </summary>
	public static int OfferBuyCounterDuringChineseEvent{
		get => PlayerPrefs.GetInt("OfferBuyCounterDuringChineseEvent", 0);
		set => PlayerPrefs.SetInt("OfferBuyCounterDuringChineseEvent", value);
	}

	/// <summary>
	/// Defaults to -1, so the first real day number always differs and clears the auto-popup flag
	/// in GetOfferDay.
	/// </summary>
	public static int PreOfferDayChinese{
		get => PlayerPrefs.GetInt("PreOfferDayChinese", -1);
		set => PlayerPrefs.SetInt("PreOfferDayChinese", value);
	}

	public IAPMenuUIElements iAPMenuUIElements;

	/// <summary>
	/// Set when the end-of-event popup opens and cleared on any check inside the event window, so
	/// the end popup appears at most once after the window closes.
	/// </summary>
	public static bool ChineseOfferEventOverPopupShown {
		get => PlayerPrefsX.GetBool("ChineseOfferEventOverPopupShown", false);
		set => PlayerPrefsX.SetBool("ChineseOfferEventOverPopupShown", value);
	}

	public static bool IsChineseEventOfferShownOnce {
		get => PlayerPrefsX.GetBool("IsChineseEventOfferShownOnce", false);
		set => PlayerPrefsX.SetBool("IsChineseEventOfferShownOnce", value);
	}

	/// <summary>
	/// Static but not saved, so it resets only when the app restarts and keeps the startup popup to
	/// one showing per run, even across scene loads.
	/// </summary>
	public static bool isEventPopupShown = false;

	public static ChineseNewYearEvent instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ChineseNewYearEvent> ();
			}
			return _instance;
		}
	}

	void Awake () {
		if (_instance == null) {
			_instance = this;
		}
	}

	void Start () {
		StartCoroutine(ShowEventPopUp());
	}

	/// <summary>
	/// Waits a second and then until the daily reward is gone, so the two popups don't overlap. It
	/// opens the offer only in the MainMenu scene, and only when GetOfferDay reports an open day.
	/// </summary>
	IEnumerator ShowEventPopUp()
	{
		yield return new WaitForSeconds(1);
		yield return new WaitUntil(() => !Global.isShowingDailyReward);
		if (GetOfferDay()!=-1 && !isEventPopupShown)
		{
			if(SceneManager.GetActiveScene().name == "MainMenu")
			{
				DisplayChineseOfferPopUp();
				isEventPopupShown = true;
			}
		}
	}

	public void CheckOfferSKUs(int oday)
	{
		// Only refreshes the payer type that GetOfferID and the UI rely on.
		InAppPurchaseScript.SetTypeOfPayer();
	}

	/// <summary>
	/// Cleared whenever the computed day changes, so the popup auto-opens at most once per event
	/// day.
	/// </summary>
	public static bool AutoPopupShownForChineseEventOffer{
		get => PlayerPrefsX.GetBool("AutoPopupShownForChineseEventOffer", false);
		set => PlayerPrefsX.SetBool("AutoPopupShownForChineseEventOffer", value);
	}
    /// <summary>
    /// Returns the 0-based day of the event, or -1. It also shows or hides every offer button and
    /// HUD tag, and may open the offer or end-of-event popup as a side effect.
    /// </summary>
    public int GetOfferDay () {
		if(Global.isShowingDailyReward || !Global.isChineseOfferEnabledOnServer)
			return -1;
        if (PlayerExperience.PL < 3) {
            return -1;
        }
        DateTime startDate = Convert.ToDateTime(startDateChineseEvent, CultureInfo.InvariantCulture);
        DateTime endDate = Convert.ToDateTime(endDateChineseEvent, CultureInfo.InvariantCulture);
	    // After more than 9 offer purchases the offer is hidden for good, whatever the date.
	    if (InAppPurchaseScript.OfferBuyCount > 9)
	    {
			menuHUDCoinOffer.SetActive(false);
			menuHUDGemOffer.SetActive(false);
			chineseOfferButton.SetActive(false);
			return -1;
	    }
	    if(!(ServerDataConfigHandler.IsStarterPackExpired))
			return -1;

		// Needs both a non-default server time and a connection. Otherwise it falls to the last
		// branch and hides everything.
		if (!SessionHandler.instance.currentTimeFromServer.Equals (default (DateTime)) && MenuSystem.CheckInternetConnection ()) {
			if (startDate <= SessionHandler.instance.currentTimeFromServer && endDate >= SessionHandler.instance.currentTimeFromServer) {
				int offerDay = -1;

				int numDaysInMonth = DateTime.DaysInMonth (startDate.Year, startDate.Month);
				// Across a month boundary it counts the days left in the start month plus the
				// current day. Example: start on day 28 of a 30-day month and now day 2 of the
				// next gives 30 - 28 + 2 = 4.
				if (startDate.Month != SessionHandler.instance.currentTimeFromServer.Month) {
					int daysInPrevMonth = numDaysInMonth - startDate.Day;
					offerDay = daysInPrevMonth + SessionHandler.instance.currentTimeFromServer.Day;
				} else {
					// Within one month it counts whole elapsed days, so a start at 11:00 on day 18
					// and a current time of 10:00 on day 20 gives 1.
					offerDay = (SessionHandler.instance.currentTimeFromServer - startDate).Days;
				}
				if (PreOfferDayChinese != offerDay) {
					PreOfferDayChinese = offerDay;
					AutoPopupShownForChineseEventOffer = false;
				}
				if (!AutoPopupShownForChineseEventOffer && (PlayerExperience.PL >= 3) && !OnBoarding.instance.onBoardingPlaying) {
					if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
						// The flag is set before the popup opens. DisplayChineseOfferPopUp calls
						// GetOfferDay again through GetOfferID, and that nested call must not open
						// the popup a second time.
						AutoPopupShownForChineseEventOffer = true;
						// Read by DisplayChineseOfferPopUp to pick the auto pitch ID, then reset
						// there.
						isAutoShownChineseEventPopup = true;
						DisplayChineseOfferPopUp ();
					}
				}
				chineseOfferButton.SetActive (true);
			    if (chineseOfferButtonChallenge != null)
			    {
			        chineseOfferButtonChallenge.SetActive(true);
			    }
				menuHUDCoinOffer.SetActive (true);
				menuHUDGemOffer.SetActive (true);

				// The slot machine state may be absent; its tags are toggled only when it exists.
				if (MenuSystem.instance.GetComponent<SlotMachineState> ()) {
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDCoinOfferTag.SetActive (true);
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDGemOfferTag.SetActive (true);
				}
                ChineseOfferEventOverPopupShown = false;

                return (offerDay);
            }  else {
			// Outside the window, the end-of-event popup can appear only for players who saw the
			// offer, and only after the end date, not before the start.
			if (IsChineseEventOfferShownOnce) {
				DisableChineseOfferPopUp (true);
				chineseOfferButton.SetActive (false);
			    if (chineseOfferButtonChallenge != null)
			    {
			        chineseOfferButtonChallenge.SetActive(false);
			    }

				menuHUDCoinOffer.SetActive (false);
				menuHUDGemOffer.SetActive (false);
				
				if (MenuSystem.instance.GetComponent<SlotMachineState> ()) {
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDCoinOfferTag.SetActive (false);
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDGemOfferTag.SetActive (false);
				}
			    if (endDate < SessionHandler.instance.currentTimeFromServer && !ChineseOfferEventOverPopupShown) {
			        EnableEventOverPopUp();
			    }
                return -1;
			} else {
				DisableChineseOfferPopUp (true);
				chineseOfferButton.SetActive (false);
			    if (chineseOfferButtonChallenge != null)
			    {
			        chineseOfferButtonChallenge.SetActive(false);
			    }

				menuHUDCoinOffer.SetActive (false);
				menuHUDGemOffer.SetActive (false);
				if (MenuSystem.instance.GetComponent<SlotMachineState> ()) {
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDCoinOfferTag.SetActive (false);
					MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDGemOfferTag.SetActive (false);
				}
                return -1;
			}
		}
		} else {
			DisableChineseOfferPopUp (true);
			chineseOfferButton.SetActive (false);
		    if (chineseOfferButtonChallenge != null)
		    {
		        chineseOfferButtonChallenge.SetActive(false);
		    }

			menuHUDCoinOffer.SetActive (false);
			menuHUDGemOffer.SetActive (false);

			if (MenuSystem.instance.GetComponent<SlotMachineState> ()) {
				MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDCoinOfferTag.SetActive (false);
				MenuSystem.instance.GetComponent<SlotMachineState> ().menuHUDGemOfferTag.SetActive (false);
			}
            return -1;
		}
    }
    /// <summary>
    /// Only offer IDs 4 and 2 lead to a coin purchase. The other IDs, and -1, do nothing.
    /// </summary>
    public void PurchaseCoinItem () {
        switch (GetOfferID ()) {
        case 4:
            InAppPurchaseScript.instance.PurchaseCoinItem (4);
            break;
        case 2:
            InAppPurchaseScript.instance.PurchaseCoinItem (2);
            break;
        }
    }
    public void PurchaseGemItem () {
        switch (GetOfferID ()) {
        case 4:
            InAppPurchaseScript.instance.PurchaseGemItem (4);
            break;
        case 2:
            InAppPurchaseScript.instance.PurchaseGemItem (2);
            break;
        }
    }
    //set the pop-up values based on the current day of the offer
    public void SetChineseOfferPopUpUI () {
        int offerID = GetOfferID ();
        if (offerID != -1) {
            // Non-payers read payerType column 1 and payers column 0, the same choice GetOfferID
            // makes.
            if (InAppPurchaseScript.typeOfPayer.Equals (TypeOfPayer.NonPayer)) {
                // Tables longer than 2 entries use entries 2 and 3, otherwise 0 and 1. Each shown
                // amount is value × percent / 100, so a value of 1000 with 150 percent shows 1500.
                // N0 adds group separators and drops decimals.
                if (offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferValue.Length > 2) {
                    chineseOfferPackCoinValue.text = (((offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferValue[2]) * (offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferPercent[2]))/100).ToString ("N0");
                    chineseOfferPackGemValue.text = (((offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferValue[3]) * (offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferPercent[3]))/100).ToString ("N0");

                } else {

                    chineseOfferPackCoinValue.text = (((offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferValue[0]) * (offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferPercent[0]))/100).ToString ("N0");
                    chineseOfferPackGemValue.text = (((offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferValue[1]) * (offerDay[GetOfferDay ()].payerType[1].storeOnlyOfferPercent[1]))/100).ToString ("N0");
                }
            } else {
                if (offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferValue.Length > 2) {
                    chineseOfferPackCoinValue.text = (((offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferValue[2]) * (offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferPercent[2]))/100).ToString ("N0");
                    chineseOfferPackGemValue.text = (((offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferValue[3]) * (offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferPercent[3]))/100).ToString ("N0");

                } else {

                    chineseOfferPackCoinValue.text = (((offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferValue[0]) * (offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferPercent[0]))/100).ToString ("N0");
                    chineseOfferPackGemValue.text = (((offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferValue[1]) * (offerDay[GetOfferDay ()].payerType[0].storeOnlyOfferPercent[1]))/100).ToString ("N0");
                }
            }
        }
    }

    /// <summary>
    /// Asks the store to localize prices and shows the loading indicators, then waits. Online it
    /// waits for the store's price entry, offline for the menu's price label, to stop being the
    /// text "null". Both popup price fields copy the same label. Indicators are hidden only for
    /// offer IDs 4 and 2.
    /// </summary>
    IEnumerator CheckIAPPriceLocalisedForChinese () {
        int offerID = GetOfferID ();
        InAppPurchaseScript.instance.LocalizePrices();
        if (offerID != -1) {
			for (int i = 0; i < chinesePriceLoadingIndicator.Length; i++) {
				chinesePriceLoadingIndicator[i].SetActive (true);
			}
            if (MenuSystem.CheckInternetConnection ()) {
                yield return new WaitUntil (() => InAppPurchaseScript.localizedPriceValue[offerID] != "null");
                if (offerID == 4) {
					chineseOfferPackCoinPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					chineseOfferPackGemPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					for (int i = 0; i < chinesePriceLoadingIndicator.Length; i++) {
						chinesePriceLoadingIndicator[i].SetActive (false);
					}
				}
                if (offerID == 2) {
					chineseOfferPackCoinPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					chineseOfferPackGemPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					for (int i = 0; i < chinesePriceLoadingIndicator.Length; i++) {
						chinesePriceLoadingIndicator[i].SetActive (false);
					}
				}
            } else {
                yield return new WaitUntil (() => iAPMenuUIElements.priceLabel[offerID].text != "null");
                if (offerID == 4) {
					chineseOfferPackCoinPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					chineseOfferPackGemPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					for (int i = 0; i < chinesePriceLoadingIndicator.Length; i++) {
						chinesePriceLoadingIndicator[i].SetActive (false);
					}
                }
                if (offerID == 2) {
					chineseOfferPackCoinPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					chineseOfferPackGemPrice.text = iAPMenuUIElements.priceLabel[offerID].text;
					for (int i = 0; i < chinesePriceLoadingIndicator.Length; i++) {
						chinesePriceLoadingIndicator[i].SetActive (false);
					}
                }

            }
        }
    }

    /// <summary>
    /// Tells DisplayChineseOfferPopUp whether GetOfferDay opened it automatically.
    /// </summary>
    public bool isAutoShownChineseEventPopup = false;
    public void DisplayChineseOfferPopUp () {
	    if (OnBoarding.instance.onBoardingPlaying)
		    return;
	    IsChineseEventOfferShownOnce = true;
	    // Copies the temporary purchase count into the main count only while the main count is
	    // still zero.
	    if (Global.tempPurchasesDone != 0 && Global.noOfPurchasesDone == 0)
	    {
		    Global.noOfPurchasesDone = Global.tempPurchasesDone;
	    }
	    // A manual open is tagged as a call to action unless a not-enough-currency flag is set. An
	    // automatic open always takes the auto pitch, whatever that flag says.
	    if (!isAutoShownChineseEventPopup && !MainMenuState.instance.isNotEnoughCurrencyPitch)
	    {
		    Global.pitchID = "special_offer_cta";
	    }
	    else if( isAutoShownChineseEventPopup)
	    {
		    Global.pitchID = "auto_popup_pitch";
	    }
	    else
	    {
		    Global.pitchID = "not_enough_currency_pitch";
	    }
	    isAutoShownChineseEventPopup = false;
	    
        if (!IsChineseEventOfferShownOnce) {
            IsChineseEventOfferShownOnce = true;
        }
        SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
        chineseOfferPopUp.SetActive (true);
        chineseBG.SetActive (true);
        chineseEventDecorations.SetActive (true);
        // Started by name so that the StopCoroutine by name in DisableChineseOfferPopUp can stop
        // it. Unity stops a string-started coroutine only by the same string.
        StartCoroutine ("StartSummerOfferTimer");

        SetChineseOfferPopUpUI ();
        StartCoroutine (CheckIAPPriceLocalisedForChinese ());

    }

    public void DisableChineseOfferPopUp (bool playSound) {
        // The tap sound plays only when a visible popup is closed on request. The silent calls
        // from GetOfferDay don't play it.
        if (chineseOfferPopUp.activeSelf && playSound) {
            SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
        }
        chineseOfferPopUp.SetActive (false);

		// The end-of-event popup shares this background, so the background stays on while that
		// popup is open.
		if (!chineseOfferEventEndPopup.activeSelf) {
			chineseBG.SetActive (false);
		}
		chineseEventDecorations.SetActive (false);
        StopCoroutine ("StartSummerOfferTimer");
    }

    /// <summary>
    /// Maps the first pack of the current day and payer column to a store offer ID: coin pack 5 to
    /// 4, 3 to 2, 6 to 6, 2 to 1, the combo pack to 5. Other packs, or no open day, give -1. The ID
    /// indexes the price labels and is passed to the purchase calls.
    /// </summary>
    public int GetOfferID () {
		int offerDay = GetOfferDay ();
		InAppPurchaseScript.SetTypeOfPayer ();
        if (offerDay != -1) {
            int check = 0;
            if (InAppPurchaseScript.typeOfPayer.Equals (TypeOfPayer.NonPayer)) {
                check = 1;
            }
            switch (this.offerDay[offerDay].payerType[check].offerPack[0]) {
            case PackRequested.chineseOffer_coinPack5:
                {
                    return 4;
                }
            case PackRequested.chineseOffer_coinPack3:
                {
                    return 2;
                }      
            case PackRequested.chineseOffer_coinPack6:
                {
                    return 6;
                }             
		    case PackRequested.chineseOffer_coinPack2:
			    {
				    return 1;
			    }
            case PackRequested.easterOffer_comboPack :
                {
                    return 5;
                }   
            default:
                {
                    return -1;
                }
            }
        }
        return -1;
    }
	public void DisableEventOverPopUp()
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		chineseBG.SetActive (false);
		chineseOfferEventEndPopup.SetActive (false);
	}
	public void EnableEventOverPopUp()
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		chineseBG.SetActive (true);
		chineseOfferEventEndPopup.SetActive (true);
		// Saving the flag here keeps GetOfferDay from reopening this popup on later checks.
		ChineseOfferEventOverPopupShown = true;
	}

    /// <summary>
    /// Runs until stopped, redrawing once a second the time from server time to the event end as
    /// days, hours and minutes. Example: 2 days 5 hours 30 minutes remaining shows "2d:5h:30m".
    /// </summary>
    public IEnumerator StartSummerOfferTimer () {
        while (true) {

            DateTime timerEndDate = Convert.ToDateTime(endDateChineseEvent, CultureInfo.InvariantCulture);
            TimeSpan remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;
            int days = remaingTime.Days;
            int hours = remaingTime.Hours;
            int mins = remaingTime.Minutes;
            string timeRemaining = days + "d:" + hours + "h:" + mins + "m";
            popupTimer.text = timeRemaining;

            yield return new WaitForSeconds (1f);
        }
    }
}
