using System;
using System.Globalization;
using UnityEngine;

public class SeasonalEventManager : MonoBehaviour {
	public static SeasonalEventManager instance;

	// Month/day/year, parsed with the invariant culture like the Chinese New Year dates. The
	// announcement timer shows from the first date until the event starts.
	public string announcementStartDate = "10/18/2018 11:00:00";
	public string eventStartDate = "10/25/2018 11:00:00";
	public string eventEndDate = "11/05/2018 11:00:00";

	public GameObject offerEndedPopUp;

	public bool canShowAnnouncementTimerForSeasonalEvent;

	public static bool isSeasonalEventRunning;
	// The event takes over the challenge levels while it runs.
	public static bool isConflictsWithChallenge;
	public static bool isEventEnded;

	// 1 while the player plays the event's levels.
	public static int IsSeasonalEventClicked {
		get { return PlayerPrefs.GetInt ("IsSeasonalEventClicked", 0); }
		set { PlayerPrefs.SetInt ("IsSeasonalEventClicked", value); }
	}

	static bool IsSeasonalEventShownOnce {
		get { return PlayerPrefsX.GetBool ("IsSeasonalEventShownOnce", false); }
		set { PlayerPrefsX.SetBool ("IsSeasonalEventShownOnce", value); }
	}

	static bool IsOfferEndedPopUpShown {
		get { return PlayerPrefsX.GetBool ("IsSeasonalOfferEndedPopUpShown", false); }
		set { PlayerPrefsX.SetBool ("IsSeasonalOfferEndedPopUpShown", value); }
	}

	void Awake () {
		instance = this;
	}

	// Public: CitySelectionState calls it again on every entry to the city map.
	public void Start () {
		DateTime now = SessionHandler.instance.currentTimeFromServer;
		if (now.Equals (default (DateTime)) || !MenuSystem.CheckInternetConnection ()) {
			canShowAnnouncementTimerForSeasonalEvent = false;
			isSeasonalEventRunning = false;
			isConflictsWithChallenge = false;
			return;
		}
		DateTime announcementDate = Convert.ToDateTime (announcementStartDate, CultureInfo.InvariantCulture);
		DateTime startDate = Convert.ToDateTime (eventStartDate, CultureInfo.InvariantCulture);
		DateTime endDate = Convert.ToDateTime (eventEndDate, CultureInfo.InvariantCulture);

		canShowAnnouncementTimerForSeasonalEvent = announcementDate <= now && now < startDate;
		isSeasonalEventRunning = startDate <= now && now < endDate;
		isConflictsWithChallenge = isSeasonalEventRunning;
		if (isSeasonalEventRunning) {
			IsSeasonalEventShownOnce = true;
		} else {
			IsSeasonalEventClicked = 0;
		}
		// Only a player who saw the event gets the ended popup, and only once.
		isEventEnded = endDate <= now && IsSeasonalEventShownOnce && !IsOfferEndedPopUpShown;
	}

	public void ShowOfferEndedFunction () {
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		offerEndedPopUp.SetActive (true);
		IsOfferEndedPopUpShown = true;
		isEventEnded = false;
	}

	public void ResetSeasonalVariable () {
		canShowAnnouncementTimerForSeasonalEvent = false;
		isSeasonalEventRunning = false;
		isConflictsWithChallenge = false;
		isEventEnded = false;
		IsSeasonalEventClicked = 0;
		IsSeasonalEventShownOnce = false;
		IsOfferEndedPopUpShown = false;
	}
}
