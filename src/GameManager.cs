using UnityEngine;

public class GameManager {

	// Total coins
	public static int TC {
		get { return PlayerPrefs.GetInt("TC", 0); }
		set { PlayerPrefs.SetInt("TC", value); }
	}

	// Total gems
	public static int TG {
		get { return PlayerPrefs.GetInt("TG", 0); }
		set { PlayerPrefs.SetInt("TG", value); }
	}
}
