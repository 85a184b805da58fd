/*
 * Shows rewarded video ads through IronSource for five placements and a Tapjoy offerwall, grants
 * the matching coins, gems, upgrade time cuts or slot spins, and keeps each placement's buttons in
 * step with ad availability. A button handler sets a click guard, waits briefly, checks
 * connectivity, fill and the placement cap, then stores the placement in the static adPlacement
 * before asking IronSource to play. The IronSource callbacks later switch on that same field to
 * decide what to grant and what to track. CheckAdStatus turns each placement's buttons on or off
 * and returns a status code. Free spin and capped TV add cooldowns whose start times and running
 * flags live in PlayerPrefs; once-a-second coroutines count them down, clear the flags at zero and
 * refresh the buttons, while reward sizes and cooldown lengths come from each IronSource
 * placement's configured reward amount.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;


using System.Collections.Generic;

using TiltingPoint;

using TapjoyUnity;


/// <summary>
/// A scene component that most code reaches through the static instance property. Nearly all tuning
/// values and cooldown state are static fields or PlayerPrefs-backed properties, so they are shared
/// by every AdManager and outlive the object. The serialized references tie it to the UI objects of
/// one scene.
/// </summary>
public class AdManager : MonoBehaviour
{

	/// <summary>
	/// Backing field for instance, filled by Awake, or on first access by a scene search if Awake
	/// has not run yet.
	/// </summary>
	private static AdManager _instance;

	/// <summary>
	/// CheckAdStatus writes the booster percent here as "+N%" when the level-earning ad is offered;
	/// a configured reward amount of 30 shows "+30%".
	/// </summary>
	public Text levelResultStateBonusTextRef;

	/// <summary>
	/// The one placement the pending ad belongs to. It is written just before showRewardedVideo,
	/// and the opened, closed, clicked and rewarded callbacks all switch on it, so the most
	/// recently requested placement decides what a callback grants and tracks. Default matches none
	/// of the callback cases.
	/// </summary>
	public static AdPlacement adPlacement = AdPlacement.Default;

	/// <summary>
	/// Index of the exterior upgrade item the speed-up ad applies to; it picks both the UI item in
	/// ExteriorUpgradeState and the saved upgrade in UpgradeManager. While it is -1, CheckAdStatus
	/// leaves the speed-up buttons where they are.
	/// </summary>
	public static int itemSelectedForExterior = -1;

	/// <summary>
	/// Static, so IronSource.Agent.init runs once per process even when the scene is reloaded;
	/// OnEnable and OnApplicationFocus start the reward fetch only after it is true.
	/// </summary>
	public static bool isIronSourceInitialized = false;

	/// <summary>
	/// Anchors for the capped TV button's parent: CheckAdStatus uses capTVPos2 on the level
	/// selection and level result screens and capTVPos1 on the screens where the button is not
	/// hidden.
	/// </summary>
	public Transform capTVPos1;
	public Transform capTVPos2;

	/// <summary>
	/// Hidden when the level-earning ad is offered and shown when its reward is granted.
	/// </summary>
	public GameObject coinParticle;
	/// <summary>
	/// Moved onto the selected item's timer and shown when the speed-up reward is granted; hidden
	/// while the speed-up ad is offered.
	/// </summary>
	public GameObject timerParticleForExterior;

	/// <summary>
	/// Shown for five seconds by showRewardedVideo, after which RewardForVideo grants the reward
	/// for adPlacement without IronSource.
	/// </summary>
	public GameObject virtualAd;
	/// <summary>
	/// Created by HandleConnectSuccess; ShowPlacementContent and HandlePlacementContentDismiss use
	/// it, so it stays null until Tapjoy has connected.
	/// </summary>
	public TJPlacement samplePlacement;
	/// <summary>
	/// Name of the Tapjoy placement created on connect, also copied to Global.placementName when
	/// the offerwall opens.
	/// </summary>
	public string placementName = "TapPlacement";
	/// <summary>
	/// Passed to IronSource.Agent.init in Start the first time any AdManager starts in the process.
	/// </summary>
	public string appKey = "YOUR_IRONSOURCE_APP_KEY";

	/// <summary>
	/// Slot machine whose combo type is set and whose reels are rolled after a free-spin reward.
	/// </summary>
	public SlotMachine slotMachineManagerScript;
	/// <summary>
	/// Must be true for CheckAdStatus to offer the level-earning ad; when it is false and an ad is
	/// ready, the booster case falls through to its break and the method returns 3 without changing
	/// any button.
	/// </summary>
	public bool isAdShownOnResultScreen = false;
	public FreeSpinObjects freeSpinObjects;
	public CappedTVObjects cappedTVObjects;
	public FreeCoinObjects freeCoinObjects;
	public ExteriorUpgradeSpeedupObjects exteriorUpgradeSpeedupObjects;
	public LevelEarningBoosterObjects levelEarningBoosterObjects;

	/// <summary>
	/// Last Capped_TV status from CheckAdStatus, stored after a capped TV reward and when its
	/// cooldown ends; -1 until then.
	/// </summary>
	public int cappTVAdState = -1;

	/// <summary>
	/// Returns the cached instance, searching the scene when Awake has not run; it can still be
	/// null when no AdManager exists in the scene.
	/// </summary>
	public static AdManager instance
	{
		get
		{ 
			if (_instance == null) {
				_instance = FindObjectOfType<AdManager> ();
			}
			
			return _instance;
			
		}
	}

	/// <summary>
	/// The first AdManager to wake becomes the instance; a later one keeps its own event handlers
	/// but is not what instance returns.
	/// </summary>
	void Awake ()
	{
		if (_instance == null) {
			_instance = this;
		}

	}

	#region Variables

	/// <summary>
	/// Coins granted by the free-coin branch of RewardForVideo.
	/// </summary>
	const int rewardCoin = 10;

	#endregion
	/// <summary>
	/// Click guards for the five ad buttons. Each is set on the first tap so repeated taps start no
	/// second show coroutine; the opened and closed ad callbacks clear all five together, so a tap
	/// that finds no ad leaves its guard set until one of those events arrives.
	/// </summary>
	private bool isAdForLevelEarningClicked = false;
	private bool isAdForFreeCoinClicked = false;
	private bool isAdForExteriorUpgradeClicked = false;
	private bool isAdForFreeSpinClicked = false;
	private bool isAdForCappedTVClicked = false;
	/// <summary>
	/// Set once the level-earning reward is granted; while true, CheckAdStatus cannot reach its
	/// offered branch for that placement, so it does not return 0 for the booster on this instance
	/// again.
	/// </summary>
	private bool isLevelEarningBoosterReceived = false;
	/// <summary>
	/// True while RunTimerForFreeSpin's loop is active; Start checks it so a resumed cooldown does
	/// not get a second countdown.
	/// </summary>
	public bool isTimerRunningForFreeSpin = false;
	/// <summary>
	/// Same role for RunTimerForCappedTV: Start and the capped TV callbacks start the countdown
	/// only while it is false, and the countdown clears it at zero.
	/// </summary>
	public bool isTimerRunningForCappedTV = false;

	public static int maxLimitForCruseRoyalFreeSpin = 1;
	public static DateTime startTimeForResetFreeSpinAd = default(DateTime);
	/// <summary>
	/// Start of the free-spin cooldown, stored with DateTime.ToString and read back with
	/// Convert.ToDateTime, both in the current culture. The string of new DateTime() means no
	/// cooldown: it is the default when nothing is saved, it is written when the countdown ends,
	/// and every check compares against that exact string.
	/// </summary>
	public static string startTimeForResetFreeSpinAdStr {
		get 
		{
			return PlayerPrefs.GetString ("startTimeForResetFreeSpinAdStr", new DateTime ().ToString ());
		}
		set 
		{ 
			PlayerPrefs.SetString ("startTimeForResetFreeSpinAdStr", value);
		}
	}
	public static DateTime startTimeForCappedTVAd = default(DateTime);
	/// <summary>
	/// Start of the capped TV cooldown, stored and compared the same way as the free-spin start
	/// time, with the string of new DateTime() meaning no start time is set.
	/// </summary>
	public static string startTimeForCappedTVAdStr {
		get 
		{
			return PlayerPrefs.GetString ("startTimeForCappedTVAdStr", new DateTime ().ToString ());
		}
		set 
		{ 
			PlayerPrefs.SetString ("startTimeForCappedTVAdStr", value);
		}
	}

	/// <summary>
	/// Set once SetCurrentServerTime enters its tick loop; checked before starting that coroutine
	/// and inside it, so a call made after the loop has begun ends without looping.
	/// </summary>
	private bool isTimerRunningForSpin=false;
	/// <summary>
	/// Seconds counted since Global.serverTimeForFreeSpin was captured; the free-spin countdown
	/// adds it to that server time to estimate the current time, and it is reset to 0 whenever a
	/// new server time is stored.
	/// </summary>
	private static int tick=0;

	/// <summary>
	/// Free-spin cooldown in minutes; 240 is four hours until CheckRewardAndTiming replaces it with
	/// the Free_Spin placement's reward amount.
	/// </summary>
	public static int coolDownTimerForFreeSpinInMin = 240;
	/// <summary>
	/// Capped TV cooldown in minutes, replaced by the Capped_TV placement's reward amount.
	/// </summary>
	public static int coolDownTimerForCappedTVInMin = 240;

	public static int coolDownTimerForFreeSpinInMinForCheat = 2;
	public static int rewardGemAmountForCappedTV = 1;
	/// <summary>
	/// Unscaled time of the last tick that Update counted while the game was paused.
	/// </summary>
	private float unscaleTime;
	/// <summary>
	/// Parsed copy of Global.serverTimeForFreeSpin, refreshed by Update on each frame the string is
	/// set.
	/// </summary>
	public static DateTime serverDate;
	/// <summary>
	/// Coins for a free-coin ad: taken from the Free_Coins placement config by CheckRewardAndTiming
	/// and again from the rewarded placement when the reward arrives.
	/// </summary>
	public static int rewardCoinAmountForFreeCoin = 20;
	/// <summary>
	/// Percent of the level's basic earnings that the booster ad adds; used by
	/// GetRewardAmountForLevelEarningBooster and replaced from placement config.
	/// </summary>
	public static int rewardPercentForLevelEarningBooster = 30;
	/// <summary>
	/// Percent of an exterior upgrade's remaining time that the speed-up ad removes; replaced from
	/// placement config.
	/// </summary>
	public static int reducePercentForExteriorUpgradeSpeedup = 50;
	/// <summary>
	/// Coins the booster reward adds, set by GetRewardAmountForLevelEarningBooster; it stays 0
	/// until that method has run, so the amount must be computed before the ad is granted.
	/// </summary>
	public static int rewardAmountForLevelEarningBooster=0;

	/// <summary>
	/// Persisted flag for a running free-spin cooldown, so a cooldown started before the app closed
	/// is resumed by Start. The free-spin show coroutine refuses to play while it is true, and
	/// RunTimerForFreeSpin loops while it is true and clears it at zero.
	/// </summary>
	public static bool isTimerStartedForCruseRoyalFreeSpin{

		get { 
			return PlayerPrefsX.GetBool ("isTimerStartedForCruseRoyalFreeSpin", false);
		}
		set {
			PlayerPrefsX.SetBool("isTimerStartedForCruseRoyalFreeSpin",value);
		}
	}

	/// <summary>
	/// Persisted flag for a running capped TV cooldown; the capped TV show coroutine refuses to
	/// play while it is set, and RunTimerForCappedTV clears it when the cooldown ends.
	/// </summary>
	public static bool isTimerStartedForCappedTV{

		get { 
			return PlayerPrefsX.GetBool ("isTimerStartedForCappedTV", false);
		}
		set {
			PlayerPrefsX.SetBool("isTimerStartedForCappedTV",value);
		}
	}
	bool isRewardClaimed=false;

	#region Common

	/// <summary>
	/// Subscribes to the static IronSource and Tapjoy events each time the object is enabled;
	/// OnDisable removes the same handlers, so toggling the object does not stack duplicate
	/// subscriptions. On the first enable Start has not yet run, so the reward fetch is skipped
	/// unless an earlier AdManager already initialised the SDK.
	/// </summary>
	private void OnEnable ()
	{
		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAdClickedEvent += RewardedVideoAdClickedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
		TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		TJPlacement.OnRewardRequest += HandleOnRewardRequest;
		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;
		if (isIronSourceInitialized) {
			StartCoroutine (CheckRewardAndTiming ());
		}
	}

	/// <summary>
	/// Must mirror OnEnable exactly: a handler left subscribed to these static events would keep
	/// firing on a disabled or destroyed object.
	/// </summary>
	private void OnDisable ()
	{
		IronSourceEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAdClickedEvent -= RewardedVideoAdClickedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent -= RewardedVideoAdEndedEvent;
		Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		Tapjoy.OnConnectFailure -= HandleConnectFailure;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
		TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
	}

	/// <summary>
	/// Starts the Tapjoy connection, initialises IronSource once per process and resumes any
	/// cooldown whose persisted flag survived from an earlier run.
	/// </summary>
	void Start ()
	{
		TapjoyConnect ();

		// The static flag is set right after init, so later scenes skip init.
		if (!isIronSourceInitialized) {
			IronSource.Agent.init (appKey);
			
			isIronSourceInitialized = true;
			IronSource.Agent.setAdaptersDebug (false);
		}
		if (isTimerStartedForCruseRoyalFreeSpin) {
			if (!isTimerRunningForFreeSpin) {
				// The tick loop supplies the elapsed seconds the countdown adds to the stored
				// server time; it is started only when none is running.
				if (!isTimerRunningForSpin) {
					StartCoroutine (SetCurrentServerTime ());
				}
				StartCoroutine (RunTimerForFreeSpin ());
			}
		}
		// The capped TV countdown is resumed without a tick loop because it reads SessionHandler's
		// server time directly.
		if (isTimerStartedForCappedTV) {
			if (!isTimerRunningForCappedTV) {
				StartCoroutine (RunTimerForCappedTV ());
			}
		}

	}

	/// <summary>
	/// Capped TV remaining time as hh:mm:ss for cappedTVTimer; the dashed value stays until the
	/// first countdown pass.
	/// </summary>
	string timeRemainingForCappedTV = "-h:-m:-s";

	#endregion

	/// <summary>
	/// Refreshes five tunables from IronSource placement configuration, reading each placement's
	/// reward amount as a plain number whose meaning depends on the placement: minutes for the
	/// Capped_TV and Free_Spin cooldowns, a percent for the booster and the speed-up, coins for
	/// Free_Coins. A Free_Spin reward amount of 120, for example, makes the cooldown two hours.
	/// </summary>
	IEnumerator CheckRewardAndTiming ()
	{


		float delay = 0.2f;
		// Holds the coroutine until the connection check and SDK init both pass; with no
		// connection it keeps waiting instead of ending.
		yield return new WaitUntil (() => MenuSystem.CheckInternetConnection () == true);
		yield return new WaitUntil (() => isIronSourceInitialized == true);

		// Connectivity is tested again after the waits, and each placement read below is spaced by
		// a 0.2 s wait.
		if (MenuSystem.CheckInternetConnection ()) {
			yield return new WaitUntil (() => IronSource.Agent != null);
			yield return new WaitForSeconds (delay);
			IronSourcePlacement placement = IronSource.Agent.getPlacementInfo (AdPlacement.Capped_TV.ToString ());
			// The cast truncates a fractional reward amount, so 240.9 becomes 240 minutes.
			coolDownTimerForCappedTVInMin = (int)placement.getRewardAmount ();
			// here we getting Coins to get rewarded after watching free coin ad
			yield return new WaitForSeconds (delay);
			placement = IronSource.Agent.getPlacementInfo (AdPlacement.Free_Coins.ToString ());
			rewardCoinAmountForFreeCoin = (int)placement.getRewardAmount ();
			// Store labels are refreshed only when the store state and its label exist; otherwise
			// the new amount is just kept for later use.
			if (StoreMenuState.instance != null && StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText != null) {
				StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText.text = rewardCoinAmountForFreeCoin.ToString (); 
				StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardDisabledText.text = rewardCoinAmountForFreeCoin.ToString ();
			}
			yield return new WaitForSeconds (delay);
			placement = IronSource.Agent.getPlacementInfo (AdPlacement.Level_Earning_Booster.ToString ());
			rewardPercentForLevelEarningBooster = (int)placement.getRewardAmount ();
			yield return new WaitForSeconds (delay);
			placement = IronSource.Agent.getPlacementInfo (AdPlacement.Exterior_Upgrade_Speedup.ToString ());
			reducePercentForExteriorUpgradeSpeedup = (int)placement.getRewardAmount ();

			yield return new WaitForSeconds (delay);
			placement = IronSource.Agent.getPlacementInfo (AdPlacement.Free_Spin.ToString ());

			// The same amount also replaces the cheat cooldown value.
			coolDownTimerForFreeSpinInMin = (int)placement.getRewardAmount ();
			coolDownTimerForFreeSpinInMinForCheat = (int)placement.getRewardAmount ();

		}
		yield return null;
	}

	#region LEVEL EARNING BOOSTER ADS

	/// <summary>
	/// This is function to call when user wants to watch ad for Level Earning booster.
	/// </summary>
	/// 
	public void ShowAdForLevelEarningBooster ()
	{
		// Entry point for the level-earning button: the guard ignores further taps until an ad
		// open or close event clears it, and the show itself happens in the coroutine below after
		// a short wait.
		if (!isAdForLevelEarningClicked) {
			isAdForLevelEarningClicked = true;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			StartCoroutine (StartShowingAdForLevelEarningBooster ());

			
		}
	}
	/// <summary>
	/// Show Ad for level earning booster.
	/// </summary>
	/// 
	IEnumerator StartShowingAdForLevelEarningBooster ()
	{
		// Connectivity, fill and the placement cap are checked after the wait, at the moment of
		// showing; if any fails nothing is shown and the click guard stays set.
		yield return new WaitForSeconds (0.2f);

		if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {
			if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Level_Earning_Booster.ToString ())) {
				// adPlacement must be set before showRewardedVideo, since the ad callbacks switch
				// on it to choose the reward.
				adPlacement = AdPlacement.Level_Earning_Booster;
				Global.sourceName = "IronSource";
				Global.placementName = AdPlacement.Level_Earning_Booster.ToString ();
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
				IronSource.Agent.showRewardedVideo (adPlacement.ToString ());
			}
		} else if (!MenuSystem.CheckInternetConnection ()) {

		}
	}

	#endregion

	#region FREE COIN AD
	/// <summary>
	/// Free-coin button handler. During active gameplay it checks and shows the ad at once;
	/// elsewhere it goes through the delayed coroutine below, which makes the same checks.
	/// </summary>
	public void ShowAdForFreeCoin ()
	{
		if (!isAdForFreeCoinClicked) {
			isAdForFreeCoinClicked = true;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

			if (InGameState.instance != null && InGameState.instance.gamePlay.activeSelf) {
				if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {
					if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Coins.ToString ())) {
						adPlacement = AdPlacement.Free_Coins;
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Free_Coins.ToString ();
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
						IronSource.Agent.showRewardedVideo (adPlacement.ToString ());
					}
				} else if (!MenuSystem.CheckInternetConnection ()) {

				}
			} else {
				StartCoroutine (StartShowingAdForFreeCoin ());
			}	

		}
	}
	/// <summary>
	/// Show Ad For Free Coin
	/// </summary>
	/// 
	IEnumerator StartShowingAdForFreeCoin ()
	{
		// Same checks as the immediate path in ShowAdForFreeCoin, run after a 0.2 s wait.
		yield return new WaitForSeconds (0.2f);

		if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {
			if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Coins.ToString ())) {
				adPlacement = AdPlacement.Free_Coins;
				Global.sourceName = "IronSource";
				Global.placementName = AdPlacement.Free_Coins.ToString ();
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
				IronSource.Agent.showRewardedVideo (adPlacement.ToString ());
			}
		} else if (!MenuSystem.CheckInternetConnection ()) {

		}
	}

	#endregion

	#region SPEED UP EXTERIOR UPGRADE
	/// <summary>
	/// This is function to call when user wants to watch ad for upgrade time shrink . buy upgrade.
	/// </summary>
	/// 
	public void ShowAdForExteriorUpgradeSpeedUp ()
	{
		// Speed-up button handler; itemSelectedForExterior should already name the item, since the
		// reward callback uses it to pick the upgrade to shorten.
		if (!isAdForExteriorUpgradeClicked) {
			isAdForExteriorUpgradeClicked = true;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			StartCoroutine (StartShowingAdForExteriorUpgradeSpeedUp ());


		}
	}
	/// <summary>
	/// Shows the speed-up ad after a 0.2 s wait when connected, filled and not capped for this
	/// placement.
	/// </summary>
	IEnumerator StartShowingAdForExteriorUpgradeSpeedUp ()
	{
		yield return new WaitForSeconds (0.2f);

		if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {
			if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Exterior_Upgrade_Speedup.ToString ())) {
				
				adPlacement = AdPlacement.Exterior_Upgrade_Speedup;
				Global.sourceName = "IronSource";
				Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString ();
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
				IronSource.Agent.showRewardedVideo (adPlacement.ToString ());

			}
		} else if (!MenuSystem.CheckInternetConnection ()) {

		}
	}
	#endregion
	#region FREE SPIN AD
	/// <summary>
	/// This is function to call when user wants to watch ad for slot machine free spin.
	/// </summary>
	/// 
	public void ShowAdForFreeSpin ()
	{
		// Free-spin button handler: hides the slot machine's text popup, when present, before
		// starting the show coroutine.
		if (!isAdForFreeSpinClicked) {

			if (MenuSystem.instance.GetComponent<SlotMachineState> () != null && MenuSystem.instance.GetComponent<SlotMachineState> ().textPopUp != null) {
				MenuSystem.instance.GetComponent<SlotMachineState> ().textPopUp.SetActive (false);
			}
			isAdForFreeSpinClicked = true;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			StartCoroutine (StartShowingAdShowAdForFreeSpin ());
		}
	}
	#endregion
	#region CAPPED TV AD
	/// <summary>
	/// This is function to call when user wants to watch ad for Capped TV.
	/// </summary>
	/// 
	public void ShowAdForCappedTV ()
	{
		// Capped TV taps are dropped entirely while MenuSystem.isBackDisabled is set, before the
		// click guard is touched.
		if (MenuSystem.isBackDisabled) {
			return;
		}
		if (!isAdForCappedTVClicked) {
			isAdForCappedTVClicked = true;
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			StartCoroutine (StartShowingAdShowAdForCappedTV ());
		}
	}

	/// <summary>
	/// Show Ad For Free Spin.
	/// The ad is shown only while the free spin cool down timer is not running.
	/// </summary>
	/// 
	IEnumerator StartShowingAdShowAdForFreeSpin ()
	{
		// Waits 0.5 s, then shows the free-spin ad when connected, filled and no free-spin
		// cooldown is persisted. Unlike the other placements the IronSource cap is not checked
		// here; the cooldown flag is the gate.
		yield return new WaitForSeconds (.5f);
		if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCruseRoyalFreeSpin) {
			
			adPlacement = AdPlacement.Free_Spin;
			Global.sourceName = "IronSource";
			Global.placementName = AdPlacement.Free_Spin.ToString ();
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
			IronSource.Agent.showRewardedVideo (adPlacement.ToString ());
		} else if (!MenuSystem.CheckInternetConnection ()) {

		}
	}
	/// <summary>
	/// Shows the ad for capped TV.
	/// The ad is shown only while the capped TV cool down timer is not running.
	/// </summary>
	/// 

	IEnumerator StartShowingAdShowAdForCappedTV ()
	{
		// Same gate as the free-spin coroutine, using the capped TV cooldown flag in place of the
		// IronSource cap.
		yield return new WaitForSeconds (.5f);
		if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCappedTV) {
			
			adPlacement = AdPlacement.Capped_TV;
			Global.sourceName = "IronSource";
			Global.placementName = AdPlacement.Capped_TV.ToString ();
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_requested);
			IronSource.Agent.showRewardedVideo (adPlacement.ToString ());

		} else if (!MenuSystem.CheckInternetConnection ()) {

		}
	}

	#endregion

	#region CHECK_AD_STATUS
	/// <summary>
	/// This function is useful to checkout the ad availablility for particular ad type.
	/// </summary>
	/// <returns>Returns 0 on if add available for particular ad type.
	/// Returns 1 if no ad is available, 2 on limit is over for particular ad type, 3 otherwise.</returns>
	/// <param name="adType">Ad type.</param>
	/// 
	public int CheckAdStatus (AdPlacement adType)
	{
		// When ads are disabled from the server the switch is skipped and only the Capped_TV
		// fallback below runs. Every branch that returns 0, 1 or 2 also sets Global.isAdAvailable
		// and sends incent_vid_fill_check; a case whose branches all miss breaks out and returns 3
		// with no event.
		if (Global.isAdEnabledFromServer) {
			switch (adType) {
			case AdPlacement.Level_Earning_Booster:

	
				
				// The cap is tested before connectivity, so a capped booster returns 2 even
				// offline, and the "more ads later" text takes the place of the watch button.
				if (IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Level_Earning_Booster.ToString ())) {
					Debug.Log ("limitOver 1111");
					if (levelEarningBoosterObjects.adEnabledButtton != null) {
						levelEarningBoosterObjects.adEnabledButtton.SetActive (false);

					}
					if (levelEarningBoosterObjects.adEnabledButttonTextBg != null) {
						levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive (false);
					}
					if (levelEarningBoosterObjects.watchAndEarnText != null) {

						levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive (false);
					}
					// For Arabic the localized text goes through ArabicFixer and middle-left
					// alignment is flipped to middle-right; other alignments are left as they are.
					if (Global.oldLanguageSelected == "Arabic") {

						levelEarningBoosterObjects.moreAdsLaterText.text = ArabicSupport.ArabicFixer.Fix (Localization.Get ("moreAdsLater"), false, false);
						if (levelEarningBoosterObjects.moreAdsLaterText.alignment == TextAnchor.MiddleLeft) {
							levelEarningBoosterObjects.moreAdsLaterText.alignment = TextAnchor.MiddleRight;
						}
					} else {
						levelEarningBoosterObjects.moreAdsLaterText.text = Localization.Get ("moreAdsLater");
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Level_Earning_Booster.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 2;
				} else if (MenuSystem.CheckInternetConnection () && !isLevelEarningBoosterReceived && IronSource.Agent.isRewardedVideoAvailable ()) {

					// Offered only on the result screen: with isAdShownOnResultScreen false this
					// inner test fails and the method returns 3, leaving the buttons untouched.
					if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Level_Earning_Booster.ToString ()) && isAdShownOnResultScreen) {
						
						if (coinParticle != null) {
							coinParticle.SetActive (false);
						}
						if (levelEarningBoosterObjects.adEnabledButtton != null) {
							levelEarningBoosterObjects.adEnabledButtton.SetActive (true);
						}
						if (levelEarningBoosterObjects.adEnabledButttonTextBg != null) {
							levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive (true);
						}
						if (levelEarningBoosterObjects.watchAndEarnText != null) {
							levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive (true);
						}
						// The percent shown is read from the placement at this moment, not from
						// rewardPercentForLevelEarningBooster.
						int rewardAmount = (int)IronSource.Agent.getPlacementInfo (AdPlacement.Level_Earning_Booster.ToString ()).getRewardAmount ();

						
						levelResultStateBonusTextRef.text = "+" + rewardAmount + "%";
					
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Level_Earning_Booster.ToString ();
						Global.isAdAvailable = "true";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 0;

					}
				} else if ((MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoAvailable () && !IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Level_Earning_Booster.ToString ())) || !MenuSystem.CheckInternetConnection ()) {

					if (levelEarningBoosterObjects.adEnabledButtton != null) {
						levelEarningBoosterObjects.adEnabledButtton.SetActive (false);

					}
					if (levelEarningBoosterObjects.adEnabledButttonTextBg != null) {
						levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive (false);
					}
					if (levelEarningBoosterObjects.watchAndEarnText != null) {
						levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive (false);
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Level_Earning_Booster.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 1;

				
				}
				break;
			case AdPlacement.Free_Coins:
				// Before the video status, the offerwall buttons are handled: offline both are
				// hidden; online HandleConnectSuccess creates a new Tapjoy placement and requests
				// content, so every online check issues a fresh request and the ready callback
				// re-enables the offerwall button.
				if (!MenuSystem.CheckInternetConnection ()) {
					if (freeCoinObjects.offerWallEnableButton != null) {
						freeCoinObjects.offerWallEnableButton.SetActive (false);
					}
					if (freeCoinObjects.offerWallDisableButton != null) {
						freeCoinObjects.offerWallDisableButton.SetActive (false);
					}
					if (StoreMenuState.instance != null && StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText != null) {
						StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText.text = rewardCoinAmountForFreeCoin.ToString ();
					}
				} else {
					
					HandleConnectSuccess ();
				}
				// Unlike the booster, being offline counts as limit reached here: a capped
				// placement or no connection shows the disabled button and returns 2.
				if (IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Coins.ToString ()) || !MenuSystem.CheckInternetConnection ()) {

					if (freeCoinObjects.adDisabledButtton != null) {
						freeCoinObjects.adDisabledButtton.SetActive (true);
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Free_Coins.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 2;
				} else if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {

					// Ready path: swaps the disabled button for the enabled one and returns 0.
					if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Coins.ToString ())) {
						if (freeCoinObjects.adDisabledButtton != null) {
							freeCoinObjects.adDisabledButtton.SetActive (false);
						}

						if (freeCoinObjects.adEnabledButtton != null) {
							freeCoinObjects.adEnabledButtton.SetActive (true);
						}
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Free_Coins.ToString ();
						Global.isAdAvailable = "true";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 0;

					}
				} else if ((MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoAvailable () && !IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Coins.ToString ())) || !MenuSystem.CheckInternetConnection ()) {
					// Online without a fill shows the disabled button and returns 1.
					if (freeCoinObjects.adDisabledButtton != null) {
						freeCoinObjects.adDisabledButtton.SetActive (true);
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Free_Coins.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 1;

				}

				break;

			case AdPlacement.Exterior_Upgrade_Speedup:

				
				// Capped: hides the enabled button and its text, and when an item is selected
				// moves the disabled button to that item's RewardButtonPos child and fills its
				// text with the live percent.
				if (IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Exterior_Upgrade_Speedup.ToString ())) {
					if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null) {
						exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive (false);
					}
					if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior!= null) {
						exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.gameObject.SetActive (false);
					}
					if (itemSelectedForExterior != -1) {
						exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find ("RewardButtonPos").position;
						string text = Localization.Get ("watchAndSpeedUp");
						int rewardAmount = (int)IronSource.Agent.getPlacementInfo (AdPlacement.Exterior_Upgrade_Speedup.ToString ()).getRewardAmount ();

						// Puts the live percent in place of the "[50%]" token of the localized
						// text, so a reward amount of 40 turns "[50%]" into "40%"; a localized
						// string without the token is left as it is.
						text = text.Replace ("[50%]", rewardAmount + "%");
						if (Global.oldLanguageSelected == "Arabic") {
							exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = ArabicSupport.ArabicFixer.Fix (text, false, false);
						} else {
							exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = text;
						}
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 2;
				} else if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable ()) {

					// Ready path: hides the timer particle, shows the enabled button, and when the
					// disabled button exists swaps the info texts and places the enabled button at
					// the selected item's RewardButtonPos.
					if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Exterior_Upgrade_Speedup.ToString ())) {
						if (timerParticleForExterior != null) {
							timerParticleForExterior.SetActive (false);
						}
						if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior != null) {
							exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive (true);
						}
						if (exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior != null) {
							exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive (false);
							if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null) {
								exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive (true);
							}
							if (exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton != null) {
								exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.gameObject.SetActive (false);
							}
							if (itemSelectedForExterior != -1) {
								exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find ("RewardButtonPos").position;
								string text = Localization.Get ("watchAndSpeedUp");
								int rewardAmount = (int)IronSource.Agent.getPlacementInfo (AdPlacement.Exterior_Upgrade_Speedup.ToString ()).getRewardAmount ();

								text = text.Replace ("[50%]", rewardAmount + "%");
								if (Global.oldLanguageSelected == "Arabic") {
									exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.text = ArabicSupport.ArabicFixer.Fix (text, false, false);
								} else {
									exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.text = text;
								}
							}
						}
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString ();
						Global.isAdAvailable = "true";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 0;

					}
				} else if ((MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoAvailable () && !IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Exterior_Upgrade_Speedup.ToString ())) || !MenuSystem.CheckInternetConnection ()) {
					if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null) {
						exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive (false);
					}
					if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior != null) {
						exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive (false);
					}
					if (exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior != null) {

						string text = Localization.Get ("watchAndSpeedUp");
						int rewardAmount = (int)IronSource.Agent.getPlacementInfo (AdPlacement.Exterior_Upgrade_Speedup.ToString ()).getRewardAmount ();

						text = text.Replace ("[50%]", rewardAmount + "%");
						if (Global.oldLanguageSelected == "Arabic") {
							exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = ArabicSupport.ArabicFixer.Fix (text, false, false);
						} else {
							exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = text;
						}
					}
					if (itemSelectedForExterior != -1) {
						exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find ("RewardButtonPos").position;
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 1;

				
				}
				break;

			case AdPlacement.Free_Spin:

				

				// The whole free-spin case is skipped until Global.isFirstSpinDoneThenResetForAd
				// is set, returning 3 with no UI change.
				if (Global.isFirstSpinDoneThenResetForAd) {
					
					// Returns 2 only when a cooldown is running and IronSource also reports the
					// placement capped. A running cooldown that is not capped falls through:
					// online it matches neither branch below and returns 3, offline it returns 1.
					if (isTimerStartedForCruseRoyalFreeSpin) {
						if (IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Spin.ToString ())) {

							if (freeSpinObjects.adEnabledButtton != null) {
								freeSpinObjects.adEnabledButtton.SetActive (false);

							}
							if (freeSpinObjects.adDisabledButtton != null) {
								freeSpinObjects.adDisabledButtton.SetActive (true);

							}
							Global.sourceName = "IronSource";
							Global.placementName = AdPlacement.Free_Spin.ToString ();

							Global.isAdAvailable = "false";
							AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
							return 2;
						}
					} 
					// Ready path needs no running cooldown; it swaps in the enabled button and
					// writes the localized "free!" and "spin" labels, fixing and right-aligning
					// them for Arabic.
					if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCruseRoyalFreeSpin) {


						if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Spin.ToString ())) {
							if (freeSpinObjects.adDisabledButtton != null) {
								freeSpinObjects.adDisabledButtton.SetActive (false);
							}

							if (freeSpinObjects.adEnabledButtton != null) {
								freeSpinObjects.adEnabledButtton.SetActive (true);
							}
							if (freeSpinObjects.freeSpinFreeText != null) {
								if (Global.oldLanguageSelected == "Arabic") {

									freeSpinObjects.freeSpinFreeText.text = ArabicSupport.ArabicFixer.Fix (Localization.Get ("free"),false,false)+"!";
									
									if (freeSpinObjects.freeSpinFreeText.alignment == TextAnchor.MiddleLeft) {
										freeSpinObjects.freeSpinFreeText.alignment = TextAnchor.MiddleRight;
									}
								} else {
									freeSpinObjects.freeSpinFreeText.text = Localization.Get ("free")+"!";
								}
							}
							if (freeSpinObjects.freeSpinText != null) {
								if (Global.oldLanguageSelected == "Arabic") {
									
									freeSpinObjects.freeSpinText.text = ArabicSupport.ArabicFixer.Fix (Localization.Get ("spin"),false,false); 
									if (freeSpinObjects.freeSpinText.alignment == TextAnchor.MiddleLeft) {
										freeSpinObjects.freeSpinText.alignment = TextAnchor.MiddleRight;
									}
								} else {
									freeSpinObjects.freeSpinText.text = Localization.Get ("spin");
								}
							}
							Global.sourceName = "IronSource";
							Global.placementName = AdPlacement.Free_Spin.ToString ();
							Global.isAdAvailable = "true";
							AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);

							return 0;

						}
					} else if ((MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCruseRoyalFreeSpin) || (!MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Free_Spin.ToString ()))) {

						if (freeSpinObjects.adEnabledButtton != null) {
							freeSpinObjects.adEnabledButtton.SetActive (false);

						}
						if (freeSpinObjects.adDisabledButtton != null) {
							freeSpinObjects.adDisabledButtton.SetActive (true);
					
						}
						if (freeSpinObjects.freeSpinTimer != null) {
							freeSpinObjects.freeSpinTimer.text = string.Empty;
						}
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Free_Spin.ToString ();
						Global.isAdAvailable = "false";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 1;
					}

				}
				break;
			case AdPlacement.Capped_TV:
				// First places the capped TV button's container by screen, whatever status
				// follows: hidden when offline or when Global.isCapTVEnabled is false, at
				// capTVPos2 on level selection and level result, hidden on gameplay, pause,
				// achievement and store, and at capTVPos1 elsewhere.
				if (!MenuSystem.CheckInternetConnection () || Global.isCapTVEnabled == false) {

					if (cappedTVObjects.adEnabledButtton != null) {
						cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive (false);
					}
				} else {
					if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.LevelResultState) {
						if (capTVPos2 != null && cappedTVObjects.adEnabledButtton != null) {
							cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive (true);
							cappedTVObjects.adEnabledButtton.transform.parent.position = capTVPos2.position;
						}
					} else if (MenuSystem.instance.CurrentStateID == StateID.InGameState || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState || MenuSystem.instance.CurrentStateID == StateID.AchievementState || MenuSystem.instance.CurrentStateID == StateID.StoreMenuState) {
						if (cappedTVObjects.adEnabledButtton != null) {
							cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive (false);
						}
					} else {
						if (capTVPos1 != null && cappedTVObjects.adEnabledButtton != null) {
							cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive (true);
							cappedTVObjects.adEnabledButtton.transform.parent.position = capTVPos1.position;
						}
					}
				}


				// Returns 2 only for a running cooldown on a capped placement, showing the
				// disabled button and the timer container.
				if (isTimerStartedForCappedTV) {

					if (IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Capped_TV.ToString ())) {


						if (cappedTVObjects.adEnabledButtton != null) {
							cappedTVObjects.adEnabledButtton.SetActive (false);

						}
						if (cappedTVObjects.adDisabledButtton != null) {
							cappedTVObjects.adDisabledButtton.SetActive (true);

						}
						if (cappedTVObjects.cappedTVTimer != null) {
							cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (true);
						}
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Capped_TV.ToString ();
						Global.isAdAvailable = "false";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 2;
					}
				} 
				// Ready path needs no running cooldown; it shows the enabled button and hides the
				// timer container.
				if (MenuSystem.CheckInternetConnection () && IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCappedTV) {


					if (!IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Capped_TV.ToString ())) {
						if (cappedTVObjects.adDisabledButtton != null) {
							cappedTVObjects.adDisabledButtton.SetActive (false);
						}


						if (cappedTVObjects.adEnabledButtton != null) {
							cappedTVObjects.adEnabledButtton.SetActive (true);
						}
						if (cappedTVObjects.cappedTVTimer != null) {
							cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (false);
						}
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Capped_TV.ToString ();
						Global.isAdAvailable = "true";
						AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
						return 0;

					}
				} else if ((MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoAvailable () && !isTimerStartedForCappedTV) || (!MenuSystem.CheckInternetConnection () && !IronSource.Agent.isRewardedVideoPlacementCapped (AdPlacement.Capped_TV.ToString ()))) {
					if (cappedTVObjects.adEnabledButtton != null) {
						cappedTVObjects.adEnabledButtton.SetActive (false);

					}
					if (cappedTVObjects.adDisabledButtton != null) {
						cappedTVObjects.adDisabledButtton.SetActive (true);

					}
					if (cappedTVObjects.cappedTVTimer != null) {
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (true);
					}
					Global.sourceName = "IronSource";
					Global.placementName = AdPlacement.Capped_TV.ToString ();
					Global.isAdAvailable = "false";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_fill_check);
					return 1;
				}

				break;

			}
		}

	

		// Fallback for server-disabled ads or capped TV branches that all missed: shows the
		// disabled button and hides the timer container. The other placements get no UI change
		// here.
		if (adType.Equals (AdPlacement.Capped_TV)) {


			if (cappedTVObjects.adEnabledButtton != null) {
				cappedTVObjects.adEnabledButtton.SetActive (false);

			}
			if (cappedTVObjects.adDisabledButtton != null) {
				cappedTVObjects.adDisabledButtton.SetActive (true);
			}
			if (cappedTVObjects.cappedTVTimer != null) {
				cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (false);
			}


		}
		return 3;
	}
	#endregion


	
	#region RewardedVideo Callbacks
	/**
    This callback indicates that the Rewarded video has initiated successfully, 
    if you have set ```IronSource.Agent.shouldTrackNetworkState(); ```
    to be true, then once you have initialized the SDK, 
    you will immediately get a ```VideoAvailabilityChanged``` event.
    */
	void RewardedVideoInitSuccessEvent ()
	{
	}
	/**
    This callback indicates that the Rewarded video has failed to initiate,
    this can be due to several factors including internet connectivity, or 
    because the device is blacklisted by one of the ad networks. 
    ```description``` param will have more details about the cause of the failure.
    */
	void RewardedVideoInitFailEvent (IronSourceError error)
	{
		switch (adPlacement) {
		case AdPlacement.Level_Earning_Booster:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString (), "IronSource", AdPlacement.Level_Earning_Booster.ToString () + "_reward");
			break;
		case AdPlacement.Free_Coins:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString (), "IronSource", AdPlacement.Free_Coins.ToString () + "_reward");
			break;
		case AdPlacement.Exterior_Upgrade_Speedup:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString (), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString () + "_reward");
			break;
		case AdPlacement.Free_Spin:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString (), "IronSource", AdPlacement.Free_Spin.ToString () + "_reward");
			break;
		case AdPlacement.Capped_TV:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString (), "IronSource", AdPlacement.Capped_TV.ToString () + "_reward");
			break;
		}
	}

	/// <summary>
	/// Runs when IronSource opens an ad. Clearing all five guards lets every button accept taps
	/// again once an ad has opened; then ad_view is tracked with a location label per placement.
	/// </summary>
	void RewardedVideoAdOpenedEvent ()
	{

		isAdForFreeSpinClicked = false;
		isAdForCappedTVClicked = false;
		isAdForFreeCoinClicked = false;
		isAdForExteriorUpgradeClicked = false;
		isAdForLevelEarningClicked = false;
		switch (adPlacement) {
		case AdPlacement.Level_Earning_Booster:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString (), "IronSource", AdPlacement.Level_Earning_Booster.ToString () + "_reward");
			break;
		case AdPlacement.Free_Coins:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString (), "IronSource", AdPlacement.Free_Coins.ToString () + "_reward");
			break;
		case AdPlacement.Exterior_Upgrade_Speedup:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString (), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString () + "_reward");
			break;
		case AdPlacement.Free_Spin:
			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString (), "IronSource", AdPlacement.Free_Spin.ToString () + "_reward");
			break;
		case AdPlacement.Capped_TV:
			
			// For capped TV the cooldown starts when the ad opens, not only when the reward
			// arrives. currentTimeFromServer is read right after GetServerTime; a default DateTime
			// means no server time, and the stored start time is then left unchanged.
			SessionHandler.instance.GetServerTime();
			if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
				startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();
			}

			// The second, identical store happens only when online; offline, the timer container
			// is hidden instead.
			if (MenuSystem.CheckInternetConnection ()) {
				if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();

				}
			} else {
				if (cappedTVObjects.cappedTVTimer != null) {
					cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (false);
				}
			}
			// The flag must be set before the countdown starts, because RunTimerForCappedTV loops
			// only while it is true and would end at once otherwise.
			isTimerStartedForCappedTV = true;

			if (!isTimerRunningForCappedTV) {
				StartCoroutine (RunTimerForCappedTV ());
			}

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString (), "IronSource", AdPlacement.Capped_TV.ToString () + "_reward");
			break;
		}

	}

	void RewardedVideoAdEndedEvent ()
	{
	}

	/// <summary>
	/// Runs when the ad closes and clears the click guards like the opened callback. For capped TV
	/// it stamps the cooldown start again; each stamp overwrites the previous one, so the cooldown
	/// counts from the last of them that had a server time.
	/// </summary>
	void RewardedVideoAdClosedEvent ()
	{

		isAdForFreeSpinClicked = false;
		isAdForCappedTVClicked = false;
		isAdForFreeCoinClicked = false;
		isAdForExteriorUpgradeClicked = false;
		isAdForLevelEarningClicked = false;
		switch (adPlacement) {
		
		case AdPlacement.Capped_TV:
		
			SessionHandler.instance.GetServerTime();
			if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
				startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();
			}
			if (MenuSystem.CheckInternetConnection ()) {
				if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();

				}
			} else {
				if (cappedTVObjects.cappedTVTimer != null) {
					cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (false);
				}
			}
				
			isTimerStartedForCappedTV = true;

			if (!isTimerRunningForCappedTV) {
				StartCoroutine (RunTimerForCappedTV ());
			}

			break;
		}
	}
/**
    Called each time a user is redirected to the App Store/Google play as a result of clicking on the Ad unit. 
    */
	void RewardedVideoAdClickedEvent (IronSourcePlacement placement)
	{
		// Tracks ad_clicked for the current adPlacement; a null placement from the SDK is ignored.
		if (placement != null) {
			switch (adPlacement) {
			case AdPlacement.Level_Earning_Booster:
				TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString (), "IronSource", AdPlacement.Level_Earning_Booster.ToString () + "_reward");
				break;
			case AdPlacement.Free_Coins:
				TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString (), "IronSource", AdPlacement.Free_Coins.ToString () + "_reward");
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString (), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString () + "_reward");
				break;
			case AdPlacement.Free_Spin:
				TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString (), "IronSource", AdPlacement.Free_Spin.ToString () + "_reward");
				break;
			case AdPlacement.Capped_TV:
				TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString (), "IronSource", AdPlacement.Capped_TV.ToString () + "_reward");
				break;
			}
		}
	}

	/// <summary>
	/// Video availability changed.
	/// </summary>

	void VideoAvailabilityChangedEvent (bool available)
	{
		bool isADOnline = available;
		

	}

	/// <summary>
	/// Video started.
	/// callback for when a video ad starts playing.
	/// </summary>

	void VideoStartEvent ()
	{
	}

	/// <summary>
	/// Video end event.
	/// callback for when a video ad finishes playing.
	/// </summary>

	void VideoEndEvent ()
	{

	}

	/**
    Called each time the user completes a video and earns a reward.
    */

	void RewardedVideoAdRewardedEvent (IronSourcePlacement placement)
	{

		// Grants the reward for adPlacement once IronSource reports the video completed, updates
		// the shown labels, sends currency and playback analytics, and ends with a treasury
		// refresh that runs for every placement, Default included.
		switch (adPlacement) {
		case AdPlacement.Level_Earning_Booster:
			isAdForLevelEarningClicked = false;
			isLevelEarningBoosterReceived = true;

			coinParticle.SetActive (true);

			if (levelEarningBoosterObjects.adDisabledButtton != null) {
				levelEarningBoosterObjects.adDisabledButtton.SetActive (false);
			}
			if (levelEarningBoosterObjects.adDisabledButttonTextBg != null) {
				levelEarningBoosterObjects.adDisabledButttonTextBg.SetActive (false);
			}
			if (levelEarningBoosterObjects.adEnabledButtton != null) {
				levelEarningBoosterObjects.adEnabledButtton.SetActive (false);
			}

			// Adds the coins computed earlier by GetRewardAmountForLevelEarningBooster; if that
			// method was not called the stored amount is 0 and nothing is added.
			GameManager.TC += rewardAmountForLevelEarningBooster;
			MainMenuState.instance.UpdateTreasury ();

			levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive (false);

			levelEarningBoosterObjects.rewardAmountText.gameObject.SetActive (true);
			levelEarningBoosterObjects.adEnabledButtton.SetActive (false);
			if (Global.oldLanguageSelected.Equals ("Arabic")) {
				levelEarningBoosterObjects.rewardAmountText.text = (rewardAmountForLevelEarningBooster).ToString () + " +";
			
			} else {

				levelEarningBoosterObjects.rewardAmountText.text = "+ " + (rewardAmountForLevelEarningBooster).ToString ();

			}
			// The result screen label must hold a plain integer, or int.Parse throws and the rest
			// of this case does not run. With "500" on the label and a 60-coin booster it becomes
			// "560".
			int totalCoinOnEarnedResultScreen = int.Parse (levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text);

			int totalCoins = totalCoinOnEarnedResultScreen + rewardAmountForLevelEarningBooster;
			levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text = totalCoins.ToString ();

			// The Global fields are filled before currency_sourced is sent: the grant counts as
			// gc, nothing as pc, and the running gc total grows by the grant.
			Global.sourceType = "incent_vid";
			Global.gcSourced = rewardAmountForLevelEarningBooster.ToString ();
			Global.pcSourced = "0";
			Global.gcSourcedDouble = rewardAmountForLevelEarningBooster;
			Global.pcSourcedDouble = 0.0;

			Global.monetizedGCCollection = Global.monetizedGCCollection + rewardAmountForLevelEarningBooster;
			Global.monetizedPCCollection = Global.monetizedPCCollection;
			Global.sourceName = "IronSource";
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
			// Analytics here
			Global.placementName = AdPlacement.Level_Earning_Booster.ToString ();
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished);

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString (), "IronSource", AdPlacement.Level_Earning_Booster.ToString () + "_reward");

			break;
		case AdPlacement.Free_Coins:
			isAdForLevelEarningClicked = false;
			// The reward amount from the callback's placement replaces the configured value before
			// granting, so the popup and analytics use what was actually granted, e.g. 20 coins.
			rewardCoinAmountForFreeCoin = (int)placement.getRewardAmount ();
			//set reward same as getplacement info 
			GameManager.TC += (rewardCoinAmountForFreeCoin);
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + rewardCoinAmountForFreeCoin + " " + Localization.Get ("coins"));

			// Refreshes the free-coin buttons right after the grant, so a placement that is now
			// capped switches to the disabled button.
			CheckAdStatus (AdPlacement.Free_Coins);
			Global.sourceType = "incent_vid";
			Global.gcSourced = rewardCoinAmountForFreeCoin.ToString ();
			Global.pcSourced = "0";
			Global.gcSourcedDouble = rewardCoinAmountForFreeCoin;
			Global.pcSourcedDouble = 0.0;

			Global.monetizedGCCollection = Global.monetizedGCCollection + rewardCoinAmountForFreeCoin;
			Global.monetizedPCCollection = Global.monetizedPCCollection;
			Global.sourceName = "IronSource";
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
			// Analytics here
			Global.placementName = AdPlacement.Free_Coins.ToString ();
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished);

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString (), "IronSource", AdPlacement.Free_Coins.ToString () + "_reward");
			break;

		case AdPlacement.Exterior_Upgrade_Speedup:
			isAdForExteriorUpgradeClicked = false;

			// Moves the timer particle onto the selected item's timer before showing it.
			if (ExteriorUpgradeState.instance.exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelectedForExterior] != null) {

				timerParticleForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelectedForExterior].timerObject.transform.position;
			}
			timerParticleForExterior.SetActive (true);


			// A result of -1 from UpgradeManager skips the time cut; otherwise the remaining
			// seconds drive it.
			int remainingCoolDownInSec = UpgradeManager.CalculateUpgradeRemainingTime (Global.cityID, itemSelectedForExterior);


			if (remainingCoolDownInSec != -1) {
				// The multiply and divide happen in int before the float conversion, so odd
				// seconds round down. For example, 125 s at 50% becomes 62.
				float timeToBeReduced = remainingCoolDownInSec * reducePercentForExteriorUpgradeSpeedup / 100;
				
				// Shortens the upgrade by moving its start earlier rather than changing its
				// length: with 300 s remaining at 50%, 150 s are removed, so a start of 10:00:00
				// becomes 09:57:30 and is saved.
				DateTime after = Convert.ToDateTime (UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelectedForExterior].startDate).AddSeconds (-timeToBeReduced);
				UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelectedForExterior].startDate = after.ToString ();

				UpgradeManager.SaveSingleObject (Global.cityID, itemSelectedForExterior);
			}
			Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString ();
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished);

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString (), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString () + "_reward");
			break;
		case AdPlacement.Free_Spin:


			isAdForFreeSpinClicked = false;
			// With a connection and a known server time, that time becomes both the free-spin
			// reference and the cooldown start, and tick restarts at 0 so the countdown begins at
			// the full cooldown.
			if (MenuSystem.CheckInternetConnection () && !SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
				Global.serverTimeForFreeSpin = SessionHandler.instance.currentTimeFromServer.ToString();
				tick=0;
				startTimeForResetFreeSpinAdStr = Global.serverTimeForFreeSpin;

			} else {
				// Without a server time the timer shows dashes and the stored start time is left
				// as it was.
				string timeRemaining = "-h:-m:-s";
	
				if (freeSpinObjects.freeSpinTimer != null) {
					freeSpinObjects.freeSpinTimer.text = timeRemaining.ToString ();
				}
			}
			// Set only when a start time is stored, the persisted flag keeps both the ad offer and
			// the status check in the cooldown state until RunTimerForFreeSpin clears it.
			isTimerStartedForCruseRoyalFreeSpin = !startTimeForResetFreeSpinAdStr.Equals (new DateTime ().ToString ());
			// Starts the tick loop when none is running, then a countdown; RunTimerForFreeSpin
			// exits at once when the flag above stayed false.
			if (!isTimerRunningForSpin) {
				StartCoroutine (SetCurrentServerTime ());
			}
			StartCoroutine (RunTimerForFreeSpin ());
			// Draws a value between 0 and 100 that sets the combo type before the wheel turns and
			// the reels roll.
			float probablity = UnityEngine.Random.Range (0f, 100f);
			slotMachineManagerScript.SetComboType (probablity);
			slotMachineManagerScript.slotMachineState.fortuneWheelManager.TurnWheel ();
			slotMachineManagerScript.DoRoll ();
			// Refreshes the free-spin buttons now that the cooldown flag is set.
			CheckAdStatus (AdPlacement.Free_Spin);


			// Analytics failures are caught and logged so TrackAdEvent below still runs.
			try {
				Global.placementName = AdPlacement.Free_Spin.ToString ();
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished);
			} catch (Exception ex) {
				Debug.Log ("ERROR\t:" + ex.Message);
			}

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString (), "IronSource", AdPlacement.Free_Spin.ToString () + "_reward");

			break;
		case AdPlacement.Capped_TV:
			isAdForCappedTVClicked = false;
			//give reward here.
			string rewardName=placement.getRewardName();

			// The currency comes from the placement's reward name and the amount from
			// Global.rewardAmountForCapTV: "Gem" adds gems, "Coins" adds coins, and any other name
			// grants nothing while the cooldown below still starts.
			if(rewardName.Equals("Gem")){
				GameManager.TG += Global.rewardAmountForCapTV;
			Global.sourceType = "capped_tv"; 
					Global.gcSourced = "0";
					Global.pcSourced = (Global.rewardAmountForCapTV).ToString();
					Global.gcSourcedDouble = 0.0; 
					Global.pcSourcedDouble = Global.rewardAmountForCapTV;  
					Global.monetizedGCCollection = (Global.monetizedGCCollection); 
					Global.monetizedPCCollection = (Global.monetizedPCCollection) + (Global.rewardAmountForCapTV); 
					Global.sourceName = "IronSource"; 
					Global.offerID = "null"; 
					Global.pitchResult = "null"; 
					Global.pitchID = "null"; 
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
			// Uses the singular gem word when exactly one gem is granted.
			if(Global.rewardAmountForCapTV==1){
						MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + Global.rewardAmountForCapTV + " " + Localization.Get ("singleGem"));
			}else{
						MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + Global.rewardAmountForCapTV + " " + Localization.Get ("gems"));
			}
			}else if(rewardName.Equals("Coins")){
				
				GameManager.TC += Global.rewardAmountForCapTV;
				Global.sourceType = "capped_tv"; 
				 Global.pcSourced = "0";
				Global.gcSourced = Global.rewardAmountForCapTV.ToString();
				 Global.pcSourcedDouble = 0.0;
				Global.gcSourcedDouble = Global.rewardAmountForCapTV; 
				Global.monetizedPCCollection = (Global.monetizedPCCollection); 
				Global.monetizedGCCollection = (Global.monetizedGCCollection) + (Global.rewardAmountForCapTV);
				Global.sourceName = "IronSource"; 
				Global.offerID = "null"; 
				Global.pitchResult = "null";
				Global.pitchID = "null"; 
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
				MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") +" "+ Global.rewardAmountForCapTV+" "+ Localization.Get( "coins"));
			}

			// Stamps the cooldown start again at reward time, the same way as the opened callback,
			// and keeps the countdown running.
			SessionHandler.instance.GetServerTime();
			if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
				startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();
			}

			if (MenuSystem.CheckInternetConnection ()) {
				if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();

				}
			} else {
				if (cappedTVObjects.cappedTVTimer != null) {
					cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (false);
				}
			}
			isTimerStartedForCappedTV = true;

			if (!isTimerRunningForCappedTV) {
				StartCoroutine (RunTimerForCappedTV ());
			}
			// Computed after the flag is set: online, a capped placement gives 2, while an
			// uncapped one falls to the fallback, which shows the disabled button, hides the timer
			// container and returns 3 until the countdown shows the container again.
			cappTVAdState = CheckAdStatus (AdPlacement.Capped_TV);

			try {
				Global.placementName = AdPlacement.Capped_TV.ToString ();
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished);
			} catch (Exception ex) {
				Debug.Log ("ERROR\t:" + ex.Message);
			}

			TiltingPoint.TiltingPointSDK.Instance.TrackAdEvent (TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString (), "IronSource", AdPlacement.Capped_TV.ToString () + "_reward");
			break;
		}
		// Runs after the switch, so the treasury display is refreshed for every placement.
		MainMenuState.instance.UpdateTreasury ();
	}
	// The Timer method!
	// This is important! Because for whenever user where inside the application for days
	// after returning from minimize state we need a tick timer to validate the previous
	//ad trigger based on time and checkout the last cool down time whether we can allow user to show one new ad or not.
	System.Collections.IEnumerator SetCurrentServerTime(){
		// Parses the stored server time at once, then, if no tick loop runs yet, waits for a
		// server time string and counts one tick per second with no end. WaitForSeconds uses
		// scaled time, so this loop stalls while timeScale is 0 and Update counts the paused
		// seconds instead.
		if (!string.IsNullOrEmpty (Global.serverTimeForFreeSpin)) {
			serverDate = Convert.ToDateTime(Global.serverTimeForFreeSpin);
		}
		if (!isTimerRunningForSpin) {
			yield return new WaitUntil (() => (!string.IsNullOrEmpty (Global.serverTimeForFreeSpin)));
			isTimerRunningForSpin = true;
			while (true) {

				tick++;
				yield return new WaitForSeconds (1);
			}//Timer loop RESUME
		}
	}
	/// <summary>
	/// Keeps serverDate parsed each frame. While paused it adds one tick whenever a full unscaled
	/// second has passed since the last paused tick: with unscaleTime 10.0 and Time.unscaledTime
	/// 11.02 it ticks and stores 11.02. Since unscaleTime starts at 0, the first paused frame ticks
	/// at once.
	/// </summary>
	void Update(){
		if (!string.IsNullOrEmpty (Global.serverTimeForFreeSpin)) {
			serverDate = Convert.ToDateTime(Global.serverTimeForFreeSpin);
		}
		if (Time.timeScale == 0 && !string.IsNullOrEmpty (Global.serverTimeForFreeSpin) && unscaleTime + 1f <= Time.unscaledTime) {
			#region Tick Handler 
			unscaleTime = Time.unscaledTime;
			tick++;
		
			#endregion
		}
	}

	/// <summary>
	/// Runs the timer for free spin.
	/// If Timer started
	/// Calculate remaining time from current time and start time
	/// show timing till its not over
	/// if time is over
	/// disable adding of timer utill ad finish.
	/// </summary>
	/// <returns>The timer for free spin.</returns>
	System.Collections.IEnumerator RunTimerForFreeSpin ()
	{
		// Remaining time is the cooldown minus (server time + tick − start). With a 240 minute
		// cooldown, a start of 12:00:00, server time 13:00:00 and tick 30, elapsed is 1:00:30 and
		// the label shows "02h:59m:30s". Days are folded into the hours, so 30 hours left reads
		// "30h".
		isTimerRunningForFreeSpin = true;
		string timeRemaining = "-h:-m:-s";

		while (isTimerStartedForCruseRoyalFreeSpin) {
			// The countdown moves only while online with a server time; otherwise the loop keeps
			// waiting one second at a time.
			if (MenuSystem.CheckInternetConnection ()&& !string.IsNullOrEmpty (Global.serverTimeForFreeSpin)) {
				if (!startTimeForResetFreeSpinAdStr.Equals (new DateTime ().ToString())) {
					DateTime startTimeToDate = Convert.ToDateTime (startTimeForResetFreeSpinAdStr);

				TimeSpan timeRequiredToReset = TimeSpan.FromMinutes (coolDownTimerForFreeSpinInMin);

				TimeSpan currentAfterTimeDifferenceFromStartTime = Convert.ToDateTime(Global.serverTimeForFreeSpin).AddSeconds (tick)- startTimeToDate;

				var secondDifferenceFromStartTimeToCurrentTime = timeRequiredToReset - currentAfterTimeDifferenceFromStartTime ;

				int timeHour = secondDifferenceFromStartTimeToCurrentTime.Hours + (secondDifferenceFromStartTimeToCurrentTime.Days * 24);
				int timeMinute = secondDifferenceFromStartTimeToCurrentTime.Minutes;
				int timeSecond = secondDifferenceFromStartTimeToCurrentTime.Seconds;

				timeRemaining = string.Format ("{0:00}h:{1:00}m:{2:00}s", timeHour, timeMinute, timeSecond);

				if (freeSpinObjects.freeSpinTimer != null && MenuSystem.CheckInternetConnection ()) {
					freeSpinObjects.freeSpinTimer.text =timeRemaining.ToString ();

				}
				// TimeSpan parts share the remaining span's sign, so all three are at or below
				// zero once under a second remains; 0h 0m 1s fails the test and −5 s passes.
				if (timeHour <= 0 && timeMinute <= 0 && timeSecond <= 0) {
					// Ending resets the stored start to the no-cooldown string and clears both
					// flags, which also ends this loop; online, tick and the stored server time
					// are cleared so the next reward captures a fresh server time.
					startTimeForResetFreeSpinAdStr = new DateTime ().ToString();
					timeRemaining = "-h:-m:-s";
					isTimerStartedForCruseRoyalFreeSpin = false;
					isTimerRunningForFreeSpin = false;

					if (MenuSystem.CheckInternetConnection ()) {
						tick=0;
						Global.serverTimeForFreeSpin = string.Empty;
					}
					CheckAdStatus (AdPlacement.Free_Spin);
				}
			}
			} else if (!MenuSystem.CheckInternetConnection ()) {
				if (!startTimeForResetFreeSpinAdStr.Equals (new DateTime ().ToString())) { 
					timeRemaining = "-h:-m:-s";
					freeSpinObjects.freeSpinTimer.text = timeRemaining.ToString ();
				}
			}

			// Scaled-time wait, so this loop pauses too while timeScale is 0.
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Runs the timer for capped TV.
	/// The same function is used to handle capped ad timing.
	/// </summary>
	/// <returns>The timer for capped TV.</returns>
	System.Collections.IEnumerator RunTimerForCappedTV ()
	{
		// Unlike the free-spin countdown it reads SessionHandler's server time directly with no
		// tick, so the count moves only as that value changes. It writes hh:mm:ss to the button
		// timer and the h/m/s form to the next-ad popup text.
		isTimerRunningForCappedTV = true;
		while (isTimerStartedForCappedTV) {
			if (MenuSystem.CheckInternetConnection ()) {
				if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime))) {
					if (!startTimeForCappedTVAdStr.Equals (new DateTime ().ToString())) {
					DateTime startTimeToDate = Convert.ToDateTime (startTimeForCappedTVAdStr);

					TimeSpan timeRequiredToReset = TimeSpan.FromMinutes (coolDownTimerForCappedTVInMin);
						TimeSpan currentAfterTimeDifferenceFromStartTime = SessionHandler.instance.currentTimeFromServer - startTimeToDate;

					var secondDifferenceFromStartTimeToCurrentTime = timeRequiredToReset - currentAfterTimeDifferenceFromStartTime;

					int timeHour = secondDifferenceFromStartTimeToCurrentTime.Hours + (secondDifferenceFromStartTimeToCurrentTime.Days * 24);
					int timeMinute = secondDifferenceFromStartTimeToCurrentTime.Minutes;
					int timeSecond = secondDifferenceFromStartTimeToCurrentTime.Seconds;
					timeRemainingForCappedTV = string.Format ("{0:00}:{1:00}:{2:00}", timeHour, timeMinute, timeSecond);

					string text = string.Format ("{0:00}h:{1:00}m:{2:00}s", timeHour, timeMinute, timeSecond);
				
					if (cappedTVObjects.cappedTVTimer != null && MenuSystem.CheckInternetConnection ()) {
						if (!cappedTVObjects.cappedTVTimer.transform.parent.gameObject.activeSelf) {
							cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (true);
						}
						cappedTVObjects.cappedTVTimer.text = timeRemainingForCappedTV;
						cappedTVObjects.NextAdAvailablePopupTimerText.text = text;
					}
					// At zero the start time is reset, the timer container shown, both flags
					// cleared so the loop ends, and the status recomputed so the enabled button
					// can come back.
					if (timeHour <= 0 && timeMinute <= 0 && timeSecond <= 0) {
						startTimeForCappedTVAdStr = new DateTime ().ToString();

						if (cappedTVObjects.cappedTVTimer != null) {
							cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (true);
						}
						isTimerStartedForCappedTV = false;
						isTimerRunningForCappedTV = false;


						cappTVAdState = CheckAdStatus (AdPlacement.Capped_TV);
					}
				}
				}
			} else {
				// Offline with a stored start time, the timer container stays visible.
				if (!startTimeForCappedTVAdStr.Equals (new DateTime ().ToString())) {
					if (cappedTVObjects.cappedTVTimer != null) {
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive (true);
					}
				}
			}

			yield return new WaitForSeconds (1);

		}
	}
		
	/// <summary>
	/// returns the reward amount for level booster in coins.
	/// </summary>
	/// <returns>The reward amount for level earning booster.</returns>
	/// <param name="basicAmount">Basic amount.</param>
	public int GetRewardAmountForLevelEarningBooster (int basicAmount)
	{
		// Integer math truncates: 250 basic coins at 30% give 75, while 7 at 30% give 2. The
		// result is also stored for the rewarded callback to grant.
		rewardAmountForLevelEarningBooster = (basicAmount) * (rewardPercentForLevelEarningBooster) / 100;
		return rewardAmountForLevelEarningBooster;
	}

	#endregion

	#region TestingStuff

    /// <summary>
    /// Shows virtualAd and runs the reward flow in RewardForVideo without IronSource.
    /// </summary>
    public void showRewardedVideo ()
	{
		virtualAd.SetActive (true);
		StartCoroutine (RewardForVideo ());
	}

	/// <summary>
	/// After five seconds of virtualAd and a one-second pause, grants the reward for adPlacement
	/// much as the rewarded callback does, without the ad tracking calls; free coins here add
	/// rewardCoin.
	/// </summary>
	IEnumerator RewardForVideo ()
	{
		yield return new WaitForSeconds (5);
		virtualAd.SetActive (false);
		yield return new WaitForSeconds (1);
		switch (adPlacement) {
		case AdPlacement.Level_Earning_Booster:
			if (levelEarningBoosterObjects.adDisabledButtton != null) {
				levelEarningBoosterObjects.adDisabledButtton.SetActive (false);
			}
			if (levelEarningBoosterObjects.adDisabledButttonTextBg != null) {
				levelEarningBoosterObjects.adDisabledButttonTextBg.SetActive (false);
			}
			if (levelEarningBoosterObjects.adEnabledButtton != null) {
				levelEarningBoosterObjects.adEnabledButtton.SetActive (false);
			}
			GameManager.TC += rewardAmountForLevelEarningBooster;
			MainMenuState.instance.UpdateTreasury ();
			Global.sourceType = "incent_vid";
			Global.gcSourced = rewardAmountForLevelEarningBooster.ToString ();
			Global.pcSourced = "0";
			Global.gcSourcedDouble = rewardAmountForLevelEarningBooster;
			Global.pcSourcedDouble = 0.0;

			Global.monetizedGCCollection = Global.monetizedGCCollection + rewardAmountForLevelEarningBooster;
			Global.monetizedPCCollection = Global.monetizedPCCollection;
			Global.sourceName = "IronSource";
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
			levelEarningBoosterObjects.adEnabledButtton.SetActive (false);
			levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive (false);

			levelEarningBoosterObjects.rewardAmountText.gameObject.SetActive (true);

			if (Global.oldLanguageSelected.Equals ("Arabic")) {
				levelEarningBoosterObjects.rewardAmountText.text = (rewardAmountForLevelEarningBooster).ToString () + " +";

			} else {

				levelEarningBoosterObjects.rewardAmountText.text = "+ " + (rewardAmountForLevelEarningBooster).ToString ();

			}
			int totalCoinOnEarnedResultScreen = int.Parse (levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text);

			int totalCoins = totalCoinOnEarnedResultScreen + rewardAmountForLevelEarningBooster;
			levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text = totalCoins.ToString ();
			break;
		case AdPlacement.Free_Coins:
			GameManager.TC += rewardCoin;
			MainMenuState.instance.UpdateTreasury ();
			Global.sourceType = "incent_vid";
			Global.gcSourced = rewardCoin.ToString ();
			Global.pcSourced = "0";
			Global.gcSourcedDouble = rewardCoin;
			Global.pcSourcedDouble = 0.0;

			Global.monetizedGCCollection = Global.monetizedGCCollection + rewardCoin;
			Global.monetizedPCCollection = Global.monetizedPCCollection;
			Global.sourceName = "IronSource";
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + rewardCoinAmountForFreeCoin + " " + Localization.Get ("coins"));

			CheckAdStatus (AdPlacement.Free_Coins);
			break;
		case AdPlacement.Exterior_Upgrade_Speedup:

			int remainingCoolDownInSec = UpgradeManager.CalculateUpgradeRemainingTime (Global.cityID, itemSelectedForExterior);

			if (remainingCoolDownInSec != -1) {
				float timeToBeReduced = remainingCoolDownInSec * reducePercentForExteriorUpgradeSpeedup / 100;

				DateTime after = Convert.ToDateTime (UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelectedForExterior].startDate).AddSeconds (-timeToBeReduced);
				UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelectedForExterior].startDate = after.ToString ();

				UpgradeManager.SaveSingleObject (Global.cityID, itemSelectedForExterior);
			}                                                                                                                                                
			break;
		case AdPlacement.Free_Spin:
			isAdForFreeSpinClicked = false;

			// Here an existing free-spin server time is required, and it is replaced by
			// SessionHandler's current time before becoming the cooldown start.
			if (!string.IsNullOrEmpty (Global.serverTimeForFreeSpin) && MenuSystem.CheckInternetConnection ()) {
				
				Global.serverTimeForFreeSpin = SessionHandler.instance.currentTimeFromServer.ToString();
				tick=0;
				startTimeForResetFreeSpinAdStr = Global.serverTimeForFreeSpin;

			} else {
				string timeRemaining = "-h:-m:-s";

				if (freeSpinObjects.freeSpinTimer != null) {
					freeSpinObjects.freeSpinTimer.text = timeRemaining.ToString ();
				}
			}

			isTimerStartedForCruseRoyalFreeSpin = !startTimeForResetFreeSpinAdStr.Equals (new DateTime ().ToString ());
			if (!isTimerRunningForSpin) {
				StartCoroutine (SetCurrentServerTime ());
			}
			StartCoroutine (RunTimerForFreeSpin ());
			float probablity = UnityEngine.Random.Range (0f, 100f);
			slotMachineManagerScript.SetComboType (probablity);
			slotMachineManagerScript.DoRoll ();
			CheckAdStatus (AdPlacement.Free_Spin);



			break;
		case AdPlacement.Capped_TV:
			

			isAdForCappedTVClicked = false;
			// Stamps the capped TV start time but neither sets the cooldown flag nor starts the
			// countdown.
			if (!SessionHandler.instance.currentTimeFromServer.Equals (default(System.DateTime)) && MenuSystem.CheckInternetConnection ()) {
				startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString ();
			} else {
				string timeRemaining = "-h:-m:-s";

				if (cappedTVObjects.cappedTVTimer != null) {
					cappedTVObjects.cappedTVTimer.text = timeRemaining.ToString ();
				}
			}
			cappTVAdState = CheckAdStatus (AdPlacement.Capped_TV);
			break;

		}
	}

	#endregion

	#region TAPJOY_CALLBACKS

	/// <summary>
	/// Connects to Tapjoy if not connected yet.
	/// </summary>
	public void TapjoyConnect ()
	{
		// While Tapjoy is not connected the offerwall button stays hidden;
		// HandlePlacementContentReady shows it once content is ready.
		if (!Tapjoy.IsConnected) {
			if (freeCoinObjects.offerWallEnableButton != null) {
				freeCoinObjects.offerWallEnableButton.SetActive (false);
			}
			Tapjoy.Connect ();
		}
	}


	/// <summary>
	/// Creates the offerwall placement and requests its content; CheckAdStatus also calls this on
	/// each online free-coin check, replacing samplePlacement each time.
	/// </summary>
	public void HandleConnectSuccess ()
	{
		samplePlacement = TJPlacement.CreatePlacement (placementName);
		
		samplePlacement.RequestContent ();
	}

	/// <summary>
	/// samplePlacement must have been created by HandleConnectSuccess before the offerwall button
	/// can call this.
	/// </summary>
	public void ShowPlacementContent ()
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		samplePlacement.ShowContent ();
		Global.sourceName = "TapJoy";
		Global.placementName = placementName;
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.incent_install_offerwall_opened);
	}

	public void CreateContent ()
	{
	}

	public void RequestContent ()
	{
		
	}

	public void HandlePlacementContentReady (TJPlacement placement)
	{
		
		// The button is shown only when online and the offerwall is enabled from the server; the
		// disabled variant is hidden either way.
		if (freeCoinObjects.offerWallEnableButton != null && MenuSystem.CheckInternetConnection () && Global.isOfferWallEnabledFromServer) {
			freeCoinObjects.offerWallEnableButton.SetActive (true);
		}
		if (freeCoinObjects.offerWallDisableButton != null) {
			freeCoinObjects.offerWallDisableButton.SetActive (false);
		}

	}

	public void HandlePlacementContentShow (TJPlacement placement)
	{
	}

	public void HandlePlacementContentDismiss (TJPlacement placement)
	{
		// After the offerwall closes, asks Tapjoy for the balance and shows the button again when
		// the placement still has content.
		Tapjoy.GetCurrencyBalance ();
		if (samplePlacement.IsContentAvailable ()) {
			if (freeCoinObjects.offerWallEnableButton != null) {
				freeCoinObjects.offerWallEnableButton.SetActive (true);
			}
		}
		
	}

	public void HandlePlacementRequestSuccess (TJPlacement placement)
	{
	}

	public void HandlePlacementRequestFailure (TJPlacement placement, string error)
	{
		
	}

	public void HandleOnRewardRequest (TJPlacement placement, TJActionRequest request, string itemId, int quantity)
	{
	}
	private static void HandleOnPurchaseRequest (TJPlacement placement, TJActionRequest actionRequest, string productId)
	{
		// Completes each purchase request at once, with no further handling.
		actionRequest.Completed ();
	}

	public void HandleConnectFailure ()
	{

	}

	public void HandleGetCurrencyBalanceResponse (string currencyName, int balance)
	{
		
	}

	public void HandleGetCurrencyBalanceResponseFailure (string error)
	{
		
	}


	// Handle getting curreny from the offer wall
	public void HandleEarnedCurrency (string currencyName, int amount)
	{
		// Offerwall earnings are granted as gems; an amount of 1 or less uses the singular gem
		// word, and the pc total grows by the amount.
		GameManager.TG += amount;
		if (amount <= 1) {
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), Localization.Get ("youEarned") + " " + amount + " " + Localization.Get ("singleGem"));
		} else {
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), Localization.Get ("youEarned") + " " + amount + " " + Localization.Get ("gems"));
		}

		MainMenuState.instance.UpdateTreasury ();
		Global.sourceType = "incent_install";
		Global.gcSourced = "0";
		Global.pcSourced = amount.ToString ();
		Global.gcSourcedDouble = 0.0;
		Global.pcSourcedDouble = amount;
		Global.monetizedGCCollection = Global.monetizedGCCollection;
		Global.monetizedPCCollection = Global.monetizedPCCollection + amount;
		Global.sourceName = "TapJoy";
		Global.offerID = "null";
		Global.pitchResult = "null";
		Global.pitchID = "null";
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
		

	}


	#endregion

	private void OnApplicationFocus (bool isFocus)
	{
		// Each focus gain after init starts another config fetch, so placement values changed
		// remotely are picked up on return to the app.
		if (isIronSourceInitialized && isFocus) {
			StartCoroutine (CheckRewardAndTiming ());
		}
	}

	#region CAPPED TV AD POPUP FUNCTIONS

	public void OnClickCapTVAdDisabled ()
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		// Opens the popup telling when the next capped TV ad is available; RunTimerForCappedTV
		// keeps its timer text current.
		cappedTVObjects.NextAdAvailablePopup.SetActive (true);
	}

	public void DisableCapTVAdPopup ()
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		// Closes the next-ad popup opened by OnClickCapTVAdDisabled.
		cappedTVObjects.NextAdAvailablePopup.SetActive (false);
	}

	#endregion
}
