/*
 * Turns each supported analytics event into a payload of nine text entries and sends it to Flurry.
 * SendFlurryEvent switches on the event name and reads values from shared static state, such as
 * Global, CustomQuestManager, CitySelectionState, Param1 and its sibling holders. It stores a new
 * string dictionary in the class member paramDictFlurry. Only after that dictionary exists does it
 * check the enable flag, Flurry initialization and the Seg_ name filter. It then either calls
 * FlurryAnalytics.logEvent or, while play testing, flattens the payload into one string for
 * FlurryClass. Callers must set the values an event reads before calling, and events with no case,
 * or any exception, end the call with nothing logged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using System.Linq;

public partial class AnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// Values are read from the shared holders at the moment of the call. For example,
    /// quest_reward_claimed takes Global.questGC, questPC and questId as they are now, so setting
    /// them after the call sends whatever they held before. The method returns nothing and lets no
    /// exception out, so the caller cannot tell whether the event reached Flurry, was filtered, or
    /// failed.
    /// </summary>
    private void SendFlurryEvent(AnalyticsEventName eventName)
    {
        // The try covers both building and sending. A null reference or failed index in any case,
        // such as a short CustomQuestManager.currentQuest or a null AndroidNative.instance, jumps
        // straight to the empty catch at the end. That skips the enable checks and the log call,
        // so the event is silently dropped and the method returns normally.
        try
        {
            // Every case fills the same nine keys: playerStat, custom_metric_1 to 4, and
            // custom_attrib_1 to 4. Unused metric slots carry the text "0", and unused attribute
            // slots carry the four-letter text "null", not a C# null. When adding a case, keep all
            // nine keys and keep each key unique. The collection initializer calls Add, so a
            // repeated key throws ArgumentException, and through the catch that drops the whole
            // event.
            switch (eventName)
            {
                // Attribute 1 is Global.questSourceScreen used as it is. Attributes 2 and 3 are
                // Global.questFTUE and Global.questNotification turned to text with ToString. All
                // four metrics stay "0", and attribute 4 stays "null".
                case AnalyticsEventName.quest_ui_list_opened:
                    // Assigning a new dictionary replaces paramDictFlurry instead of editing it,
                    // so no key or value from an earlier event carries over. Param1.PlayerState()
                    // is called again in every case, so playerStat reflects the player state at
                    // the time of this call and not a cached one.
                    paramDictFlurry = new Dictionary<string, string>
                            {
                                 {"playerStat",        Param1.PlayerState()},
                                 {"custom_metric_1",    "0"},
                                 {"custom_metric_2",    "0"},
                                 {"custom_metric_3",    "0"},
                                 {"custom_metric_4",    "0"},
                                 {"custom_attrib_1",    Global.questSourceScreen},
                                 {"custom_attrib_2",     Global.questFTUE.ToString()},
                                 {"custom_attrib_3",     Global.questNotification.ToString()},
                                 {"custom_attrib_4",     "null"}
                            };
                    break;
                // Metrics 1 to 3 carry Global.questGC, questPC and questId as text, and all four
                // attributes are "null". quest_cleared below builds exactly the same entries, so
                // in Flurry the two differ only by event name.
                case AnalyticsEventName.quest_reward_claimed:
                    // Each ToString here runs on a value that may be zero or unset if the caller
                    // did not prepare it; the dictionary does not check, it just stores the text.
                    paramDictFlurry = new Dictionary<string, string>
                            {
                                {"playerStat", Param1.PlayerState()},
                                {"custom_metric_1", Global.questGC.ToString()},
                                {"custom_metric_2", Global.questPC.ToString()},
                                {"custom_metric_3", Global.questId.ToString()},
                                {"custom_metric_4", "0"},
                                {"custom_attrib_1", "null"},
                                {"custom_attrib_2",    "null"},
                                {"custom_attrib_3",    "null"},
                                {"custom_attrib_4",    "null"}
                            };
                    break;


                // This payload matches quest_reward_claimed key for key and value for value. A
                // change to one of these two cases is not mirrored in the other, so edit both if
                // the layouts are meant to stay equal.
                case AnalyticsEventName.quest_cleared:
                paramDictFlurry = new Dictionary<string, string>
                            {
                                {"playerStat", Param1.PlayerState()},
                                {"custom_metric_1",  Global.questGC.ToString()},
                                {"custom_metric_2",  Global.questPC.ToString()},
                                {"custom_metric_3",  Global.questId.ToString()},
                                {"custom_metric_4",  "0"},
                                {"custom_attrib_1",  "null"},
                                {"custom_attrib_2",   "null"},
                                {"custom_attrib_3",   "null"},
                                {"custom_attrib_4",   "null"}
    };
    break;

                // Attributes 2 to 4 hold the ids of CustomQuestManager.currentQuest entries 0, 1
                // and 2, so this case needs at least three entries, each non-null. Otherwise the
                // read throws, the catch discards the exception, and no event is sent. Attribute 1
                // is Global.questLoadReason, used without conversion.
                case AnalyticsEventName.quest_new_loaded:
                    // The three currentQuest reads run in key order within the initializer, so a
                    // failure at entry 2 still loses the whole event; nothing partial is logged.
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",      "0"},
                        {"custom_metric_2",      "0"},
                        {"custom_metric_3",      "0"},
                        {"custom_metric_4",       "0"},
                        {"custom_attrib_1",     Global.questLoadReason},
                        {"custom_attrib_2",     CustomQuestManager.currentQuest[0].id.ToString()},
                        {"custom_attrib_3",     CustomQuestManager.currentQuest[1].id.ToString()},
                        {"custom_attrib_4",     CustomQuestManager.currentQuest[2].id.ToString()}
                    };
                    break;
                // Combines the currency pair from the reward events, Global.questGC and questPC as
                // metrics 1 and 2, with the three current quest ids that quest_new_loaded sends in
                // attributes 2 to 4. It therefore has the same need for three readable
                // currentQuest entries.
                case AnalyticsEventName.quest_gift_box_claimed:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  Global.questGC.ToString()},
                        {"custom_metric_2",  Global.questPC.ToString()},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",   "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",  CustomQuestManager.currentQuest[0].id.ToString()},
                        {"custom_attrib_3",  CustomQuestManager.currentQuest[1].id.ToString()},
                        {"custom_attrib_4",  CustomQuestManager.currentQuest[2].id.ToString()}
                    };
                    break;

                // This and the next onboarding case send only playerStat; every other slot is a
                // placeholder. The event name alone tells the steps apart.
                case AnalyticsEventName.quest_onboarding_first_step_start:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",      "0"},
                        {"custom_metric_2",      "0"},
                        {"custom_metric_3",      "0"},
                        {"custom_metric_4",      "0"},
                        {"custom_attrib_1",      "null"},
                        {"custom_attrib_2",      "null"},
                        {"custom_attrib_3",      "null"},
                        {"custom_attrib_4",      "null"}
                    };
                    break;
                // Same placeholder-only layout as the first-step case above. Only the enum member
                // name, sent as the event name, distinguishes it.
                case AnalyticsEventName.quest_onboarding_claim_step_start:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",      "0"},
                        {"custom_metric_2",      "0"},
                        {"custom_metric_3",      "0"},
                        {"custom_metric_4",      "0"},
                        {"custom_attrib_1",      "null"},
                        {"custom_attrib_2",      "null"},
                        {"custom_attrib_3",      "null"},
                        {"custom_attrib_4",      "null"}
                    };
                    break;
                // Attribute 3 is Global.isAdAvailable placed in the dictionary without ToString,
                // so it must already be a string or implicitly convertible to one. The three
                // ad-related cases that follow send the same sourceName and placementName pair but
                // leave attribute 3 as "null".
                case AnalyticsEventName.incent_vid_fill_check:
                    // Global.sourceName and Global.placementName are read as they stand at call
                    // time. If the caller does not set them before each ad event, whatever they
                    // last held is sent.
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",      "0"},
                        {"custom_metric_2",      "0"},
                        {"custom_metric_3",      "0"},
                        {"custom_metric_4",      "0"},
                        {"custom_attrib_1",      Global.sourceName},
                        {"custom_attrib_2",      Global.placementName},
                        {"custom_attrib_3",      Global.isAdAvailable},
                        {"custom_attrib_4",      "null"}
                    };
                    break;
                // Same two ad attributes as incent_vid_requested and
                // incent_install_offerwall_opened. All three differ only in event name, and all
                // metrics stay "0".
                case AnalyticsEventName.incent_vid_playback_finished:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",      "0"},
                        {"custom_metric_2",      "0"},
                        {"custom_metric_3",      "0"},
                        {"custom_metric_4",      "0"},
                        {"custom_attrib_1",      Global.sourceName},
                        {"custom_attrib_2",      Global.placementName},
                        {"custom_attrib_3",      "null"},
                        {"custom_attrib_4",      "null"}
                    };
                    break;
                // Like the playback case, this needs sourceName and placementName set before the
                // call, and it sends nothing else beyond playerStat.
                case AnalyticsEventName.incent_vid_requested:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",   "0"},
                        {"custom_attrib_1",  Global.sourceName},
                        {"custom_attrib_2",  Global.placementName},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                // Uses the same source and placement globals as the video events, even though it
                // is an offerwall event. The caller must set them for this context too.
                case AnalyticsEventName.incent_install_offerwall_opened:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  Global.sourceName},
                        {"custom_attrib_2",  Global.placementName},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                // The three ow_engagement cases are placeholder-only, like the onboarding ones.
                // The level reached is carried only by the numeric suffix of the enum name.
                case AnalyticsEventName.ow_engagement_1:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",  "null"},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                case AnalyticsEventName.ow_engagement_2:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",  "null"},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                case AnalyticsEventName.ow_engagement_3:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",  "null"},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                // Metrics 1 to 3 come from Param3.gCSunk, Param4.pCSunk and Param6.upgradeLevel,
                // and attributes 1 and 2 come from Param2.sinkType and Param5.upgradeName. None
                // are converted with ToString, so each must already be text. A null in any of them
                // is still accepted, because a Dictionary only requires its keys to be non-null.
                case AnalyticsEventName.currency_sunk:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1", Param3.gCSunk},
                        {"custom_metric_2", Param4.pCSunk},
                        {"custom_metric_3",     Param6.upgradeLevel},
                        {"custom_metric_4", "0"},
                        {"custom_attrib_1", Param2.sinkType},
                        {"custom_attrib_2", Param5.upgradeName},
                        {"custom_attrib_3", "null"},
                        {"custom_attrib_4", "null"}
                    };
                    break;

                // Mirrors currency_sunk, using the sourced amounts and the source type and name
                // instead. It adds Global.pitchID and Global.offerID in attributes 3 and 4, the
                // same two globals that pitch_action_taken sends, so both events carry matching
                // ids when those globals are not changed in between.
                case AnalyticsEventName.currency_sourced:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1", Param3.gCSourced},
                        {"custom_metric_2", Param4.pCSourced},
                        {"custom_metric_3", "0"},
                        {"custom_metric_4", "0"},
                        {"custom_attrib_1", Param2.sourceType},
                        {"custom_attrib_2", Param5.sourceName},
                        {"custom_attrib_3", Global.pitchID},
                        {"custom_attrib_4", Global.offerID}
                    };
                    break;
                // Metric 1 is Global.cityIDForEnableChallenge plus one. For a numeric id, a stored
                // 0 is sent as "1" and 4 as "5". All four challenge cases apply this same shift.
                // Attribute 1 is Global.isSeasonalEventBoughtIn as text.
                case AnalyticsEventName.challenge_bought_in:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",    (Global.cityIDForEnableChallenge + 1).ToString()},
                        {"custom_metric_2",   "0"},
                        {"custom_metric_3",    "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",   Global.isSeasonalEventBoughtIn.ToString()},
                        {"custom_attrib_2",    "null"},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;
                // Besides the shifted challenge city, this sends
                // CitySelectionState.timeFromChallengeUnlockedForAnalytic and the coin and gem
                // rewards. The rewards are looked up with Global.cityID cast to int, not with
                // cityIDForEnableChallenge. So cityID must be a valid index into both reward
                // collections; an out-of-range index throws and the event is dropped.
                case AnalyticsEventName.challenge_completed:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",    (Global.cityIDForEnableChallenge + 1).ToString()},
                        {"custom_metric_2",   CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
                        {"custom_metric_3",    Global.challengeCoinRewarded[(int)Global.cityID].ToString()},
                        {"custom_metric_4",    Global.challengeGemRewarded[(int)Global.cityID].ToString()},
                        {"custom_attrib_1",   "null"},
                        {"custom_attrib_2",    "null"},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;
                // Keeps the shifted city and unlock time from challenge_completed. It adds
                // Param3.attemptCount as metric 3, Param4.attemptResult as attribute 1 and
                // Global.challangeLevelNumber as attribute 2. The first two are used without
                // conversion and must already be text.
                case AnalyticsEventName.challenge_level_attempt:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},                        
                        {"custom_metric_1",    (Global.cityIDForEnableChallenge + 1).ToString()},
                        {"custom_metric_2",    CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
                        {"custom_metric_3",    Param3.attemptCount},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",    Param4.attemptResult},
                        {"custom_attrib_2",    Global.challangeLevelNumber.ToString()},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;
                // Sends only the shifted challenge city in metric 1. The unlock time and rewards
                // stay "0".
                case AnalyticsEventName.challenge_notification_tapped:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1",    (Global.cityIDForEnableChallenge + 1).ToString()},
                        {"custom_metric_2",   "0"},
                        {"custom_metric_3",    "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",    "null"},
                        {"custom_attrib_2",    "null"},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;

                // The five ftue cases are placeholder-only. The tutorial step is told apart only
                // by the enum name that becomes the Flurry event name, so renaming any of these
                // members changes what Flurry records.
                case AnalyticsEventName.ftue_l1_app_start:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",          Param1.PlayerState()},
                        {"custom_metric_1",     "0"},
                        {"custom_metric_2",     "0"},
                        {"custom_metric_3",     "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",     "null"},
                        {"custom_attrib_2",     "null"},
                        {"custom_attrib_3",     "null"},
                        {"custom_attrib_4",     "null"}
                    };
                    break;
                case AnalyticsEventName.ftue_l1_whitesaucepasta_done:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",          Param1.PlayerState()},
                        {"custom_metric_1",     "0"},
                        {"custom_metric_2",     "0"},
                        {"custom_metric_3",     "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",     "null"},
                        {"custom_attrib_2",     "null"},
                        {"custom_attrib_3",     "null"},
                        {"custom_attrib_4",     "null"}
                    };
                    break;
                case AnalyticsEventName.ftue_l2_taponpizzabase_done:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",          Param1.PlayerState()},
                        {"custom_metric_1",     "0"},
                        {"custom_metric_2",     "0"},
                        {"custom_metric_3",     "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",     "null"},
                        {"custom_attrib_2",     "null"},
                        {"custom_attrib_3",     "null"},
                        {"custom_attrib_4",     "null"}
                    };
                    break;
                case AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",          Param1.PlayerState()},
                        {"custom_metric_1",     "0"},
                        {"custom_metric_2",     "0"},
                        {"custom_metric_3",     "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",     "null"},
                        {"custom_attrib_2",     "null"},
                        {"custom_attrib_3",     "null"},
                        {"custom_attrib_4",     "null"}
                    };
                    break;
                case AnalyticsEventName.ftue_slot_firstrundone:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",          Param1.PlayerState()},
                        {"custom_metric_1",     "0"},
                        {"custom_metric_2",     "0"},
                        {"custom_metric_3",     "0"},
                        {"custom_metric_4",     "0"},
                        {"custom_attrib_1",     "null"},
                        {"custom_attrib_2",     "null"},
                        {"custom_attrib_3",     "null"},
                        {"custom_attrib_4",     "null"}
                    };
                    break;


                // CalculateTrackerID runs before the initializer. Anything it stores in Global is
                // therefore in place when udidForAmazonaPart1 to 4 are read for metrics 1 to 4. If
                // it throws, no dictionary is built and the catch ends the call.
                case AnalyticsEventName.app_launch:
                    CalculateTrackerID();
                    // Attribute 3 is Unity's Application.installerName, read at this moment.
                    // Attribute 4 is AESEncryption.isModPlayer as text. Param2.launchSource and
                    // Param3.NotificationType are used without conversion and must already be
                    // strings.
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",              Param1.PlayerState()},
                        {"custom_metric_1",          Global.udidForAmazonaPart1.ToString()},
                        {"custom_metric_2",          Global.udidForAmazonaPart2.ToString()},
                        {"custom_metric_3",          Global.udidForAmazonaPart3.ToString()},
                        {"custom_metric_4",          Global.udidForAmazonaPart4.ToString()},
                        {"custom_attrib_1",          Param2.launchSource},
                        {"custom_attrib_2",          Param3.NotificationType},
                        {"custom_attrib_3",          Application.installerName},
                        {"custom_attrib_4",          AESEncryption.isModPlayer.ToString()}
                    };
                  break;
                // Metric 1 adds one to Global.cityID before formatting, the same shift the
                // challenge cases apply to their own city field. Metrics 2 to 4 and attribute 1
                // come from Param2, Param6, Param9 and Param4 without conversion, so each must
                // already be text.
                case AnalyticsEventName.level_attempt:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  (Global.cityID + 1).ToString()}, //id city
                        {"custom_metric_2",  Param2.level},//id mission
                        {"custom_metric_3",  Param6.earnedGC},//curr
                        {"custom_metric_4",  Param9.EarnedStars},
                        {"custom_attrib_1",  Param4.attemptResult},
                        {"custom_attrib_2",   "null"},
                        {"custom_attrib_3",   "null"},
                        {"custom_attrib_4",   "null"}
                    };
                    break;
                // The three login cases share one layout: gender, screen source and age in
                // attributes 1, 2 and 4, and an account id in attribute 3. fb_login takes that id
                // from Param3.fBID, gplay_login from Param3.userID, and gamecenter_login sends
                // "null" there.
                case AnalyticsEventName.fb_login:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  Param4.gender},
                        {"custom_attrib_2",   Param2.screenSource},
                        {"custom_attrib_3",    Param3.fBID},
                        {"custom_attrib_4",    Param5.minAge}
                    };
                    break;

                // Differs from fb_login only in attribute 3, which reads Param3.userID instead of
                // fBID. The gender, screen source and age holders are the same.
                case AnalyticsEventName.gplay_login:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  Param4.gender},
                        {"custom_attrib_2",   Param2.screenSource},
                        {"custom_attrib_3",    Param3.userID},
                        {"custom_attrib_4",    Param5.minAge}
                    };
                    break;
                // Attribute 3 is the literal "null", so this login event carries no account id.
                // The other three filled attributes still read Param4, Param2 and Param5.
                case AnalyticsEventName.gamecenter_login:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  Param4.gender},
                        {"custom_attrib_2",   Param2.screenSource},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    Param5.minAge}
                    };
                    break;
                // Only metric 2 is filled, from Param3.totalFriendCount as given. Metric 1 stays
                // "0", unlike fb_invite_send below, which uses metric 1.
                case AnalyticsEventName.fb_invitee_join:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  Param3.totalFriendCount},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",   "null"},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;
                // Both filled metrics come from Param9: noOfFriendsInvited in metric 1 and
                // NoOfInvitesUsed in metric 2. Both are used without conversion.
                case AnalyticsEventName.fb_invite_send:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  Param9.noOfFriendsInvited},
                        {"custom_metric_2",  Param9.NoOfInvitesUsed},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  "null"},
                        {"custom_attrib_2",   "null"},
                        {"custom_attrib_3",    "null"},
                        {"custom_attrib_4",    "null"}
                    };
                    break;
                // Every Seg_ case builds the same placeholder payload. The name filter before
                // sending skips any event whose name contains "Seg_", so these cases only replace
                // paramDictFlurry and send nothing through Flurry.
                case AnalyticsEventName.Seg_city_completed_1:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_2:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_3:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_4:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_5:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_6:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_7:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_8:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_9:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_10:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_11:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_city_completed_12:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;

                // The three device-type cases follow the Seg_ pattern above: a placeholder payload
                // that the name filter keeps from being logged.
                case AnalyticsEventName.Seg_deviceType_phone:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;

                case AnalyticsEventName.Seg_deviceType_tablet:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;

                case AnalyticsEventName.Seg_deviceType_unknown:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                // The Facebook and share Seg_ cases, from here to Seg_intentShare_initiated,
                // differ only in their enum name and are filtered out before sending like the
                // rest.
                case AnalyticsEventName.Seg_facebook_invited:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_facebook_loggedIn:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_intentShare_initiated:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                // The three spender Seg_ cases are identical placeholders. The Seg_ filter below
                // stops them before FlurryAnalytics.logEvent.
                case AnalyticsEventName.Seg_playerType_bigSpender:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_playerType_repeatSpender:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_playerType_spender:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_slot_machine_played:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                // Seg_slot_machine_unlocked has no body and falls through to the
                // Seg_party_bus_unlocked label, so both names build the same dictionary. C# allows
                // this only because the first label has no statements.
                case AnalyticsEventName.Seg_slot_machine_unlocked:
                case AnalyticsEventName.Seg_party_bus_unlocked:
                paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                // The twelve challenge-eligible cases use the city number only in the enum name.
                // The payload does not carry it, and the Seg_ filter stops these events before
                // sending.
                case AnalyticsEventName.Seg_challenge_eligible_city1:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city2:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city3: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city4: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city5: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city6: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city7:
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city8: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city9: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city10: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city11: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                case AnalyticsEventName.Seg_challenge_eligible_city12: 
                    paramDictFlurry = new Dictionary<string, string> {{"playerStat",  Param1.PlayerState()},
                                        {"custom_metric_1",  "0"},
                                        {"custom_metric_2",  "0"},
                                        {"custom_metric_3",  "0"},
                                        {"custom_metric_4",  "0"},
                                        {"custom_attrib_1",  "null"},
                                        {"custom_attrib_2",  "null"},
                                        {"custom_attrib_3",  "null"},
                                        {"custom_attrib_4",  "null"}};
                    break;
                // Attributes 1 to 3 are Param2.screenSource, Param3.cTASource and Param4.tabShown,
                // used without conversion. Param2.screenSource is the same member the login cases
                // read, so it holds whatever the last writer set.
                case AnalyticsEventName.store_screen_shown:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",   "0"},
                        {"custom_attrib_1",  Param2.screenSource},
                        {"custom_attrib_2",  Param3.cTASource},
                        {"custom_attrib_3",  Param4.tabShown},
                        {"custom_attrib_4",  "null"}
                    };
                    break;

                // Attribute 1 is Param2.iapSKU, and metrics 1 and 2 are Param3.gCValue and
                // Param4.pCValue. All three are already strings, since they go in without
                // ToString.
                case AnalyticsEventName.store_iap_cta_tapped:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  Param3.gCValue},
                        {"custom_metric_2",  Param4.pCValue},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  Param2.iapSKU},
                        {"custom_attrib_2",  "null"},
                        {"custom_attrib_3",  "null"},
                        {"custom_attrib_4",  "null"}
                    };
                    break;
                // Attribute 1 joins AndroidNative.instance.acquisitionSource and medium with a
                // pipe, so "a" and "b" give "a|b". String concatenation turns a null operand into
                // empty text, so a null source gives "|b". A null AndroidNative.instance, however,
                // throws and drops the event.
                case AnalyticsEventName.food_truck_festival_enabled:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",  Param1.PlayerState()},
                        {"custom_metric_1",  "0"},
                        {"custom_metric_2",  "0"},
                        {"custom_metric_3",  "0"},
                        {"custom_metric_4",  "0"},
                        {"custom_attrib_1",  AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium},
                        {"custom_attrib_2",  "null"},
                        {"custom_attrib_3", "null"},
                        {"custom_attrib_4", "null"}
                    };
                    break;
                // Sends Global.experimentID and bucketID in attributes 1 and 2. Both must already
                // be strings, and all metrics stay "0".
                case AnalyticsEventName.exp_register_player:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1", "0"},
                        {"custom_metric_2", "0"},
                        {"custom_metric_3", "0"},
                        {"custom_metric_4", "0"},
                        {"custom_attrib_1", Global.experimentID},
                        {"custom_attrib_2", Global.bucketID},
                        {"custom_attrib_3", "null"},
                        {"custom_attrib_4", "null"}
                    };
                    break;
                // All four attributes are filled from Global: pitch id, pitch result, offer id and
                // product SKU. No metric is used, and pitchID and offerID are the same fields
                // currency_sourced reads.
                case AnalyticsEventName.pitch_action_taken:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat", Param1.PlayerState()},
                        {"custom_metric_1", "0"},
                        {"custom_metric_2", "0"},
                        {"custom_metric_3", "0"},
                        {"custom_metric_4", "0"},
                        {"custom_attrib_1", Global.pitchID},
                        {"custom_attrib_2", Global.pitchResult},
                        {"custom_attrib_3", Global.offerID},
                        {"custom_attrib_4", Global.skuOfProduct}
                    };
                    break;
                // Metric 1 is ServerDataHandler.gameSession as text. Attribute 1 is a fixed
                // permission name, and attribute 2 is Global.writePermissionStatus. The trailing
                // comma after the last entry is valid C# initializer syntax and adds no entry.
                case AnalyticsEventName.android_write_permission_dismissed:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",             Param1.PlayerState()},
                        {"custom_metric_1",        ServerDataHandler.gameSession.ToString()},
                        {"custom_metric_2",        "0"},
                        {"custom_metric_3",        "0"},
                        {"custom_metric_4",        "0"},
                        {"custom_attrib_1",        "WRITE_EXTERNAL_STORAGE"},
                        {"custom_attrib_2",        Global.writePermissionStatus},
                        {"custom_attrib_3",        "null"},
                        {"custom_attrib_4",        "null"},
                    };
                    break;
                // Same layout as the write permission case, with a different fixed name in
                // attribute 1. Attribute 2 reads the same Global.writePermissionStatus field.
                case AnalyticsEventName.android_get_account_permission_dismissed:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",             Param1.PlayerState()},
                        {"custom_metric_1",        ServerDataHandler.gameSession.ToString()},
                        {"custom_metric_2",        "0"},
                        {"custom_metric_3",        "0"},
                        {"custom_metric_4",        "0"},
                        {"custom_attrib_1",        "GET_ACCOUNTS"},
                        {"custom_attrib_2",        Global.writePermissionStatus},
                        {"custom_attrib_3",        "null"},
                        {"custom_attrib_4",        "null"},
                    };
                    break;
                // Only attribute 4 is filled, with Global.NetworkType. The started and completed
                // cases share this layout, so the event name alone marks the phase.
                case AnalyticsEventName.miveria_data_migration_started:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",             Param1.PlayerState()},
                        {"custom_metric_1",        "0"},
                        {"custom_metric_2",        "0"},
                        {"custom_metric_3",        "0"},
                        {"custom_metric_4",        "0"},
                        {"custom_attrib_1",        "null"},
                        {"custom_attrib_2",        "null"},
                        {"custom_attrib_3",        "null"},
                        {"custom_attrib_4",        Global.NetworkType},
                    };
                    break;
                case AnalyticsEventName.miveria_data_migration_completed:
                    paramDictFlurry = new Dictionary<string, string>
                    {
                        {"playerStat",             Param1.PlayerState()},
                        {"custom_metric_1",        "0"},
                        {"custom_metric_2",        "0"},
                        {"custom_metric_3",        "0"},
                        {"custom_metric_4",        "0"},
                        {"custom_attrib_1",        "null"},
                        {"custom_attrib_2",        "null"},
                        {"custom_attrib_3",        "null"},
                        {"custom_attrib_4",        Global.NetworkType},
                    };
                    break;
               // Any event without a case returns here before the checks below. An enum member
               // added without a case is never sent to Flurry, even when Flurry is enabled, and
               // paramDictFlurry keeps the previous event's dictionary.
               default:
                    return;
            }

            // The enable flag is checked only after the dictionary is built, so paramDictFlurry is
            // replaced, and every value read, even when sending is turned off.
            if (enableFlurryAnalytics)
            {
                // FlurryClass.isFlurryInitialized is read through the type name, so it is static
                // state shared by all callers. Events sent while it is false are not queued here;
                // they are simply not logged.
                if (FlurryClass.isFlurryInitialized)
                {
                    // eventName.ToString() gives the enum member name, for example
                    // "quest_cleared", and that same text becomes the Flurry event name, so
                    // renaming a member renames the event. String.Contains is ordinal and
                    // case-sensitive, so only names holding exactly "Seg_" are skipped.
                    if (!eventName.ToString().Contains("Seg_"))
                    {
                        // With FlurryClass.playTesting false, the payload goes to
                        // FlurryAnalytics.logEvent. When it is true, nothing goes to Flurry, and
                        // the same data goes to localDBStringFormator instead.
                        if (!FlurryClass.playTesting)
                        {
                            // The dictionary passed here is the same object held in
                            // paramDictFlurry. The next call to this method assigns a new one,
                            // rather than clearing this one.
                            FlurryAnalytics.logEvent(eventName.ToString(), paramDictFlurry);
                        }
                        else
                        {
                            // Each pair becomes key:value, and the pairs are joined with
                            // semicolons in the dictionary's enumeration order. A payload starting
                            // with playerStat P and custom_metric_1 "0" gives text starting
                            // "playerStat:P;custom_metric_1:0". ToArray turns the LINQ sequence
                            // into an array before Join.
                            string params1 = string.Join(";", paramDictFlurry.Select(x => x.Key + ":" + x.Value).ToArray());
                            // A new FlurryClass object is created for each play-testing call and
                            // given the event name, in the same enum-name form, along with the
                            // flattened string.
                            new FlurryClass().localDBStringFormator(eventName.ToString(), params1);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {

        }
    }
}
