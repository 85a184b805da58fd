/*
 * Turns each game analytics event into an Amazon Mobile Analytics CustomEvent and passes it to
 * AWSAnalytics.instance.SendAmazonEvent when sending is enabled and initialized.
 * SendAnalyticsEventForAmazon switches on the AnalyticsEventName value. Each case rebuilds its own
 * fixed slot of the customEvent array with a fresh event named after the enum member. Every event
 * carries the same core keys, read from Global, GameManager, PlayerExperience and
 * DailyRewardSystem, plus four custom metrics and four custom attributes that vary by event.
 * Values come from static members read at call time, so callers must set them first, and any
 * exception is caught and discarded.
 */
using UnityEngine;

using System;
using Amazon.MobileAnalytics.MobileAnalyticsManager;

public partial class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// Builds one event per call, may send it, and returns nothing. An enum value with no case here
	/// passes through the switch untouched, since there is no default. Every case follows the same
	/// order: clear its slot, construct, add udid and fbid, add the fourteen core metrics, add
	/// device_make, add four custom metrics and four custom attributes, then check whether to send.
	/// Because the send is always last, an event that fails part way is never delivered half
	/// filled.
	/// </summary>
	public void SendAnalyticsEventForAmazon(AnalyticsEventName eventName) {
		// Everything below runs inside this try. An exception from a static getter, an array
		// lookup, Double.Parse, a ToString call or SendAmazonEvent itself lands in the empty catch
		// at the end. The caller gets no signal either way, the event being built is not sent, and
		// later calls are unaffected.
		try{
		// eventName.ToString() returns the enum member name, so the Amazon event name is exactly
		// the identifier text, capitals and underscores included, for example currency_sunk or
		// Seg_city_completed_1. Renaming an enum member therefore renames the event in reporting.
		// A new member needs its own case here, or nothing is sent for it.
		switch (eventName) {
			// Slot 0 belongs to currency_sunk. Each case writes its own fixed index, and the
			// highest is 90 for periodic_offer_terminated, so customEvent needs at least 91
			// entries. With a shorter array the index throws and the catch drops the event. A
			// repeated call for the same event replaces whatever object the slot already held.
			case AnalyticsManager.AnalyticsEventName.currency_sunk:
				// Clearing the slot first means that if the CustomEvent constructor throws, the
				// slot is left null instead of still holding the event from the previous call.
				// When construction succeeds, a brand-new object is built, so attributes and
				// metrics added on an earlier call never carry into this one.
				customEvent [0] = null;
				customEvent [0] = new CustomEvent (eventName.ToString ());

				// udid is Global.guID as it stands at this moment. fbid is the four-letter text
				// null, not a null reference, so the key is present with the same fixed value on
				// every event this method builds.
				customEvent [0].AddAttribute ("udid", Global.guID);
				customEvent [0].AddAttribute ("fbid", "null");

				// The core city and level keys here use Global.cityID and
				// Global.levelNoForAnalytics unchanged. level_attempt and the challenge cases add
				// 1 to their city value instead. So with cityID at 2, this event reports 2 while
				// level_attempt reports 3 for the same city.
				customEvent [0].AddMetric ("content_city_number", Global.cityID);
				customEvent [0].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				// player_level, achievement_count, mission_count and the two wallet keys are read
				// straight from static members. They report the state at the moment of the call,
				// so a change the caller makes afterwards is not included.
				customEvent [0].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [0].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [0].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [0].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [0].AddMetric ("wallet_balance_pc", GameManager.TG);
				// GetDaysRetainedDouble is called afresh for every event and is not cached here,
				// so each event carries whatever it returns at that moment.
				customEvent [0].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [0].AddMetric ("session_count", Global.SessionCount);
				// lifetime_seconds adds the stored Global.LifeTimeSessionTime to Unity's
				// Time.realtimeSinceStartup, then the int cast truncates toward zero. For example,
				// a stored 3600 plus 125.7 seconds since startup gives 3725.7, reported as 3725.
				// Nothing here writes back to LifeTimeSessionTime; the stored total is only read.
				customEvent [0].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				// current_session_seconds is Time.realtimeSinceStartup cut to whole seconds, so
				// 125.7 becomes 125, and any call within the first second of the run reports 0.
				customEvent [0].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				// total_friend_count and the two monetized keys come straight from Global, with no
				// conversion beyond what the numeric parameter of AddMetric requires.
				customEvent [0].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [0].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [0].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				// The attribute keyed device_make is filled from FacebookAnalytics.playerStatus.
				// The pairing is the same in every case, so any report that reads device_make sees
				// that status value.
				customEvent [0].AddAttribute ("device_make", FacebookAnalytics.playerStatus);

				// currency_sunk fills three of the four custom metrics: Param3.gCSunkDouble,
				// Param3.pCSunkDouble and Global.itemCurrentUpgradeLevel. custom_metric_4 is fixed
				// at 0.0, so all four custom metric keys are present on every event.
				customEvent[0].AddMetric("custom_metric_1", Param3.gCSunkDouble);
				customEvent[0].AddMetric("custom_metric_2", Param3.pCSunkDouble);
				customEvent[0].AddMetric("custom_metric_3",Global.itemCurrentUpgradeLevel);
				customEvent[0].AddMetric("custom_metric_4",0.0);

				// Param2.sinkType and Param5.upgradeName are shared static fields that the caller
				// must set before this call. If they still hold values from an earlier sink, those
				// earlier values are sent. The last two custom attributes are the text null.
				customEvent[0].AddAttribute("custom_attrib_1",Param2.sinkType);
				customEvent[0].AddAttribute("custom_attrib_2",Param5.upgradeName);
				customEvent[0].AddAttribute("custom_attrib_3","null");
				customEvent[0].AddAttribute("custom_attrib_4","null");



				// Both conditions must hold. Because && short-circuits,
				// AWSAnalytics.isAmazonInitialized is not read when enableAmazonAnalytics is
				// false. When the send is skipped, the built event stays in slot 0 until the next
				// currency_sunk call replaces it; nothing here retries or queues it.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[0]);
				}
				// Each case ends in break, as C# requires. Cases never share code except where two
				// labels stand over one body.
				break;

			// currency_sourced has the same core block as currency_sunk but its own slot 1. A sink
			// event and a source event built in quick succession therefore stay two separate
			// objects.
			case AnalyticsManager.AnalyticsEventName.currency_sourced:
				customEvent [1] = null;
				customEvent [1] = new CustomEvent (eventName.ToString ());

				customEvent [1].AddAttribute ("udid", Global.guID);
				customEvent [1].AddAttribute ("fbid", "null");

				customEvent [1].AddMetric ("content_city_number", Global.cityID);
				customEvent [1].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [1].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [1].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [1].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [1].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [1].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [1].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [1].AddMetric ("session_count", Global.SessionCount);
				// The int cast applies after the addition, so the fractional parts of both terms
				// combine before being dropped. A stored 10.6 plus 0.6 seconds gives 11.2,
				// reported as 11, where truncating each term first would give 10.
				customEvent [1].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [1].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [1].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [1].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [1].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [1].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				// The first two custom metrics use the sourced counterparts,
				// Param3.gCSourcedDouble and Param3.pCSourcedDouble; the other two are fixed at
				// 0.0.
				customEvent[1].AddMetric("custom_metric_1",Param3.gCSourcedDouble);
				customEvent[1].AddMetric("custom_metric_2",Param3.pCSourcedDouble);
				customEvent[1].AddMetric("custom_metric_3", 0.0);
				customEvent[1].AddMetric("custom_metric_4", 0.0);

				// All four custom attributes carry live values here: Param2.sourceType,
				// Param5.sourceName, Global.pitchID and Global.offerID. pitch_action_taken also
				// reads pitchID and offerID, so one write by the caller feeds both events.
				customEvent[1].AddAttribute("custom_attrib_1",Param2.sourceType);
				customEvent[1].AddAttribute("custom_attrib_2",Param5.sourceName);
				customEvent[1].AddAttribute("custom_attrib_3",Global.pitchID);
				customEvent[1].AddAttribute("custom_attrib_4",Global.offerID);

				// The send is the final step and is reached only if every Add call above returned
				// without throwing.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[1]);
				}
				break;

			// challenge_bought_in departs from the common pattern in its first two core metrics.
			// The city is this class's cityIdForChallengeBoughtIn plus 1, and the level is
			// Global.challangeLevelNumber instead of levelNoForAnalytics.
			case AnalyticsManager.AnalyticsEventName.challenge_bought_in:
				customEvent [2] = null;
				customEvent [2] = new CustomEvent (eventName.ToString ());

				customEvent [2].AddAttribute ("udid", Global.guID);
				customEvent [2].AddAttribute ("fbid", "null");

				// With cityIdForChallengeBoughtIn at 0 this reports 1. custom_metric_1 below
				// repeats the same expression, so the two keys always agree within this event.
				customEvent [2].AddMetric ("content_city_number", cityIdForChallengeBoughtIn+1);
				customEvent [2].AddMetric ("content_level_number", Global.challangeLevelNumber);
				customEvent [2].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [2].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [2].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [2].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [2].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [2].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [2].AddMetric ("session_count", Global.SessionCount);
				customEvent [2].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [2].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [2].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [2].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [2].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [2].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				// Only the first custom metric carries data here; the other three are fixed at
				// 0.0.
				customEvent[2].AddMetric("custom_metric_1",cityIdForChallengeBoughtIn+1);
				customEvent[2].AddMetric("custom_metric_2",0.0);
				customEvent[2].AddMetric("custom_metric_3", 0.0);
				customEvent[2].AddMetric("custom_metric_4", 0.0);

				// custom_attrib_1 is the ToString text of Global.isSeasonalEventBoughtIn, so its
				// exact spelling follows that field's type. The other three custom attributes are
				// the text null.
				customEvent[2].AddAttribute("custom_attrib_1",Global.isSeasonalEventBoughtIn.ToString());
				customEvent[2].AddAttribute("custom_attrib_2","null");
				customEvent[2].AddAttribute("custom_attrib_3","null");
				customEvent[2].AddAttribute("custom_attrib_4","null");


				// All game state is read before this check, so the cost of building is paid even
				// when sending is off; only the SendAmazonEvent call depends on the flags.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[2]);
				}
				break;
			// challenge_completed, challenge_level_attempt and challenge_notification_tapped all
			// report the city as Global.cityIDForEnableChallenge plus 1 and the level as
			// Global.challangeLevelNumber. They use slots 3, 4 and 5.
			case AnalyticsManager.AnalyticsEventName.challenge_completed:
				customEvent [3] = null;
				customEvent [3] = new CustomEvent (eventName.ToString ());

				customEvent [3].AddAttribute ("udid", Global.guID);
				customEvent [3].AddAttribute ("fbid", "null");

				// Example: with cityIDForEnableChallenge at 0, content_city_number and
				// custom_metric_1 both report 1.
				customEvent [3].AddMetric ("content_city_number", Global.cityIDForEnableChallenge+1);
				customEvent [3].AddMetric ("content_level_number", Global.challangeLevelNumber);
				customEvent [3].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [3].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [3].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [3].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [3].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [3].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [3].AddMetric ("session_count", Global.SessionCount);
				customEvent [3].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [3].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [3].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [3].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [3].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [3].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[3].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				// custom_metric_2 reads CitySelectionState.timeFromChallengeUnlockedForAnalytic as
				// it is stored when the event is built; this class neither computes nor resets it.
				customEvent[3].AddMetric("custom_metric_2",CitySelectionState.timeFromChallengeUnlockedForAnalytic);
				// The two reward arrays are indexed by Global.cityID, while the city keys above
				// use cityIDForEnableChallenge. If Global.cityID is negative or past the end of
				// either array, the lookup throws, the catch swallows it, and challenge_completed
				// is not sent.
				customEvent[3].AddMetric("custom_metric_3",Global.challengeCoinRewarded[Global.cityID]);
				customEvent[3].AddMetric("custom_metric_4",Global.challengeGemRewarded[Global.cityID]);

				// This event uses no custom attributes; all four are the text null.
				customEvent[3].AddAttribute("custom_attrib_1","null");
				customEvent[3].AddAttribute("custom_attrib_2","null");
				customEvent[3].AddAttribute("custom_attrib_3","null");
				customEvent[3].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[3]);
				}
				break;
			case AnalyticsManager.AnalyticsEventName.challenge_level_attempt:
				// Writes the challenge level to the Unity log before building. The log line
				// appears even when sending is disabled or the build later throws.
				Debug.Log("Global.challangeLevelNumber:\t"+Global.challangeLevelNumber);
				customEvent [4] = null;
				customEvent [4] = new CustomEvent (eventName.ToString ());

				customEvent [4].AddAttribute ("udid", Global.guID);
				customEvent [4].AddAttribute ("fbid", "null");

				// Example: with Global.cityIDForEnableChallenge at 3, both content_city_number and
				// custom_metric_1 report 4.
				customEvent [4].AddMetric ("content_city_number", Global.cityIDForEnableChallenge+1);
				customEvent [4].AddMetric ("content_level_number", Global.challangeLevelNumber);
				customEvent [4].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [4].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [4].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [4].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [4].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [4].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [4].AddMetric ("session_count", Global.SessionCount);
				customEvent [4].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [4].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [4].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [4].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [4].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [4].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[4].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				customEvent[4].AddMetric("custom_metric_2",CitySelectionState.timeFromChallengeUnlockedForAnalytic);
				// custom_metric_3 reads Param3.attemptCountDouble as the caller left it.
				// custom_metric_2 repeats the unlock time that challenge_completed also sends.
				customEvent[4].AddMetric("custom_metric_3",Param3.attemptCountDouble);
				customEvent[4].AddMetric("custom_metric_4",0.0);

				// custom_attrib_1 takes Param4.attemptResult, which level_attempt also reads.
				// custom_attrib_2 is the challenge level as text, so the level appears once as a
				// metric and once as a string.
				customEvent[4].AddAttribute("custom_attrib_1",Param4.attemptResult);
				customEvent[4].AddAttribute("custom_attrib_2",Global.challangeLevelNumber.ToString());
				customEvent[4].AddAttribute("custom_attrib_3","null");
				customEvent[4].AddAttribute("custom_attrib_4","null");


				// Same gate as every case; a skipped send leaves slot 4 holding this attempt's
				// event until the next attempt replaces it.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[4]);
				}
				break;
			// challenge_notification_tapped sends only the +1 challenge city as a custom value.
			// The remaining custom metrics are 0.0 and all custom attributes are the text null.
			case AnalyticsManager.AnalyticsEventName.challenge_notification_tapped:
				customEvent [5] = null;
				customEvent [5] = new CustomEvent (eventName.ToString ());

				customEvent [5].AddAttribute ("udid", Global.guID);
				customEvent [5].AddAttribute ("fbid", "null");

				customEvent [5].AddMetric ("content_city_number", Global.cityIDForEnableChallenge+1);
				customEvent [5].AddMetric ("content_level_number", Global.challangeLevelNumber);
				customEvent [5].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [5].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [5].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [5].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [5].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [5].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [5].AddMetric ("session_count", Global.SessionCount);
				// Time.realtimeSinceStartup is not scaled by Time.timeScale, so slowing or
				// stopping game time through timeScale does not slow these second counts.
				customEvent [5].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [5].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [5].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [5].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [5].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [5].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[5].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				customEvent[5].AddMetric("custom_metric_2",0.0);
				customEvent[5].AddMetric("custom_metric_3",0.0);
				customEvent[5].AddMetric("custom_metric_4",0.0);

				customEvent[5].AddAttribute("custom_attrib_1","null");
				customEvent[5].AddAttribute("custom_attrib_2","null");
				customEvent[5].AddAttribute("custom_attrib_3","null");
				customEvent[5].AddAttribute("custom_attrib_4","null");


				// If AWSAnalytics has not finished initializing when the tap is handled, this
				// event is skipped rather than held for later.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[5]);
				}
				break;
			
			// From here on, most cases follow one pattern: core keys from Global.cityID and
			// Global.levelNoForAnalytics, four custom metrics of 0.0 and four custom attributes of
			// text null. Such cases differ only in slot index and event name. ftue_l1_app_start
			// uses slot 6.
			case AnalyticsManager.AnalyticsEventName.ftue_l1_app_start:
				customEvent [6] = null;
				customEvent [6] = new CustomEvent (eventName.ToString ());

				customEvent [6].AddAttribute ("udid", Global.guID);
				customEvent [6].AddAttribute ("fbid", "null");

				customEvent [6].AddMetric ("content_city_number", Global.cityID);
				customEvent [6].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [6].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [6].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [6].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [6].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [6].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [6].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [6].AddMetric ("session_count", Global.SessionCount);
				// Example on a first run: with a stored lifetime of 0 and 42.9 seconds since
				// startup, lifetime_seconds and current_session_seconds both report 42.
				customEvent [6].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [6].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [6].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [6].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [6].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [6].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				// The fixed 0.0 metrics and null-text attributes keep the same eight custom keys
				// on every event, so all events share one set of keys whatever their name.
				customEvent[6].AddMetric("custom_metric_1",0.0);
				customEvent[6].AddMetric("custom_metric_2",0.0);
				customEvent[6].AddMetric("custom_metric_3",0.0);
				customEvent[6].AddMetric("custom_metric_4",0.0);

				customEvent[6].AddAttribute("custom_attrib_1","null");
				customEvent[6].AddAttribute("custom_attrib_2","null");
				customEvent[6].AddAttribute("custom_attrib_3","null");
				customEvent[6].AddAttribute("custom_attrib_4","null");


				// An app-start event raised before Amazon initialization completes fails the
				// second check and is not sent by this code.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[6]);
				}
				break;


			// Slot 7. This event carries no data of its own, so upstream it is told apart from the
			// other tutorial steps only by the name from eventName.ToString().
			case AnalyticsManager.AnalyticsEventName.ftue_l1_whitesaucepasta_done:
				customEvent [7] = null;
				customEvent [7] = new CustomEvent (eventName.ToString ());

				customEvent [7].AddAttribute ("udid", Global.guID);
				customEvent [7].AddAttribute ("fbid", "null");

				customEvent [7].AddMetric ("content_city_number", Global.cityID);
				customEvent [7].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [7].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [7].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [7].AddMetric ("mission_count", Global.missionCompletedCount);
				// The two wallet keys read GameManager.TC and GameManager.TG at call time. A
				// balance change made after this call is not reflected in the event.
				customEvent [7].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [7].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [7].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [7].AddMetric ("session_count", Global.SessionCount);
				customEvent [7].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [7].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [7].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [7].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [7].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [7].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[7].AddMetric("custom_metric_1",0.0);
				customEvent[7].AddMetric("custom_metric_2",0.0);
				customEvent[7].AddMetric("custom_metric_3",0.0);
				customEvent[7].AddMetric("custom_metric_4",0.0);

				customEvent[7].AddAttribute("custom_attrib_1","null");
				customEvent[7].AddAttribute("custom_attrib_2","null");
				customEvent[7].AddAttribute("custom_attrib_3","null");
				customEvent[7].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[7]);
				}
				break;

			// Slot 8. Each tutorial step has its own slot, so steps logged back to back each get a
			// separate CustomEvent object.
			case AnalyticsManager.AnalyticsEventName.ftue_l2_taponpizzabase_done:
				customEvent [8] = null;
				customEvent [8] = new CustomEvent (eventName.ToString ());

				customEvent [8].AddAttribute ("udid", Global.guID);
				customEvent [8].AddAttribute ("fbid", "null");

				customEvent [8].AddMetric ("content_city_number", Global.cityID);
				customEvent [8].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [8].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [8].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [8].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [8].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [8].AddMetric ("wallet_balance_pc", GameManager.TG);
				// Every event recomputes the core block. Two tutorial events sent a few seconds
				// apart can therefore differ in current_session_seconds and lifetime_seconds even
				// when nothing else changed.
				customEvent [8].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [8].AddMetric ("session_count", Global.SessionCount);
				customEvent [8].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [8].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [8].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [8].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [8].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [8].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[8].AddMetric("custom_metric_1",0.0);
				customEvent[8].AddMetric("custom_metric_2",0.0);
				customEvent[8].AddMetric("custom_metric_3",0.0);
				customEvent[8].AddMetric("custom_metric_4",0.0);

				customEvent[8].AddAttribute("custom_attrib_1","null");
				customEvent[8].AddAttribute("custom_attrib_2","null");
				customEvent[8].AddAttribute("custom_attrib_3","null");
				customEvent[8].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[8]);
				}
				break;

			// Slot 9, with no data of its own. All fourteen core metrics are added before
			// device_make, in the same order as every other case.
			case AnalyticsManager.AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
				customEvent [9] = null;
				customEvent [9] = new CustomEvent (eventName.ToString ());

				customEvent [9].AddAttribute ("udid", Global.guID);
				customEvent [9].AddAttribute ("fbid", "null");

				customEvent [9].AddMetric ("content_city_number", Global.cityID);
				customEvent [9].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [9].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [9].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [9].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [9].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [9].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [9].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [9].AddMetric ("session_count", Global.SessionCount);
				customEvent [9].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [9].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				// total_friend_count is Global.FBFriendsCount as stored. This method does not
				// check any login state, and the fbid attribute stays the text null regardless.
				customEvent [9].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [9].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [9].AddMetric ("monetized_pc", Global.monetizedPCCollection);
				customEvent [9].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				
				customEvent[9].AddMetric("custom_metric_1",0.0);
				customEvent[9].AddMetric("custom_metric_2",0.0);
				customEvent[9].AddMetric("custom_metric_3",0.0);
				customEvent[9].AddMetric("custom_metric_4",0.0);

				customEvent[9].AddAttribute("custom_attrib_1","null");
				customEvent[9].AddAttribute("custom_attrib_2","null");
				customEvent[9].AddAttribute("custom_attrib_3","null");
				customEvent[9].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[9]);
				}
				break;

			// ftue_slot_firstrundone uses slot 10. Slot indexes rise with case order from 0 up to
			// here, and they keep rising through the rest of the switch.
			case AnalyticsManager.AnalyticsEventName.ftue_slot_firstrundone:
				customEvent [10] = null;
				customEvent [10] = new CustomEvent (eventName.ToString ());

				customEvent [10].AddAttribute ("udid", Global.guID);
				customEvent [10].AddAttribute ("fbid", "null");

				customEvent [10].AddMetric ("content_city_number", Global.cityID);
				customEvent [10].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [10].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [10].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [10].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [10].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [10].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [10].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [10].AddMetric ("session_count", Global.SessionCount);
				customEvent [10].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [10].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [10].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [10].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [10].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [10].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[10].AddMetric("custom_metric_1",0.0);
				customEvent[10].AddMetric("custom_metric_2",0.0);
				customEvent[10].AddMetric("custom_metric_3",0.0);
				customEvent[10].AddMetric("custom_metric_4",0.0);

				customEvent[10].AddAttribute("custom_attrib_1","null");
				customEvent[10].AddAttribute("custom_attrib_2","null");
				customEvent[10].AddAttribute("custom_attrib_3","null");
				customEvent[10].AddAttribute("custom_attrib_4","null");


				// If enableAmazonAnalytics is true but AWSAnalytics.isAmazonInitialized is false,
				// the event is built and then left unsent without any log.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[10]);
				}
				break;

			// app_launch is the only case that calls another method of this class before building.
			case AnalyticsManager.AnalyticsEventName.app_launch:
				// CalculateTrackerID runs before anything is read, so whatever it updates is
				// already in place when the core keys and the udidForAmazonaPart fields below are
				// read. Moving it after the build would send the values from before the call.
				CalculateTrackerID ();

				customEvent [11] = null;
				customEvent [11] = new CustomEvent (eventName.ToString ());

				customEvent [11].AddAttribute ("udid", Global.guID);
				customEvent [11].AddAttribute ("fbid", "null");

				customEvent [11].AddMetric ("content_city_number", Global.cityID);
				customEvent [11].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [11].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [11].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [11].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [11].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [11].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [11].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [11].AddMetric ("session_count", Global.SessionCount);
				customEvent [11].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [11].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [11].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [11].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [11].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [11].AddAttribute ("device_make", FacebookAnalytics.playerStatus);

				// The four custom metrics carry Global.udidForAmazonaPart1 to Part4 instead of
				// 0.0. AddMetric takes a number, so each part goes out as a numeric metric.
				customEvent[11].AddMetric("custom_metric_1",Global.udidForAmazonaPart1);
				customEvent[11].AddMetric("custom_metric_2",Global.udidForAmazonaPart2);
				customEvent[11].AddMetric("custom_metric_3",Global.udidForAmazonaPart3);
				customEvent[11].AddMetric("custom_metric_4",Global.udidForAmazonaPart4);

				// custom_attrib_1 and custom_attrib_2 read Param2.launchSource and
				// Param3.NotificationType. custom_attrib_3 is Unity's Application.installerName,
				// and custom_attrib_4 is the ToString text of AESEncryption.isModPlayer.
				customEvent[11].AddAttribute("custom_attrib_1",Param2.launchSource);
				customEvent[11].AddAttribute("custom_attrib_2",Param3.NotificationType);
				customEvent[11].AddAttribute("custom_attrib_3",Application.installerName);
				customEvent[11].AddAttribute("custom_attrib_4",AESEncryption.isModPlayer.ToString());
				// A launch event raised before Amazon initialization finishes fails this check and
				// is dropped, not queued, by this code.
				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[11]);
				}
				break;
			
			
			case AnalyticsManager.AnalyticsEventName.level_attempt:
				// Logs Global.levelNumber first. This case uses levelNumber for
				// content_level_number rather than levelNoForAnalytics.
				Debug.Log("Global.levelNumber:\t"+Global.levelNumber);
				customEvent [12] = null;
				customEvent [12] = new CustomEvent (eventName.ToString ());


				customEvent [12].AddAttribute ("udid", Global.guID);
				customEvent [12].AddAttribute ("fbid", "null");

				// level_attempt adds 1 to Global.cityID for both content_city_number and
				// custom_metric_1, so cityID 0 reports 1. It also repeats Global.levelNumber as
				// custom_metric_2.
				customEvent [12].AddMetric ("content_city_number", Global.cityID+1);
				customEvent [12].AddMetric ("content_level_number", Global.levelNumber);
				customEvent [12].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [12].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [12].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [12].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [12].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [12].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [12].AddMetric ("session_count", Global.SessionCount);
				customEvent [12].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [12].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [12].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [12].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [12].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [12].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[12].AddMetric("custom_metric_1",Global.cityID+1);
				customEvent[12].AddMetric("custom_metric_2",Global.levelNumber);
				// custom_metric_3 and custom_metric_4 read Param6.earnedGCDouble and
				// Param9.earnedStars, and custom_attrib_1 reads Param4.attemptResult. The caller
				// must set these static members for the current attempt before calling; otherwise
				// the previous attempt's values go out with the new event.
				customEvent[12].AddMetric("custom_metric_3",Param6.earnedGCDouble);
				customEvent[12].AddMetric("custom_metric_4",Param9.earnedStars);

				customEvent[12].AddAttribute("custom_attrib_1",Param4.attemptResult);
				customEvent[12].AddAttribute("custom_attrib_2","null");
				customEvent[12].AddAttribute("custom_attrib_3","null");
				customEvent[12].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[12]);
				}
				break;
			
			// fb_login, gplay_login and gamecenter_login use slots 13, 14 and 15 and send
			// identical custom attributes, so only the event name tells the three sign-in routes
			// apart.
			case AnalyticsManager.AnalyticsEventName.fb_login:
				customEvent [13] = null;
				customEvent [13] = new CustomEvent (eventName.ToString ());


				customEvent [13].AddAttribute ("udid", Global.guID);
				customEvent [13].AddAttribute ("fbid", "null");

				customEvent [13].AddMetric ("content_city_number", Global.cityID);
				customEvent [13].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [13].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [13].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [13].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [13].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [13].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [13].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [13].AddMetric ("session_count", Global.SessionCount);
				customEvent [13].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [13].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [13].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [13].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [13].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [13].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[13].AddMetric("custom_metric_1",0.0);
				customEvent[13].AddMetric("custom_metric_2",0.0);
				customEvent[13].AddMetric("custom_metric_3",0.0);
				customEvent[13].AddMetric("custom_metric_4",0.0);

				// Param4.gender, Param2.screenSource and Param5.minAge are passed as text. They
				// are shared static fields, so whatever the last writer stored is what gets sent.
				customEvent[13].AddAttribute("custom_attrib_1",Param4.gender);
				customEvent[13].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[13].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[13].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[13]);
				}
				break;
			
			// gplay_login, slot 14, mirrors fb_login field for field.
			case AnalyticsManager.AnalyticsEventName.gplay_login:
				customEvent [14] = null;
				customEvent [14] = new CustomEvent (eventName.ToString ());


				customEvent [14].AddAttribute ("udid", Global.guID);
				customEvent [14].AddAttribute ("fbid", "null");

				customEvent [14].AddMetric ("content_city_number", Global.cityID);
				customEvent [14].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [14].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [14].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [14].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [14].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [14].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [14].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [14].AddMetric ("session_count", Global.SessionCount);
				customEvent [14].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [14].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [14].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [14].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [14].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [14].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[14].AddMetric("custom_metric_1",0.0);
				customEvent[14].AddMetric("custom_metric_2",0.0);
				customEvent[14].AddMetric("custom_metric_3",0.0);
				customEvent[14].AddMetric("custom_metric_4",0.0);

				customEvent[14].AddAttribute("custom_attrib_1",Param4.gender);
				// store_screen_shown also reads Param2.screenSource. A value set for one of these
				// events is still there for the other unless the caller overwrites it.
				customEvent[14].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[14].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[14].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[14]);
				}
				break;
			
			// gamecenter_login, slot 15, again mirrors fb_login.
			case AnalyticsManager.AnalyticsEventName.gamecenter_login:
				customEvent [15] = null;
				customEvent [15] = new CustomEvent (eventName.ToString ());


				customEvent [15].AddAttribute ("udid", Global.guID);
				customEvent [15].AddAttribute ("fbid", "null");

				customEvent [15].AddMetric ("content_city_number", Global.cityID);
				customEvent [15].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [15].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [15].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [15].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [15].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [15].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [15].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [15].AddMetric ("session_count", Global.SessionCount);
				customEvent [15].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [15].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [15].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [15].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [15].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [15].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[15].AddMetric("custom_metric_1",0.0);
				customEvent[15].AddMetric("custom_metric_2",0.0);
				customEvent[15].AddMetric("custom_metric_3",0.0);
				customEvent[15].AddMetric("custom_metric_4",0.0);

				customEvent[15].AddAttribute("custom_attrib_1",Param4.gender);
				customEvent[15].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[15].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[15].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[15]);
				}
				break;
			// fb_invitee_join, slot 16, follows the common pattern except for custom_metric_2.
			case AnalyticsManager.AnalyticsEventName.fb_invitee_join:
				customEvent [16] = null;
				customEvent [16] = new CustomEvent (eventName.ToString ());


				customEvent [16].AddAttribute ("udid", Global.guID);
				customEvent [16].AddAttribute ("fbid", "null");

				customEvent [16].AddMetric ("content_city_number", Global.cityID);
				customEvent [16].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [16].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [16].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [16].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [16].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [16].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [16].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [16].AddMetric ("session_count", Global.SessionCount);
				customEvent [16].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [16].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [16].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [16].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [16].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [16].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[16].AddMetric("custom_metric_1",0.0);
				// custom_metric_2 repeats Global.FBFriendsCount, which is already sent as
				// total_friend_count, so both keys hold the same number in this event.
				customEvent[16].AddMetric("custom_metric_2",Global.FBFriendsCount);
				customEvent[16].AddMetric("custom_metric_3",0.0);
				customEvent[16].AddMetric("custom_metric_4",0.0);

				customEvent[16].AddAttribute("custom_attrib_1","null");
				customEvent[16].AddAttribute("custom_attrib_2","null");
				customEvent[16].AddAttribute("custom_attrib_3","null");
				customEvent[16].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[16]);
				}
				break;
			// fb_invite_send, slot 17, reports invite counts in its first two custom metrics.
			case AnalyticsManager.AnalyticsEventName.fb_invite_send:
				customEvent [17] = null;
				customEvent [17] = new CustomEvent (eventName.ToString ());


				customEvent [17].AddAttribute ("udid", Global.guID);
				customEvent [17].AddAttribute ("fbid", "null");

				customEvent [17].AddMetric ("content_city_number", Global.cityID);
				customEvent [17].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [17].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [17].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [17].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [17].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [17].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [17].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [17].AddMetric ("session_count", Global.SessionCount);
				customEvent [17].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [17].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [17].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [17].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [17].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [17].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				// Global.noOfFriendsInvited and Global.noOfInvitesUsed are read at call time. If
				// the invite being reported should be counted, they must already include it when
				// this method is called.
				customEvent[17].AddMetric("custom_metric_1",Global.noOfFriendsInvited);
				customEvent[17].AddMetric("custom_metric_2",Global.noOfInvitesUsed);
				customEvent[17].AddMetric("custom_metric_3",0.0);
				customEvent[17].AddMetric("custom_metric_4",0.0);

				customEvent[17].AddAttribute("custom_attrib_1","null");
				customEvent[17].AddAttribute("custom_attrib_2","null");
				customEvent[17].AddAttribute("custom_attrib_3","null");
				customEvent[17].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[17]);
				}
				break;
			
			// Seg_city_completed_1 to _7 use slots 18 to 24 in order, so suffix n maps to slot 17
			// plus n; for example, _3 lands in slot 20. Suffixes 8 to 12 come later, at slots 74
			// to 78.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_1:
				customEvent [18] = null;
				customEvent [18] = new CustomEvent (eventName.ToString ());


				customEvent [18].AddAttribute ("udid", Global.guID);
				customEvent [18].AddAttribute ("fbid", "null");

				// These segment events report the core keys only. content_city_number is
				// Global.cityID as stored, not the number in the event name.
				customEvent [18].AddMetric ("content_city_number", Global.cityID);
				customEvent [18].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [18].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [18].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [18].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [18].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [18].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [18].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [18].AddMetric ("session_count", Global.SessionCount);
				customEvent [18].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [18].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [18].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [18].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [18].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [18].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[18].AddMetric("custom_metric_1",0.0);
				customEvent[18].AddMetric("custom_metric_2",0.0);
				customEvent[18].AddMetric("custom_metric_3",0.0);
				customEvent[18].AddMetric("custom_metric_4",0.0);

				customEvent[18].AddAttribute("custom_attrib_1","null");
				customEvent[18].AddAttribute("custom_attrib_2","null");
				customEvent[18].AddAttribute("custom_attrib_3","null");
				customEvent[18].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[18]);
				}
				break;
			
			// Seg_city_completed_2, slot 19. Nothing in this method stops the same segment event
			// from being sent more than once; each call builds and sends again.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_2:
				customEvent [19] = null;
				customEvent [19] = new CustomEvent (eventName.ToString ());


				customEvent [19].AddAttribute ("udid", Global.guID);
				customEvent [19].AddAttribute ("fbid", "null");

				customEvent [19].AddMetric ("content_city_number", Global.cityID);
				customEvent [19].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [19].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [19].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [19].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [19].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [19].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [19].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [19].AddMetric ("session_count", Global.SessionCount);
				customEvent [19].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [19].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [19].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [19].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [19].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [19].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[19].AddMetric("custom_metric_1",0.0);
				customEvent[19].AddMetric("custom_metric_2",0.0);
				customEvent[19].AddMetric("custom_metric_3",0.0);
				customEvent[19].AddMetric("custom_metric_4",0.0);

				customEvent[19].AddAttribute("custom_attrib_1","null");
				customEvent[19].AddAttribute("custom_attrib_2","null");
				customEvent[19].AddAttribute("custom_attrib_3","null");
				customEvent[19].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[19]);
				}
				break;
			
			// Seg_city_completed_3, slot 20. Because each city event has its own slot, a call for
			// one city never disturbs the object held for another.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_3:
				customEvent [20] = null;
				customEvent [20] = new CustomEvent (eventName.ToString ());


				customEvent [20].AddAttribute ("udid", Global.guID);
				customEvent [20].AddAttribute ("fbid", "null");

				customEvent [20].AddMetric ("content_city_number", Global.cityID);
				customEvent [20].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [20].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [20].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [20].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [20].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [20].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [20].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [20].AddMetric ("session_count", Global.SessionCount);
				customEvent [20].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [20].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [20].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [20].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [20].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [20].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[20].AddMetric("custom_metric_1",0.0);
				customEvent[20].AddMetric("custom_metric_2",0.0);
				customEvent[20].AddMetric("custom_metric_3",0.0);
				customEvent[20].AddMetric("custom_metric_4",0.0);

				customEvent[20].AddAttribute("custom_attrib_1","null");
				customEvent[20].AddAttribute("custom_attrib_2","null");
				customEvent[20].AddAttribute("custom_attrib_3","null");
				customEvent[20].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[20]);
				}
				break;
			
			// Seg_city_completed_4, slot 21.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_4:
				customEvent [21] = null;
				customEvent [21] = new CustomEvent (eventName.ToString ());


				customEvent [21].AddAttribute ("udid", Global.guID);
				customEvent [21].AddAttribute ("fbid", "null");

				customEvent [21].AddMetric ("content_city_number", Global.cityID);
				customEvent [21].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [21].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [21].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [21].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [21].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [21].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [21].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [21].AddMetric ("session_count", Global.SessionCount);
				// Example: a stored lifetime of 7200.4 plus 0.9 seconds since startup gives
				// 7201.3, sent as 7201.
				customEvent [21].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [21].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [21].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [21].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [21].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [21].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[21].AddMetric("custom_metric_1",0.0);
				customEvent[21].AddMetric("custom_metric_2",0.0);
				customEvent[21].AddMetric("custom_metric_3",0.0);
				customEvent[21].AddMetric("custom_metric_4",0.0);

				customEvent[21].AddAttribute("custom_attrib_1","null");
				customEvent[21].AddAttribute("custom_attrib_2","null");
				customEvent[21].AddAttribute("custom_attrib_3","null");
				customEvent[21].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[21]);
				}
				break;
			
			// Seg_city_completed_5, slot 22. The custom keys carry no completed-city number; the
			// completed city is known only from the suffix in the name.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_5:
				customEvent [22] = null;
				customEvent [22] = new CustomEvent (eventName.ToString ());


				customEvent [22].AddAttribute ("udid", Global.guID);
				customEvent [22].AddAttribute ("fbid", "null");

				customEvent [22].AddMetric ("content_city_number", Global.cityID);
				customEvent [22].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [22].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [22].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [22].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [22].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [22].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [22].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [22].AddMetric ("session_count", Global.SessionCount);
				customEvent [22].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [22].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [22].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [22].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [22].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [22].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[22].AddMetric("custom_metric_1",0.0);
				customEvent[22].AddMetric("custom_metric_2",0.0);
				customEvent[22].AddMetric("custom_metric_3",0.0);
				customEvent[22].AddMetric("custom_metric_4",0.0);

				customEvent[22].AddAttribute("custom_attrib_1","null");
				customEvent[22].AddAttribute("custom_attrib_2","null");
				customEvent[22].AddAttribute("custom_attrib_3","null");
				customEvent[22].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[22]);
				}
				break;
			
			// Seg_city_completed_6, slot 23.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_6:
				customEvent [23] = null;
				customEvent [23] = new CustomEvent (eventName.ToString ());


				customEvent [23].AddAttribute ("udid", Global.guID);
				customEvent [23].AddAttribute ("fbid", "null");

				customEvent [23].AddMetric ("content_city_number", Global.cityID);
				customEvent [23].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [23].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [23].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [23].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [23].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [23].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [23].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [23].AddMetric ("session_count", Global.SessionCount);
				customEvent [23].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [23].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [23].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [23].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [23].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [23].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[23].AddMetric("custom_metric_1",0.0);
				customEvent[23].AddMetric("custom_metric_2",0.0);
				customEvent[23].AddMetric("custom_metric_3",0.0);
				customEvent[23].AddMetric("custom_metric_4",0.0);

				customEvent[23].AddAttribute("custom_attrib_1","null");
				customEvent[23].AddAttribute("custom_attrib_2","null");
				customEvent[23].AddAttribute("custom_attrib_3","null");
				customEvent[23].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[23]);
				}
				break;
			
			// Seg_city_completed_7, slot 24, the last of the first city group; the next slots go
			// to the device type events.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_7:
				customEvent [24] = null;
				customEvent [24] = new CustomEvent (eventName.ToString ());


				customEvent [24].AddAttribute ("udid", Global.guID);
				customEvent [24].AddAttribute ("fbid", "null");

				customEvent [24].AddMetric ("content_city_number", Global.cityID);
				customEvent [24].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [24].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [24].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [24].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [24].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [24].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [24].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [24].AddMetric ("session_count", Global.SessionCount);
				customEvent [24].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [24].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [24].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [24].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [24].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [24].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[24].AddMetric("custom_metric_1",0.0);
				customEvent[24].AddMetric("custom_metric_2",0.0);
				customEvent[24].AddMetric("custom_metric_3",0.0);
				customEvent[24].AddMetric("custom_metric_4",0.0);

				customEvent[24].AddAttribute("custom_attrib_1","null");
				customEvent[24].AddAttribute("custom_attrib_2","null");
				customEvent[24].AddAttribute("custom_attrib_3","null");
				customEvent[24].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[24]);
				}
				break;
			
			// Seg_deviceType_phone, _tablet and _unknown use slots 25, 26 and 27. The caller
			// decides which one to send; this method only records the name it is given.
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_phone:
				customEvent [25] = null;
				customEvent [25] = new CustomEvent (eventName.ToString ());


				customEvent [25].AddAttribute ("udid", Global.guID);
				customEvent [25].AddAttribute ("fbid", "null");

				customEvent [25].AddMetric ("content_city_number", Global.cityID);
				customEvent [25].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [25].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [25].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [25].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [25].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [25].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [25].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [25].AddMetric ("session_count", Global.SessionCount);
				customEvent [25].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [25].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [25].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [25].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [25].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				// In the device type events too, the device_make attribute carries
				// FacebookAnalytics.playerStatus; the device type itself travels only in the event
				// name.
				customEvent [25].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[25].AddMetric("custom_metric_1",0.0);
				customEvent[25].AddMetric("custom_metric_2",0.0);
				customEvent[25].AddMetric("custom_metric_3",0.0);
				customEvent[25].AddMetric("custom_metric_4",0.0);

				customEvent[25].AddAttribute("custom_attrib_1","null");
				customEvent[25].AddAttribute("custom_attrib_2","null");
				customEvent[25].AddAttribute("custom_attrib_3","null");
				customEvent[25].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[25]);
				}
				break;
			
			// Seg_deviceType_tablet, slot 26.
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_tablet:
				customEvent [26] = null;
				customEvent [26] = new CustomEvent (eventName.ToString ());


				customEvent [26].AddAttribute ("udid", Global.guID);
				customEvent [26].AddAttribute ("fbid", "null");

				customEvent [26].AddMetric ("content_city_number", Global.cityID);
				customEvent [26].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [26].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [26].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [26].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [26].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [26].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [26].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [26].AddMetric ("session_count", Global.SessionCount);
				customEvent [26].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [26].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [26].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [26].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [26].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [26].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[26].AddMetric("custom_metric_1",0.0);
				customEvent[26].AddMetric("custom_metric_2",0.0);
				customEvent[26].AddMetric("custom_metric_3",0.0);
				customEvent[26].AddMetric("custom_metric_4",0.0);

				customEvent[26].AddAttribute("custom_attrib_1","null");
				customEvent[26].AddAttribute("custom_attrib_2","null");
				customEvent[26].AddAttribute("custom_attrib_3","null");
				customEvent[26].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[26]);
				}
				break;
			
			// Seg_deviceType_unknown, slot 27.
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_unknown:
				customEvent [27] = null;
				customEvent [27] = new CustomEvent (eventName.ToString ());


				customEvent [27].AddAttribute ("udid", Global.guID);
				customEvent [27].AddAttribute ("fbid", "null");

				customEvent [27].AddMetric ("content_city_number", Global.cityID);
				customEvent [27].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [27].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [27].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [27].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [27].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [27].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [27].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [27].AddMetric ("session_count", Global.SessionCount);
				customEvent [27].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [27].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [27].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [27].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [27].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [27].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[27].AddMetric("custom_metric_1",0.0);
				customEvent[27].AddMetric("custom_metric_2",0.0);
				customEvent[27].AddMetric("custom_metric_3",0.0);
				customEvent[27].AddMetric("custom_metric_4",0.0);

				customEvent[27].AddAttribute("custom_attrib_1","null");
				customEvent[27].AddAttribute("custom_attrib_2","null");
				customEvent[27].AddAttribute("custom_attrib_3","null");
				customEvent[27].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[27]);
				}
				break;
			
			// Seg_facebook_invited and Seg_facebook_loggedIn use slots 28 and 29, and their
			// meaning is carried only by the name.
			case AnalyticsManager.AnalyticsEventName.Seg_facebook_invited:
				customEvent [28] = null;
				customEvent [28] = new CustomEvent (eventName.ToString ());


				customEvent [28].AddAttribute ("udid", Global.guID);
				customEvent [28].AddAttribute ("fbid", "null");

				customEvent [28].AddMetric ("content_city_number", Global.cityID);
				customEvent [28].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [28].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [28].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [28].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [28].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [28].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [28].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [28].AddMetric ("session_count", Global.SessionCount);
				customEvent [28].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [28].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [28].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [28].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [28].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [28].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[28].AddMetric("custom_metric_1",0.0);
				customEvent[28].AddMetric("custom_metric_2",0.0);
				customEvent[28].AddMetric("custom_metric_3",0.0);
				customEvent[28].AddMetric("custom_metric_4",0.0);

				customEvent[28].AddAttribute("custom_attrib_1","null");
				customEvent[28].AddAttribute("custom_attrib_2","null");
				customEvent[28].AddAttribute("custom_attrib_3","null");
				customEvent[28].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[28]);
				}
				break;
			
			// Seg_facebook_loggedIn, slot 29. fbid is still the text null here, as in every event.
			case AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn:
				customEvent [29] = null;
				customEvent [29] = new CustomEvent (eventName.ToString ());


				customEvent [29].AddAttribute ("udid", Global.guID);
				customEvent [29].AddAttribute ("fbid", "null");

				customEvent [29].AddMetric ("content_city_number", Global.cityID);
				customEvent [29].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [29].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [29].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [29].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [29].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [29].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [29].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [29].AddMetric ("session_count", Global.SessionCount);
				customEvent [29].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [29].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [29].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [29].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [29].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [29].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[29].AddMetric("custom_metric_1",0.0);
				customEvent[29].AddMetric("custom_metric_2",0.0);
				customEvent[29].AddMetric("custom_metric_3",0.0);
				customEvent[29].AddMetric("custom_metric_4",0.0);

				customEvent[29].AddAttribute("custom_attrib_1","null");
				customEvent[29].AddAttribute("custom_attrib_2","null");
				customEvent[29].AddAttribute("custom_attrib_3","null");
				customEvent[29].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[29]);
				}
				break;
			
			// Seg_intentShare_initiated, slot 30.
			case AnalyticsManager.AnalyticsEventName.Seg_intentShare_initiated:
				customEvent [30] = null;
				customEvent [30] = new CustomEvent (eventName.ToString ());


				customEvent [30].AddAttribute ("udid", Global.guID);
				customEvent [30].AddAttribute ("fbid", "null");

				customEvent [30].AddMetric ("content_city_number", Global.cityID);
				customEvent [30].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [30].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [30].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [30].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [30].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [30].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [30].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [30].AddMetric ("session_count", Global.SessionCount);
				customEvent [30].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [30].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [30].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [30].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [30].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [30].AddAttribute ("device_make", FacebookAnalytics.playerStatus);
				

				customEvent[30].AddMetric("custom_metric_1",0.0);
				customEvent[30].AddMetric("custom_metric_2",0.0);
				customEvent[30].AddMetric("custom_metric_3",0.0);
				customEvent[30].AddMetric("custom_metric_4",0.0);

				customEvent[30].AddAttribute("custom_attrib_1","null");
				customEvent[30].AddAttribute("custom_attrib_2","null");
				customEvent[30].AddAttribute("custom_attrib_3","null");
				customEvent[30].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[30]);
				}
				break;
			
			// Seg_playerType_bigSpender, _repeatSpender and _spender use slots 31, 32 and 33. The
			// caller decides which applies, and the monetized_gc and monetized_pc core keys carry
			// the values stored in Global.
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender:
				customEvent [31] = null;
				customEvent [31] = new CustomEvent (eventName.ToString ());


				customEvent [31].AddAttribute ("udid", Global.guID);
				customEvent [31].AddAttribute ("fbid", "null");

				customEvent [31].AddMetric ("content_city_number", Global.cityID);
				customEvent [31].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [31].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [31].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [31].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [31].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [31].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [31].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [31].AddMetric ("session_count", Global.SessionCount);
				customEvent [31].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [31].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [31].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [31].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [31].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [31].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[31].AddMetric("custom_metric_1",0.0);
				customEvent[31].AddMetric("custom_metric_2",0.0);
				customEvent[31].AddMetric("custom_metric_3",0.0);
				customEvent[31].AddMetric("custom_metric_4",0.0);

				customEvent[31].AddAttribute("custom_attrib_1","null");
				customEvent[31].AddAttribute("custom_attrib_2","null");
				customEvent[31].AddAttribute("custom_attrib_3","null");
				customEvent[31].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[31]);
				}
				break;
			
			// Seg_playerType_repeatSpender, slot 32.
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender:
				customEvent [32] = null;
				customEvent [32] = new CustomEvent (eventName.ToString ());


				customEvent [32].AddAttribute ("udid", Global.guID);
				customEvent [32].AddAttribute ("fbid", "null");

				customEvent [32].AddMetric ("content_city_number", Global.cityID);
				customEvent [32].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [32].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [32].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [32].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [32].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [32].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [32].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [32].AddMetric ("session_count", Global.SessionCount);
				customEvent [32].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [32].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [32].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [32].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [32].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [32].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[32].AddMetric("custom_metric_1",0.0);
				customEvent[32].AddMetric("custom_metric_2",0.0);
				customEvent[32].AddMetric("custom_metric_3",0.0);
				customEvent[32].AddMetric("custom_metric_4",0.0);

				customEvent[32].AddAttribute("custom_attrib_1","null");
				customEvent[32].AddAttribute("custom_attrib_2","null");
				customEvent[32].AddAttribute("custom_attrib_3","null");
				customEvent[32].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[32]);
				}
				break;
			
			// Seg_playerType_spender, slot 33.
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_spender:
				customEvent [33] = null;
				customEvent [33] = new CustomEvent (eventName.ToString ());


				customEvent [33].AddAttribute ("udid", Global.guID);
				customEvent [33].AddAttribute ("fbid", "null");

				customEvent [33].AddMetric ("content_city_number", Global.cityID);
				customEvent [33].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [33].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [33].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [33].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [33].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [33].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [33].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [33].AddMetric ("session_count", Global.SessionCount);
				customEvent [33].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [33].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [33].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [33].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [33].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [33].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[33].AddMetric("custom_metric_1",0.0);
				customEvent[33].AddMetric("custom_metric_2",0.0);
				customEvent[33].AddMetric("custom_metric_3",0.0);
				customEvent[33].AddMetric("custom_metric_4",0.0);

				customEvent[33].AddAttribute("custom_attrib_1","null");
				customEvent[33].AddAttribute("custom_attrib_2","null");
				customEvent[33].AddAttribute("custom_attrib_3","null");
				customEvent[33].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[33]);
				}
				break;
			
			// Seg_slot_machine_played, slot 34.
			case AnalyticsManager.AnalyticsEventName.Seg_slot_machine_played:
				customEvent [34] = null;
				customEvent [34] = new CustomEvent (eventName.ToString ());


				customEvent [34].AddAttribute ("udid", Global.guID);
				customEvent [34].AddAttribute ("fbid", "null");

				customEvent [34].AddMetric ("content_city_number", Global.cityID);
				customEvent [34].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [34].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [34].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [34].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [34].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [34].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [34].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [34].AddMetric ("session_count", Global.SessionCount);
				customEvent [34].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [34].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [34].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [34].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [34].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [34].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[34].AddMetric("custom_metric_1",0.0);
				customEvent[34].AddMetric("custom_metric_2",0.0);
				customEvent[34].AddMetric("custom_metric_3",0.0);
				customEvent[34].AddMetric("custom_metric_4",0.0);

				customEvent[34].AddAttribute("custom_attrib_1","null");
				customEvent[34].AddAttribute("custom_attrib_2","null");
				customEvent[34].AddAttribute("custom_attrib_3","null");
				customEvent[34].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[34]);
				}
				break;
			
			// Seg_slot_machine_unlocked and Seg_party_bus_unlocked share this body and slot 35.
			// The event name still comes from eventName.ToString(), so each is sent under its own
			// name; sharing the slot only means the later of two calls replaces the earlier
			// object.
			case AnalyticsManager.AnalyticsEventName.Seg_slot_machine_unlocked:
            case AnalyticsManager.AnalyticsEventName.Seg_party_bus_unlocked:
				customEvent [35] = null;
				customEvent [35] = new CustomEvent (eventName.ToString ());


				customEvent [35].AddAttribute ("udid", Global.guID);
				customEvent [35].AddAttribute ("fbid", "null");

				customEvent [35].AddMetric ("content_city_number", Global.cityID);
				customEvent [35].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [35].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [35].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [35].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [35].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [35].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [35].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [35].AddMetric ("session_count", Global.SessionCount);
				customEvent [35].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [35].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [35].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [35].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [35].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [35].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[35].AddMetric("custom_metric_1",0.0);
				customEvent[35].AddMetric("custom_metric_2",0.0);
				customEvent[35].AddMetric("custom_metric_3",0.0);
				customEvent[35].AddMetric("custom_metric_4",0.0);

				customEvent[35].AddAttribute("custom_attrib_1","null");
				customEvent[35].AddAttribute("custom_attrib_2","null");
				customEvent[35].AddAttribute("custom_attrib_3","null");
				customEvent[35].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[35]);
				}
				break;

			// Seg_challenge_eligible_city1 to city7 use slots 36 to 42 in order; city8 to city12
			// come later, at slots 79 to 83.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1:
				customEvent [36] = null;
				customEvent [36] = new CustomEvent (eventName.ToString ());


				customEvent [36].AddAttribute ("udid", Global.guID);
				customEvent [36].AddAttribute ("fbid", "null");

				customEvent [36].AddMetric ("content_city_number", Global.cityID);
				customEvent [36].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [36].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [36].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [36].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [36].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [36].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [36].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [36].AddMetric ("session_count", Global.SessionCount);
				customEvent [36].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [36].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [36].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [36].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [36].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [36].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[36].AddMetric("custom_metric_1",0.0);
				customEvent[36].AddMetric("custom_metric_2",0.0);
				customEvent[36].AddMetric("custom_metric_3",0.0);
				customEvent[36].AddMetric("custom_metric_4",0.0);

				customEvent[36].AddAttribute("custom_attrib_1","null");
				customEvent[36].AddAttribute("custom_attrib_2","null");
				customEvent[36].AddAttribute("custom_attrib_3","null");
				customEvent[36].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[36]);
				}
				break;

			// Seg_challenge_eligible_city2, slot 37. content_city_number is Global.cityID as
			// stored, not the city number in the event name.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2:
				customEvent [37] = null;
				customEvent [37] = new CustomEvent (eventName.ToString ());


				customEvent [37].AddAttribute ("udid", Global.guID);
				customEvent [37].AddAttribute ("fbid", "null");

				customEvent [37].AddMetric ("content_city_number", Global.cityID);
				customEvent [37].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [37].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [37].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [37].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [37].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [37].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [37].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [37].AddMetric ("session_count", Global.SessionCount);
				customEvent [37].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [37].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [37].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [37].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [37].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [37].AddAttribute ("device_make", FacebookAnalytics.playerStatus);

				customEvent[37].AddMetric("custom_metric_1",0.0);
				customEvent[37].AddMetric("custom_metric_2",0.0);
				customEvent[37].AddMetric("custom_metric_3",0.0);
				customEvent[37].AddMetric("custom_metric_4",0.0);

				customEvent[37].AddAttribute("custom_attrib_1","null");
				customEvent[37].AddAttribute("custom_attrib_2","null");
				customEvent[37].AddAttribute("custom_attrib_3","null");
				customEvent[37].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[37]);
				}
				break;

			// Seg_challenge_eligible_city3, slot 38.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3:
				customEvent [38] = null;
				customEvent [38] = new CustomEvent (eventName.ToString ());


				customEvent [38].AddAttribute ("udid", Global.guID);
				customEvent [38].AddAttribute ("fbid", "null");

				customEvent [38].AddMetric ("content_city_number", Global.cityID);
				customEvent [38].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [38].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [38].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [38].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [38].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [38].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [38].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [38].AddMetric ("session_count", Global.SessionCount);
				customEvent [38].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [38].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [38].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [38].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [38].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [38].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[38].AddMetric("custom_metric_1",0.0);
				customEvent[38].AddMetric("custom_metric_2",0.0);
				customEvent[38].AddMetric("custom_metric_3",0.0);
				customEvent[38].AddMetric("custom_metric_4",0.0);

				customEvent[38].AddAttribute("custom_attrib_1","null");
				customEvent[38].AddAttribute("custom_attrib_2","null");
				customEvent[38].AddAttribute("custom_attrib_3","null");
				customEvent[38].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[38]);
				}
				break;

			// Seg_challenge_eligible_city4, slot 39.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4:
				customEvent [39] = null;
				customEvent [39] = new CustomEvent (eventName.ToString ());


				customEvent [39].AddAttribute ("udid", Global.guID);
				customEvent [39].AddAttribute ("fbid", "null");

				customEvent [39].AddMetric ("content_city_number", Global.cityID);
				customEvent [39].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [39].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [39].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [39].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [39].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [39].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [39].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [39].AddMetric ("session_count", Global.SessionCount);
				customEvent [39].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [39].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [39].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [39].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [39].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [39].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[39].AddMetric("custom_metric_1",0.0);
				customEvent[39].AddMetric("custom_metric_2",0.0);
				customEvent[39].AddMetric("custom_metric_3",0.0);
				customEvent[39].AddMetric("custom_metric_4",0.0);

				customEvent[39].AddAttribute("custom_attrib_1","null");
				customEvent[39].AddAttribute("custom_attrib_2","null");
				customEvent[39].AddAttribute("custom_attrib_3","null");
				customEvent[39].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[39]);
				}
				break;

			// Seg_challenge_eligible_city5, slot 40.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5:
				customEvent [40] = null;
				customEvent [40] = new CustomEvent (eventName.ToString ());


				customEvent [40].AddAttribute ("udid", Global.guID);
				customEvent [40].AddAttribute ("fbid", "null");

				customEvent [40].AddMetric ("content_city_number", Global.cityID);
				customEvent [40].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [40].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [40].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [40].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [40].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [40].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [40].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [40].AddMetric ("session_count", Global.SessionCount);
				customEvent [40].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [40].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [40].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [40].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [40].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [40].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[40].AddMetric("custom_metric_1",0.0);
				customEvent[40].AddMetric("custom_metric_2",0.0);
				customEvent[40].AddMetric("custom_metric_3",0.0);
				customEvent[40].AddMetric("custom_metric_4",0.0);

				customEvent[40].AddAttribute("custom_attrib_1","null");
				customEvent[40].AddAttribute("custom_attrib_2","null");
				customEvent[40].AddAttribute("custom_attrib_3","null");
				customEvent[40].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[40]);
				}
				break;

			// Seg_challenge_eligible_city6, slot 41.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6:
				customEvent [41] = null;
				customEvent [41] = new CustomEvent (eventName.ToString ());


				customEvent [41].AddAttribute ("udid", Global.guID);
				customEvent [41].AddAttribute ("fbid", "null");

				customEvent [41].AddMetric ("content_city_number", Global.cityID);
				customEvent [41].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [41].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [41].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [41].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [41].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [41].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [41].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [41].AddMetric ("session_count", Global.SessionCount);
				customEvent [41].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [41].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [41].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [41].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [41].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [41].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[41].AddMetric("custom_metric_1",0.0);
				customEvent[41].AddMetric("custom_metric_2",0.0);
				customEvent[41].AddMetric("custom_metric_3",0.0);
				customEvent[41].AddMetric("custom_metric_4",0.0);

				customEvent[41].AddAttribute("custom_attrib_1","null");
				customEvent[41].AddAttribute("custom_attrib_2","null");
				customEvent[41].AddAttribute("custom_attrib_3","null");
				customEvent[41].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[41]);
				}
				break;

			// Seg_challenge_eligible_city7, slot 42, the last slot before the store events.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7:
				customEvent [42] = null;
				customEvent [42] = new CustomEvent (eventName.ToString ());


				customEvent [42].AddAttribute ("udid", Global.guID);
				customEvent [42].AddAttribute ("fbid", "null");

				customEvent [42].AddMetric ("content_city_number", Global.cityID);
				customEvent [42].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [42].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [42].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [42].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [42].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [42].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [42].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [42].AddMetric ("session_count", Global.SessionCount);
				customEvent [42].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [42].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [42].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [42].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [42].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [42].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[42].AddMetric("custom_metric_1",0.0);
				customEvent[42].AddMetric("custom_metric_2",0.0);
				customEvent[42].AddMetric("custom_metric_3",0.0);
				customEvent[42].AddMetric("custom_metric_4",0.0);

				customEvent[42].AddAttribute("custom_attrib_1","null");
				customEvent[42].AddAttribute("custom_attrib_2","null");
				customEvent[42].AddAttribute("custom_attrib_3","null");
				customEvent[42].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[42]);
				}
				break;
			
			// store_screen_shown, slot 43, sends three caller-set strings as its first custom
			// attributes.
			case AnalyticsManager.AnalyticsEventName.store_screen_shown:
				customEvent [43] = null;
				customEvent [43] = new CustomEvent (eventName.ToString ());


				customEvent [43].AddAttribute ("udid", Global.guID);
				customEvent [43].AddAttribute ("fbid", "null");

				customEvent [43].AddMetric ("content_city_number", Global.cityID);
				customEvent [43].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [43].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [43].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [43].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [43].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [43].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [43].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [43].AddMetric ("session_count", Global.SessionCount);
				customEvent [43].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [43].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [43].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [43].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [43].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [43].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[43].AddMetric("custom_metric_1",0.0);
				customEvent[43].AddMetric("custom_metric_2",0.0);
				customEvent[43].AddMetric("custom_metric_3",0.0);
				customEvent[43].AddMetric("custom_metric_4",0.0);

				// Param2.screenSource, Param3.cTASource and Param4.tabShown are read as stored,
				// and all custom metrics are 0.0.
				customEvent[43].AddAttribute("custom_attrib_1",Param2.screenSource);
				customEvent[43].AddAttribute("custom_attrib_2",Param3.cTASource);
				customEvent[43].AddAttribute("custom_attrib_3",Param4.tabShown);
				customEvent[43].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[43]);
				}
				break;
			
			// store_iap_cta_tapped, slot 44, is the only case that parses text.
			case AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped:
				customEvent [44] = null;
				customEvent [44] = new CustomEvent (eventName.ToString ());


				customEvent [44].AddAttribute ("udid", Global.guID);
				customEvent [44].AddAttribute ("fbid", "null");

				customEvent [44].AddMetric ("content_city_number", Global.cityID);
				customEvent [44].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [44].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [44].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [44].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [44].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [44].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [44].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [44].AddMetric ("session_count", Global.SessionCount);
				customEvent [44].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [44].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [44].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [44].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [44].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [44].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// Double.Parse turns the SKU value strings into numbers, so text such as 500
				// becomes 500.0. It uses the current culture and throws on null or non-numeric
				// text. A throw here is caught and the whole event is dropped. A decimal written
				// with a point may fail or misread on a device whose culture uses a comma.
				customEvent[44].AddMetric("custom_metric_1",Double.Parse(Param3.sKUGCValue));
				customEvent[44].AddMetric("custom_metric_2",Double.Parse(Param3.sKUPCValue));
				customEvent[44].AddMetric("custom_metric_3",0.0);
				customEvent[44].AddMetric("custom_metric_4",0.0);

				// custom_attrib_1 carries Param2.iapSKU as text alongside the parsed values.
				customEvent[44].AddAttribute("custom_attrib_1",Param2.iapSKU);
				customEvent[44].AddAttribute("custom_attrib_2","null");
				customEvent[44].AddAttribute("custom_attrib_3","null");
				customEvent[44].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[44]);
				}
				break;

			// food_truck_festival_enabled, slot 45.
			case AnalyticsManager.AnalyticsEventName.food_truck_festival_enabled:
				customEvent [45] = null;
				customEvent [45] = new CustomEvent (eventName.ToString ());


				customEvent [45].AddAttribute ("udid", Global.guID);
				customEvent [45].AddAttribute ("fbid", "null");

				customEvent [45].AddMetric ("content_city_number", Global.cityID);
				customEvent [45].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [45].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [45].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [45].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [45].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [45].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [45].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [45].AddMetric ("session_count", Global.SessionCount);
				customEvent [45].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [45].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [45].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [45].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [45].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [45].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[45].AddMetric("custom_metric_1",0.0);
				customEvent[45].AddMetric("custom_metric_2",0.0);
				customEvent[45].AddMetric("custom_metric_3",0.0);
				customEvent[45].AddMetric("custom_metric_4",0.0);

				// custom_attrib_1 joins AndroidNative.instance.acquisitionSource and medium with a
				// pipe, so x and y give x|y. String concatenation treats a null part as empty
				// text, giving x| for a null medium. A null AndroidNative.instance throws, and the
				// event is dropped.
				customEvent[45].AddAttribute("custom_attrib_1",AndroidNative.instance.acquisitionSource+"|"+AndroidNative.instance.medium);
				customEvent[45].AddAttribute("custom_attrib_2","null");
				customEvent[45].AddAttribute("custom_attrib_3","null");
				customEvent[45].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[45]);
				}
				break;
			// exp_register_player, slot 46, sends Global.experimentID and Global.bucketID as its
			// first two custom attributes.
			case AnalyticsManager.AnalyticsEventName.exp_register_player:
				customEvent [46] = null;
				customEvent [46] = new CustomEvent (eventName.ToString ());


				customEvent [46].AddAttribute ("udid", Global.guID);
				customEvent [46].AddAttribute ("fbid", "null");

				customEvent [46].AddMetric ("content_city_number", Global.cityID);
				customEvent [46].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [46].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [46].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [46].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [46].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [46].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [46].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [46].AddMetric ("session_count", Global.SessionCount);
				customEvent [46].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [46].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [46].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [46].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [46].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [46].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[46].AddMetric("custom_metric_1",0.0);
				customEvent[46].AddMetric("custom_metric_2",0.0);
				customEvent[46].AddMetric("custom_metric_3",0.0);
				customEvent[46].AddMetric("custom_metric_4",0.0);

				// Both are read at call time, so the caller must assign the experiment and bucket
				// before calling.
				customEvent[46].AddAttribute("custom_attrib_1",Global.experimentID);
				customEvent[46].AddAttribute("custom_attrib_2",Global.bucketID);
				customEvent[46].AddAttribute("custom_attrib_3","null");
				customEvent[46].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[46]);
				}
				break;
			// pitch_action_taken, slot 47, uses all four custom attributes.
			case AnalyticsManager.AnalyticsEventName.pitch_action_taken:
				customEvent [47] = null;
				customEvent [47] = new CustomEvent (eventName.ToString ());


				customEvent [47].AddAttribute ("udid", Global.guID);
				customEvent [47].AddAttribute ("fbid", "null");

				customEvent [47].AddMetric ("content_city_number", Global.cityID);
				customEvent [47].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [47].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [47].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [47].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [47].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [47].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [47].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [47].AddMetric ("session_count", Global.SessionCount);
				customEvent [47].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [47].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [47].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [47].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [47].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [47].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[47].AddMetric("custom_metric_1",0.0);
				customEvent[47].AddMetric("custom_metric_2",0.0);
				customEvent[47].AddMetric("custom_metric_3",0.0);
				customEvent[47].AddMetric("custom_metric_4",0.0);

				// Global.pitchID and Global.offerID are the same fields currency_sourced sends;
				// Global.pitchResult and Global.skuOfProduct complete the set.
				customEvent[47].AddAttribute("custom_attrib_1",Global.pitchID);
				customEvent[47].AddAttribute("custom_attrib_2",Global.pitchResult);
				customEvent[47].AddAttribute("custom_attrib_3",Global.offerID);
				customEvent[47].AddAttribute("custom_attrib_4",Global.skuOfProduct);


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[47]);
				}
				break;
			// The six iap_gp events, slots 48 to 53, share one attribute set:
			// InAppPurchaseScript.productSKU, Application.installerName and
			// Global.IAPCurrencyCode. All their custom metrics are 0.0.
			case AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated:
				customEvent [48] = null;
				customEvent [48] = new CustomEvent (eventName.ToString ());


				customEvent [48].AddAttribute ("udid", Global.guID);
				customEvent [48].AddAttribute ("fbid", "null");

				customEvent [48].AddMetric ("content_city_number", Global.cityID);
				customEvent [48].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [48].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [48].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [48].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [48].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [48].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [48].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [48].AddMetric ("session_count", Global.SessionCount);
				customEvent [48].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [48].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [48].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [48].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [48].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [48].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[48].AddMetric("custom_metric_1",0.0);
				customEvent[48].AddMetric("custom_metric_2",0.0);
				customEvent[48].AddMetric("custom_metric_3",0.0);
				customEvent[48].AddMetric("custom_metric_4",0.0);

				// productSKU is a static read when the event is built. The initiated, successful
				// and failed events for one purchase report the same SKU only if nothing changes
				// it in between.
				customEvent[48].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[48].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[48].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[48].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[48]);
				}
				break;
			// iap_gp_transaction_succesful, slot 49. The event name is the enum text exactly as
			// spelled, and reports must match that spelling.
			case AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful:
				customEvent [49] = null;
				customEvent [49] = new CustomEvent (eventName.ToString ());


				customEvent [49].AddAttribute ("udid", Global.guID);
				customEvent [49].AddAttribute ("fbid", "null");

				customEvent [49].AddMetric ("content_city_number", Global.cityID);
				customEvent [49].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [49].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [49].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [49].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [49].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [49].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [49].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [49].AddMetric ("session_count", Global.SessionCount);
				customEvent [49].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [49].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [49].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [49].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [49].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [49].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[49].AddMetric("custom_metric_1",0.0);
				customEvent[49].AddMetric("custom_metric_2",0.0);
				customEvent[49].AddMetric("custom_metric_3",0.0);
				customEvent[49].AddMetric("custom_metric_4",0.0);

				customEvent[49].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[49].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[49].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[49].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[49]);
				}
				break;
			// iap_gp_transaction_failed, slot 50, sends the same attributes as the other purchase
			// events.
			case AnalyticsManager.AnalyticsEventName.iap_gp_transaction_failed:
				customEvent [50] = null;
				customEvent [50] = new CustomEvent (eventName.ToString ());


				customEvent [50].AddAttribute ("udid", Global.guID);
				customEvent [50].AddAttribute ("fbid", "null");

				customEvent [50].AddMetric ("content_city_number", Global.cityID);
				customEvent [50].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [50].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [50].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [50].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [50].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [50].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [50].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [50].AddMetric ("session_count", Global.SessionCount);
				customEvent [50].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [50].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [50].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [50].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [50].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [50].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[50].AddMetric("custom_metric_1",0.0);
				customEvent[50].AddMetric("custom_metric_2",0.0);
				customEvent[50].AddMetric("custom_metric_3",0.0);
				customEvent[50].AddMetric("custom_metric_4",0.0);

				customEvent[50].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[50].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[50].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[50].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[50]);
				}
				break;
			// iap_gp_double_verification_initiated, slot 51.
			case AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated:
				customEvent [51] = null;
				customEvent [51] = new CustomEvent (eventName.ToString ());


				customEvent [51].AddAttribute ("udid", Global.guID);
				customEvent [51].AddAttribute ("fbid", "null");

				customEvent [51].AddMetric ("content_city_number", Global.cityID);
				customEvent [51].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [51].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [51].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [51].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [51].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [51].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [51].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [51].AddMetric ("session_count", Global.SessionCount);
				customEvent [51].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [51].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [51].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [51].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [51].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [51].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[51].AddMetric("custom_metric_1",0.0);
				customEvent[51].AddMetric("custom_metric_2",0.0);
				customEvent[51].AddMetric("custom_metric_3",0.0);
				customEvent[51].AddMetric("custom_metric_4",0.0);

				customEvent[51].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[51].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[51].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[51].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[51]);
				}
				break;
			// iap_gp_double_verification_succesful, slot 52, named exactly as the enum member is
			// spelled.
			case AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_succesful:
				customEvent [52] = null;
				customEvent [52] = new CustomEvent (eventName.ToString ());


				customEvent [52].AddAttribute ("udid", Global.guID);
				customEvent [52].AddAttribute ("fbid", "null");

				customEvent [52].AddMetric ("content_city_number", Global.cityID);
				customEvent [52].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [52].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [52].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [52].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [52].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [52].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [52].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [52].AddMetric ("session_count", Global.SessionCount);
				customEvent [52].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [52].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [52].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [52].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [52].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [52].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[52].AddMetric("custom_metric_1",0.0);
				customEvent[52].AddMetric("custom_metric_2",0.0);
				customEvent[52].AddMetric("custom_metric_3",0.0);
				customEvent[52].AddMetric("custom_metric_4",0.0);

				customEvent[52].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[52].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[52].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[52].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[52]);
				}
				break;

			// iap_gp_double_verification_failed, slot 53.
			case AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_failed:
				customEvent [53] = null;
				customEvent [53] = new CustomEvent (eventName.ToString ());


				customEvent [53].AddAttribute ("udid", Global.guID);
				customEvent [53].AddAttribute ("fbid", "null");

				customEvent [53].AddMetric ("content_city_number", Global.cityID);
				customEvent [53].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [53].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [53].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [53].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [53].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [53].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [53].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [53].AddMetric ("session_count", Global.SessionCount);
				customEvent [53].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [53].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [53].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [53].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [53].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [53].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[53].AddMetric("custom_metric_1",0.0);
				customEvent[53].AddMetric("custom_metric_2",0.0);
				customEvent[53].AddMetric("custom_metric_3",0.0);
				customEvent[53].AddMetric("custom_metric_4",0.0);

				customEvent[53].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[53].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[53].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[53].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[53]);
				}
				break;
			// android_write_permission_dismissed, slot 54, and the case after it send the
			// permission name as a fixed string in custom_attrib_1.
			case AnalyticsManager.AnalyticsEventName.android_write_permission_dismissed:
				customEvent [54] = null;
				customEvent [54] = new CustomEvent (eventName.ToString ());


				customEvent [54].AddAttribute ("udid", Global.guID);
				customEvent [54].AddAttribute ("fbid", "null");

				customEvent [54].AddMetric ("content_city_number", Global.cityID);
				customEvent [54].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [54].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [54].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [54].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [54].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [54].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [54].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [54].AddMetric ("session_count", Global.SessionCount);
				customEvent [54].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [54].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [54].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [54].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [54].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [54].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// custom_metric_1 carries ServerDataHandler.gameSession as a number.
				customEvent[54].AddMetric("custom_metric_1",ServerDataHandler.gameSession);
				customEvent[54].AddMetric("custom_metric_2",0.0);
				customEvent[54].AddMetric("custom_metric_3",0.0);
				customEvent[54].AddMetric("custom_metric_4",0.0);

				// custom_attrib_2 reads Global.writePermissionStatus as stored.
				customEvent[54].AddAttribute("custom_attrib_1","WRITE_EXTERNAL_STORAGE");
				customEvent[54].AddAttribute("custom_attrib_2",Global.writePermissionStatus);
				customEvent[54].AddAttribute("custom_attrib_3","null");
				customEvent[54].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[54]);
				}
				break;
			// android_get_account_permission_dismissed, slot 55, differs from the write case only
			// in the fixed permission text. custom_attrib_2 reads the same
			// Global.writePermissionStatus field.
			case AnalyticsManager.AnalyticsEventName.android_get_account_permission_dismissed:
				customEvent [55] = null;
				customEvent [55] = new CustomEvent (eventName.ToString ());


				customEvent [55].AddAttribute ("udid", Global.guID);
				customEvent [55].AddAttribute ("fbid", "null");

				customEvent [55].AddMetric ("content_city_number", Global.cityID);
				customEvent [55].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [55].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [55].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [55].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [55].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [55].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [55].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [55].AddMetric ("session_count", Global.SessionCount);
				customEvent [55].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [55].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [55].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [55].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [55].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [55].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[55].AddMetric("custom_metric_1",ServerDataHandler.gameSession);
				customEvent[55].AddMetric("custom_metric_2",0.0);
				customEvent[55].AddMetric("custom_metric_3",0.0);
				customEvent[55].AddMetric("custom_metric_4",0.0);

				customEvent[55].AddAttribute("custom_attrib_1","GET_ACCOUNTS");
				customEvent[55].AddAttribute("custom_attrib_2",Global.writePermissionStatus);
				customEvent[55].AddAttribute("custom_attrib_3","null");
				customEvent[55].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[55]);
				}
				break;

			// ow_engagement_1 to _3 use slots 56 to 58 and have no data of their own.
			case AnalyticsManager.AnalyticsEventName.ow_engagement_1:
				customEvent [56] = null;
				customEvent [56] = new CustomEvent (eventName.ToString ());


				customEvent [56].AddAttribute ("udid", Global.guID);
				customEvent [56].AddAttribute ("fbid", "null");

				customEvent [56].AddMetric ("content_city_number", Global.cityID);
				customEvent [56].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [56].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [56].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [56].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [56].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [56].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [56].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [56].AddMetric ("session_count", Global.SessionCount);
				customEvent [56].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [56].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [56].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [56].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [56].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [56].AddAttribute ("device_make", FacebookAnalytics.playerStatus);

				customEvent[56].AddMetric("custom_metric_1",0.0);
				customEvent[56].AddMetric("custom_metric_2",0.0);
				customEvent[56].AddMetric("custom_metric_3",0.0);
				customEvent[56].AddMetric("custom_metric_4",0.0);

				customEvent[56].AddAttribute("custom_attrib_1","null");
				customEvent[56].AddAttribute("custom_attrib_2","null");
				customEvent[56].AddAttribute("custom_attrib_3","null");
				customEvent[56].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[56]);
				}
				break;

			// ow_engagement_2, slot 57.
			case AnalyticsManager.AnalyticsEventName.ow_engagement_2:
				customEvent [57] = null;
				customEvent [57] = new CustomEvent (eventName.ToString ());


				customEvent [57].AddAttribute ("udid", Global.guID);
				customEvent [57].AddAttribute ("fbid", "null");

				customEvent [57].AddMetric ("content_city_number", Global.cityID);
				customEvent [57].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [57].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [57].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [57].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [57].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [57].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [57].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [57].AddMetric ("session_count", Global.SessionCount);
				customEvent [57].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [57].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [57].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [57].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [57].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [57].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[57].AddMetric("custom_metric_1",0.0);
				customEvent[57].AddMetric("custom_metric_2",0.0);
				customEvent[57].AddMetric("custom_metric_3",0.0);
				customEvent[57].AddMetric("custom_metric_4",0.0);

				customEvent[57].AddAttribute("custom_attrib_1","null");
				customEvent[57].AddAttribute("custom_attrib_2","null");
				customEvent[57].AddAttribute("custom_attrib_3","null");
				customEvent[57].AddAttribute("custom_attrib_4","null");
				

				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[57]);
				}
				break;

			// ow_engagement_3, slot 58.
			case AnalyticsManager.AnalyticsEventName.ow_engagement_3:
				customEvent [58] = null;
				customEvent [58] = new CustomEvent (eventName.ToString ());


				customEvent [58].AddAttribute ("udid", Global.guID);
				customEvent [58].AddAttribute ("fbid", "null");

				customEvent [58].AddMetric ("content_city_number", Global.cityID);
				customEvent [58].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [58].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [58].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [58].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [58].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [58].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [58].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [58].AddMetric ("session_count", Global.SessionCount);
				customEvent [58].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [58].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [58].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [58].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [58].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [58].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[58].AddMetric("custom_metric_1",0.0);
				customEvent[58].AddMetric("custom_metric_2",0.0);
				customEvent[58].AddMetric("custom_metric_3",0.0);
				customEvent[58].AddMetric("custom_metric_4",0.0);

				customEvent[58].AddAttribute("custom_attrib_1","null");
				customEvent[58].AddAttribute("custom_attrib_2","null");
				customEvent[58].AddAttribute("custom_attrib_3","null");
				customEvent[58].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[58]);
				}
				break;
			
			// The four incent events, slots 59 to 62, send Global.sourceName and
			// Global.placementName as their first two custom attributes.
			case AnalyticsManager.AnalyticsEventName.incent_vid_fill_check:
				customEvent [59] = null;
				customEvent [59] = new CustomEvent (eventName.ToString ());


				customEvent [59].AddAttribute ("udid", Global.guID);
				customEvent [59].AddAttribute ("fbid", "null");

				customEvent [59].AddMetric ("content_city_number", Global.cityID);
				customEvent [59].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [59].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [59].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [59].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [59].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [59].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [59].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [59].AddMetric ("session_count", Global.SessionCount);
				customEvent [59].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [59].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [59].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [59].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [59].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [59].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[59].AddMetric("custom_metric_1",0.0);
				customEvent[59].AddMetric("custom_metric_2",0.0);
				customEvent[59].AddMetric("custom_metric_3",0.0);
				customEvent[59].AddMetric("custom_metric_4",0.0);

				customEvent[59].AddAttribute("custom_attrib_1",Global.sourceName);
				customEvent[59].AddAttribute("custom_attrib_2",Global.placementName);
				// Global.isAdAvailable goes straight to AddAttribute with no ToString, so it is
				// already text. Only the fill check sends a third attribute.
				customEvent[59].AddAttribute("custom_attrib_3",Global.isAdAvailable);
				customEvent[59].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[59]);
				}
				break;


			// incent_vid_requested, slot 60.
			case AnalyticsManager.AnalyticsEventName.incent_vid_requested:
				customEvent [60] = null;
				customEvent [60] = new CustomEvent (eventName.ToString ());


				customEvent [60].AddAttribute ("udid", Global.guID);
				customEvent [60].AddAttribute ("fbid", "null");

				customEvent [60].AddMetric ("content_city_number", Global.cityID);
				customEvent [60].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [60].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [60].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [60].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [60].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [60].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [60].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [60].AddMetric ("session_count", Global.SessionCount);
				customEvent [60].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [60].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [60].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [60].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [60].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [60].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[60].AddMetric("custom_metric_1",0.0);
				customEvent[60].AddMetric("custom_metric_2",0.0);
				customEvent[60].AddMetric("custom_metric_3",0.0);
				customEvent[60].AddMetric("custom_metric_4",0.0);

				customEvent[60].AddAttribute("custom_attrib_1",Global.sourceName);
				customEvent[60].AddAttribute("custom_attrib_2",Global.placementName);
				customEvent[60].AddAttribute("custom_attrib_3","null");
				customEvent[60].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[60]);
				}
				break;

			// incent_vid_playback_finished, slot 61.
			case AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished:
				customEvent [61] = null;
				customEvent [61] = new CustomEvent (eventName.ToString ());


				customEvent [61].AddAttribute ("udid", Global.guID);
				customEvent [61].AddAttribute ("fbid", "null");

				customEvent [61].AddMetric ("content_city_number", Global.cityID);
				customEvent [61].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [61].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [61].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [61].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [61].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [61].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [61].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [61].AddMetric ("session_count", Global.SessionCount);
				customEvent [61].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [61].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [61].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [61].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [61].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [61].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[61].AddMetric("custom_metric_1",0.0);
				customEvent[61].AddMetric("custom_metric_2",0.0);
				customEvent[61].AddMetric("custom_metric_3",0.0);
				customEvent[61].AddMetric("custom_metric_4",0.0);

				customEvent[61].AddAttribute("custom_attrib_1",Global.sourceName);
				customEvent[61].AddAttribute("custom_attrib_2",Global.placementName);
				customEvent[61].AddAttribute("custom_attrib_3","null");
				customEvent[61].AddAttribute("custom_attrib_4","null");

				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[61]);
				}
				break;

			// incent_install_offerwall_opened, slot 62.
			case AnalyticsManager.AnalyticsEventName.incent_install_offerwall_opened:
				customEvent [62] = null;
				customEvent [62] = new CustomEvent (eventName.ToString ());


				customEvent [62].AddAttribute ("udid", Global.guID);
				customEvent [62].AddAttribute ("fbid", "null");

				customEvent [62].AddMetric ("content_city_number", Global.cityID);
				customEvent [62].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [62].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [62].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [62].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [62].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [62].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [62].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [62].AddMetric ("session_count", Global.SessionCount);
				customEvent [62].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [62].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [62].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [62].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [62].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [62].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[62].AddMetric("custom_metric_1",0.0);
				customEvent[62].AddMetric("custom_metric_2",0.0);
				customEvent[62].AddMetric("custom_metric_3",0.0);
				customEvent[62].AddMetric("custom_metric_4",0.0);

				customEvent[62].AddAttribute("custom_attrib_1",Global.sourceName);
				customEvent[62].AddAttribute("custom_attrib_2",Global.placementName);
				customEvent[62].AddAttribute("custom_attrib_3","null");
				customEvent[62].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[62]);
				}
				break;
			
			// quest_ui_list_opened, slot 63.
			case AnalyticsManager.AnalyticsEventName.quest_ui_list_opened:
				customEvent [63] = null;
				customEvent [63] = new CustomEvent (eventName.ToString ());


				customEvent [63].AddAttribute ("udid", Global.guID);
				customEvent [63].AddAttribute ("fbid", "null");

				customEvent [63].AddMetric ("content_city_number", Global.cityID);
				customEvent [63].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [63].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [63].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [63].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [63].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [63].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [63].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [63].AddMetric ("session_count", Global.SessionCount);
				customEvent [63].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [63].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [63].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [63].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [63].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [63].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[63].AddMetric("custom_metric_1",0.0);
				customEvent[63].AddMetric("custom_metric_2",0.0);
				customEvent[63].AddMetric("custom_metric_3",0.0);
				customEvent[63].AddMetric("custom_metric_4",0.0);

				// Global.questSourceScreen is sent as is. questFTUE and questNotification go
				// through ToString, so their text follows those fields' types.
				customEvent[63].AddAttribute("custom_attrib_1",Global.questSourceScreen);
				customEvent[63].AddAttribute("custom_attrib_2",Global.questFTUE.ToString());
				customEvent[63].AddAttribute("custom_attrib_3",Global.questNotification.ToString());
				customEvent[63].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[63]);
				}
				break;
			
			// quest_reward_claimed and quest_cleared, slots 64 and 65, share the same custom
			// metrics.
			case AnalyticsManager.AnalyticsEventName.quest_reward_claimed:
				customEvent [64] = null;
				customEvent [64] = new CustomEvent (eventName.ToString ());


				customEvent [64].AddAttribute ("udid", Global.guID);
				customEvent [64].AddAttribute ("fbid", "null");

				customEvent [64].AddMetric ("content_city_number", Global.cityID);
				customEvent [64].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [64].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [64].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [64].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [64].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [64].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [64].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [64].AddMetric ("session_count", Global.SessionCount);
				customEvent [64].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [64].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [64].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [64].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [64].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [64].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// custom_metric_1 to custom_metric_3 read Global.questGC, Global.questPC and
				// Global.questId. The id goes out as a metric here, while quest_new_loaded and
				// quest_gift_box_claimed send ids from CustomQuestManager as text.
				customEvent[64].AddMetric("custom_metric_1",Global.questGC);
				customEvent[64].AddMetric("custom_metric_2",Global.questPC);
				customEvent[64].AddMetric("custom_metric_3",Global.questId);
				customEvent[64].AddMetric("custom_metric_4",0.0);

				customEvent[64].AddAttribute("custom_attrib_1","null");
				customEvent[64].AddAttribute("custom_attrib_2","null");
				customEvent[64].AddAttribute("custom_attrib_3","null");
				customEvent[64].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[64]);
				}
				break;
			
			// quest_cleared, slot 65, has the same custom values as quest_reward_claimed.
			case AnalyticsManager.AnalyticsEventName.quest_cleared:
				customEvent [65] = null;
				customEvent [65] = new CustomEvent (eventName.ToString ());


				customEvent [65].AddAttribute ("udid", Global.guID);
				customEvent [65].AddAttribute ("fbid", "null");

				customEvent [65].AddMetric ("content_city_number", Global.cityID);
				customEvent [65].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [65].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [65].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [65].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [65].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [65].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [65].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [65].AddMetric ("session_count", Global.SessionCount);
				customEvent [65].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [65].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [65].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [65].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [65].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [65].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[65].AddMetric("custom_metric_1",Global.questGC);
				customEvent[65].AddMetric("custom_metric_2",Global.questPC);
				customEvent[65].AddMetric("custom_metric_3",Global.questId);
				customEvent[65].AddMetric("custom_metric_4",0.0);

				customEvent[65].AddAttribute("custom_attrib_1","null");
				customEvent[65].AddAttribute("custom_attrib_2","null");
				customEvent[65].AddAttribute("custom_attrib_3","null");
				customEvent[65].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[65]);
				}
				break;
			
			// quest_new_loaded, slot 66.
			case AnalyticsManager.AnalyticsEventName.quest_new_loaded:
				customEvent [66] = null;
				customEvent [66] = new CustomEvent (eventName.ToString ());


				customEvent [66].AddAttribute ("udid", Global.guID);
				customEvent [66].AddAttribute ("fbid", "null");

				customEvent [66].AddMetric ("content_city_number", Global.cityID);
				customEvent [66].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [66].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [66].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [66].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [66].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [66].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [66].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [66].AddMetric ("session_count", Global.SessionCount);
				customEvent [66].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [66].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [66].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [66].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [66].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [66].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[66].AddMetric("custom_metric_1",0.0);
				customEvent[66].AddMetric("custom_metric_2",0.0);
				customEvent[66].AddMetric("custom_metric_3",0.0);
				customEvent[66].AddMetric("custom_metric_4",0.0);

				// custom_attrib_1 is Global.questLoadReason as stored.
				customEvent[66].AddAttribute("custom_attrib_1",Global.questLoadReason);
				// The ids of the first three entries of CustomQuestManager.currentQuest go out as
				// text. Fewer than three entries, or a null entry, makes the lookup throw and the
				// catch drops the event, so it is sent only when three quests are present.
				customEvent[66].AddAttribute("custom_attrib_2",CustomQuestManager.currentQuest [0].id.ToString());
				customEvent[66].AddAttribute("custom_attrib_3",CustomQuestManager.currentQuest [1].id.ToString());
				customEvent[66].AddAttribute("custom_attrib_4",CustomQuestManager.currentQuest [2].id.ToString());


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[66]);
				}
				break;
			
			// quest_gift_box_claimed, slot 67.
			case AnalyticsManager.AnalyticsEventName.quest_gift_box_claimed:
				customEvent [67] = null;
				customEvent [67] = new CustomEvent (eventName.ToString ());


				customEvent [67].AddAttribute ("udid", Global.guID);
				customEvent [67].AddAttribute ("fbid", "null");

				customEvent [67].AddMetric ("content_city_number", Global.cityID);
				customEvent [67].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [67].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [67].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [67].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [67].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [67].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [67].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [67].AddMetric ("session_count", Global.SessionCount);
				customEvent [67].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [67].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [67].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [67].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [67].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [67].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// Sends questGC and questPC like the claim events, plus the same three quest ids
				// as quest_new_loaded, which again need three loaded quests.
				customEvent[67].AddMetric("custom_metric_1",Global.questGC);
				customEvent[67].AddMetric("custom_metric_2",Global.questPC);
				customEvent[67].AddMetric("custom_metric_3",0.0);
				customEvent[67].AddMetric("custom_metric_4",0.0);

				customEvent[67].AddAttribute("custom_attrib_1","null");
				customEvent[67].AddAttribute("custom_attrib_2",CustomQuestManager.currentQuest [0].id.ToString());
				customEvent[67].AddAttribute("custom_attrib_3",CustomQuestManager.currentQuest [1].id.ToString());
				customEvent[67].AddAttribute("custom_attrib_4",CustomQuestManager.currentQuest [2].id.ToString());

				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[67]);
				}
				break;
			
			// quest_onboarding_first_step_start and quest_onboarding_claim_step_start, slots 68
			// and 69, have no data of their own.
			case AnalyticsManager.AnalyticsEventName.quest_onboarding_first_step_start:
				customEvent [68] = null;
				customEvent [68] = new CustomEvent (eventName.ToString ());


				customEvent [68].AddAttribute ("udid", Global.guID);
				customEvent [68].AddAttribute ("fbid", "null");

				customEvent [68].AddMetric ("content_city_number", Global.cityID);
				customEvent [68].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [68].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [68].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [68].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [68].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [68].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [68].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [68].AddMetric ("session_count", Global.SessionCount);
				customEvent [68].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [68].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [68].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [68].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [68].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [68].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[68].AddMetric("custom_metric_1",0.0);
				customEvent[68].AddMetric("custom_metric_2",0.0);
				customEvent[68].AddMetric("custom_metric_3",0.0);
				customEvent[68].AddMetric("custom_metric_4",0.0);

				customEvent[68].AddAttribute("custom_attrib_1","null");
				customEvent[68].AddAttribute("custom_attrib_2","null");
				customEvent[68].AddAttribute("custom_attrib_3","null");
				customEvent[68].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[68]);
				}
				break;
			
			// quest_onboarding_claim_step_start, slot 69.
			case AnalyticsManager.AnalyticsEventName.quest_onboarding_claim_step_start:
				customEvent [69] = null;
				customEvent [69] = new CustomEvent (eventName.ToString ());


				customEvent [69].AddAttribute ("udid", Global.guID);
				customEvent [69].AddAttribute ("fbid", "null");

				customEvent [69].AddMetric ("content_city_number", Global.cityID);
				customEvent [69].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [69].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [69].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [69].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [69].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [69].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [69].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [69].AddMetric ("session_count", Global.SessionCount);
				customEvent [69].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [69].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [69].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [69].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [69].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [69].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[69].AddMetric("custom_metric_1",0.0);
				customEvent[69].AddMetric("custom_metric_2",0.0);
				customEvent[69].AddMetric("custom_metric_3",0.0);
				customEvent[69].AddMetric("custom_metric_4",0.0);

				customEvent[69].AddAttribute("custom_attrib_1","null");
				customEvent[69].AddAttribute("custom_attrib_2","null");
				customEvent[69].AddAttribute("custom_attrib_3","null");
				customEvent[69].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[69]);
				}
				break;
			
			// miveria_data_migration_started and miveria_data_migration_completed, slots 70 and
			// 71, send Global.NetworkType as custom_attrib_1.
			case AnalyticsManager.AnalyticsEventName.miveria_data_migration_started:
				customEvent [70] = null;
				customEvent [70] = new CustomEvent (eventName.ToString ());


				customEvent [70].AddAttribute ("udid", Global.guID);
				customEvent [70].AddAttribute ("fbid", "null");

				customEvent [70].AddMetric ("content_city_number", Global.cityID);
				customEvent [70].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [70].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [70].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [70].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [70].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [70].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [70].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [70].AddMetric ("session_count", Global.SessionCount);
				customEvent [70].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [70].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [70].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [70].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [70].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [70].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[70].AddMetric("custom_metric_1",0.0);
				customEvent[70].AddMetric("custom_metric_2",0.0);
				customEvent[70].AddMetric("custom_metric_3",0.0);
				customEvent[70].AddMetric("custom_metric_4",0.0);

				customEvent[70].AddAttribute("custom_attrib_1",Global.NetworkType);
				customEvent[70].AddAttribute("custom_attrib_2","null");
				customEvent[70].AddAttribute("custom_attrib_3","null");
				customEvent[70].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[70]);
				}
				break;

			// miveria_data_migration_completed, slot 71. NetworkType is read again here, so the
			// value may differ from the one sent when the migration started.
			case AnalyticsManager.AnalyticsEventName.miveria_data_migration_completed:
				customEvent [71] = null;
				customEvent [71] = new CustomEvent (eventName.ToString ());


				customEvent [71].AddAttribute ("udid", Global.guID);
				customEvent [71].AddAttribute ("fbid", "null");

				customEvent [71].AddMetric ("content_city_number", Global.cityID);
				customEvent [71].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [71].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [71].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [71].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [71].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [71].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [71].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [71].AddMetric ("session_count", Global.SessionCount);
				customEvent [71].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [71].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [71].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [71].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [71].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [71].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[71].AddMetric("custom_metric_1",0.0);
				customEvent[71].AddMetric("custom_metric_2",0.0);
				customEvent[71].AddMetric("custom_metric_3",0.0);
				customEvent[71].AddMetric("custom_metric_4",0.0);

				customEvent[71].AddAttribute("custom_attrib_1",Global.NetworkType);
				customEvent[71].AddAttribute("custom_attrib_2","null");
				customEvent[71].AddAttribute("custom_attrib_3","null");
				customEvent[71].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[71]);
				}
				break;

			// not_internet_popup, slot 72.
			case AnalyticsManager.AnalyticsEventName.not_internet_popup:
				customEvent [72] = null;
				customEvent [72] = new CustomEvent (eventName.ToString ());


				customEvent [72].AddAttribute ("udid", Global.guID);
				customEvent [72].AddAttribute ("fbid", "null");

				customEvent [72].AddMetric ("content_city_number", Global.cityID);
				customEvent [72].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [72].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [72].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [72].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [72].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [72].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [72].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [72].AddMetric ("session_count", Global.SessionCount);
				customEvent [72].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [72].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [72].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [72].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [72].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [72].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// custom_metric_1 is Global.NumberOfTimesErrorPopUpShown as stored. This method
				// does not increment it, so if the popup being reported should be counted, the
				// caller must count it before calling.
				customEvent[72].AddMetric("custom_metric_1",Global.NumberOfTimesErrorPopUpShown);
				customEvent[72].AddMetric("custom_metric_2",0.0);
				customEvent[72].AddMetric("custom_metric_3",0.0);
				customEvent[72].AddMetric("custom_metric_4",0.0);

				customEvent[72].AddAttribute("custom_attrib_1",Global.NetworkType);
				customEvent[72].AddAttribute("custom_attrib_2","null");
				customEvent[72].AddAttribute("custom_attrib_3","null");
				customEvent[72].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[72]);
				}
				break;

			// conflict_resolution_gamesave_selected, slot 73.
			case AnalyticsManager.AnalyticsEventName.conflict_resolution_gamesave_selected:
				customEvent [73] = null;
				customEvent [73] = new CustomEvent (eventName.ToString ());


				customEvent [73].AddAttribute ("udid", Global.guID);
				customEvent [73].AddAttribute ("fbid", "null");

				customEvent [73].AddMetric ("content_city_number", Global.cityID);
				customEvent [73].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [73].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [73].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [73].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [73].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [73].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [73].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [73].AddMetric ("session_count", Global.SessionCount);
				customEvent [73].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [73].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [73].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [73].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [73].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [73].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				// custom_metric_1 reuses Global.NumberOfTimesErrorPopUpShown, the same counter
				// not_internet_popup sends.
				customEvent[73].AddMetric("custom_metric_1",Global.NumberOfTimesErrorPopUpShown);
				customEvent[73].AddMetric("custom_metric_2",0.0);
				customEvent[73].AddMetric("custom_metric_3",0.0);
				customEvent[73].AddMetric("custom_metric_4",0.0);

				// custom_attrib_1 is GoogleCloudSave.conflictDataOptionChosen. It reflects the
				// player's choice only if the caller records that choice before calling.
				customEvent[73].AddAttribute("custom_attrib_1",GoogleCloudSave.conflictDataOptionChosen);
				customEvent[73].AddAttribute("custom_attrib_2","null");
				customEvent[73].AddAttribute("custom_attrib_3","null");
				customEvent[73].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[73]);
				}
				break;
			// Seg_city_completed_8 to _12 sit at slots 74 to 78, after the other events, so suffix
			// n maps to slot 66 plus n; for example, _10 lands in slot 76.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_8:
				customEvent [74] = null;
				customEvent [74] = new CustomEvent (eventName.ToString ());


				customEvent [74].AddAttribute ("udid", Global.guID);
				customEvent [74].AddAttribute ("fbid", "null");

				customEvent [74].AddMetric ("content_city_number", Global.cityID);
				customEvent [74].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [74].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [74].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [74].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [74].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [74].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [74].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [74].AddMetric ("session_count", Global.SessionCount);
				customEvent [74].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [74].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [74].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [74].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [74].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [74].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[74].AddMetric("custom_metric_1",0.0);
				customEvent[74].AddMetric("custom_metric_2",0.0);
				customEvent[74].AddMetric("custom_metric_3",0.0);
				customEvent[74].AddMetric("custom_metric_4",0.0);

				customEvent[74].AddAttribute("custom_attrib_1","null");
				customEvent[74].AddAttribute("custom_attrib_2","null");
				customEvent[74].AddAttribute("custom_attrib_3","null");
				customEvent[74].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[74]);
				}
				break;

			// Seg_city_completed_9, slot 75.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_9:
				customEvent [75] = null;
				customEvent [75] = new CustomEvent (eventName.ToString ());


				customEvent [75].AddAttribute ("udid", Global.guID);
				customEvent [75].AddAttribute ("fbid", "null");

				customEvent [75].AddMetric ("content_city_number", Global.cityID);
				customEvent [75].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [75].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [75].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [75].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [75].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [75].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [75].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [75].AddMetric ("session_count", Global.SessionCount);
				customEvent [75].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [75].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [75].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [75].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [75].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [75].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[75].AddMetric("custom_metric_1",0.0);
				customEvent[75].AddMetric("custom_metric_2",0.0);
				customEvent[75].AddMetric("custom_metric_3",0.0);
				customEvent[75].AddMetric("custom_metric_4",0.0);

				customEvent[75].AddAttribute("custom_attrib_1","null");
				customEvent[75].AddAttribute("custom_attrib_2","null");
				customEvent[75].AddAttribute("custom_attrib_3","null");
				customEvent[75].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[75]);
				}
				break;

			// Seg_city_completed_10, slot 76.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_10:
				customEvent [76] = null;
				customEvent [76] = new CustomEvent (eventName.ToString ());


				customEvent [76].AddAttribute ("udid", Global.guID);
				customEvent [76].AddAttribute ("fbid", "null");

				customEvent [76].AddMetric ("content_city_number", Global.cityID);
				customEvent [76].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [76].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [76].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [76].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [76].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [76].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [76].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [76].AddMetric ("session_count", Global.SessionCount);
				customEvent [76].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [76].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [76].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [76].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [76].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [76].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[76].AddMetric("custom_metric_1",0.0);
				customEvent[76].AddMetric("custom_metric_2",0.0);
				customEvent[76].AddMetric("custom_metric_3",0.0);
				customEvent[76].AddMetric("custom_metric_4",0.0);

				customEvent[76].AddAttribute("custom_attrib_1","null");
				customEvent[76].AddAttribute("custom_attrib_2","null");
				customEvent[76].AddAttribute("custom_attrib_3","null");
				customEvent[76].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[76]);
				}
				break;

			// Seg_city_completed_11, slot 77.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_11:
				customEvent [77] = null;
				customEvent [77] = new CustomEvent (eventName.ToString ());


				customEvent [77].AddAttribute ("udid", Global.guID);
				customEvent [77].AddAttribute ("fbid", "null");

				customEvent [77].AddMetric ("content_city_number", Global.cityID);
				customEvent [77].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [77].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [77].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [77].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [77].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [77].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [77].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [77].AddMetric ("session_count", Global.SessionCount);
				customEvent [77].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [77].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [77].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [77].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [77].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [77].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[77].AddMetric("custom_metric_1",0.0);
				customEvent[77].AddMetric("custom_metric_2",0.0);
				customEvent[77].AddMetric("custom_metric_3",0.0);
				customEvent[77].AddMetric("custom_metric_4",0.0);

				customEvent[77].AddAttribute("custom_attrib_1","null");
				customEvent[77].AddAttribute("custom_attrib_2","null");
				customEvent[77].AddAttribute("custom_attrib_3","null");
				customEvent[77].AddAttribute("custom_attrib_4","null");

				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[77]);
				}
				break;

			// Seg_city_completed_12, slot 78.
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_12:
				customEvent [78] = null;
				customEvent [78] = new CustomEvent (eventName.ToString ());


				customEvent [78].AddAttribute ("udid", Global.guID);
				customEvent [78].AddAttribute ("fbid", "null");

				customEvent [78].AddMetric ("content_city_number", Global.cityID);
				customEvent [78].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [78].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [78].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [78].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [78].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [78].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [78].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [78].AddMetric ("session_count", Global.SessionCount);
				customEvent [78].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [78].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [78].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [78].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [78].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [78].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[78].AddMetric("custom_metric_1",0.0);
				customEvent[78].AddMetric("custom_metric_2",0.0);
				customEvent[78].AddMetric("custom_metric_3",0.0);
				customEvent[78].AddMetric("custom_metric_4",0.0);

				customEvent[78].AddAttribute("custom_attrib_1","null");
				customEvent[78].AddAttribute("custom_attrib_2","null");
				customEvent[78].AddAttribute("custom_attrib_3","null");
				customEvent[78].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[78]);
				}
				break;

			// Seg_challenge_eligible_city8 to city12 use slots 79 to 83, so suffix n maps to slot
			// 71 plus n; for example, city10 lands in slot 81.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city8:
				customEvent [79] = null;
				customEvent [79] = new CustomEvent (eventName.ToString ());


				customEvent [79].AddAttribute ("udid", Global.guID);
				customEvent [79].AddAttribute ("fbid", "null");

				customEvent [79].AddMetric ("content_city_number", Global.cityID);
				customEvent [79].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [79].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [79].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [79].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [79].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [79].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [79].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [79].AddMetric ("session_count", Global.SessionCount);
				customEvent [79].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [79].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [79].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [79].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [79].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [79].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[79].AddMetric("custom_metric_1",0.0);
				customEvent[79].AddMetric("custom_metric_2",0.0);
				customEvent[79].AddMetric("custom_metric_3",0.0);
				customEvent[79].AddMetric("custom_metric_4",0.0);

				customEvent[79].AddAttribute("custom_attrib_1","null");
				customEvent[79].AddAttribute("custom_attrib_2","null");
				customEvent[79].AddAttribute("custom_attrib_3","null");
				customEvent[79].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[79]);
				}
				break;

			// Seg_challenge_eligible_city9, slot 80.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city9:
				customEvent [80] = null;
				customEvent [80] = new CustomEvent (eventName.ToString ());


				customEvent [80].AddAttribute ("udid", Global.guID);
				customEvent [80].AddAttribute ("fbid", "null");

				customEvent [80].AddMetric ("content_city_number", Global.cityID);
				customEvent [80].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [80].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [80].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [80].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [80].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [80].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [80].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [80].AddMetric ("session_count", Global.SessionCount);
				customEvent [80].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [80].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [80].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [80].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [80].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [80].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[80].AddMetric("custom_metric_1",0.0);
				customEvent[80].AddMetric("custom_metric_2",0.0);
				customEvent[80].AddMetric("custom_metric_3",0.0);
				customEvent[80].AddMetric("custom_metric_4",0.0);

				customEvent[80].AddAttribute("custom_attrib_1","null");
				customEvent[80].AddAttribute("custom_attrib_2","null");
				customEvent[80].AddAttribute("custom_attrib_3","null");
				customEvent[80].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[80]);
				}
				break;

			// Seg_challenge_eligible_city10, slot 81.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city10:
				customEvent [81] = null;
				customEvent [81] = new CustomEvent (eventName.ToString ());


				customEvent [81].AddAttribute ("udid", Global.guID);
				customEvent [81].AddAttribute ("fbid", "null");

				customEvent [81].AddMetric ("content_city_number", Global.cityID);
				customEvent [81].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [81].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [81].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [81].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [81].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [81].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [81].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [81].AddMetric ("session_count", Global.SessionCount);
				customEvent [81].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [81].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [81].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [81].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [81].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [81].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[81].AddMetric("custom_metric_1",0.0);
				customEvent[81].AddMetric("custom_metric_2",0.0);
				customEvent[81].AddMetric("custom_metric_3",0.0);
				customEvent[81].AddMetric("custom_metric_4",0.0);

				customEvent[81].AddAttribute("custom_attrib_1","null");
				customEvent[81].AddAttribute("custom_attrib_2","null");
				customEvent[81].AddAttribute("custom_attrib_3","null");
				customEvent[81].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[81]);
				}
				break;

			// Seg_challenge_eligible_city11, slot 82.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city11:
				customEvent [82] = null;
				customEvent [82] = new CustomEvent (eventName.ToString ());


				customEvent [82].AddAttribute ("udid", Global.guID);
				customEvent [82].AddAttribute ("fbid", "null");

				customEvent [82].AddMetric ("content_city_number", Global.cityID);
				customEvent [82].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [82].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [82].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [82].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [82].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [82].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [82].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [82].AddMetric ("session_count", Global.SessionCount);
				customEvent [82].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [82].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [82].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [82].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [82].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [82].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[82].AddMetric("custom_metric_1",0.0);
				customEvent[82].AddMetric("custom_metric_2",0.0);
				customEvent[82].AddMetric("custom_metric_3",0.0);
				customEvent[82].AddMetric("custom_metric_4",0.0);

				customEvent[82].AddAttribute("custom_attrib_1","null");
				customEvent[82].AddAttribute("custom_attrib_2","null");
				customEvent[82].AddAttribute("custom_attrib_3","null");
				customEvent[82].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[82]);
				}
				break;

			// Seg_challenge_eligible_city12, slot 83.
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city12:
				customEvent [83] = null;
				customEvent [83] = new CustomEvent (eventName.ToString ());


				customEvent [83].AddAttribute ("udid", Global.guID);
				customEvent [83].AddAttribute ("fbid", "null");

				customEvent [83].AddMetric ("content_city_number", Global.cityID);
				customEvent [83].AddMetric ("content_level_number", Global.levelNoForAnalytics);
				customEvent [83].AddMetric ("player_level", PlayerExperience.PL);
				customEvent [83].AddMetric ("achievement_count", Global.achievementCompletedCount);
				customEvent [83].AddMetric ("mission_count", Global.missionCompletedCount);
				customEvent [83].AddMetric ("wallet_balance_gc", GameManager.TC);
				customEvent [83].AddMetric ("wallet_balance_pc", GameManager.TG);
				customEvent [83].AddMetric ("days_retained", DailyRewardSystem.GetDaysRetainedDouble ());
				customEvent [83].AddMetric ("session_count", Global.SessionCount);
				customEvent [83].AddMetric ("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
				customEvent [83].AddMetric ("current_session_seconds", (int)Time.realtimeSinceStartup);
				customEvent [83].AddMetric ("total_friend_count", Global.FBFriendsCount);
				customEvent [83].AddMetric ("monetized_gc", Global.monetizedGCCollection);
				customEvent [83].AddMetric ("monetized_pc", Global.monetizedPCCollection);

				customEvent [83].AddAttribute ("device_make", FacebookAnalytics.playerStatus);


				customEvent[83].AddMetric("custom_metric_1",0.0);
				customEvent[83].AddMetric("custom_metric_2",0.0);
				customEvent[83].AddMetric("custom_metric_3",0.0);
				customEvent[83].AddMetric("custom_metric_4",0.0);

				customEvent[83].AddAttribute("custom_attrib_1","null");
				customEvent[83].AddAttribute("custom_attrib_2","null");
				customEvent[83].AddAttribute("custom_attrib_3","null");
				customEvent[83].AddAttribute("custom_attrib_4","null");


				if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
					AWSAnalytics.instance.SendAmazonEvent (customEvent[83]);
				}
				break;

            // party_bus_ftue_started, slot 84, logs the event name first. From here on, every case
            // logs its name before building.
            case AnalyticsManager.AnalyticsEventName.party_bus_ftue_started:
                Debug.Log("Event Name:"+eventName);
                customEvent[84] = null;
                customEvent[84] = new CustomEvent(eventName.ToString());


                customEvent[84].AddAttribute("udid", Global.guID);
                customEvent[84].AddAttribute("fbid", "null");

                customEvent[84].AddMetric("content_city_number", Global.cityID);
                customEvent[84].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[84].AddMetric("player_level", PlayerExperience.PL);
                customEvent[84].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[84].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[84].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[84].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[84].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[84].AddMetric("session_count", Global.SessionCount);
                customEvent[84].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[84].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[84].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[84].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[84].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[84].AddAttribute("device_make", FacebookAnalytics.playerStatus);




                customEvent[84].AddMetric("custom_metric_1", 0.0);
                customEvent[84].AddMetric("custom_metric_2", 0.0);
                customEvent[84].AddMetric("custom_metric_3", 0.0);
                customEvent[84].AddMetric("custom_metric_4", 0.0);

                customEvent[84].AddAttribute("custom_attrib_1", "null");
                customEvent[84].AddAttribute("custom_attrib_2", "null");
                customEvent[84].AddAttribute("custom_attrib_3", "null");
                customEvent[84].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[84]);
                }
                break;

            // party_bus_ftue_done, slot 85; apart from the log line, it carries no data of its
            // own.
            case AnalyticsManager.AnalyticsEventName.party_bus_ftue_done:
                Debug.Log("Event Name:" + eventName);
                customEvent[85] = null;
                customEvent[85] = new CustomEvent(eventName.ToString());


                customEvent[85].AddAttribute("udid", Global.guID);
                customEvent[85].AddAttribute("fbid", "null");

                customEvent[85].AddMetric("content_city_number", Global.cityID);
                customEvent[85].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[85].AddMetric("player_level", PlayerExperience.PL);
                customEvent[85].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[85].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[85].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[85].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[85].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[85].AddMetric("session_count", Global.SessionCount);
                customEvent[85].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[85].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[85].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[85].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[85].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[85].AddAttribute("device_make", FacebookAnalytics.playerStatus);




                customEvent[85].AddMetric("custom_metric_1", 0.0);
                customEvent[85].AddMetric("custom_metric_2", 0.0);
                customEvent[85].AddMetric("custom_metric_3", 0.0);
                customEvent[85].AddMetric("custom_metric_4", 0.0);

                customEvent[85].AddAttribute("custom_attrib_1", "null");
                customEvent[85].AddAttribute("custom_attrib_2", "null");
                customEvent[85].AddAttribute("custom_attrib_3", "null");
                customEvent[85].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[85]);

                }
                break;

            // party_bus_screen_shown, slot 86.
            case AnalyticsManager.AnalyticsEventName.party_bus_screen_shown:
                Debug.Log("Event Name:" + eventName);
                customEvent[86] = null;
                customEvent[86] = new CustomEvent(eventName.ToString());


                customEvent[86].AddAttribute("udid", Global.guID);
                customEvent[86].AddAttribute("fbid", "null");

                customEvent[86].AddMetric("content_city_number", Global.cityID);
                customEvent[86].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[86].AddMetric("player_level", PlayerExperience.PL);
                customEvent[86].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[86].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[86].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[86].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[86].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[86].AddMetric("session_count", Global.SessionCount);
                customEvent[86].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[86].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[86].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[86].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[86].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[86].AddAttribute("device_make", FacebookAnalytics.playerStatus);




                customEvent[86].AddMetric("custom_metric_1", 0.0);
                customEvent[86].AddMetric("custom_metric_2", 0.0);
                customEvent[86].AddMetric("custom_metric_3", 0.0);
                // custom_metric_4 carries Global.partyBusLevel, which the funded and claimed
                // events also send under the same key.
                customEvent[86].AddMetric("custom_metric_4", Global.partyBusLevel);

                // Global.sourceName is the same field the incent events send, so the caller sets
                // it per event. Global.partyBusStatus follows as custom_attrib_2.
                customEvent[86].AddAttribute("custom_attrib_1", Global.sourceName);
                customEvent[86].AddAttribute("custom_attrib_2", Global.partyBusStatus);
                customEvent[86].AddAttribute("custom_attrib_3", "null");
                customEvent[86].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[86]);
                }
                break;
            // party_bus_funded, slot 87.
            case AnalyticsManager.AnalyticsEventName.party_bus_funded:
                Debug.Log("Event Name:" + eventName);
                customEvent[87] = null;
                customEvent[87] = new CustomEvent(eventName.ToString());


                customEvent[87].AddAttribute("udid", Global.guID);
                customEvent[87].AddAttribute("fbid", "null");

                customEvent[87].AddMetric("content_city_number", Global.cityID);
                customEvent[87].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[87].AddMetric("player_level", PlayerExperience.PL);
                customEvent[87].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[87].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[87].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[87].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[87].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[87].AddMetric("session_count", Global.SessionCount);
                customEvent[87].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[87].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[87].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[87].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[87].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[87].AddAttribute("device_make", FacebookAnalytics.playerStatus);


                // Reads Global.noOfPartyBusFunded and the required amounts from
                // CoinToGemConverter.instance. If that instance is null, the access throws, the
                // catch drops the event, and nothing is sent.
                customEvent[87].AddMetric("custom_metric_1", Global.noOfPartyBusFunded);
                customEvent[87].AddMetric("custom_metric_2", CoinToGemConverter.instance.coinsRequired);
                customEvent[87].AddMetric("custom_metric_3", CoinToGemConverter.instance.gemsRequired);
                customEvent[87].AddMetric("custom_metric_4", Global.partyBusLevel);

                customEvent[87].AddAttribute("custom_attrib_1", "null");
                customEvent[87].AddAttribute("custom_attrib_2", "null");
                customEvent[87].AddAttribute("custom_attrib_3", "null");
                customEvent[87].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[87]);
                }
                break;

            // party_bus_reward_claimed, slot 88.
            case AnalyticsManager.AnalyticsEventName.party_bus_reward_claimed:
                Debug.Log("Event Name:" + eventName);
                customEvent[88] = null;
                customEvent[88] = new CustomEvent(eventName.ToString());


                customEvent[88].AddAttribute("udid", Global.guID);
                customEvent[88].AddAttribute("fbid", "null");

                customEvent[88].AddMetric("content_city_number", Global.cityID);
                customEvent[88].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[88].AddMetric("player_level", PlayerExperience.PL);
                customEvent[88].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[88].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[88].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[88].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[88].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[88].AddMetric("session_count", Global.SessionCount);
                customEvent[88].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[88].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[88].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[88].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[88].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[88].AddAttribute("device_make", FacebookAnalytics.playerStatus);


                // The offered amounts go out as metrics, while the required amounts and
                // CoinToGemConverter.timeInMinForAnalytic go out as text through ToString. The
                // same required values therefore appear as numbers in party_bus_funded and as
                // strings here.
                customEvent[88].AddMetric("custom_metric_1", Global.noOfPartyBusRewared);
                customEvent[88].AddMetric("custom_metric_2", CoinToGemConverter.instance.coinsOffered);
                customEvent[88].AddMetric("custom_metric_3", CoinToGemConverter.instance.gemsOffered);
                customEvent[88].AddMetric("custom_metric_4", Global.partyBusLevel);

                customEvent[88].AddAttribute("custom_attrib_1", CoinToGemConverter.instance.coinsRequired.ToString());
                customEvent[88].AddAttribute("custom_attrib_2", CoinToGemConverter.instance.gemsRequired.ToString());
                customEvent[88].AddAttribute("custom_attrib_3", CoinToGemConverter.timeInMinForAnalytic.ToString());
                customEvent[88].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[88]);
                }
                break;

            // periodic_offer_started, slot 89.
            case AnalyticsManager.AnalyticsEventName.periodic_offer_started:
                Debug.Log("Event Name:" + eventName);
                customEvent[89] = null;
                customEvent[89] = new CustomEvent(eventName.ToString());


                customEvent[89].AddAttribute("udid", Global.guID);
                customEvent[89].AddAttribute("fbid", "null");

                customEvent[89].AddMetric("content_city_number", Global.cityID);
                customEvent[89].AddMetric("content_level_number", Global.levelNoForAnalytics);
                customEvent[89].AddMetric("player_level", PlayerExperience.PL);
                customEvent[89].AddMetric("achievement_count", Global.achievementCompletedCount);
                customEvent[89].AddMetric("mission_count", Global.missionCompletedCount);
                customEvent[89].AddMetric("wallet_balance_gc", GameManager.TC);
                customEvent[89].AddMetric("wallet_balance_pc", GameManager.TG);
                customEvent[89].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
                customEvent[89].AddMetric("session_count", Global.SessionCount);
                customEvent[89].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
                customEvent[89].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
                customEvent[89].AddMetric("total_friend_count", Global.FBFriendsCount);
                customEvent[89].AddMetric("monetized_gc", Global.monetizedGCCollection);
                customEvent[89].AddMetric("monetized_pc", Global.monetizedPCCollection);

                customEvent[89].AddAttribute("device_make", FacebookAnalytics.playerStatus);




                customEvent[89].AddMetric("custom_metric_1", 0.0);
                customEvent[89].AddMetric("custom_metric_2", 0.0);
                customEvent[89].AddMetric("custom_metric_3", 0.0);
                customEvent[89].AddMetric("custom_metric_4", 0.0);

                // Appending an empty string makes the value text. A null
                // Global.offerNameForSpecialOffer becomes empty text instead of a null reference,
                // and a non-string value becomes its ToString text.
                customEvent[89].AddAttribute("custom_attrib_1", Global.offerNameForSpecialOffer + "");
                customEvent[89].AddAttribute("custom_attrib_2", "null");
                customEvent[89].AddAttribute("custom_attrib_3", "null");
                customEvent[89].AddAttribute("custom_attrib_4", "null");


                if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
                {
                    AWSAnalytics.instance.SendAmazonEvent(customEvent[89]);
                }
                break;

			// periodic_offer_terminated uses slot 90, the highest slot, which sets the 91-entry
			// minimum for customEvent.
			case AnalyticsManager.AnalyticsEventName.periodic_offer_terminated:
					Debug.Log("Event Name:" + eventName);
					customEvent[90] = null;
					customEvent[90] = new CustomEvent(eventName.ToString());


					customEvent[90].AddAttribute("udid", Global.guID);
					customEvent[90].AddAttribute("fbid", "null");

					customEvent[90].AddMetric("content_city_number", Global.cityID);
					customEvent[90].AddMetric("content_level_number", Global.levelNoForAnalytics);
					customEvent[90].AddMetric("player_level", PlayerExperience.PL);
					customEvent[90].AddMetric("achievement_count", Global.achievementCompletedCount);
					customEvent[90].AddMetric("mission_count", Global.missionCompletedCount);
					customEvent[90].AddMetric("wallet_balance_gc", GameManager.TC);
					customEvent[90].AddMetric("wallet_balance_pc", GameManager.TG);
					customEvent[90].AddMetric("days_retained", DailyRewardSystem.GetDaysRetainedDouble());
					customEvent[90].AddMetric("session_count", Global.SessionCount);
					customEvent[90].AddMetric("lifetime_seconds", (int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup));
					customEvent[90].AddMetric("current_session_seconds", (int)Time.realtimeSinceStartup);
					customEvent[90].AddMetric("total_friend_count", Global.FBFriendsCount);
					customEvent[90].AddMetric("monetized_gc", Global.monetizedGCCollection);
					customEvent[90].AddMetric("monetized_pc", Global.monetizedPCCollection);

					customEvent[90].AddAttribute("device_make", FacebookAnalytics.playerStatus);




					customEvent[90].AddMetric("custom_metric_1", 0.0);
					customEvent[90].AddMetric("custom_metric_2", 0.0);
					customEvent[90].AddMetric("custom_metric_3", 0.0);
					customEvent[90].AddMetric("custom_metric_4", 0.0);

					// Same offer name handling as periodic_offer_started, so a start and its
					// termination carry matching names as long as the field is unchanged between
					// them.
					customEvent[90].AddAttribute("custom_attrib_1", Global.offerNameForSpecialOffer + "");
					customEvent[90].AddAttribute("custom_attrib_2", "null");
					customEvent[90].AddAttribute("custom_attrib_3", "null");
					customEvent[90].AddAttribute("custom_attrib_4", "null");


					// This is the last send point. An exception from this case, as from any other,
					// falls to the empty catch after the switch.
					if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized)
					{
						AWSAnalytics.instance.SendAmazonEvent(customEvent[90]);
					}
			break;
			}
		}catch(Exception){

		}
	}

}
