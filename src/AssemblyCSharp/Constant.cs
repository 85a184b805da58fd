/*
 * Holds the settings used to reach the config service: keys, document ids, game, collection and
 * database names. adConfigDocId picks one of two ad document ids from the device's country code,
 * which is read through the Android plugin.
 */
using UnityEngine;
using ConfigCSharp;

namespace AssemblyCSharp
{
	public class Constant
	{
		public string apiKey = "YOUR_API_KEY";
		public string secretKey = "YOUR_SECRET_KEY";
		public string configDocId = "57e90e97e4b051425ea7ddd7";
		public string adConfigDocId {
			get{
				string country = GetCountryCode ();
				// Matches seven countries, each by both its two-letter and its three-letter code.
				// The comparison is exact and case-sensitive, so upper-case codes fall to the
				// other id.
				if (country == "bd" || country == "bgd"
					|| country == "bt" || country == "btn"
					|| country == "in" || country == "ind"
					|| country == "mv" || country == "mdv"
					|| country == "pk" || country == "pak"
					|| country == "np" || country == "npl"
					|| country == "lk" || country == "lka") {
					return "578e21bae4b00ec723e0c91d";
				} else {
					return "57b58b90e4b03ef8099040b4";
				}
			}
		}
		public string gameName = "FoodTruckChef";
		public string collectionName = "ConfigData";
		public string dbName = "GAMEBALANCESHEETS";


		static string GetCountryCode(){
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
			return pluginClass.CallStatic<string> ("getCountryCode");
		}
	}
}
