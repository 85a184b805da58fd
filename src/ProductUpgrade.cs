using System;

[Serializable]
public class ProductUpgrade {

	public string productName;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	public int unlockLevel;
	// One entry per level, 0 to maxUpgradeLevel: index level + 1 is the price of the next level.
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	public int[] xpRewarded;
}
