/// <summary>
/// Names six ad placements, numbered 0 to 5 in listed order.
/// </summary>
public enum AdPlacement
{
	Default,
	Free_Coins,
	Level_Earning_Booster,
	Exterior_Upgrade_Speedup,
	Free_Spin,
	Capped_TV
}
