/*
 * Keeps one scene-persistent object that fetches server time and remote switches, runs a local
 * copy of the server clock, records session start times for notification timing and refreshes the
 * cached offer and party bus config sheets. Awake claims the singleton, and Start loads the stored
 * session records before stamping the current start. GetServerTime parses the server's JSON into
 * time fields and Global flags, runs CheckChallengeOver, and on the Splash scene starts the two
 * config coroutines. After the first successful time parse, a coroutine and Update advance
 * currentTimeFromServer, which IsOfferAvailable reads, so offers are judged against the server
 * clock rather than the device clock.
 */
using ConfigCSharp;
using Miveria;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using static ServerDataConfigHandler;

public class SessionHandler : MonoBehaviour {
    /// <summary>
    /// Set only by CalculateOptimalTime: the notification moment picked from the weekend or weekday
    /// start time on the requested date.
    /// </summary>
    public DateTime optimalTime;

    /// <summary>
    /// Static, so the ticking coroutine is started at most once per run, on the first response that
    /// carries a "date" key.
    /// </summary>
    public static bool isServerTimeFetched;
    public RandomGenerator randomGenerator;
    /// <summary>
    /// Must be assigned on the object; the offline branch of GetServerTime and both config
    /// coroutines call it without a null check.
    /// </summary>
    public ServerDataConfigHandler serverDataConfigHandler;

    /// <summary>
    /// Written only when the response has a non-null "isMiniStoreEnabled" entry, so an absent key
    /// keeps the earlier value.
    /// </summary>
    public static bool isMiniStoreEnabled;
    // The session server's address: a setting, pointed at a server by the start.
    public static string serverTimeURL = "http://203.0.113.10/services/index.php";

    /// <summary>
    /// serverDate and serverDateUTC hold the moment of the last successful fetch and are not
    /// advanced afterwards.
    /// </summary>
    public DateTime serverDate;
    public DateTime serverDateUTC;
    /// <summary>
    /// These two start equal to the fetched values and are advanced one second at a time by
    /// SetCurrentServerTime, or by Update while the game is paused.
    /// </summary>
    public DateTime currentTimeFromServer;
    public DateTime currentTimeFromServerUTC;
    /// <summary>
    /// sessionStartTime is stamped in Start; sessionLength is filled in by SaveSessionData.
    /// </summary>
    public SessionData currentSession = new SessionData();
    /// <summary>
    /// The weekday and weekend records are persisted as JSON under PlayerPrefs keys of the same
    /// names and read back in LoadPreviousSessionData.
    /// </summary>
    public SessionData previousWeekDaySessionData = new SessionData();
    public SessionData previousWeekEndSessionData = new SessionData();

    int tick;

    static SessionHandler _instance = null;

    /// <summary>
    /// Lazily searches the scene when Awake has not yet run, so callers can use it from their own
    /// Awake or Start.
    /// </summary>
    public static SessionHandler instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<SessionHandler>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Keeps the last raw response body so it can be quoted in the exception thrown when the body
    /// is not a JSON object.
    /// </summary>
    private string serverResponse = string.Empty;

    private void Awake() {
        //If _instance hasn't been set yet, we do it now.
        if (_instance == null) {
            // Only the first instance to wake is kept as the singleton; a later one leaves
            // _instance unchanged.
            _instance = this;
        }

        //This prevents a second instance of this manager being created when we go back to the splash screen.
        //The object the script is attached to will be preserved when we load new levels. If there is anything else attached to this object, it will also be preserved.
        DontDestroyOnLoad(transform.gameObject);

        //Disable Debug.Log on Production Build
        Debug.logger.logEnabled = false;

    }

    void LoadPreviousSessionData() {
        // GetString returns an empty string for a missing key, so on a first run both records keep
        // their freshly constructed defaults.
        string DaySessionData = PlayerPrefs.GetString("previousWeekDaySessionData");
        string EndSessionData = PlayerPrefs.GetString("previousWeekEndSessionData");

        if (!string.IsNullOrEmpty(DaySessionData)) {
            previousWeekDaySessionData = JsonUtility.FromJson<SessionData>(DaySessionData);
        }

        if (!string.IsNullOrEmpty(EndSessionData)) {
            previousWeekEndSessionData = JsonUtility.FromJson<SessionData>(EndSessionData);
        }
    }

    float unscaleTime;

    /// <summary>
    /// Updates and persists the two reference sessions used by CalculateOptimalTime. The weekday
    /// record is replaced by the current session when it started more than a day earlier, or when
    /// the current session is longer. The weekend record takes the weekday record once it is over
    /// seven days old. Otherwise it takes a longer current session, but only on a Saturday or
    /// Sunday. Any exception ends the method before the PlayerPrefs writes.
    /// </summary>
    public void SaveSessionData() {
        try {
            if (string.IsNullOrEmpty(currentSession.sessionStartTime)) {
                // Covers a call that comes before Start has stamped the session.
                currentSession.sessionStartTime = System.DateTime.Now.ToString();
            }

            // A TimeSpan string, for example "00:12:30" for twelve and a half minutes; it is
            // parsed back below as a time of day.
            currentSession.sessionLength = (System.DateTime.Now - Convert.ToDateTime(currentSession.sessionStartTime)).ToString();

            // On a first save both empty records are seeded with the current session, so the
            // differences computed below start at zero.
            if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime)) {
                previousWeekDaySessionData = currentSession;
            }

            if (string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime)) {
                previousWeekEndSessionData = currentSession;
            }

            TimeSpan daydiff1, daydiff2, enddiff1, enddiff2;

            daydiff1 = Convert.ToDateTime(currentSession.sessionStartTime) - Convert.ToDateTime(previousWeekDaySessionData.sessionStartTime);
            // Both lengths parse as times on today's date, so the difference compares durations,
            // for example "00:12:30" minus "00:10:00" gives 150 seconds.
            daydiff2 = Convert.ToDateTime(currentSession.sessionLength) - Convert.ToDateTime(previousWeekDaySessionData.sessionLength);

            enddiff1 = Convert.ToDateTime(currentSession.sessionStartTime) - Convert.ToDateTime(previousWeekEndSessionData.sessionStartTime);
            enddiff2 = Convert.ToDateTime(currentSession.sessionLength) - Convert.ToDateTime(previousWeekEndSessionData.sessionLength);

            // Example: current start Tuesday 10:00, stored weekday start Sunday 09:00, giving 2.04
            // days, which is more than 1, so the record is replaced even if this session is
            // shorter.
            if (daydiff1.TotalDays > 1 || daydiff2.TotalSeconds > 0) {

                previousWeekDaySessionData = currentSession;
            }

            // Example: a weekend record from nine days ago is replaced by the weekday record,
            // which may already be this session.
            if (enddiff1.TotalDays > 7) {
                previousWeekEndSessionData = previousWeekDaySessionData;
            }
            else if (enddiff2.TotalSeconds > 0) {
                // The weekday test uses the device clock at save time, not the session's start
                // date.
                if (System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday || System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday) {
                    previousWeekEndSessionData = currentSession;
                }
            }

            // Both records are written on every successful call, even when neither changed.
            string weekDayData = JsonUtility.ToJson(previousWeekDaySessionData);
            string weekEndData = JsonUtility.ToJson(previousWeekEndSessionData);

            PlayerPrefs.SetString("previousWeekDaySessionData", weekDayData);
            PlayerPrefs.SetString("previousWeekEndSessionData", weekEndData);
        }
        catch (Exception e) { }
    }

    //Calculate the optimalTime of day for notification 

    public int CalculateOptimalTime(DateTime dateToNotify) {
        // Returns the delay in seconds from now to the notification time. When either reference
        // record has no start time, it returns 24*60*60*100 = 8,640,000 seconds, which is one
        // hundred days.
        if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime) || string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime)) {
            return 24 * 60 * 60 * 100;
        }

        DateTime dateA, dateB;

        int index = -1;

        dateB = Convert.ToDateTime(previousWeekDaySessionData.sessionStartTime);
        dateA = Convert.ToDateTime(previousWeekEndSessionData.sessionStartTime);

        // Finds the first invariant-culture format of the weekend start that contains an AM or PM
        // marker; the same index is used for both records below.
        for (int i = 0; i < dateA.GetDateTimeFormats(CultureInfo.InvariantCulture).Length; i++) {
            if (dateA.GetDateTimeFormats(CultureInfo.InvariantCulture)[i].Contains("AM") || dateA.GetDateTimeFormats(CultureInfo.InvariantCulture)[i].Contains("PM")) {
                index = i; break;
            }
        }

        string[] endsplits = dateA.GetDateTimeFormats(CultureInfo.InvariantCulture)[index].Split(' ');
        string[] daysplit = dateB.GetDateTimeFormats(CultureInfo.InvariantCulture)[index].Split(' ');

        // Joins the target date with the stored start time of day. For example, a target Saturday
        // and a weekend start at 18:30:00 give that Saturday's date in MM/dd/yyyy, then "
        // 18:30:00".
        string weekendTime = dateToNotify.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " " + dateA.TimeOfDay;
        string weekdayTime = dateToNotify.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " " + dateB.TimeOfDay;

        // The strings are built in invariant MM/dd/yyyy form, so they are parsed with the
        // invariant culture to read month and day in that order.
        DateTime WeekendTime = Convert.ToDateTime(weekendTime, CultureInfo.InvariantCulture);
        DateTime WeekDayTime = Convert.ToDateTime(weekdayTime, CultureInfo.InvariantCulture);

        // Both built times share the target date, so this weekend test decides between the weekend
        // and weekday start times for that date.
        if (WeekendTime.DayOfWeek == DayOfWeek.Saturday || WeekendTime.DayOfWeek == DayOfWeek.Sunday) {
            optimalTime = WeekendTime;
        }
        else {
            optimalTime = WeekDayTime;
        }

        // Measured against the device clock. Example: now 17:00 and optimal 18:30 on the same day
        // gives 5400 seconds; a time already passed gives a negative value.
        TimeSpan interval = optimalTime - System.DateTime.Now;

        double totalintervel = interval.TotalSeconds;

        // The cast truncates toward zero, so 5400.9 becomes 5400.
        return (int)totalintervel;
    }


    void Start() {
        // Loading comes before the stamp, so the stored records reflect earlier sessions only.
        LoadPreviousSessionData();
        currentSession.sessionStartTime = System.DateTime.Now.ToString();
    }

    public DateTime FromUnixTime(long unixTime) {
        // Example: 86400 gives exactly one day after the epoch, with Kind set to Utc.
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTime); // Jan 1, 1970 @ 12:00a UTC
    }

    /// <summary>
    /// Runs a blocking WebClient download on the calling thread, then copies each known key of the
    /// JSON response into fields and Global. Only WebException is caught, so a Convert or int.Parse
    /// failure on a malformed value propagates to the caller. Without a connection, it runs the
    /// challenge check and loads both config sheets from bundled resources instead.
    /// </summary>
    public void GetServerTime() {
        if (MenuSystem.CheckInternetConnection()) {
            try {

                using (var client = new WebClient()) {

                    serverResponse = client.DownloadString(serverTimeURL);

                    Dictionary<string, object> serverDict = MiniJSON.Json.Deserialize(serverResponse) as Dictionary<string, object>;
                    // Deserialize yields null when the body is not a JSON object; throwing
                    // WebException routes that case into the catch below, which clears ServerTime.
                    if (serverDict == null) {
                        throw new WebException("The session server answered no session: " + serverResponse);
                    }

                    if (serverDict.ContainsKey("date") && serverDict["date"] != null) {
                        // Parsed with the current culture. The next line formats it in invariant
                        // MM/dd/yyyy HH:mm:ss and parses it back, which drops any fractional
                        // seconds.
                        DateTime currentDate = Convert.ToDateTime(serverDict["date"].ToString());
                        serverDateUTC = Convert.ToDateTime(currentDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        currentTimeFromServerUTC = serverDateUTC;
                        System.TimeZone currentTimeZone = System.TimeZone.CurrentTimeZone;
                        // The server date is treated as UTC and shifted to local time. For
                        // example, 12:00:00 with a +05:30 offset becomes 17:30:00.
                        currentDate += currentTimeZone.GetUtcOffset(currentDate);
                        // CheckChallengeOver parses this string with the invariant culture, so
                        // both sides must keep the MM/dd/yyyy HH:mm:ss form.
                        Global.ServerTime = currentDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        // The free spin and quest times are written only while empty, so the first
                        // fetched value is kept for later fetches.
                        if (string.IsNullOrEmpty(Global.serverTimeForFreeSpin)) {
                            Global.serverTimeForFreeSpin = currentDate.ToString();
                        }

                        if (string.IsNullOrEmpty(Global.serverTimeForQuest)) {
                            Global.serverTimeForQuest = currentDate.ToString("MM/dd/yyyy HH:mm:ss");
                        }

                        AchievementsState.currentServerDateTimeForQuest = currentDate;

                        serverDate = Convert.ToDateTime(Global.ServerTime, CultureInfo.InvariantCulture);
                        currentTimeFromServer = serverDate;
                        // Later fetches reset the clock base fields above without starting a
                        // second ticking coroutine.
                        if (!isServerTimeFetched) {
                            isServerTimeFetched = true;
                            StartCoroutine(SetCurrentServerTime());
                        }

                    }

                    // Runs before this response's challenge trigger is applied, so it judges
                    // unlock state against the trigger time stored from earlier.
                    CheckChallengeOver();


                    if (serverDict.ContainsKey("challenge_trigger_date") && serverDict["challenge_trigger_date"] != null) {
                        DateTime challengeTriggerDate = Convert.ToDateTime(serverDict["challenge_trigger_date"].ToString());
                        // A new trigger time clears the persisted expired-without-internet flag
                        // and stores its day, month and year with a fixed 2 PM start, then saves
                        // each part.
                        if (!(Global.ChallengeTriggerTime.Equals(challengeTriggerDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)))) {
                            IsChallengeExpiredWithoutInternet = false;
                            Global.ChallengeTriggerTime = challengeTriggerDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                            Global.challangeStartDate = challengeTriggerDate.Day;
                            Global.challangeStartMonth = challengeTriggerDate.Month;
                            Global.challangeStartYear = challengeTriggerDate.Year;
                            Global.challangeStartTime = 2 + ":" + 0 + ":" + 0 + " " + "PM";
                            Global.SaveTime();
                            Global.SaveYear();
                            Global.SaveMonth();
                            Global.SaveDate();
                        }

                        // The challenge lasts four days: a trigger at Monday 14:00 gives an end at
                        // Friday 14:00. A changed end string clears the weekly completion flag.
                        DateTime challengeEndDate = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture).AddDays(4);
                        if (!(Global.ChallengeEndTime.Equals(challengeEndDate.ToString()))) {
                            Global.ChallengeEndTime = challengeEndDate.ToString();
                            if (CitySelectionState.IsChallengeForCurrentWeekCompleted) {
                                CitySelectionState.IsChallengeForCurrentWeekCompleted = false;
                            }
                        }
                    }

                    if (serverDict.ContainsKey("isMiniStoreEnabled") && serverDict["isMiniStoreEnabled"] != null) {
                        // Each switch is read only when its key is present and non-null.
                        // Convert.ToBoolean accepts "True" or "false" in any letter case; any
                        // other text throws FormatException.
                        isMiniStoreEnabled = Convert.ToBoolean(serverDict["isMiniStoreEnabled"].ToString());
                    }

                    if (serverDict.ContainsKey("android_rate") && serverDict["android_rate"] != null) {
                        Global.isRateEnabledFromServer = Convert.ToBoolean(serverDict["android_rate"]);
                    }

                    if (serverDict.ContainsKey("android_offer") && serverDict["android_offer"] != null) {
                        Global.isOfferEnableFromServer = Convert.ToBoolean(serverDict["android_offer"]);
                    }

                    if (serverDict.ContainsKey("android_offerweek") && serverDict["android_offerweek"] != null) {
                        Global.offerWeekOnServer = serverDict["android_offerweek"].ToString();
                    }

                    if (serverDict.ContainsKey("android_starterpack") && serverDict["android_starterpack"] != null) {
                        Global.isStarterPackSwitchOn = Convert.ToBoolean(serverDict["android_starterpack"]);
                    }

                    if (serverDict.ContainsKey("android_ad_enabled") && serverDict["android_ad_enabled"] != null) {
                        Global.isAdEnabledFromServer = Convert.ToBoolean(serverDict["android_ad_enabled"]);
                    }

                    if (serverDict.ContainsKey("android_offerwall_enabled") && serverDict["android_offerwall_enabled"] != null) {
                        Global.isOfferWallEnabledFromServer = Convert.ToBoolean(serverDict["android_offerwall_enabled"]);
                    }

                    if (serverDict.ContainsKey("android_reward_gems_for_fresh_user") && serverDict["android_reward_gems_for_fresh_user"] != null) {
                        Global.isFreshUserRewardSwitchOn = Convert.ToBoolean(serverDict["android_reward_gems_for_fresh_user"]);
                    }

                    if (serverDict.ContainsKey("android_isDiscountAvailableForCity") && serverDict["android_isDiscountAvailableForCity"] != null) {
                        Global.isDiscountAvailableForCity = Convert.ToBoolean(serverDict["android_isDiscountAvailableForCity"].ToString());
                    }

                    if (serverDict.ContainsKey("android_iapOperationTimeOut")) {
                        // Unlike the other keys, this one has no null test, and its value must be
                        // an integer string.
                        InAppPurchaseScript.operationTimeOutValue = int.Parse(serverDict["android_iapOperationTimeOut"].ToString());
                    }

                    if (serverDict.ContainsKey("android_isGameUpdateAvailable") && serverDict["android_isGameUpdateAvailable"] != null) {
                        Global.isUpdateAvailableForAndroid = Convert.ToBoolean(serverDict["android_isGameUpdateAvailable"].ToString());
                    }

                    // Read only while the flag is false, so once a response turns it on, later
                    // responses do not turn it off here.
                    if (!Global.skipMaintenance) {
                        if (serverDict.ContainsKey("android_skipMaintenance") && serverDict["android_skipMaintenance"] != null) {
                            Global.skipMaintenance = Convert.ToBoolean(serverDict["android_skipMaintenance"].ToString());
                        }
                    }

                    if (serverDict.ContainsKey("android_isMaintenanceEnabledOnServer") && serverDict["android_isMaintenanceEnabledOnServer"] != null) {
                        Global.isMaintenanceEnabledOnServer = Convert.ToBoolean(serverDict["android_isMaintenanceEnabledOnServer"].ToString());
                    }

                    //Special Offers
                    if (serverDict.ContainsKey("isChineseNewYearEnabledOnServer_android") && serverDict["isChineseNewYearEnabledOnServer_android"] != null) {
                        Global.isChineseOfferEnabledOnServer = Convert.ToBoolean(serverDict["isChineseNewYearEnabledOnServer_android"].ToString());
                    }

                    if (serverDict.ContainsKey("isThanksGivingEnabledOnServer_android") && serverDict["isThanksGivingEnabledOnServer_android"] != null) {
                        Global.isThanksGivingEnabledOnServer = Convert.ToBoolean(serverDict["isThanksGivingEnabledOnServer_android"].ToString());
                    }

                    if (serverDict.ContainsKey("isCyberMondayEnabledOnServer_android") && serverDict["isCyberMondayEnabledOnServer_android"] != null) {
                        Global.isCyberMondayEnabledOnServer = Convert.ToBoolean(serverDict["isCyberMondayEnabledOnServer_android"].ToString());
                    }

                    if (serverDict.ContainsKey("isChristmasOfferAvailable_android") && serverDict["isChristmasOfferAvailable_android"] != null) {
                        Global.isChristmasOfferEnabledOnServer = Convert.ToBoolean(serverDict["isChristmasOfferAvailable_android"].ToString());
                    }

                    if (serverDict.ContainsKey("isCapTVEnabled_android") && serverDict["isCapTVEnabled_android"] != null) {
                        Global.isCapTVEnabled = Convert.ToBoolean(serverDict["isCapTVEnabled_android"].ToString());
                    }

                    if (serverDict.ContainsKey("rewardAmountForCapTV_android") && serverDict["rewardAmountForCapTV_android"] != null) {
                        Global.rewardAmountForCapTV = int.Parse(serverDict["rewardAmountForCapTV_android"].ToString());
                    }

                    if (serverDict.ContainsKey("android_OfferStartDate") && serverDict["android_OfferStartDate"] != null) {
                        ChineseNewYearEvent.startDateChineseEvent = serverDict["android_OfferStartDate"].ToString();
                    }

                    if (serverDict.ContainsKey("android_OfferEndDate") && serverDict["android_OfferEndDate"] != null) {
                        ChineseNewYearEvent.endDateChineseEvent = serverDict["android_OfferEndDate"].ToString();
                    }

                    // Any difference between the running version code and the server's code,
                    // higher or lower, shows the update popup; an equal code hides it.
                    if (Global.isUpdateAvailableForAndroid) {
                        if (serverDict.ContainsKey("currentBuildVersionCode_android") && serverDict["currentBuildVersionCode_android"] != null) {
                            int currentVersionCode = int.Parse(serverDict["currentBuildVersionCode_android"].ToString());
                            if (ServerDataHandler.instance.applicationCurrentVersionCode != currentVersionCode) {
                                ServerDataHandler.instance.ShowUpdatePopUp();
                            }
                            else {
                                ServerDataHandler.instance.DisableUpdatePopUp();
                            }
                        }
                    }

                    ////bool switch for Data Loss Reward
                    if (serverDict.ContainsKey("android_dataLossRewardEnableOnServer") && serverDict["android_dataLossRewardEnableOnServer"] != null) {
                        Global.dataLossRewardEnableOnServer = Convert.ToBoolean(serverDict["android_dataLossRewardEnableOnServer"].ToString());
                    }

                    //gem value Data Loss Reward
                    if (serverDict.ContainsKey("android_dataLossReward") && serverDict["android_dataLossReward"] != null) {
                        Global.gemValueForDataLossReward = int.Parse(serverDict["android_dataLossReward"].ToString());
                    }

                    // Runs on every successful online fetch, after all remote switches are
                    // applied.
                    RandomGenerator.RandomRangeGenerate();

                    ////Quest
                    if (Global.shouldActivateQuestForPlayer) {
                        if (Global.isLowPayoutQuestBucket) {
                            if (serverDict.ContainsKey("android_isQuestAvailableBucketA") && serverDict["android_isQuestAvailableBucketA"] != null) {
                                Global.shouldActivateQuestForPlayer = Convert.ToBoolean(serverDict["android_isQuestAvailableBucketA"].ToString());
                            }
                        }
                        else {
                            if (serverDict.ContainsKey("android_isQuestAvailableBucketB") && serverDict["android_isQuestAvailableBucketB"] != null) {
                                Global.shouldActivateQuestForPlayer = Convert.ToBoolean(serverDict["android_isQuestAvailableBucketB"].ToString());
                            }
                        }
                    }

                    ////Carnival
                    if (serverDict.ContainsKey("carnivalChallengeRewardMultiplierInPercent")) {
                        // Rewards are scaled only while the stored multiplier is 0, so a nonzero
                        // value applies the bonus once. Example: 25 percent on 400 coins gives 400
                        // + 400*25/100 = 500; integer division turns 3*25/100 into 0. The gem
                        // array is indexed by the coin array's length.
                        if (Global.carnivalChallengeRewardMultipierInPercent == 0) {
                            Global.carnivalChallengeRewardMultipierInPercent = int.Parse(serverDict["carnivalChallengeRewardMultiplierInPercent"].ToString());
                            if (Global.carnivalChallengeRewardMultipierInPercent != 0) {
                                for (int i = 0; i < Global.challengeCoinRewarded.Length; i++) {
                                    Global.challengeCoinRewarded[i] += Global.challengeCoinRewarded[i] * Global.carnivalChallengeRewardMultipierInPercent / 100;
                                    Global.challengeGemRewarded[i] += Global.challengeGemRewarded[i] * Global.carnivalChallengeRewardMultipierInPercent / 100;
                                }
                            }
                        }
                    }

                    // The config sheets are refreshed only from the Splash scene, so fetches made
                    // from other scenes leave the loaded config as it is.
                    if (SceneManager.GetActiveScene().name == "Splash") {
                        StartCoroutine(CheckPartyBusConfigSheet(serverDict));
                        StartCoroutine(CheckOfferConfigSheet(serverDict));
                    }
                }
            }
            catch (WebException webException) {
                // An empty ServerTime sends CheckChallengeOver, when it next runs online, down its
                // device-clock branch.
                Global.ServerTime = string.Empty;
            }
        }
        else {
            // Offline, CheckChallengeOver only clears cities other than the enabled one, because
            // its time checks need a connection.
            CheckChallengeOver();
            Global.ServerTime = string.Empty;
            serverDataConfigHandler.ReadOfferConfigFromResources();
            serverDataConfigHandler.ReadPartyConfigFromResources();
        }
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so this loop stalls while timeScale is 0; Update takes
    /// over the ticking in that case.
    /// </summary>
    IEnumerator SetCurrentServerTime() {
        while (true) {

            currentTimeFromServer = currentTimeFromServer.AddSeconds(1);
            currentTimeFromServerUTC = currentTimeFromServerUTC.AddSeconds(1);
            yield return new WaitForSeconds(1f);
        }
    }
    void Update() {
        if (Time.timeScale == 0f) {
            // unscaleTime marks the last unscaled tick, so exactly one second is added per real
            // second while paused.
            if (unscaleTime + 1.0f <= Time.unscaledTime) {
                unscaleTime = Time.unscaledTime;
                currentTimeFromServer = currentTimeFromServer.AddSeconds(1);
                currentTimeFromServerUTC = currentTimeFromServerUTC.AddSeconds(1);
            }
        }
    }

    public IEnumerator SaveCityDataFromCS() {
        // The bound is inclusive, so citiesUnlocked must hold totalCitiesImplemented + 1 entries.
        // Each step waits until PBManager.saveDataCalled is false, including steps for locked
        // cities.
        for (int i = 0; i <= Global.totalCitiesImplemented; i++) {
            if (Global.citiesUnlocked[i] == true) {
                GoogleCloudSave.instance.SaveCityDataOnCloud(i);
            }
            yield return new WaitUntil(() => PBManager.saveDataCalled == false);
        }
    }

    /// <summary>
    /// Set when a started challenge timer runs out; nothing here sets it back to false.
    /// </summary>
    public static bool isChallengeExpired;

    /// <summary>
    /// Backed by a PlayerPrefsX key, so it survives restarts; GetServerTime clears it when a new
    /// trigger time arrives.
    /// </summary>
    public static bool IsChallengeExpiredWithoutInternet {
        get {
            return PlayerPrefsX.GetBool("IsChallengeExpiredPopUpShown", false);
        }

        set {
            PlayerPrefsX.SetBool("IsChallengeExpiredPopUpShown", value);
        }
    }

    static bool isChallengeDetailsLoaded;
    public void CheckChallengeOver() {
        // Challenge city details are loaded from storage only on the first call in a run.
        if (!isChallengeDetailsLoaded) {
            Global.LoadChallengeCityDetails();
            isChallengeDetailsLoaded = true;
        }
        // Every city except cityIDForEnableChallenge is cleared on each call, whatever the time
        // checks below decide.
        for (int i = 0; i < Global.isChallangeUnlocked.Length; i++) {
            if (i != Global.cityIDForEnableChallenge) {
                Global.isChallangeUnlocked[i] = false;
                Global.isChallengeEnabled[i] = false;
            }
        }
        if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime)) {

            DateTime challengeTriggerTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);

            // A year of 1 marks a trigger string that parsed to the minimum date. Without a
            // connection, none of the time checks below run.
            if (Global.cityIDForEnableChallenge != -1 && challengeTriggerTime.Year != 1 && MenuSystem.CheckInternetConnection()) {
                if (!(string.IsNullOrEmpty(Global.ServerTime))) {
                    DateTime currentTime = Convert.ToDateTime(Global.ServerTime, CultureInfo.InvariantCulture);
                    TimeSpan ts = currentTime - challengeTriggerTime;

                    // The window is [0, 4) days. Example: trigger at day 1 14:00 and server time
                    // at day 4 13:00 gives 2.96, so it unlocks; day 5 14:00 gives 4.0, so it
                    // locks.
                    if (ts.TotalDays >= 0 && ts.TotalDays < 4) {
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = true;
                    }
                    else {
                        if (Global.IsChallengeTimerStarted) {
                            isChallengeExpired = true;
                        }
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                        Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                    }
                }
                else {
                    // Online, but with no server time, the device clock is used. This branch only
                    // locks an expired challenge and never unlocks one; it also sets the persisted
                    // expired flag.
                    TimeSpan ts = System.DateTime.Now - challengeTriggerTime;
                    if (ts.TotalDays < 0 || ts.TotalDays >= 4) {
                        if (Global.IsChallengeTimerStarted) {
                            IsChallengeExpiredWithoutInternet = true;
                            isChallengeExpired = true;
                        }
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                        Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                    }
                }
            }
        }
        // Saved on every call, including offline ones, so the clearing loop above is always
        // persisted.
        Global.SaveChallengeCityDetails();
    }

    /// <summary>
    /// Chooses where the party bus config comes from. A differing server version triggers a
    /// download; on success the text is applied, the version stored and an encrypted copy written
    /// to persistent storage. On a failed download, or when the versions match, the encrypted file
    /// is decrypted and applied, falling back to bundled resources when no file exists.
    /// </summary>
    public IEnumerator CheckPartyBusConfigSheet(Dictionary<string, object> serverDict) {
        if (serverDict != null && serverDict.ContainsKey("currentPartyBusConfigVersion") && serverDict["currentPartyBusConfigVersion"] != null) {
            Global.currentPartyBusConfigVersionOnServer = serverDict["currentPartyBusConfigVersion"].ToString();
        }

        string filePath = Application.persistentDataPath + "/PartyBus_Sheet.txt";

        // When the encryption flag is set, the cached file is deleted, so it cannot be decrypted
        // with the current key; the flag is cleared so this happens once.
        if (IsEncryptionChangedForPartyBus) {
            if (File.Exists(filePath)) {
                File.Delete(filePath);
            }
            IsEncryptionChangedForPartyBus = false;
        }

        // Any string difference, older or newer, triggers a download.
        if (!Global.currentPartyBusConfigVersionOnServer.Equals(ServerDataConfigHandler.CurrentPartyBusConfigVersion)) {
            UnityWebRequest www = UnityWebRequest.Get(serverDataConfigHandler.partyBusConfigSheetUrl);
            yield return www.Send();
            if (www.isError) {
                if (File.Exists(filePath)) {
                    string jsonString = string.Empty;
                    RijndaleEnc rijndaleEnc = new RijndaleEnc();
                    byte[] decyrptedByteData = File.ReadAllBytes(filePath);
                    jsonString = rijndaleEnc.Decrypt(decyrptedByteData, ConfigResponse.JsonEncryptionKey);
                    serverDataConfigHandler.SetPartyBusData(jsonString);
                }
                else {
                    serverDataConfigHandler.ReadPartyConfigFromResources();
                }
            }
            else {
                if (File.Exists(filePath)) {
                    File.Delete(filePath);
                }
                // The data is applied before the version is stored and the file written, so a
                // failure in encryption or writing still leaves the fresh data in use for this
                // run.
                serverDataConfigHandler.SetPartyBusData(www.downloadHandler.text);
                ServerDataConfigHandler.CurrentPartyBusConfigVersion = Global.currentPartyBusConfigVersionOnServer;
                RijndaleEnc rijndaleEnc = new RijndaleEnc();
                byte[] encyrptedByteData = rijndaleEnc.Encrypt(www.downloadHandler.text, ConfigResponse.JsonEncryptionKey);
                File.WriteAllBytes(filePath, encyrptedByteData);
            }
            www.Dispose();
        }
        else {
            if (File.Exists(filePath)) {
                string jsonString = string.Empty;
                RijndaleEnc rijndaleEnc = new RijndaleEnc();
                byte[] decyrptedByteData = File.ReadAllBytes(filePath);
                jsonString = rijndaleEnc.Decrypt(decyrptedByteData, ConfigResponse.JsonEncryptionKey);
                serverDataConfigHandler.SetPartyBusData(jsonString);
            }
            else {
                serverDataConfigHandler.ReadPartyConfigFromResources();
            }
        }
    }

    /// <summary>
    /// Mirrors CheckPartyBusConfigSheet for the offer sheet, and first copies the offer type,
    /// trigger date and the starter pack and periodic offer switches from the response into Global.
    /// </summary>
    public IEnumerator CheckOfferConfigSheet(Dictionary<string, object> serverDict) {
        if (serverDict != null) {
            if (serverDict.ContainsKey("currentOfferConfigVersionOnServer") && serverDict["currentOfferConfigVersionOnServer"] != null) {
                Global.currentOfferConfigVersionOnServer = serverDict["currentOfferConfigVersionOnServer"].ToString();
            }
            if (serverDict.ContainsKey("currentOfferType") && serverDict["currentOfferType"] != null) {
                Global.currentOfferType = serverDict["currentOfferType"].ToString();
            }
            if (serverDict.ContainsKey("currentOfferTriggerDate") && serverDict["currentOfferTriggerDate"] != null) {
                Global.currentOfferTriggerDate = serverDict["currentOfferTriggerDate"].ToString();
            }
            if (serverDict.ContainsKey("isStarterPackEnabledOnServer") && serverDict["isStarterPackEnabledOnServer"] != null) {
                Global.isStarterPackEnabledOnServer = Convert.ToBoolean(serverDict["isStarterPackEnabledOnServer"].ToString());
            }
            if (serverDict.ContainsKey("isPeriodicOfferEnabledOnServer") && serverDict["isPeriodicOfferEnabledOnServer"] != null) {
                Global.isPeriodicOfferEnabledOnServer = Convert.ToBoolean(serverDict["isPeriodicOfferEnabledOnServer"].ToString());
            }
        }

        string filePath = Application.persistentDataPath + "/Offer_Sheet.txt";

        // A changed encryption flag discards the old cached offer file before the version check,
        // as for the party bus file.
        if (IsEncryptionChangedForOffer) {
            if (File.Exists(filePath)) {
                File.Delete(filePath);
            }
            IsEncryptionChangedForOffer = false;
        }

        // CurrentOfferConfigVersion comes from ServerDataConfigHandler through the static import
        // at the top of the file.
        if (!Global.currentOfferConfigVersionOnServer.Equals(CurrentOfferConfigVersion)) {
            UnityWebRequest www = UnityWebRequest.Get(serverDataConfigHandler.offerConfigSheetUrl);
            yield return www.Send();
            if (www.isError) {
                if (File.Exists(filePath)) {
                    string jsonString = string.Empty;
                    RijndaleEnc rijndaleEnc = new RijndaleEnc();
                    byte[] decyrptedByteData = File.ReadAllBytes(filePath);
                    jsonString = rijndaleEnc.Decrypt(decyrptedByteData, ConfigResponse.JsonEncryptionKey);
                    serverDataConfigHandler.SetOfferData(jsonString);
                }
                else {
                    serverDataConfigHandler.ReadOfferConfigFromResources();
                }
            }
            else {
                if (File.Exists(filePath)) {
                    File.Delete(filePath);
                }
                serverDataConfigHandler.SetOfferData(www.downloadHandler.text);
                // The version is recorded only after a successful download, so a failed one
                // retries on the next Splash fetch.
                CurrentOfferConfigVersion = Global.currentOfferConfigVersionOnServer;
                RijndaleEnc rijndaleEnc = new RijndaleEnc();
                byte[] encyrptedByteData = rijndaleEnc.Encrypt(www.downloadHandler.text, ConfigResponse.JsonEncryptionKey);
                File.WriteAllBytes(filePath, encyrptedByteData);
            }
            www.Dispose();
        }
        else {
            if (File.Exists(filePath)) {
                string jsonString = string.Empty;
                RijndaleEnc rijndaleEnc = new RijndaleEnc();
                byte[] decyrptedByteData = File.ReadAllBytes(filePath);
                jsonString = rijndaleEnc.Decrypt(decyrptedByteData, ConfigResponse.JsonEncryptionKey);
                serverDataConfigHandler.SetOfferData(jsonString);
            }
            else {
                serverDataConfigHandler.ReadOfferConfigFromResources();
            }
        }
    }

    /// <summary>
    /// Decides whether a special offer should be shown, using the server clock in
    /// currentTimeFromServer. Players below level 3 get none, non-payers go through the starter
    /// pack and payers through the periodic offer. The started and terminated flags are flipped
    /// together, so each analytics event is sent once per transition.
    /// </summary>
    public bool IsOfferAvailable() {
        // The payer type is refreshed first because every branch below reads it.
        InAppPurchaseScript.SetTypeOfPayer();

        if (PlayerExperience.PL >= 3)
        {
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer)) {
                if (Global.isStarterPackEnabledOnServer) {
                    // The first check records the start time from the server clock, opens the
                    // starter pack and returns true immediately.
                    if (!ServerDataConfigHandler.IsStarterPackShownOnce) {
                        ServerDataConfigHandler.IsStarterPackShownOnce = true;
                        ServerDataConfigHandler.StarterPackStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
                        MenuSystem.instance.EnableStarterPack();
                        Global.isSpecialOfferStarterPackAutoPitch = true;

                        if (!Global.IsPeriodicOfferStartedEventSent) {
                            Global.IsPeriodicOfferStartedEventSent = true;
                            Global.IsPeriodicOfferTerminatedEventSent = false;
                            Global.offerNameForSpecialOffer = "install_starter_pack";

                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.periodic_offer_started);
                        }

                        return true;
                    }
                    else {
                        // The start time was saved with the default DateTime format and is parsed
                        // back with the same culture.
                        DateTime startTime = Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime);
                        DateTime starterPackExpire = startTime.AddDays(serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid);
                        TimeSpan timeSpan = starterPackExpire - SessionHandler.instance.currentTimeFromServer;


                        // Example: validity of 3 days, start at day 1 10:00 and now at day 2 10:00
                        // gives expiry at day 4 10:00 with 2 days left, so it returns true.
                        if (timeSpan.TotalDays > 0 && timeSpan.TotalDays <= serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid) {
                            return true;
                        }
                        else {
                            // Expiry is recorded once and the terminated event is sent once. The
                            // method then checks whether a periodic offer follows.
                            if (!ServerDataConfigHandler.IsStarterPackExpired) {
                                ServerDataConfigHandler.IsStarterPackExpired = true;
                            }

                            if (!Global.IsPeriodicOfferTerminatedEventSent) {
                                Global.IsPeriodicOfferTerminatedEventSent = true;
                                Global.IsPeriodicOfferStartedEventSent = false;
                                Global.offerNameForSpecialOffer = "install_starter_pack";

                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.periodic_offer_terminated);
                            }

                            // The string "-1" marks that no periodic offer trigger date is set.
                            if (!(Global.currentOfferTriggerDate.Equals("-1"))) {
                                DateTime currentOfferTriggerTime = Convert.ToDateTime(Global.currentOfferTriggerDate);
                                timeSpan = currentOfferTriggerTime - starterPackExpire;
                               
                                // A periodic offer counts for a lapsed starter pack only when it
                                // triggers more than four days after the pack expired. Its window
                                // uses payerData[0] and a strict upper bound, unlike the <= test
                                // above.
                                if (timeSpan.TotalDays > 4) {
                                    starterPackExpire = currentOfferTriggerTime.AddDays(serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);

                                    TimeSpan tempTimeSpan = starterPackExpire - SessionHandler.instance.currentTimeFromServer;
                                    if (tempTimeSpan.TotalDays > 0 && tempTimeSpan.TotalDays < serverDataConfigHandler.payerData[0].numberOfDaysOfferValid) {
                                        return true;
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            
                            else {
                                return false;
                            }
                        }
                    }
                }
                else {
                    return false;
                }
            }
            else {
                // Payers see the periodic offer only when the server switch is on and a trigger
                // date is set.
                if (Global.isPeriodicOfferEnabledOnServer) {
                    if (!Global.currentOfferTriggerDate.Equals("-1")) {
                        DateTime offerStartTime = Convert.ToDateTime(Global.currentOfferTriggerDate);
                        DateTime offerExpireTime = offerStartTime.AddDays(serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);
                        TimeSpan timeSpan = offerExpireTime - SessionHandler.instance.currentTimeFromServer;
                        // Example: 14 days valid, trigger at day 1 and now at day 10 gives 5 days
                        // left, so it returns true. At the exact trigger moment the span equals
                        // the validity, so the strict test returns false.
                        if (timeSpan.TotalDays > 0 && timeSpan.TotalDays < serverDataConfigHandler.payerData[0].numberOfDaysOfferValid) {
                            if (!Global.IsPeriodicOfferStartedEventSent) {
                                Global.IsPeriodicOfferStartedEventSent = true;
                                Global.IsPeriodicOfferTerminatedEventSent = false;
                                if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer)) {
                                    // Any offer type other than "Monthly" is reported as a
                                    // fortnight offer.
                                    if (Global.currentOfferType.Equals("Monthly")) {
                                        Global.offerNameForSpecialOffer = "monthly_npu";
                                    }
                                    else {
                                        Global.offerNameForSpecialOffer = "fortnight_npu";
                                    }
                                }
                                else {
                                    if (Global.currentOfferType.Equals("Monthly")) {
                                        Global.offerNameForSpecialOffer = "monthly_pu";
                                    }
                                    else {
                                        Global.offerNameForSpecialOffer = "fortnight_pu";
                                    }
                                }

                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.periodic_offer_started);
                            }
                            return true;
                        }
                        else {
                            // The terminated event reuses the same naming as the started event, so
                            // both report the same offer name for one offer.
                            if (!Global.IsPeriodicOfferTerminatedEventSent) {
                                Global.IsPeriodicOfferTerminatedEventSent = true;
                                Global.IsPeriodicOfferStartedEventSent = false;
                                if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer)) {
                                    if (Global.currentOfferType.Equals("Monthly")) {
                                        Global.offerNameForSpecialOffer = "monthly_npu";
                                    }
                                    else {
                                        Global.offerNameForSpecialOffer = "fortnight_npu";
                                    }
                                }
                                else {
                                    if (Global.currentOfferType.Equals("Monthly")) {
                                        Global.offerNameForSpecialOffer = "monthly_pu";
                                    }
                                    else {
                                        Global.offerNameForSpecialOffer = "fortnight_pu";
                                    }
                                }
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.periodic_offer_terminated);
                            }
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
        }
        else {
            return false;
        }
    }
}
