/*
 * Checks one mission of the ninth set, chosen by the enum value, against global counters and the
 * per-city upgrade tables in UpgradeManager, indexed by Global.cityID. Each case first works out
 * whether its goal is met. If it is and the mission is not yet unlocked, it marks the mission
 * unlocked, sets progress to the target and calls ReportMissionCleared. If the goal is not met,
 * progress is refreshed from the live measure. Once a mission is unlocked, later calls no longer
 * touch its progress, and SaveMissions runs after every call.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour {
	/// <summary>
	/// Only reads state, so it must be called after the counters or upgrade levels it checks have
	/// changed. An id with no matching case changes nothing but still reaches SaveMissions.
	/// </summary>
	public void CheckMissionSet9(Mission9Ids missionIds) {
		switch (missionIds) {
		case Mission9Ids.UpgradeChocolateOrStrawberryOrBlueBerryOnce:
			bool syrupUpgraded = false;
			// Stops at the first entry that is one of the three syrups and has a level of at least
			// 1, so one upgraded syrup is enough. Names are compared exactly, including case.
			for (int j = 0; j < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; j++) {
				if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].ingredientName.Equals("Chocolate Syrup") || UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].ingredientName.Equals("Strawberry Syrup") || UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].ingredientName.Equals("Blueberry Syrup")) {
					if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].upgradeLevel >= 1) {
						syrupUpgraded = true;
						break;
					}
				}
			}
			// This case keeps its state in fixed slot 0, while the report below takes its title
			// from the slot given by the enum's integer value and numbers the mission as that
			// value plus one.
			if (syrupUpgraded && !missionSet9[0].isUnlocked) {
				missionSet9[0].isUnlocked = true;
				missionSet9[0].currentProgress = missionSet9[0].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			// This goal is all-or-nothing, so progress stays at 0 until it is cleared. It then
			// equals the target, which stops this block from running.
			if (missionSet9[0].currentProgress < missionSet9[0].targetProgress && !missionSet9[0].isUnlocked) {
				missionSet9[0].isUnlocked = false;
				missionSet9[0].currentProgress = 0;
			}
			break;

		case Mission9Ids.Make150IceCreamDishes:
			if (Global.NoOfIceCreamDishesMade >= missionSet9[1].targetProgress && !missionSet9[1].isUnlocked) {
				missionSet9[1].isUnlocked = true;
				missionSet9[1].currentProgress = missionSet9[1].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			// Progress follows the global dish counter. For example, with a target of 150 and 90
			// dishes made, currentProgress becomes 90.
			if (missionSet9[1].currentProgress < missionSet9[1].targetProgress && !missionSet9[1].isUnlocked) {
				missionSet9[1].isUnlocked = false;
				missionSet9[1].currentProgress = Global.NoOfIceCreamDishesMade;
			}
			break;

		case Mission9Ids.CompleteLevel10Using1TabelTop:
			// All three conditions must hold on the same call: the one-table-top flag is set, the
			// level number is 10, and the mission is not yet unlocked.
			if (Global.isLevelCompleteUsingOneTableTop && !missionSet9[2].isUnlocked && Global.levelNumber == 10) {
				missionSet9[2].isUnlocked = true;
				missionSet9[2].currentProgress = missionSet9[2].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[2].currentProgress < missionSet9[2].targetProgress && !missionSet9[2].isUnlocked) {
				missionSet9[2].isUnlocked = false;
				missionSet9[2].currentProgress = 0;
			}
			break;

		case Mission9Ids.UpgradeAllExteriorOnce:
			bool allExteriorUpgraded = false;
			int upgradedExteriorCount = 0;
			// Counts exterior items bought at least once. The array is named interiorUpgrade but
			// belongs to exteriorUpgradePerCity.
			for (int m = 0; m < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; m++) {
				if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[m].upgradeLevel > 0) {
					InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[m];
					if (interiorUpgrade.upgradeLevel >= 1) {
						upgradedExteriorCount++;
					}
				}
			}
			// The count must equal the array length. For example, with 4 items and 3 upgraded, 3 ≠
			// 4, so progress becomes 3. An empty array gives 0 == 0 and counts as met.
			if (upgradedExteriorCount == UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length) {
				allExteriorUpgraded = true;
			}
			if (allExteriorUpgraded && !missionSet9[3].isUnlocked) {
				missionSet9[3].isUnlocked = true;
				missionSet9[3].currentProgress = missionSet9[3].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[3].currentProgress < missionSet9[3].targetProgress && !missionSet9[3].isUnlocked) {
				missionSet9[3].isUnlocked = false;
				missionSet9[3].currentProgress = upgradedExteriorCount;
			}
			break;

		case Mission9Ids.UnlockAllTableTops:
			bool tableTopsMaxed = false;
			// Uses fixed appliance slot 3. The goal is met when its level reaches or passes its
			// maximum.
			if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].maxUpgradeLevel) {
				tableTopsMaxed = true;
			}
			if (tableTopsMaxed && !missionSet9[4].isUnlocked) {
				missionSet9[4].isUnlocked = true;
				missionSet9[4].currentProgress = missionSet9[4].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[4].currentProgress < missionSet9[4].targetProgress && !missionSet9[4].isUnlocked) {
				missionSet9[4].isUnlocked = false;
				// Progress is the level plus one. For example, at level 2 the stored progress is
				// 3.
				missionSet9[4].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel + 1;
			}
			break;

		case Mission9Ids.BuyUpgradeThatIncreasesTips:
			bool tipUpgradeBought = false;
			for (int l = 0; l < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; l++) {
				if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[l].name.Equals("basketballHoop") || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[l].name.Equals("flowerPot") || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[l].name.Equals("newspaperRack") || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[l].name.Equals("pogoStick")) {
					// An item qualifies once it is bought, at level 1 or above. The loop
					// does not break, but any single match sets the flag.
					if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[l].upgradeLevel >= 1) {
						tipUpgradeBought = true;
					}
				}
			}
			// State for this case lives in fixed slot 6.
			if (tipUpgradeBought && !missionSet9[6].isUnlocked) {
				missionSet9[6].isUnlocked = true;
				missionSet9[6].currentProgress = missionSet9[6].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[6].currentProgress < missionSet9[6].targetProgress && !missionSet9[6].isUnlocked) {
				missionSet9[6].isUnlocked = false;
				missionSet9[6].currentProgress = 0;
			}
			break;

		case Mission9Ids.FullyUpgradeWaffles:
			bool wafflesMaxed = false;
			// Uses fixed ingredient slot 0. Progress below is the raw level, with nothing added.
			if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].maxUpgradeLevel) {
				wafflesMaxed = true;
			}
			if (wafflesMaxed && !missionSet9[7].isUnlocked) {
				missionSet9[7].isUnlocked = true;
				missionSet9[7].currentProgress = missionSet9[7].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[7].currentProgress < missionSet9[7].targetProgress && !missionSet9[7].isUnlocked) {
				missionSet9[7].isUnlocked = false;
				missionSet9[7].currentProgress = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
			}
			break;

		case Mission9Ids.Serve50VanillaMilkshakes:
			// Progress follows the global vanilla shake counter until it reaches the target.
			if (Global.NoOfVanillaShakesServed >= missionSet9[8].targetProgress && !missionSet9[8].isUnlocked) {
				missionSet9[8].isUnlocked = true;
				missionSet9[8].currentProgress = missionSet9[8].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[8].currentProgress < missionSet9[8].targetProgress && !missionSet9[8].isUnlocked) {
				missionSet9[8].isUnlocked = false;
				missionSet9[8].currentProgress = Global.NoOfVanillaShakesServed;
			}
			break;

		case Mission9Ids.FullyUpgradeDomePlates:
			bool domePlatesMaxed = false;
			// Uses fixed appliance slot 4. Unlike the slot 3 case, progress is the level itself,
			// with no one added.
			if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].maxUpgradeLevel) {
				domePlatesMaxed = true;
			}
			if (domePlatesMaxed && !missionSet9[11].isUnlocked) {
				missionSet9[11].isUnlocked = true;
				missionSet9[11].currentProgress = missionSet9[11].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[11].currentProgress < missionSet9[11].targetProgress && !missionSet9[11].isUnlocked) {
				missionSet9[11].isUnlocked = false;
				missionSet9[11].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
			}
			break;

		case Mission9Ids.FillAllDomePlatesWithWaffles:
			// Reads only a global flag set elsewhere, so the outcome depends on that flag being
			// current when this runs.
			if (Global.isAlldoomFilled && !missionSet9[12].isUnlocked) {
				missionSet9[12].isUnlocked = true;
				missionSet9[12].currentProgress = missionSet9[12].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			// The flag alone sets progress to 0. Clearing the flag later does not undo an unlock.
			if (!Global.isAlldoomFilled && !missionSet9[12].isUnlocked) {
				missionSet9[12].currentProgress = 0;
			}
			break;

		case Mission9Ids.FullyUpgradeStrawberryBlueberryAndChocolateSyrups:
			bool syrupsMaxed = false;
			int maxedSyrupCount = 0;
			// Each entry is tested against all three syrup names, and it counts only if its level
			// has reached its maximum. For example, with chocolate and strawberry maxed but
			// blueberry not, the count is 2 and progress becomes 2.
			for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++) {
				if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].maxUpgradeLevel && UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].ingredientName.Equals("Chocolate Syrup")) {
					maxedSyrupCount++;
				}
				if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].maxUpgradeLevel && UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].ingredientName.Equals("Strawberry Syrup")) {
					maxedSyrupCount++;
				}
				if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].maxUpgradeLevel && UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].ingredientName.Equals("Blueberry Syrup")) {
					maxedSyrupCount++;
				}
			}
			// Three or more counts as met. If a syrup name appeared more than once in the array,
			// its entries would each add to the count.
			if (maxedSyrupCount >= 3) {
				syrupsMaxed = true;
			}
			if (syrupsMaxed && !missionSet9[13].isUnlocked) {
				missionSet9[13].isUnlocked = true;
				missionSet9[13].currentProgress = missionSet9[13].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[13].currentProgress < missionSet9[13].targetProgress && !missionSet9[13].isUnlocked) {
				missionSet9[13].isUnlocked = false;
				missionSet9[13].currentProgress = maxedSyrupCount;
			}
			break;

		case Mission9Ids.Serve50Cupcakes:
			// Progress follows the global cupcake counter.
			if (Global.NoOfCupCakesServed >= missionSet9[14].targetProgress && !missionSet9[14].isUnlocked) {
				missionSet9[14].isUnlocked = true;
				missionSet9[14].currentProgress = missionSet9[14].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[14].currentProgress < missionSet9[14].targetProgress && !missionSet9[14].isUnlocked) {
				missionSet9[14].isUnlocked = false;
				missionSet9[14].currentProgress = Global.NoOfCupCakesServed;
			}
			break;

		case Mission9Ids.Make500Waffles:
			// This and the next case read the same waffle counter, so one counter can clear both
			// missions at their different targets.
			if (Global.NoOfWafflesMade >= missionSet9[15].targetProgress && !missionSet9[15].isUnlocked) {
				missionSet9[15].isUnlocked = true;
				missionSet9[15].currentProgress = missionSet9[15].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[15].currentProgress < missionSet9[15].targetProgress && !missionSet9[15].isUnlocked) {
				missionSet9[15].isUnlocked = false;
				missionSet9[15].currentProgress = Global.NoOfWafflesMade;
			}
			break;

		case Mission9Ids.Make1000Waffles:
			// Progress is filled from the shared waffle counter, so it already shows waffles made
			// before the 500 mission cleared.
			if (Global.NoOfWafflesMade >= missionSet9[16].targetProgress && !missionSet9[16].isUnlocked) {
				missionSet9[16].isUnlocked = true;
				missionSet9[16].currentProgress = missionSet9[16].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[16].currentProgress < missionSet9[16].targetProgress && !missionSet9[16].isUnlocked) {
				missionSet9[16].isUnlocked = false;
				missionSet9[16].currentProgress = Global.NoOfWafflesMade;
			}
			break;

		case Mission9Ids.FullyUpgradeIngredientsAndAppliances:
			// The starting value is always overwritten by the comparison below.
			bool allMaxed = true;
			int maxedApplianceCount = 0;
			int maxedIngredientCount = 0;
			for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++) {
				ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
				if (applianceUpgrade.upgradeLevel >= applianceUpgrade.maxUpgradeLevel) {
					maxedApplianceCount++;
				}
			}
			for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if (ingredientUpgrade.upgradeLevel >= ingredientUpgrade.maxUpgradeLevel) {
					maxedIngredientCount++;
				}
			}
			// Maxed products are added to maxedIngredientCount, so that count covers both
			// ingredients and products.
			for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++) {
				ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];
				if (productUpgrade.upgradeLevel >= productUpgrade.maxUpgradeLevel) {
					maxedIngredientCount++;
				}
			}
			// Every appliance, ingredient and product must be maxed. For example, with 5
			// appliances, 8 ingredients and 3 products, the sum must equal 16. Progress is that
			// sum up to the point of clearing.
			if (maxedApplianceCount + maxedIngredientCount == UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length + UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length) {
				allMaxed = true;
			} else {
				allMaxed = false;
			}
			if (allMaxed && !missionSet9[17].isUnlocked) {
				missionSet9[17].isUnlocked = true;
				missionSet9[17].currentProgress = missionSet9[17].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[17].currentProgress < missionSet9[17].targetProgress && !missionSet9[17].isUnlocked) {
				missionSet9[17].isUnlocked = false;
				missionSet9[17].currentProgress = maxedApplianceCount + maxedIngredientCount;
			}
			break;

		case Mission9Ids.FullyUpgradeAllExteriorItems:
			int maxedExteriorCount = 0;
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++) {
				// Counts only items above level 0 that have also reached their own maximum.
				if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0) {
					InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
					if (interiorUpgrade.upgradeLevel >= interiorUpgrade.maxUpgradeLevel) {
						maxedExteriorCount++;
					}
				}
			}
			// Compares against targetProgress, not against the array length as the bought-once
			// exterior case does.
			if (maxedExteriorCount >= missionSet9[18].targetProgress && !missionSet9[18].isUnlocked) {
				missionSet9[18].isUnlocked = true;
				missionSet9[18].currentProgress = missionSet9[18].targetProgress;
				ReportMissionCleared((int)(missionIds + 1), missionSet9[(int)missionIds].title);
			}
			if (missionSet9[18].currentProgress < missionSet9[18].targetProgress && !missionSet9[18].isUnlocked) {
				missionSet9[18].isUnlocked = false;
				missionSet9[18].currentProgress = maxedExteriorCount;
			}
			break;
		}
		// Runs after every branch, even when nothing changed, and passes the enum's integer value.
		SaveMissions((int)missionIds);
	}
}
