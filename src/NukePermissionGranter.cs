/*
 * Four permission flags are kept in PlayerPrefs through PlayerPrefsX, so the answers outlast a
 * restart. Each property reads or writes a key spelled the same as the property, and each reads
 * false until something is stored.
 */
using UnityEngine;

// The Android runtime permissions the game asks for, as last answered by the player.
public class NukePermissionGranter : MonoBehaviour {

	/// <summary>
	/// Every get and set goes straight to PlayerPrefsX, and the class caches no value of its own.
	/// </summary>
	public static bool isGrantedWriteExternalStoragePermission {
		get { return PlayerPrefsX.GetBool("isGrantedWriteExternalStoragePermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedWriteExternalStoragePermission", value); }
	}

	public static bool isGrantedGetAccountsPermission {
		get { return PlayerPrefsX.GetBool("isGrantedGetAccountsPermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedGetAccountsPermission", value); }
	}

	public static bool isNeverAskWriteExternalStoragePermission {
		get { return PlayerPrefsX.GetBool("isNeverAskWriteExternalStoragePermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskWriteExternalStoragePermission", value); }
	}

	public static bool isNeverAskGetAccountsPermission {
		get { return PlayerPrefsX.GetBool("isNeverAskGetAccountsPermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskGetAccountsPermission", value); }
	}
}
