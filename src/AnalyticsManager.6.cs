using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public partial class AnalyticsManager : MonoBehaviour
{
	// Facebook App Events get the parameters that SendAnalyticsEventForAppsflyer has just built
	// for the same event (paramDict).
	void SendAnalyticsEventForFacebook (AnalyticsEventName eventName)
	{
		if (!enableFacebookAnalytics || !FB.IsInitialized) {
			return;
		}
		paramForFB = new Dictionary<string, object> ();
		foreach (KeyValuePair<string, string> param in paramDict) {
			paramForFB [param.Key] = param.Value;
		}
		FB.LogAppEvent (eventName.ToString (), null, paramForFB);
	}
}
