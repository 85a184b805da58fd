/*
 * Compares a level number with the current city's unlock levels and marks each newly reached item
 * as unlocked in the global flags. Each of the ten checks pairs one upgrade entry's unlockLevel
 * with one flag. A flag of 0 keeps an item from being counted twice, so totalNumberOfItemsUnlocked
 * rises by at most one per item. Global.cityID selects the city's upgrade tables, so it must be
 * set before calling.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public partial class WaffleKitchenManager : MonoBehaviour {
	
	public void CheckForItemUnlocking(int levelNo)
	{
		// Because the test is >= rather than ==, a skipped level still unlocks the item. For
		// example, with unlockLevel 5, a call with levelNo 7 sets the flag and adds 1, and a later
		// call with 8 adds nothing.
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].unlockLevel && Global.StrawberryUnlock==0)
		{
			Global.StrawberryUnlock  = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].unlockLevel && Global.BlackberryUnlock==0)
		{
			Global.BlackberryUnlock=1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].unlockLevel && Global.VanilaMilkShakeUnlock == 0)
		{
			Global.VanilaMilkShakeUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].unlockLevel  && Global.ChocolateMilkShakeUnlock == 0)
		{
			Global.ChocolateMilkShakeUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].unlockLevel && Global.CupCakeUnlocked == 0)
		{
			Global.CupCakeUnlocked = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].unlockLevel && Global.IceCreanUnlock == 0)
		{
			Global.IceCreanUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].unlockLevel && Global.WaffleStrawberrySyrupUnlock == 0)
		{
			Global.WaffleStrawberrySyrupUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel && Global.WaffleMapleSyrupUnlock == 0)
		{
			Global.WaffleMapleSyrupUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		if(levelNo >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[8].unlockLevel && Global.WaffleBlueBerrySyrupUnlock == 0)
		{
			Global.WaffleBlueBerrySyrupUnlock = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		
		// Appliance entry 4 both gates this unlock and supplies the capacity read below.
		if(levelNo >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].unlockLevel && Global.WaffleDomePlateUnlocked == 0)
		{
			Global.WaffleDomePlateUnlocked = 1;
			Global.totalNumberOfItemsUnlocked++;
		}
		ApplianceUpgrade tempappl = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4];
		int type = tempappl.upgradeLevel;
		// capacity is indexed by the appliance's current upgradeLevel, so that level must lie
		// within the capacity array.
		int maxItem = tempappl.capacity[type];
	}
}
