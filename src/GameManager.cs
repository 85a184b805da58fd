using UnityEngine;

public class GameManager {

	// Total coins
	public static int TC {
		get { return PlayerPrefs.GetInt("TC", 0); }
		set { PlayerPrefs.SetInt("TC", value); QueueProgressForCloud(); }
	}

	// Total gems
	public static int TG {
		get { return PlayerPrefs.GetInt("TG", 0); }
		set { PlayerPrefs.SetInt("TG", value); QueueProgressForCloud(); }
	}

	// GoogleCloudSave's save loop pushes the queued keys: the player record (-1) and each unlocked city.
	static void QueueProgressForCloud() {
		if (!Global.listOfKeysToBePushedtoCloud.Contains(-1)) {
			Global.listOfKeysToBePushedtoCloud.Add(-1);
		}
		for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
			if (Global.citiesUnlocked[i] && !Global.listOfKeysToBePushedtoCloud.Contains(i)) {
				Global.listOfKeysToBePushedtoCloud.Add(i);
			}
		}
	}
}
