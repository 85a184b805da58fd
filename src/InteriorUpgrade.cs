using System;

// An exterior (restaurant front) upgrade. The whole object goes through JsonUtility for the
// saves, so every field stays public.
[Serializable]
public class InteriorUpgrade {

	public string name;
	public int upgradeLevel;
	public int maxUpgradeLevel;
	// One entry per level, 0 to maxUpgradeLevel.
	public int[] upgradeCostCoins;
	public int[] upgradeCostGolds;
	// Seconds that building a level takes; the build of level upgradeLevel + 1 runs from startDate.
	public int[] upgradeTime;
	// Extra tip that each level gives.
	public int[] tipValue;

	public bool isUpgradeStarted;
	public string startDate = string.Empty;
	public string timeRemaining = string.Empty;
	public float timeProgress;
}
