/*
 * A serializable upgrade table for one kitchen item: its levels, unlock level, and per-level
 * costs, XP, capacity and preparation time.
 */
using System;

[Serializable]
public class ApplianceUpgrade {

	public string applianceName;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public int unlockLevel;
	// One entry per level, 0 to maxUpgradeLevel.
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] xpRewarded;
	public int[] capacity;
	public float[] preprationTime;
}
