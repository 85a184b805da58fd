/*
 * Serializable holder for the kitchen's upgrade details, one array entry per upgrade.
 */
using System;

[Serializable]
public class KitchenUpgradeDetails {

	public UpgradeDetailsForKitchen[] upgradeDetailsForKitchen;
}
