using Prime31;

public class FlurryClass {

	public static bool isFlurryInitialized;
	// While set, events are written to the local CSV log instead of being sent.
	public static bool playTesting;

	public static void StartFlurrySession (string apiKey) {
		FlurryAnalytics.startSession (apiKey);
		isFlurryInitialized = true;
	}

	public void localDBStringFormator (string eventName, string s) {
		AnalyticsManager.instance.localDBStringFormator (eventName, s);
	}
}
