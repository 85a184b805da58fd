using UnityEngine;

public class InitPlugins : MonoBehaviour {

	public static InitPlugins instance;

	void Awake () {
		instance = this;
	}

	// Runs every frame from the settings screen: records that the player has signed in to Google
	// Play on this device.
	public void CheckGoogleplayLoggIn () {
		if (Social.localUser.authenticated && !Global.isGoogleplayLoggedinOnce) {
			Global.isGoogleplayLoggedinOnce = true;
		}
	}
}
