/*
 * Stores bools and int arrays in PlayerPrefs: a bool as the int 1 or 0, an array as one
 * comma-joined string.
 */
using System;
using UnityEngine;

public class PlayerPrefsX {

	public static void SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name) {
		// A missing key reads as 0, so it is false, and so is any stored int other than 1.
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue) {
		if (PlayerPrefs.HasKey(name)) {
			return GetBool(name);
		}
		return defaultValue;
	}

	// Kept as one string of comma-separated values.
	public static void SetIntArray(string key, int[] intArray) {
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key) {
		string value = PlayerPrefs.GetString(key);
		// An empty array is saved as an empty string, and that reads back as an empty array.
		if (string.IsNullOrEmpty(value)) {
			return new int[0];
		}
		return Array.ConvertAll(value.Split(','), int.Parse);
	}
}
