using UnityEngine;

public class FirebaseAnalyticsEvents : MonoBehaviour {

	// The Firebase Cloud Messaging registration token of this device, once Firebase has given one.
	public static string FirebaseToken = string.Empty;
}
