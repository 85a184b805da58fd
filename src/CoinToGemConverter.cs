/*
 * Runs the party bus, which trades coins for gems after a cooldown, on both the city map and the
 * slot machine screen. Progress lives in persisted flags and stored start and end times, so a
 * cycle survives restarts. ConvertCoinsToGems starts the cooldown, RunConverterTimer counts it
 * down each second against server time and makes the reward claimable, and ClaimCovertedGems pays
 * out and returns to idle. OnEnableCustom reads the flags to pick the page and city map widgets,
 * and the Open…Page methods toggle the matching objects.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ArabicSupport;
using Miveria;

/// <summary>
/// Bus state kept entirely as strings and bools, so the start time, level and counts are stored as
/// text.
/// </summary>
[Serializable]
public class PartyBusData{
	public string startTime;
	public bool isCooldownTimerActive;
	public bool isRewardClaimed;
	public string busLevel;
	public string noOfClaims;
	public string noOfParticipates;
}

/// <summary>
/// Front and back wheel objects for one bus level; the pair at index Global.partyBusLevel is shown
/// after entries 0 to 4 are hidden.
/// </summary>
[Serializable]
public class PartyBusWheel {
	public GameObject frontWheel;
	public GameObject backWheel;
}
public class CoinToGemConverter : MonoBehaviour
{
	/// <summary>
	/// Indexed by Global.partyBusLevel, which CalculatePartyBusLevel can raise to 5, so it needs
	/// six entries, like the sprite arrays.
	/// </summary>
	public PartyBusWheel[] partyBusWheel;


	private static CoinToGemConverter _instance;
	public GameObject cityMapTruckObject;
	public GameObject cityMapTimerImage;
	public Text cityMapTimerText;
	public GameObject cityMapDDPlayButton;
	public GameObject cityMapCoinGemsAnimation;
	public GameObject cityMapTimerObj;

	/// <summary>
	/// Lazy singleton: returns the instance registered in Awake, or searches the scene if none has
	/// registered yet, and can still be null when no such component exists.
	/// </summary>
	public static CoinToGemConverter instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<CoinToGemConverter> ();
			}
			return _instance;
		}
	}

	void Awake () {
		// Only the first instance to wake registers; later ones leave the existing reference in
		// place.
		if (_instance == null) {
			_instance = this;
		}
	}

	public static PartyBusData partybusData = new PartyBusData();
	[Space]
	[Header("           CITY MAP REFERENCE")]
	[Header ("  DOUBLE DECKER ")]
	public Sprite[] cityMapTruckSprite = new Sprite[6];
	/// <summary>
	/// Overwritten from server config by CalculatePartyBusConfigData and added to server time to
	/// get ConverterTimerEndTime.
	/// </summary>
	public float cooldownDurationInHrs = 4;
	public Sprite[] doubleDeckerTruckSprite = new Sprite[6];

	/// <summary>
	/// Persisted through PlayerPrefsX so the state survives a restart; true while the bus is away
	/// and the countdown runs.
	/// </summary>
	public static bool IsCoolDownPeriodOn
	{
		get { return PlayerPrefsX.GetBool ("IsCoolDownPeriodOn", false); }
		set { PlayerPrefsX.SetBool ("IsCoolDownPeriodOn", value); }
	}

	/// <summary>
	/// OpenConvertedPage plays the truck entry animation only while this is false;
	/// ConvertCoinsToGems clears it for each new trip.
	/// </summary>
	public static bool SeenAnimationOnClaim
	{
		get { return PlayerPrefsX.GetBool ("SeenAnimationOnClaim", false); }
		set { PlayerPrefsX.SetBool ("SeenAnimationOnClaim", value); }
	}

	public static bool SeenBanner
	{
		get { return PlayerPrefsX.GetBool ("SeenBanner", false); }
		set { PlayerPrefsX.SetBool ("SeenBanner", value); }
	}

	public static bool IsGoingFirstTime
	{
		// Defaults to true, so a fresh install gets the free first trip in ConvertCoinsToGems,
		// which clears it.
		get { return PlayerPrefsX.GetBool ("IsGoingFirstTime", true); }
		set { PlayerPrefsX.SetBool ("IsGoingFirstTime", value); }
	}
	/// <summary>
	/// Together with IsCoolDownPeriodOn this gives three states: idle (both false), away (cooldown
	/// only) and reward ready (claim only).
	/// </summary>
	public static bool CanClaimConvertedReward
	{
		get { return PlayerPrefsX.GetBool ("CanClaimConvertedReward", false); }
		set { PlayerPrefsX.SetBool ("CanClaimConvertedReward", value); }
	}
	/// <summary>
	/// Written with DateTime.ToString and read back with Convert.ToDateTime, both in the current
	/// culture. A missing key yields default(DateTime), which callers compare with new DateTime()
	/// to mean that no trip has ever started.
	/// </summary>
	public static DateTime ConverterTimerStaredTime {
		get{ 
			string s = PlayerPrefs.GetString("ConverterTimerStaredTime", string.Empty);
			if (!string.IsNullOrEmpty(s))
				return Convert.ToDateTime (s);
			else
				return new DateTime ();
		}
		set{ PlayerPrefs.SetString ("ConverterTimerStaredTime", value.ToString ()); } 
	}

	/// <summary>
	/// Set to server time plus cooldownDurationInHrs when a trip starts; for example, a start at
	/// 12:00 with 4 hours gives 16:00.
	/// </summary>
	public static DateTime ConverterTimerEndTime {
		get{
			string s = PlayerPrefs.GetString("ConverterTimerEndTime", string.Empty);
			if(!string.IsNullOrEmpty(s))
				return Convert.ToDateTime(s);
			else
				return new DateTime();
		}
		set{ PlayerPrefs.SetString ("ConverterTimerEndTime", value.ToString ()); }
	}


	[Space]
	[Header ("            DEFAULT REFERENCES")]
	public int coinsRequired;
	public int gemsRequired;
	public int coinsOffered;
	public int gemsOffered;
	public SlotMachineState slotMachineState;
	public NotificationManager notificationManager;
	public Animator doubleDeckerTruckAnimator;
	public RuntimeAnimatorController doubleDeckerTruckEntryAnimator;
	public RuntimeAnimatorController doubleDeckerTruckExitAnimator;
	public Image doubleDeckerTruckImg;
	public GameObject doubleDeckerTruckObject;
	public GameObject doubDeckerNPCCharacter;
	public Text npcCalloutTextReference;
	public Text coinValue;
	public Text gemValue;
	public Text timerText;
	public GameObject timerImg;
	/// <summary>
	/// Time left until ConverterTimerEndTime. It is zero until RunConverterTimer ticks, so text
	/// built from it before then shows 00:00:00.
	/// </summary>
	private TimeSpan remaingTime;
	public int counter;
	public string defaultNPCText;
	public Transform coinPos;
	public Transform gemPos;
	public GameObject errorPopUp;
	/// <summary>
	/// Keeps a second RunConverterTimer coroutine from starting; the coroutine sets it and clears
	/// it when the cooldown ends.
	/// </summary>
	public bool isTimerRunning = false;

	[Space]
	[Header ("       CONVERTER PAGE REFERENCES")]
	public GameObject participateButton;
	public string npcCalloutTextAtButtonPress;

	[Space]
	[Header ("       CONVERTING PAGE REFERENCES")]
	public Text cooldownTimer;
	public string npcCalloutTextAtTrip;
	public GameObject doubleDeckerTripObject;

	[Space]
	[Header ("        CONVERTED PAGE REFERENCES")]
	public GameObject claimButton;
	public string npcCalloutTextAtClaim;
	/// <summary>
	/// Minutes from trip start to claim, reported with the claim event and floored at zero.
	/// </summary>
	public static double timeInMinForAnalytic;

	/// <summary>
	/// When false, OpenConvertingPage swaps the truck straight for the trip object instead of
	/// leaving it for the exit animation. It is cleared when the screen opens mid-cooldown and set
	/// again after a claim.
	/// </summary>
	public bool cameFromConverterPage = true;


	/// <summary>
	/// Copies coin cost, gem payout and cooldown for the current level from server config, when
	/// config is present. Levels 0 to 4 read their own entry, and level 5 reads partyBusConfig[4].
	/// Without config, the inspector values stay.
	/// </summary>
	public void CalculatePartyBusConfigData()
	{
		
		if(SessionHandler.instance.serverDataConfigHandler.partyBusConfig != null && SessionHandler.instance.serverDataConfigHandler.partyBusConfig.Length > 0)
		{
			if(Global.partyBusLevel < 5)
			{
				coinsRequired = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coinCost;
				gemsOffered = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].payoutGem;
				cooldownDurationInHrs = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coolDownTimeInHours;
			}
			else
			{
				coinsRequired = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].coinCost;
				gemsOffered = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].payoutGem;
				cooldownDurationInHrs = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].coolDownTimeInHours;
			}
		}
	}
	/// <summary>
	/// Raises the level by one once claimed rewards reach the current level's targetSession. For
	/// example, at level 1 with a targetSession of 3, the third claim moves the bus to level 2.
	/// Only levels below 5 advance, so 5 is the highest level.
	/// </summary>
	public void CalculatePartyBusLevel()
	{
		if(Global.partyBusLevel < 5)
		{
			if(Global.noOfPartyBusRewared >= SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].targetSession)
			{
				Global.partyBusLevel += 1;

				for (int i = 0; i < 5; i++) 
				{
					partyBusWheel[i].frontWheel.SetActive (false);
					partyBusWheel[i].backWheel.SetActive (false);
				}
				partyBusWheel[Global.partyBusLevel].frontWheel.SetActive (true);
				partyBusWheel[Global.partyBusLevel].backWheel.SetActive (true);
			}
		}


	}

	/// <summary>
	/// Refreshes whichever screen is current. If server time has not arrived, it requests it, since
	/// trip times depend on it. Config is reloaded on every call, so a level-up after a claim picks
	/// up the new cost.
	/// </summary>
	public void OnEnableCustom()
	{
		if (SessionHandler.instance != null && SessionHandler.instance.currentTimeFromServer.Equals (new DateTime ())) {
			SessionHandler.instance.GetServerTime ();
		}
		CalculatePartyBusConfigData ();
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
			cityMapTruckObject.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = cityMapTruckSprite [Global.partyBusLevel];
			// When offline, the city map always shows the truck and play button; when online, the
			// persisted flags choose the away, reward-ready or idle widgets.
			if (!MenuSystem.HasConnection ()) {
				cityMapTruckObject.SetActive (true);
				cityMapDDPlayButton.SetActive (true);
				cityMapCoinGemsAnimation.SetActive (false);
			} else {
				if (IsCoolDownPeriodOn && !CanClaimConvertedReward) {

					// This method can run many times during one cooldown, so the countdown starts
					// only when none is already running.
					if (!isTimerRunning)
					{
						StartCoroutine (RunConverterTimer ());
					}
					cityMapTruckObject.SetActive (false);
					cityMapDDPlayButton.SetActive (false);
					cityMapTimerImage.SetActive (true);
					cityMapCoinGemsAnimation.SetActive (false);
					cityMapTimerObj.SetActive (true);
					// Shows the last computed time until the coroutine's next tick overwrites it.
					cityMapTimerText.text = remaingTime.ToString();
					cameFromConverterPage = false;
				} else if (!IsCoolDownPeriodOn && CanClaimConvertedReward) {
					cityMapTimerObj.SetActive (false);
					cityMapCoinGemsAnimation.SetActive (true);
					cityMapTruckObject.SetActive (true);
					if (Global.isCruiseRoyaleOnBoardingDone)
						cityMapDDPlayButton.SetActive (true);
					
					cityMapTimerImage.SetActive (false);
				} else {
					cityMapTimerObj.SetActive (false);
					cityMapTruckObject.SetActive (true);
					if (Global.isCruiseRoyaleOnBoardingDone)
						cityMapDDPlayButton.SetActive (true);
					cityMapTimerImage.SetActive (false);
					cityMapCoinGemsAnimation.SetActive (false);	
				
					
				}
			}
		} else if (MenuSystem.instance.CurrentStateID == StateID.SlotMachineState) {
			for (int i = 0; i < 5; i++) {
				partyBusWheel[i].frontWheel.SetActive (false);
				partyBusWheel[i].backWheel.SetActive (false);
			}
			partyBusWheel[Global.partyBusLevel].frontWheel.SetActive (true);
			partyBusWheel[Global.partyBusLevel].backWheel.SetActive (true);
			timerImg.SetActive (true);
			doubleDeckerTruckImg.sprite = doubleDeckerTruckSprite [Global.partyBusLevel];
			if (IsGoingFirstTime) {
				// Both times at their default means no trip has ever run. Only then is the cost
				// shown as free, and, if onboarding is pending, the tutorial message is shown with
				// the back button hidden until the trip starts.
				if (ConverterTimerStaredTime.Equals (new DateTime ()) && ConverterTimerEndTime.Equals (new DateTime ())) {
					if (!Global.IsPartyBusOnBoardingDone) {
						// Hides the NPC's second child during the tutorial; ConvertCoinsToGems
						// shows it again.
						doubDeckerNPCCharacter.transform.GetChild (1).gameObject.SetActive (false);
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.takeATripOnCruiseRoyaleMsg2);
						slotMachineState.backButton.SetActive (false);
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_ftue_started);		
					}
					if (Global.oldLanguageSelected == "Arabic"){
						coinValue.text = ArabicFixer.Fix (Localization.Get ("free"), false, false);
						if (coinValue.alignment == TextAnchor.MiddleLeft)
						{
							coinValue.alignment = TextAnchor.MiddleRight;
						}
					}
					else
						coinValue.text = Localization.Get ("free");
			
				} else {
					coinValue.text = coinsRequired.ToString ();
				}
			} else {
				coinValue.text = coinsRequired.ToString ();
			}

			gemValue.text = gemsOffered.ToString ();
			timerText.text = cooldownDurationInHrs.ToString ();
			// Shows the cooldown in hours; for example, 4 becomes "4hrs".
			timerText.text = timerText.text + "hrs";
			// Idle shows the converter page; any other state hides the participate button so that
			// a second trip cannot start.
			if (!CanClaimConvertedReward && !IsCoolDownPeriodOn) {
				OpenConverterPage ();
			} else {
				participateButton.SetActive (false);
			}
			// Away opens the converting page and makes sure a countdown runs; reward ready opens
			// the converted page.
			if (IsCoolDownPeriodOn) {
				cameFromConverterPage = false;
				OpenConvertingPage ();
				if (!isTimerRunning) {
					StartCoroutine (RunConverterTimer ());
				}
			} else if (CanClaimConvertedReward) {
				OpenConvertedPage ();
			}
			Global.sourceName = "city_map_screen";
			// Status for the screen-shown event. None of these branches matches both flags being
			// true, and in that case the previous value stays.
			if(!IsCoolDownPeriodOn && !CanClaimConvertedReward)
				Global.partyBusStatus = "bus_idle";
			else if(IsCoolDownPeriodOn && !CanClaimConvertedReward)
				Global.partyBusStatus = "bus_busy";
			else if(!IsCoolDownPeriodOn && CanClaimConvertedReward)
				Global.partyBusStatus = "bus_party_done_reward_ready";

			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_screen_shown);
		}
	}

	/// <summary>
	/// Starts a trip when online, and shows only the error popup when offline. The first trip is
	/// free and skips the coin check; later trips need coinsRequired coins, which are deducted and
	/// reported. Both paths set end and start times from one server time reading, turn the cooldown
	/// on, and start the exit animation and countdown if no timer is running.
	/// </summary>
	public void ConvertCoinsToGems()
	{
		if(!MenuSystem.HasConnection())
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			errorPopUp.SetActive(true);
			// Raises the popup canvas's sorting order so that it draws over canvases with a lower
			// order.
			errorPopUp.GetComponent<Canvas>().sortingOrder = 75 ;
		}

		else{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		SoundManager.instance.PlaySFX (SoundState.SFX_BUS_START);

		// Tutorial trip: this closes the onboarding message, restores the NPC child and the back
		// button, and marks onboarding done. No coins are taken on this path.
		if (IsGoingFirstTime) {
			OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.takeATripOnCruiseRoyaleMsg2);
			doubDeckerNPCCharacter.transform.GetChild (1).gameObject.SetActive (true);
			OnBoarding.instance.onBoardingPlaying = false;
			Global.IsPartyBusOnBoardingDone = true;
			slotMachineState.backButton.SetActive (true);
			ConverterTimerEndTime = SessionHandler.instance.currentTimeFromServer.AddHours (cooldownDurationInHrs);
			ConverterTimerStaredTime = SessionHandler.instance.currentTimeFromServer;

			IsCoolDownPeriodOn = true;

			if (IsGoingFirstTime) {
				IsGoingFirstTime = false;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_ftue_done);		
				Global.noOfPartyBusFunded +=1;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_funded);
			} else {
				GameManager.TC -= coinsRequired;

				Global.sinkType = "party_bus_funded";
				Global.gcSunk = coinsRequired.ToString ();
				Global.pcSunk = "0";
				Global.gcSunkDouble = coinsRequired;
				Global.pcSunkDouble = 0;
				Global.upgradeName = "party_bus_funded";
				Global.itemCurrentUpgradeLevel = 0;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);
				GenerateCollectableCoins.instance.GenerateCoins (2, coinPos.position, participateButton.transform.position);		
				Global.noOfPartyBusFunded +=1;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_funded);
			}

			slotMachineState.UpdateHUD ();


			if (!isTimerRunning && IsCoolDownPeriodOn) {
				string message = Localization.Get (npcCalloutTextAtTrip);
				string replaceTime = Localization.Get(npcCalloutTextAtTrip);
				// Puts remaingTime into the [HH:MM:SS] placeholder and after the callout;
				// RunConverterTimer replaces the whole text on its next tick.
				replaceTime = replaceTime.Replace ("[HH:MM:SS]", remaingTime.ToString ());
				npcCalloutTextReference.text = replaceTime;

				if (Global.oldLanguageSelected == "Arabic")
				{
					npcCalloutTextReference.text = ArabicFixer.Fix (npcCalloutTextReference.text, false, false) + remaingTime.ToString ();
				}
				else
					npcCalloutTextReference.text = npcCalloutTextReference.text + remaingTime.ToString ();
				
				// OpenConvertingPage below keeps the truck visible for this animation only while
				// cameFromConverterPage is true.
				StartTruckOutGoingAnimation ();
				StartCoroutine (RunConverterTimer ());
			}
			OpenConvertingPage ();
		} else if (coinsRequired <= GameManager.TC) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			ConverterTimerEndTime = SessionHandler.instance.currentTimeFromServer.AddHours (cooldownDurationInHrs);
			ConverterTimerStaredTime = SessionHandler.instance.currentTimeFromServer;
			IsCoolDownPeriodOn = true;

			if (IsGoingFirstTime) {
				IsGoingFirstTime = false;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_ftue_done);		
				Global.noOfPartyBusFunded +=1;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_funded);
			} else {
				// The sink fields in Global are filled before currency_sunk is sent; the coin
				// effect then flies from coinPos to the participate button.
				GameManager.TC -= coinsRequired;

				Global.sinkType = "party_bus_funded";
				Global.gcSunk = coinsRequired.ToString ();
				Global.pcSunk = "0";
				Global.gcSunkDouble = coinsRequired;
				Global.pcSunkDouble = 0;
				Global.upgradeName = "party_bus_funded";
				Global.itemCurrentUpgradeLevel = 0;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);
				GenerateCollectableCoins.instance.GenerateCoins (2, coinPos.position, participateButton.transform.position);		
				Global.noOfPartyBusFunded +=1;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_funded);
			}

			slotMachineState.UpdateHUD ();


			if (!isTimerRunning && IsCoolDownPeriodOn) {
				string replaceTime = Localization.Get(npcCalloutTextAtTrip);
				replaceTime = replaceTime.Replace ("[HH:MM:SS]", remaingTime.ToString ());
				npcCalloutTextReference.text = replaceTime;

				if (Global.oldLanguageSelected == "Arabic")
				{
						npcCalloutTextReference.text = ArabicFixer.Fix(npcCalloutTextReference.text, false, false) + remaingTime.ToString();
				}
				else
					npcCalloutTextReference.text = npcCalloutTextReference.text + remaingTime.ToString ();
				StartTruckOutGoingAnimation ();
				StartCoroutine (RunConverterTimer ());
			}

			OpenConvertingPage ();
		}
		else
		{
			// Not enough coins: this shows the localized popup and the disabled-tap sound without
			// starting a trip.
			if (Global.oldLanguageSelected == "Arabic")
			{
				MainMenuState.instance.DisplayTextPopUp (true, ArabicFixer.Fix (Localization.Get ("notEnoughCoins"), false, false), true, 0);
			}
			else
				MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughCoins"), true, 0);

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		// Runs on every online tap, including the not-enough-coins case. It saves bus data and
		// clears both seen flags, so the next arrival plays the entry animation again.
		PBManager.instance.SavePartyBusData ();
		SeenAnimationOnClaim = false;
		SeenBanner = false;
	}
	}

	public void SetNotificationForConversion()
	{
	}
 
	/// <summary>
	/// Per-second countdown coroutine. Ticks without server time or a connection change nothing.
	/// Otherwise it sets remaingTime to the end time minus server time; for example, 16:00 minus
	/// 14:30:15 gives 1H:29M:45S. That value goes to the cooldown label, the callout placeholder
	/// and the city map text. Once all parts reach zero or below, the coroutine ends the cooldown,
	/// makes the reward claimable, opens the converted page, saves and exits.
	/// </summary>
	public IEnumerator RunConverterTimer() {
		while (true) {
			isTimerRunning = true;
			if (!SessionHandler.instance.currentTimeFromServer.Equals(new DateTime()) && MenuSystem.CheckInternetConnection()) {
				if (IsCoolDownPeriodOn) {
					remaingTime = ConverterTimerEndTime - SessionHandler.instance.currentTimeFromServer;
					int days = remaingTime.Days;
					int hours = remaingTime.Hours;
					int minutes = remaingTime.Minutes;
					int seconds = remaingTime.Seconds;

					// Days is left out of this text and is used only in the end check below.
					string format = hours + "H:" + minutes + "M:" + seconds + "S";
					cooldownTimer.text = format;
					string replaceTime = Localization.Get(npcCalloutTextAtTrip);
					replaceTime = replaceTime.Replace ("[HH:MM:SS]", format);
					npcCalloutTextReference.text = replaceTime;

					if (Global.oldLanguageSelected == "Arabic")
					{
						npcCalloutTextReference.text = ArabicFixer.Fix (npcCalloutTextReference.text, false, false);
					}
					else
						npcCalloutTextReference.text = npcCalloutTextReference.text;
					
					cityMapTimerText.text = remaingTime.ToString ();

					// TimeSpan parts share the sign of the whole span, so an overrun such as -5
					// seconds also passes and ends the trip.
					if (days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0) {

						format = 0 + "H:" + 0 + "M:" + 0 + "S";
						CitySelectionState.instance.CheckForConverterTimerEnd ();
						cooldownTimer.text = format;
						cityMapTimerText.text = remaingTime.ToString ();
						doubDeckerNPCCharacter.SetActive (false);
						isTimerRunning = false;
						IsCoolDownPeriodOn = false;
						CanClaimConvertedReward = true;
						OpenConvertedPage ();
						PBManager.instance.SavePartyBusData ();
						break;

					}
				}
			}
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Pays out a finished trip once, clearing the claim flag first so that a repeat tap does
	/// nothing. It adds the gems and reports them, refreshes the screen a second later, and counts
	/// the reward toward CalculatePartyBusLevel before saving.
	/// </summary>
	public void ClaimCovertedGems() {
		if (CanClaimConvertedReward) {
			CanClaimConvertedReward = false;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			GenerateCollectableCoins.instance.GenerateGolds (2, participateButton.transform.position, gemPos.position);
			cityMapTimerObj.SetActive (false);
			GameManager.TG += gemsOffered;

			Global.sourceType = "party_bus_reward";
			Global.pcSourced = gemsOffered.ToString ();
			Global.gcSourced = "0";
			Global.pcSourcedDouble = gemsOffered;
			Global.gcSourcedDouble = 0;
			Global.monetizedPCCollection += gemsOffered;
			Global.monetizedGCCollection = Global.monetizedGCCollection;
			// Uses the level from before any level-up below, as does the repeat assignment further
			// down.
			Global.sourceName = "party_bus_level_" + Global.partyBusLevel;
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);	

			slotMachineState.UpdateHUD ();
			cameFromConverterPage = true;
			// Invoke calls OnEnableCustom by name after one second, by which time the level and
			// config may have changed and the idle page shows.
			Invoke ("OnEnableCustom", 1f);
			counter = 0;
			Global.noOfPartyBusRewared +=1;

			Global.sourceName = "party_bus_level_" + Global.partyBusLevel;
			CalculatePartyBusLevel ();
			PBManager.instance.SavePartyBusData ();
			// Elapsed minutes, floored at zero; for example, a start at 10:00 and a claim at 14:05
			// give 245.
			TimeSpan toTalTime = SessionHandler.instance.currentTimeFromServer - ConverterTimerStaredTime;

			if(toTalTime.TotalMinutes <= 0)
				timeInMinForAnalytic = 0;
			else
				timeInMinForAnalytic = toTalTime.TotalMinutes;
			Global.gcSourcedDouble = 0;
			Global.pcSourcedDouble = gemsOffered;
			Global.sourceType = "party_bus_reward_claim";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.party_bus_reward_claimed);	
			SeenBanner = true;
		}
	}

	/// <summary>
	/// Hides the participate button and shows the countdown. The truck is swapped for the trip
	/// object only when cameFromConverterPage is false; otherwise it stays for the exit animation.
	/// </summary>
	void OpenConvertingPage() {
		//showing timer
		participateButton.SetActive (false);
		if (!cameFromConverterPage) {
			doubleDeckerTruckObject.SetActive (false);
			doubDeckerNPCCharacter.SetActive (false);
			doubleDeckerTripObject.SetActive (true);
		}
		cooldownTimer.transform.parent.gameObject.SetActive (true);
	}

	/// <summary>
	/// Without SeenAnimationOnClaim this plays the truck entry animation; otherwise it sets the
	/// NPC, claim callout and claim button directly. In both cases the city map switches to its
	/// reward-ready widgets.
	/// </summary>
	void OpenConvertedPage() {
		timerText.text = "";
		timerImg.SetActive (false);

		cooldownTimer.transform.parent.gameObject.SetActive (false);

		if (!SeenAnimationOnClaim) {
			StartTruckIncomingAnimation ();
			SoundManager.instance.PlaySFX (SoundState.SFX_BUS_START);
		} else {
			doubDeckerNPCCharacter.SetActive (true);
			doubleDeckerTripObject.SetActive (false);
			doubDeckerNPCCharacter.SetActive (true);
			if(Global.oldLanguageSelected=="Arabic")
			{
				npcCalloutTextReference.text = ArabicFixer.Fix(Localization.Get (npcCalloutTextAtClaim), false, false);
				if(npcCalloutTextReference.alignment == TextAnchor.MiddleLeft )
				{
					npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				npcCalloutTextReference.text = Localization.Get(npcCalloutTextAtClaim);
			}
			claimButton.SetActive(true);
			doubleDeckerTruckAnimator.enabled = false;
		}
		cityMapCoinGemsAnimation.SetActive (true);
		cityMapTruckObject.SetActive (true);

		if(Global.isCruiseRoyaleOnBoardingDone)
			cityMapDDPlayButton.SetActive (true);
		cityMapTimerImage.SetActive (false);
		cityMapTimerObj.SetActive (false);
	}
	/// <summary>
	/// Idle page: the truck, NPC and participate button show, the claim button is hidden, and the
	/// callout uses defaultNPCText.
	/// </summary>
	void OpenConverterPage() {
		//showing npc character

		doubleDeckerTruckObject.SetActive(true);
		doubDeckerNPCCharacter.SetActive (true);
		doubleDeckerTripObject.SetActive (false);

		participateButton.SetActive (true);
		claimButton.SetActive (false);

		if(Global.oldLanguageSelected=="Arabic")
		{
			npcCalloutTextReference.text = ArabicFixer.Fix(Localization.Get (defaultNPCText), false, false);
			if(npcCalloutTextReference.alignment == TextAnchor.MiddleLeft )
			{
				npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			npcCalloutTextReference.text = Localization.Get(defaultNPCText);
		}
		cityMapTimerObj.SetActive (false);
	}

	public void OnExitCustom() {
	}

	/// <summary>
	/// Activates the truck and enables its animator before swapping in the entry controller, so the
	/// new controller has an active object to play on.
	/// </summary>
	public void StartTruckIncomingAnimation() {
		doubleDeckerTruckObject.SetActive (true);
		doubleDeckerTruckAnimator.enabled = true;
		doubleDeckerTruckAnimator.runtimeAnimatorController = doubleDeckerTruckEntryAnimator;

	}

	/// <summary>
	/// Same steps as the entry animation, but with the exit controller.
	/// </summary>
	public void StartTruckOutGoingAnimation() {
		doubleDeckerTruckObject.SetActive (true);
		doubleDeckerTruckAnimator.enabled = true;
		doubleDeckerTruckAnimator.runtimeAnimatorController = doubleDeckerTruckExitAnimator;
	}
}
