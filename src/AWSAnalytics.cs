/*
 * A persistent component that, in Awake, gets the Mobile Analytics manager for appId and sets
 * isAmazonInitialized; SendAmazonEvent then records each given event through that manager.
 */
using UnityEngine;
using Amazon.MobileAnalytics.MobileAnalyticsManager;

// Sends the game's events to Amazon Mobile Analytics.
public class AWSAnalytics : MonoBehaviour {

	public static AWSAnalytics instance;
	public static bool isAmazonInitialized;

	public string appId = "YOUR_AMAZON_APP_ID";

	public MobileAnalyticsManager analyticsManager;

	void Awake () {
		// Only the first copy becomes instance.
		if (instance == null) {
			instance = this;
		}
		DontDestroyOnLoad (gameObject);
		analyticsManager = MobileAnalyticsManager.GetOrCreateInstance (appId);
		isAmazonInitialized = true;
	}

	public void SendAmazonEvent (CustomEvent customEvent) {
		analyticsManager.RecordEvent (customEvent);
	}
}
