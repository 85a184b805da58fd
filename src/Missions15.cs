/// <summary>
/// Serializable mission record that holds only the unlocked and claimed flags.
/// </summary>
[System.Serializable]
public class Missions15
{
	public bool isUnlocked;
	public bool isClaimed;
}
