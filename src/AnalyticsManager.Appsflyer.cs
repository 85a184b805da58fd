/*
 * Turns a game analytics event name into a dictionary of text parameters and stores it in the
 * paramDict field. SendAnalyticsEventForAppsflyer chooses, per event, which game values fill the
 * city and level slots and the four custom metric and four custom attribute slots. It then calls
 * CreateAppsflyerParams, which adds the common player and session fields read from static game
 * state. Every value is read at call time, so callers must set the relevant Global and Param
 * fields before raising an event. An event without a case, or one whose value lookup throws,
 * leaves paramDict holding its previous dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class AnalyticsManager : MonoBehaviour {


	/// <summary>
	/// Dispatches on eventName. Each case passes its values either by position (metric1 to metric4
	/// first) or by name, and any slot it skips keeps its default: "0" for metrics, "null" for
	/// attributes. Only the cases listed below update paramDict.
	/// </summary>
	public void SendAnalyticsEventForAppsflyer(AnalyticsManager.AnalyticsEventName eventName)
	{
		// The try covers every lookup. A null reference or an out-of-range index inside any case
		// is caught by the empty handler below, so the assignment to paramDict never runs and the
		// method still returns normally.
		try
		{
			switch (eventName)
			{
			// Currency events carry the amounts, type and name that Flurry gets.
			case AnalyticsManager.AnalyticsEventName.currency_sunk:
				{
					// The third positional value lands in metric3 and metric4 stays "0"; the two
					// named attributes fill only attrib1 and attrib2.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Param3.gCSunk, Param4.pCSunk, Param6.upgradeLevel, attrib1: Param2.sinkType, attrib2: Param5.upgradeName);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.currency_sourced:
				{
					// This case uses all four attribute slots: Global.pitchID and Global.offerID
					// go to attrib3 and attrib4, while metric3 and metric4 remain "0".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Param3.gCSourced, Param4.pCSourced, attrib1: Param2.sourceType, attrib2: Param5.sourceName,
						attrib3: Global.pitchID, attrib4: Global.offerID);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_ui_list_opened:
				{
					// Only attributes are set here, so all four metrics are sent as "0". The two
					// flags become text through ToString, giving whatever their type prints, such
					// as "True" or "False" for a bool.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.questSourceScreen,
						attrib2: Global.questFTUE.ToString(),
						attrib3: Global.questNotification.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_reward_claimed:
				{
					// Reward-claimed and cleared share one layout: questGC, questPC and questId
					// fill metric1 to metric3, and no attributes are passed, so all four read
					// "null".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Global.questGC.ToString(), Global.questPC.ToString(), Global.questId.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_cleared:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Global.questGC.ToString(), Global.questPC.ToString(), Global.questId.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_new_loaded:
				{
					// Reads the ids of the first three entries of CustomQuestManager.currentQuest.
					// If it has fewer than three entries, or any entry is null, the lookup throws
					// and the exception is swallowed, so paramDict is not updated for this event.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.questLoadReason,
						attrib2: CustomQuestManager.currentQuest[0].id.ToString(),
						attrib3: CustomQuestManager.currentQuest[1].id.ToString(),
						attrib4: CustomQuestManager.currentQuest[2].id.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_gift_box_claimed:
				{
					// attrib1 is skipped, so it is sent as "null", while attrib2 to attrib4 carry
					// the three current quest ids. The same three-entry requirement applies.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Global.questGC.ToString(), Global.questPC.ToString(),
						attrib2: CustomQuestManager.currentQuest[0].id.ToString(),
						attrib3: CustomQuestManager.currentQuest[1].id.ToString(),
						attrib4: CustomQuestManager.currentQuest[2].id.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_onboarding_first_step_start:
				{
					// Cases that pass only city and level, like this one and the ftue_,
					// ow_engagement_ and Seg_ cases, produce dictionaries with default custom
					// slots. They differ only in the common fields read at call time.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.quest_onboarding_claim_step_start:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.incent_vid_fill_check:
				{
					// attrib3 receives Global.isAdAvailable without ToString, so that field must
					// already be a string, or convert implicitly to one, for this call to compile.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.sourceName,
						attrib2: Global.placementName,
						attrib3: Global.isAdAvailable);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.incent_vid_requested:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.sourceName,
						attrib2: Global.placementName);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.incent_install_offerwall_opened:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.sourceName,
						attrib2: Global.placementName);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.incent_vid_playback_finished:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.sourceName,
						attrib2: Global.placementName);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ow_engagement_1:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ow_engagement_2:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ow_engagement_3:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.challenge_bought_in:
				{
					// The city id is shifted by one before printing, so an id of 0 goes out as
					// "1", and the same text fills both content_city_number and metric1. This case
					// reads cityIdForChallengeBoughtIn, a member of this class, instead of
					// Global.cityIDForEnableChallenge, which the other challenge cases use.
					paramDict = CreateAppsflyerParams((cityIdForChallengeBoughtIn + 1).ToString(), Global.challangeLevelNumber.ToString(),
						(cityIdForChallengeBoughtIn + 1).ToString(),
						attrib1: Global.isSeasonalEventBoughtIn.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.challenge_completed:
				{
					// Uses all four metrics: the shifted city id, the time since challenge unlock,
					// and the two reward values. The reward arrays are indexed with Global.cityID
					// as is; an index outside either array throws and leaves paramDict unchanged.
					paramDict = CreateAppsflyerParams((Global.cityIDForEnableChallenge + 1).ToString(), Global.challangeLevelNumber.ToString(),
						(Global.cityIDForEnableChallenge + 1).ToString(),
						CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString(),
						Global.challengeCoinRewarded[Global.cityID].ToString(),
						Global.challengeGemRewarded[Global.cityID].ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.challenge_level_attempt:
				{
					// Uses the same city and timing metrics as challenge_completed, with
					// Param3.attemptCount in metric3 and metric4 left at "0". The level number
					// appears both in content_level_number and in attrib2.
					paramDict = CreateAppsflyerParams((Global.cityIDForEnableChallenge + 1).ToString(), Global.challangeLevelNumber.ToString(),
						(Global.cityIDForEnableChallenge + 1).ToString(),
						CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString(),
						Param3.attemptCount,
						attrib1: Param4.attemptResult,
						attrib2: Global.challangeLevelNumber.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.challenge_notification_tapped:
				{
					paramDict = CreateAppsflyerParams((Global.cityIDForEnableChallenge + 1).ToString(), Global.challangeLevelNumber.ToString(),
						(Global.cityIDForEnableChallenge + 1).ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ftue_l1_app_start:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ftue_l1_whitesaucepasta_done:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ftue_l2_taponpizzabase_done:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.ftue_slot_firstrundone:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.app_launch:
				{
					// Runs before the dictionary is built, so any state it updates is already in
					// place when the values below are read.
					CalculateTrackerID ();

					// All eight custom slots are filled by position. The four udidForAmazona parts
					// become metric1 to metric4. Launch source, notification type, Unity's
					// Application.installerName and the isModPlayer text become attrib1 to
					// attrib4.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Global.udidForAmazonaPart1.ToString(),
						Global.udidForAmazonaPart2.ToString(),
						Global.udidForAmazonaPart3.ToString(),
						Global.udidForAmazonaPart4.ToString(),
						Param2.launchSource,
						Param3.NotificationType,
						Application.installerName,
						AESEncryption.isModPlayer.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.level_attempt:
				{
					// The city is shifted by one, so a Global.cityID of 2 yields "3" in both
					// content_city_number and metric1. Param2.level goes unchanged into both the
					// level slot and metric2, and earnedGC, EarnedStars and attemptResult fill
					// metric3, metric4 and attrib1.
					paramDict = CreateAppsflyerParams((Global.cityID + 1).ToString(), Param2.level,
						(Global.cityID + 1).ToString(),
						Param2.level,
						Param6.earnedGC,
						Param9.EarnedStars,
						Param4.attemptResult);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.fb_login:
				{
					// The three login cases share one layout: gender in attrib1, screen source in
					// attrib2, an account id in attrib3 and minAge in attrib4. All metrics stay
					// "0".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Param4.gender,
						attrib2: Param2.screenSource,
						attrib3: Param3.fBID,
						attrib4: Param5.minAge);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.gplay_login:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Param4.gender,
						attrib2: Param2.screenSource,
						attrib3: Param3.userID,
						attrib4: Param5.minAge);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.gamecenter_login:
				{
					// No account id is passed here, so attrib3 is sent as "null".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Param4.gender,
						attrib2: Param2.screenSource,
						attrib4: Param5.minAge);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.fb_invitee_join:
				{
					// Only metric2 is named, so metric1 stays "0" and the friend count lands in
					// custom_metric_2.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						metric2: Param3.totalFriendCount);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.fb_invite_send:
				{
					// Two positional values fill metric1 and metric2, while metric3 and metric4
					// stay "0".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Param9.noOfFriendsInvited,
						Param9.NoOfInvitesUsed);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_1:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_2:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_3:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_4:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_5:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_6:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_7:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_8:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_9:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_10:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_11:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_city_completed_12:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_phone:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_tablet:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_deviceType_unknown:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_facebook_invited:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_intentShare_initiated:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_playerType_spender:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_slot_machine_played:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			// Both unlock events fall through to one shared block and build identical
			// dictionaries.
			case AnalyticsManager.AnalyticsEventName.Seg_slot_machine_unlocked:
			case AnalyticsManager.AnalyticsEventName.Seg_party_bus_unlocked:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city8:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city9:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city10:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city11:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city12:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString());
					break;
				}
			case AnalyticsManager.AnalyticsEventName.store_screen_shown:
				{
					// Uses attributes only: screen source, CTA source and tab shown fill attrib1
					// to attrib3, and every metric is "0".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Param2.screenSource,
						attrib2: Param3.cTASource,
						attrib3: Param4.tabShown);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped:
				{
					// gCValue and pCValue fill metric1 and metric2 by position, and the SKU goes
					// to attrib1.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						Param3.gCValue,
						Param4.pCValue,
						attrib1: Param2.iapSKU);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.food_truck_festival_enabled:
				{
					// The two values are joined with a "|" separator, so "a" and "b" become "a|b".
					// A null part concatenates as empty, so a null medium gives "a|".
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.exp_register_player:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.experimentID,
						attrib2: Global.bucketID);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.pitch_action_taken:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib1: Global.pitchID,
						attrib2: Global.pitchResult,
						attrib3: Global.offerID,
						attrib4: Global.skuOfProduct);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.android_write_permission_dismissed:
				{
					// metric1 carries ServerDataHandler.gameSession and attrib1 the literal
					// permission name. The get-accounts case below uses the same layout, with its
					// own name and the same status field.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						ServerDataHandler.gameSession.ToString(),
						attrib1: "WRITE_EXTERNAL_STORAGE",
						attrib2: Global.writePermissionStatus);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.android_get_account_permission_dismissed:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						ServerDataHandler.gameSession.ToString(),
						attrib1: "GET_ACCOUNTS",
						attrib2: Global.writePermissionStatus);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.miveria_data_migration_started:
				{
					// Only attrib4 is named, so attrib1 to attrib3 read "null". The started and
					// completed events build the same layout.
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib4: Global.NetworkType);
					break;
				}
			case AnalyticsManager.AnalyticsEventName.miveria_data_migration_completed:
				{
					paramDict = CreateAppsflyerParams(Global.cityID.ToString(), Global.levelNoForAnalytics.ToString(),
						attrib4: Global.NetworkType);
					break;
				}

			}


		}
		catch (Exception) {

		}
	}

	/// <summary>
	/// Builds a new dictionary from the given city and level text, up to four metric strings, up to
	/// four attribute strings, and the common player and session fields. Unset metrics default to
	/// the text "0". Unset attributes default to the four-character text "null", not a null
	/// reference.
	/// </summary>
	private Dictionary<string, string> CreateAppsflyerParams(string cityNumber, string levelNumber,
		string metric1 = "0", string metric2 = "0", string metric3 = "0", string metric4 = "0",
		string attrib1 = "null", string attrib2 = "null", string attrib3 = "null", string attrib4 = "null")
	{
		// Each call creates a new instance, so repeated events cannot collide on keys. Within one
		// call the 25 keys below are distinct literals, so Add never throws for a duplicate.
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		// Dictionary accepts null values and only keys must be non-null, so a null user id or
		// status string is stored as is instead of failing the call.
		parameters.Add("udid", SystemInfo.deviceUniqueIdentifier);
		parameters.Add("fbid", FacebookManager.userId);
		parameters.Add("content_city_number", cityNumber);
		parameters.Add("content_level_number", levelNumber);
		parameters.Add("player_level", PlayerExperience.PL.ToString());
		parameters.Add("achievement_count", Global.achievementCompletedCount.ToString());
		parameters.Add("mission_count", Global.missionCompletedCount.ToString());
		parameters.Add("wallet_balance_gc", GameManager.TC.ToString());
		parameters.Add("wallet_balance_pc", GameManager.TG.ToString());
		parameters.Add("days_retained", DailyRewardSystem.GetDaysRetainedDouble().ToString());
		parameters.Add("session_count", Global.SessionCount.ToString());
		// Adds the stored lifetime total to the time since startup, then truncates: 3600.0 stored
		// plus 125.7 since startup gives 3725.7, printed as "3725".
		parameters.Add("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString());
		// Time.realtimeSinceStartup counts from application start, so this value is the time since
		// launch in whole seconds, truncated: 125.7 becomes "125".
		parameters.Add("current_session_seconds", ((int)(Time.realtimeSinceStartup)).ToString());
		parameters.Add("total_friend_count", Global.FBFriendsCount.ToString());
		parameters.Add("monetized_gc", Global.monetizedGCCollection.ToString());
		parameters.Add("monetized_pc", Global.monetizedPCCollection.ToString());
		parameters.Add("device_make", FacebookAnalytics.playerStatus);
		// The custom slots are added on every call, so each event carries the same 25 keys whether
		// or not its case filled them.
		parameters.Add("custom_metric_1", metric1);
		parameters.Add("custom_metric_2", metric2);
		parameters.Add("custom_metric_3", metric3);
		parameters.Add("custom_metric_4", metric4);
		parameters.Add("custom_attrib_1", attrib1);
		parameters.Add("custom_attrib_2", attrib2);
		parameters.Add("custom_attrib_3", attrib3);
		parameters.Add("custom_attrib_4", attrib4);
		return parameters;
	}
}
