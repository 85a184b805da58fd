using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public partial class AnalyticsManager : MonoBehaviour
{
	// The paramDict that the last Facebook event carried.
	Dictionary<string, string> paramDictSentToFB;

	// Facebook App Events get the parameters that SendAnalyticsEventForAppsflyer has just built
	// for the same event (paramDict); an event it builds none for is not sent, rather than
	// carrying the previous event's values. Offline, the event is queued in FacebookAnalytics
	// (saved in PlayerPrefs) and fired on the next focus.
	void SendAnalyticsEventForFacebook (AnalyticsEventName eventName)
	{
		if (!enableFacebookAnalytics || paramDict.Count == 0 || paramDict == paramDictSentToFB) {
			return;
		}
		paramDictSentToFB = paramDict;
		if (!FacebookAnalytics.CheckInternetConnection ()) {
			// Each param_N is a { key, value } pair of paramDict, in order; the Amazon record
			// holds the same values as numbers (0 for the text ones).
			List<string[]> p = new List<string[]> ();
			List<double> d = new List<double> ();
			foreach (KeyValuePair<string, string> param in paramDict) {
				double value;
				double.TryParse (param.Value, out value);
				p.Add (new string[] { param.Key, param.Value });
				d.Add (value);
			}
			FacebookAnalytics.instance.saveFBAnalyticsData.Add (new LoggedFBData {
				eventName = eventName.ToString (),
				param_1 = p [0], param_2 = p [1], param_3 = p [2], param_4 = p [3], param_5 = p [4],
				param_6 = p [5], param_7 = p [6], param_8 = p [7], param_9 = p [8], param_10 = p [9],
				param_11 = p [10], param_12 = p [11], param_13 = p [12], param_14 = p [13], param_15 = p [14],
				param_16 = p [15], param_17 = p [16], param_18 = p [17], param_19 = p [18], param_20 = p [19],
				param_21 = p [20], param_22 = p [21], param_23 = p [22], param_24 = p [23], param_25 = p [24]
			});
			FacebookAnalytics.instance.saveAmazonAnalyticsData.Add (new logAmazonData (eventName.ToString (),
				d [0], d [1], d [2], d [3], d [4], d [5], d [6], d [7], d [8], d [9], d [10], d [11], d [12],
				d [13], d [14], d [15], d [16], d [17], d [18], d [19], d [20], d [21], d [22], d [23], d [24]));
			FacebookAnalytics.numberOfEventsSaved++;
			FacebookAnalytics.instance.SaveAnalyticsData ();
			return;
		}
		if (!FB.IsInitialized) {
			return;
		}
		paramForFB = new Dictionary<string, object> ();
		foreach (KeyValuePair<string, string> param in paramDict) {
			paramForFB [param.Key] = param.Value;
		}
		FB.LogAppEvent (eventName.ToString (), null, paramForFB);
	}
}
