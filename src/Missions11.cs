/// <summary>
/// Serializable record of one mission: its id, texts, progress toward a target, coin and XP
/// rewards, and state.
/// </summary>
[System.Serializable]
public class Missions11
{
	public Mission11Ids missionIDs;
	public string title;
	public string description;
	public int targetProgress;
	public int currentProgress;
	public int coins;
	public int xp;
	public float cheatValue;
	public bool isUnlocked;
	public bool isClaimed;
}
