/// <summary>
/// GPAchievementManager sends each name as the Google Play achievement ID.
/// </summary>
public enum GPAchievementID
{
	earn1000CoinsFromCompletedTasks,
	Earn20000Coins,
	Earn10000CoinsForCompletedMissions,
	spend50Gems,
	spend10000CoinsOnUpgrades,
	spend25000CoinsOnUpgrades,
	spent50000CoinsOnUpgrades,
	Spend2000diamonds
}
