/*
 * Keeps the daily quest round in static fields that every scene shares: three quest slots, the
 * indices running in them, and which cities' locations quests may use. Start begins a round only
 * when Global allows quests and none has started yet. InitQuest then resets each slot to quest i,
 * clears its claimed flag in Global and PlayerPrefs, and marks the round as started.
 */
using UnityEngine;

[System.Serializable]
public class CustomQuest
{
	public int id;
	public bool isUnlocked;
	public bool isClaimed;
}

public class CustomQuestManager : MonoBehaviour {

	public static CustomQuestManager instance;

	/// <summary>
	/// There are three slots, matching currentRunningQuests. InitQuest writes Global.isQuestClaimed
	/// with the same index, so that array needs at least three entries.
	/// </summary>
	public static CustomQuest[] currentQuest = new CustomQuest[] { new CustomQuest (), new CustomQuest (), new CustomQuest () };
	public static int[] currentRunningQuests = new int[3];
	public static int[] specificQuestLocation = new int[0];
	public static string startQuestTimer = string.Empty;
	public static bool isEligibleForQuest;
	public static bool isQuestStarted;
	public static bool isQuestEnded;
	public static bool isQuestCalloutShown;
	public static bool isCheatEnabledForQuest;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void Start () {
		if (Global.shouldActivateQuestForPlayer && !isQuestStarted) {
			InitQuest ();
		}
	}

	// Starts a new round of daily quests: fresh, unclaimed quests and the locations they can ask for.
	public void InitQuest () {
		// a location that is still locked is -1, which the quest rotation skips
		specificQuestLocation = new int[Global.citiesUnlocked.Length];
		for (int i = 0; i < specificQuestLocation.Length; i++) {
			specificQuestLocation [i] = Global.citiesUnlocked [i] ? i : -1;
		}

		for (int i = 0; i < currentRunningQuests.Length; i++) {
			currentRunningQuests [i] = i;
			currentQuest [i] = new CustomQuest ();
			currentQuest [i].id = i;
			Global.isQuestClaimed [i] = false;
			PlayerPrefsX.SetBool ("isQuestClaimed" + i, false);
		}

		isEligibleForQuest = true;
		isQuestStarted = true;
		isQuestEnded = false;
		Debug.Log ("New quests loaded: " + Global.questLoadReason);
	}
}
