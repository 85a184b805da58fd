/*
 * Queues analytics events in PlayerPrefs and replays them to the Facebook SDK and to Amazon Mobile
 * Analytics. Each queued event is a pair of records at the same index: a LoggedFBData with
 * key/value string pairs and a logAmazonData with numeric values for the same 25 slots. Awake
 * keeps the component across scenes, activates the Facebook app, reloads the queue through
 * LoadAnalyticsData using the saved count, and sends it with FireSavedData when a connection is
 * present. OnApplicationFocus sends the queue again whenever the app regains focus. Both lists are
 * read by the same index, so they must stay in step with numberOfEventsSaved, which FireSavedData
 * resets to zero after sending.
 */
using Facebook.Unity;
using UnityEngine;
using System.Collections.Generic;
using Amazon.MobileAnalytics;
using MobileAnalyticsManager = Amazon.MobileAnalytics.MobileAnalyticsManager;

/// <summary>
/// Numeric values for one queued event; slot N pairs with param_N of the LoggedFBData at the same
/// list index, and FireSavedData reads these doubles as Amazon metric values.
/// </summary>
public class logAmazonData {
	public string eventName;
	public double param_1_double, param_2_double, param_3_double, param_4_double, param_5_double, param_6_double, param_7_double,
    param_8_double, param_9_double, param_10_double, param_11_double, param_12_double, param_13_double, param_14_double,
    param_15_double,param_16_double,param_17_double,param_18_double,param_19_double,param_20_double,param_21_double,param_22_double,
    param_23_double,param_24_double,param_25_double;

	/// <summary>
	/// Takes the event name plus one value per slot, in order 1 to 25. All 25 must be passed even
	/// for slots that FireSavedData sends as string attributes (1, 2, 17 and 22 to 25), whose
	/// numbers are never read.
	/// </summary>
	public logAmazonData (string eventName, double param_1, double param_2, double param_3, double param_4, double param_5, double param_6, double param_7, double param_8, double param_9, double param_10,
		double param_11, double param_12,  double param_13, double param_14,double param_15, double param_16, double param_17, double param_18, 
	    double param_19, double param_20, double param_21, double param_22, double param_23, double param_24, double param_25) {

		this.eventName = eventName;
		this.param_1_double = param_1;
		this.param_2_double = param_2;
		this.param_3_double = param_3;
		this.param_4_double = param_4;
		this.param_5_double = param_5;
		this.param_6_double = param_6;
		this.param_7_double = param_7;
		this.param_8_double = param_8;
		this.param_9_double = param_9;
		this.param_10_double = param_10;
		this.param_11_double = param_11;
		this.param_12_double = param_12;
		this.param_13_double = param_13;
		this.param_14_double = param_14;
		this.param_15_double = param_15;
		this.param_16_double = param_16;
        this.param_17_double = param_17;
        this.param_18_double = param_18;
        this.param_19_double = param_19;
        this.param_20_double = param_20;
        this.param_21_double = param_21;
        this.param_22_double = param_22;
        this.param_23_double = param_23;
        this.param_24_double = param_24;
        this.param_25_double = param_25;
    }
}

public class FacebookAnalytics : MonoBehaviour {

	/// <summary>
	/// Lazily looked up with FindObjectOfType when accessed before Awake has stored an instance.
	/// </summary>
	private static FacebookAnalytics _instance;
    /// <summary>
    /// Set by GetReferrerData one second after Awake, so they stay null until then.
    /// </summary>
    public static string playerStatus;
    public static string installSource;
    /// <summary>
    /// Reused for each event inside FireSavedData; a new CustomEvent replaces it on every pass.
    /// </summary>
    private MobileAnalyticsManager.CustomEvent customEvent;
	private Dictionary<string,object> param = new Dictionary<string, object>();
	public static FacebookAnalytics instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<FacebookAnalytics>();
			}
			return _instance;
		}
	}


    /// <summary>
    /// Parallel to saveAmazonAnalyticsData: entry i of each list describes the same event.
    /// </summary>
    public List<LoggedFBData> saveFBAnalyticsData = new List<LoggedFBData>();
	public List<logAmazonData> saveAmazonAnalyticsData = new List<logAmazonData>();

	/// <summary>
	/// Stored with PlayerPrefsX and defaults to true when the key has never been written.
	/// </summary>
	public static bool logData{
		set{
			PlayerPrefsX.SetBool ("logData", value);
		}
		get{
			return PlayerPrefsX.GetBool ("logData", true);
		}
	}

    /// <summary>
    /// Returns true only for carrier data or a local area network; NotReachable gives false. This
    /// reports the connection type, not whether a server answers.
    /// </summary>
    public static bool CheckInternetConnection() {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Number of queued events stored in PlayerPrefs; it bounds the loops in LoadAnalyticsData and
    /// FireSavedData and defaults to 0.
    /// </summary>
    public static int numberOfEventsSaved {
        get { return PlayerPrefs.GetInt("numberOfEventsSaved", 0); }
        set { PlayerPrefs.SetInt("numberOfEventsSaved", value); }
    }


    static InitDelegate arl;

    // Use this for initialization
    void Awake () {
		// The first instance to wake becomes the singleton, but DontDestroyOnLoad still applies to
		// every copy.
		if (_instance == null) {
			_instance = this;
		}
		GameObject.DontDestroyOnLoad (this);
        // Invoke looks the method up by its name string, so renaming GetReferrerData would
        // silently stop this call.
        Invoke("GetReferrerData", 1.0f);
		if (AnalyticsManager.enableFacebookAnalytics) {

            // Activation happens at once when the SDK is ready; otherwise it runs inside the Init
            // callback.
            if (FB.IsInitialized) {
                FB.ActivateApp();
            } else {
                FB.Init(delegate () {
                    FB.ActivateApp();
                }
                );
            }

            // The queue is loaded before any flush so that FireSavedData finds an entry at every
            // index below the saved count.
            LoadAnalyticsData();
            // When Init was only just started above, IsInitialized can still be false here, and
            // sending then waits for the next OnApplicationFocus.
            if (CheckInternetConnection() && FB.IsInitialized) {
                FireSavedData();
            }
        }

    }

    /// <summary>
    /// Joins values with "|", for example a device model and network type become "model|type".
    /// </summary>
    void GetReferrerData() {
        playerStatus = SystemInfo.deviceModel+"|"+Global.NetworkType;
        installSource = AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium;
    }

    /// <summary>
    /// For each index below the saved count, it reads both JSON strings and deserializes them onto
    /// the ends of the lists. It does not clear the lists first, so a second call appends a second
    /// copy of every entry.
    /// </summary>
    public void LoadAnalyticsData() {

        for (int i = 0; i < numberOfEventsSaved; i++) {
            string json_save_FB_data = PlayerPrefs.GetString("saveFBData" + i,string.Empty);
            string json_save_Amazon_data = PlayerPrefs.GetString("saveAmazonData" + i, string.Empty);

            // When no JSON is stored at this index, the in-memory entry at the same index is
            // serialized and written back before being read again. This needs the list to already
            // hold at least i+1 entries.
            if (string.IsNullOrEmpty(json_save_FB_data)) {
               json_save_FB_data= JsonUtility.ToJson(saveFBAnalyticsData[i]);
                PlayerPrefs.SetString("saveFBData" + i, json_save_FB_data);
            }

            if (string.IsNullOrEmpty(json_save_Amazon_data)) {
               json_save_Amazon_data= JsonUtility.ToJson(saveAmazonAnalyticsData[i]);
                PlayerPrefs.SetString("saveAmazonData" + i, json_save_Amazon_data);
            }

            saveFBAnalyticsData.Add(JsonUtility.FromJson<LoggedFBData>(json_save_FB_data));
            saveAmazonAnalyticsData.Add(JsonUtility.FromJson<logAmazonData>(json_save_Amazon_data));
        }
    }

    /// <summary>
    /// Writes each non-null entry under its list index, then PlayerPrefs.Save flushes to disk. It
    /// does not change numberOfEventsSaved, so a caller that adds events must raise the count
    /// itself, or they will not be loaded or sent.
    /// </summary>
    public void SaveAnalyticsData() {
        if (saveFBAnalyticsData != null) {
            for (int i = 0; i < saveFBAnalyticsData.Count; i++) {
                // A null entry is skipped, leaving any JSON stored earlier at that index in place.
                if (saveFBAnalyticsData[i] != null) {
                    string json_save_FB_data = JsonUtility.ToJson(saveFBAnalyticsData[i]);
                    PlayerPrefs.SetString("saveFBData" + i, json_save_FB_data);
                }
            }
        }

        if (saveAmazonAnalyticsData != null) {
            for (int i = 0; i < saveAmazonAnalyticsData.Count; i++) {
                if (saveAmazonAnalyticsData[i] != null) {
                    string json_save_Amazon_data = JsonUtility.ToJson(saveAmazonAnalyticsData[i]);
                    PlayerPrefs.SetString("saveAmazonData" + i, json_save_Amazon_data);
                }
            }
        }

        PlayerPrefs.Save();
    }



    /// <summary>
    /// Unity calls this on focus changes; sending happens only on gaining focus, with a connection,
    /// an initialized SDK and Facebook analytics enabled.
    /// </summary>
    public void OnApplicationFocus(bool isFocused) {
        if (isFocused) {
            if (CheckInternetConnection() && FB.IsInitialized) {
                if (AnalyticsManager.enableFacebookAnalytics) {
                    FireSavedData();
                }
            }
        }
    }



    /// <summary>
    /// Sends every queued event: segment events to Facebook, and every event to Amazon when that
    /// service is enabled and ready. Afterwards it empties both lists and sets the count to zero
    /// whether or not anything was sent.
    /// </summary>
    public void FireSavedData() {
		if (numberOfEventsSaved > 0) {
			for (int i = 0; i < numberOfEventsSaved; i++) {
                // Only segment events (name contains "Seg_") go to Facebook. Each param_N is a pair:
                // [0] is the key and [1] is the value.
                if (saveFBAnalyticsData[i].eventName.Contains("Seg_")) {
                    // Keys come from element 0 and values from element 1 of each pair. Two slots
                    // with the same key make the collection initializer throw when the dictionary
                    // is built.
                    FB.LogAppEvent(saveFBAnalyticsData[i].eventName,
                       parameters: new Dictionary<string, object>() { { saveFBAnalyticsData[i].param_1[0], saveFBAnalyticsData[i].param_1[1] }, { saveFBAnalyticsData[i].param_2[0], saveFBAnalyticsData[i].param_2[1] }, { saveFBAnalyticsData[i].param_3[0], saveFBAnalyticsData[i].param_3[1] }, { saveFBAnalyticsData[i].param_4[0], saveFBAnalyticsData[i].param_4[1] }, { saveFBAnalyticsData[i].param_5[0], saveFBAnalyticsData[i].param_5[1] }, { saveFBAnalyticsData[i].param_6[0], saveFBAnalyticsData[i].param_6[1] }, { saveFBAnalyticsData[i].param_7[0], saveFBAnalyticsData[i].param_7[1] }, { saveFBAnalyticsData[i].param_8[0], saveFBAnalyticsData[i].param_8[1] }, { saveFBAnalyticsData[i].param_9[0], saveFBAnalyticsData[i].param_9[1] }, { saveFBAnalyticsData[i].param_10[0], saveFBAnalyticsData[i].param_10[1] }, { saveFBAnalyticsData[i].param_11[0], saveFBAnalyticsData[i].param_11[1] },
                        { saveFBAnalyticsData[i].param_12[0], saveFBAnalyticsData[i].param_12[1] }, { saveFBAnalyticsData[i].param_13[0], saveFBAnalyticsData[i].param_13[1] }, { saveFBAnalyticsData[i].param_14[0], saveFBAnalyticsData[i].param_14[1] }, { saveFBAnalyticsData[i].param_15[0], saveFBAnalyticsData[i].param_15[1] }, { saveFBAnalyticsData[i].param_16[0], saveFBAnalyticsData[i].param_16[1] },
                        { saveFBAnalyticsData[i].param_17[0], saveFBAnalyticsData[i].param_17[1] }, { saveFBAnalyticsData[i].param_19[0], saveFBAnalyticsData[i].param_19[1] }, { saveFBAnalyticsData[i].param_20[0], saveFBAnalyticsData[i].param_20[1] }, { saveFBAnalyticsData[i].param_21[0], saveFBAnalyticsData[i].param_21[1] }, { saveFBAnalyticsData[i].param_22[0], saveFBAnalyticsData[i].param_22[1] },
                        { saveFBAnalyticsData[i].param_23[0], saveFBAnalyticsData[i].param_23[1] }, { saveFBAnalyticsData[i].param_24[0], saveFBAnalyticsData[i].param_24[1] }, { saveFBAnalyticsData[i].param_25[0], saveFBAnalyticsData[i].param_25[1] } }); 
                }
                // Runs for every event, not only segment ones. Names always come from the Facebook
                // record; string slots are added as attributes and numeric slots as metrics.
                if (AnalyticsManager.enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized) {
                    customEvent = new MobileAnalyticsManager.CustomEvent(saveFBAnalyticsData[i].eventName);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_1[0], saveFBAnalyticsData[i].param_1[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_2[0], saveFBAnalyticsData[i].param_2[1]);
                    // The metric name is taken from the Facebook record and its value from the
                    // double in the Amazon record at the same index.
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_3[0], saveAmazonAnalyticsData[i].param_3_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_4[0], saveAmazonAnalyticsData[i].param_4_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_5[0], saveAmazonAnalyticsData[i].param_5_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_6[0], saveAmazonAnalyticsData[i].param_6_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_7[0], saveAmazonAnalyticsData[i].param_7_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_8[0], saveAmazonAnalyticsData[i].param_8_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_9[0], saveAmazonAnalyticsData[i].param_9_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_10[0], saveAmazonAnalyticsData[i].param_10_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_11[0], saveAmazonAnalyticsData[i].param_11_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_12[0], saveAmazonAnalyticsData[i].param_12_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_13[0], saveAmazonAnalyticsData[i].param_13_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_14[0], saveAmazonAnalyticsData[i].param_14_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_15[0], saveAmazonAnalyticsData[i].param_15_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_16[0], saveAmazonAnalyticsData[i].param_16_double);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_17[0], saveFBAnalyticsData[i].param_17[1]);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_18[0], saveAmazonAnalyticsData[i].param_18_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_19[0], saveAmazonAnalyticsData[i].param_19_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_20[0], saveAmazonAnalyticsData[i].param_20_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_21[0], saveAmazonAnalyticsData[i].param_21_double);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_22[0], saveFBAnalyticsData[i].param_22[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_23[0], saveFBAnalyticsData[i].param_23[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_24[0], saveFBAnalyticsData[i].param_24[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_25[0], saveFBAnalyticsData[i].param_25[1]);
                    AWSAnalytics.instance.SendAmazonEvent(customEvent);
                }
            }
            // Clearing happens after the loop, so events skipped because a service was disabled
            // are dropped as well.
            saveFBAnalyticsData.Clear();
            saveAmazonAnalyticsData.Clear();
			numberOfEventsSaved = 0;
		}
	}





}
