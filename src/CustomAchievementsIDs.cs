/// <summary>
/// Values 0 to 4 index CustomAchievementsManager's arrays, as CheckAchievements uses them.
/// </summary>
public enum CustomAchievementsIDs
{
	spend20Gems,
	spend50Gems,
	spend10000CoinsOnUpgrades,
	spent50000CoinsOnUpgrades,
	Spend2000diamonds
}
