/// <summary>
/// Serializable list of the UI rows that display missions, one per mission.
/// </summary>
[System.Serializable]
public class MissionsUI
{
	public MissionsUIItems[] missionUIItems;
}
