/*
 * Re-evaluates one mission from set 3 or set 4 per call and then saves it. Each case reads a live
 * source (an upgrade level in UpgradeManager, or a counter or flag in Global) and compares it with
 * the slot's targetProgress. When the source meets the goal and the slot is still locked, the slot
 * is unlocked and its progress is pinned to the target. While the slot stays locked and below
 * target, progress is refreshed from the source, or set to 0 when the source is a flag. Both
 * methods end by passing the enum value, cast to int, to SaveMissions.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour
{
	/// <summary>
	/// Each enum case reads and writes one fixed slot of missionSet3, and each slot follows the
	/// same two-step pattern. The unlock step only runs while isUnlocked is false, and the refresh
	/// step requires it to be false too. So once a slot is unlocked, neither step touches it again,
	/// and a later drop in the source never re-locks it. Most cases use the current city's arrays
	/// through Global.cityID, but the loop cases below hard-code city index 2.
	/// </summary>
	public void CheckMissionSet3 (Mission3Ids missionIds)
	{
		switch (missionIds) {

		// Flag-driven goal: a single true value of this Global flag completes the mission, and
		// there is no partial count to show.
		case Mission3Ids.collectTipFromEveryCustomer: 
			if (Global.isCollectTipFromEveryCustomerInMexican) {
				if (!missionSet3 [0].isUnlocked) {
					missionSet3 [0].isUnlocked = true;
					missionSet3 [0].currentProgress = missionSet3[0].targetProgress;
				}
			}

			// Assigning isUnlocked = false here keeps the value it already has, because this
			// branch only runs while the slot is locked. For a flag mission, locked progress is
			// shown as 0; for example, with target 1 and the flag false, progress stays at 0.
			if (missionSet3[0].currentProgress < missionSet3[0].targetProgress && !missionSet3[0].isUnlocked) {
				missionSet3[0].isUnlocked = false;
				missionSet3[0].currentProgress = 0;
			}

			break;

		case Mission3Ids.upgradeSmoothieDispenserToLevel1: 
			// Reads appliance slot 2 of the current city. With target 1, level 0 leaves the slot
			// locked with progress 0, and level 1 unlocks it with progress 1.
			if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [2].upgradeLevel >= missionSet3 [1].targetProgress) {
				if (missionSet3[1].isUnlocked == false) {
					missionSet3[1].isUnlocked = true;
					missionSet3[1].currentProgress = missionSet3[1].targetProgress;
				}
			}

			if (missionSet3[1].currentProgress < missionSet3[1].targetProgress && !missionSet3[1].isUnlocked) {
				missionSet3[1].isUnlocked = false;
				// Progress mirrors the live upgrade level, so the mission display shows how far
				// the appliance has been upgraded toward the target.
				missionSet3[1].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel;
			}

			break;

		case Mission3Ids.upgradeQuesadillaPanToLevel1:
			if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [1].upgradeLevel >= missionSet3 [2].targetProgress) {
				if (missionSet3[2].isUnlocked == false) {
					missionSet3[2].isUnlocked = true;
					missionSet3[2].currentProgress = missionSet3[2].targetProgress;
				}
			}

			if (missionSet3[2].currentProgress < missionSet3[2].targetProgress && !missionSet3[2].isUnlocked) {
				missionSet3[2].isUnlocked = false;
				missionSet3[2].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
			}

			break;

		// Unlocks from appliance slot 0. Unlike the other appliance cases, its locked progress is
		// reset to 0 instead of copying the level.
		case Mission3Ids.purchaseAnExtraTableTopSpace: 
				if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0].upgradeLevel >= missionSet3 [3].targetProgress) {
					if (missionSet3[3].isUnlocked == false) {
						missionSet3[3].isUnlocked = true;
						missionSet3[3].currentProgress = missionSet3[3].targetProgress;
					}
				}

			if (missionSet3[3].currentProgress < missionSet3[3].targetProgress && !missionSet3[3].isUnlocked) {
				missionSet3[3].isUnlocked = false;
				missionSet3[3].currentProgress = 0;
			}

			break;

		// No check for this mission: the switch exits at once, and only SaveMissions runs.
		case Mission3Ids.serve2QuesadillasIn4Seconds: 
			break;

		case Mission3Ids.upgradeChickenSteakPanToLevel1: 

			if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [5].upgradeLevel >= missionSet3 [5].targetProgress) {
				if (missionSet3[5].isUnlocked == false) {
					missionSet3[5].isUnlocked = true;
					missionSet3[5].currentProgress = missionSet3[5].targetProgress;
				}
			}

			if (missionSet3[5].currentProgress < missionSet3[5].targetProgress && !missionSet3[5].isUnlocked) {
				missionSet3[5].isUnlocked = false;
				missionSet3[5].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
			}

			break;

		case Mission3Ids.dontLeaveAnyDishOrIngredientBehindAtEndOfLevel: 
			if (Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel) {
				if (missionSet3[6].isUnlocked == false) {
					missionSet3[6].isUnlocked = true;
					missionSet3[6].currentProgress = missionSet3[6].targetProgress;
				}
			}

			if (missionSet3[6].currentProgress < missionSet3[6].targetProgress && !missionSet3[6].isUnlocked) {
				missionSet3[6].isUnlocked = false;
				missionSet3[6].currentProgress = 0;
			}

			break;

		case Mission3Ids.serve2SmoothiesIn7Seconds: 
			break;

		case Mission3Ids.upgradeChickenSteakAndQuesadillaToLevel1: 
			// Both ingredient slots 0 and 1 must each reach the target on their own. If only one
			// of them does, progress drops to 0 rather than showing a partial count.
			bool checkIngred8 = false;

			if (UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0].upgradeLevel >= missionSet3 [8].targetProgress && UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [1].upgradeLevel >= missionSet3 [8].targetProgress) {
				checkIngred8 = true;
			}

			if (checkIngred8 == true) {
				if (missionSet3[8].isUnlocked == false) {
					missionSet3[8].isUnlocked = true;
					missionSet3[8].currentProgress = missionSet3[8].targetProgress;
				}
			}

			if (missionSet3[8].currentProgress < missionSet3[8].targetProgress && !missionSet3[8].isUnlocked) {
				missionSet3[8].isUnlocked = false;
				missionSet3[8].currentProgress = 0;
			}

			break;

		case Mission3Ids.collectMoneyOf4PeopleFromLeftToRight: 
			if (Global.isCollectMoneyOf4PeopleFromLeftToRight) {
				if (missionSet3[9].isUnlocked == false) {
					missionSet3[9].isUnlocked = true;
					missionSet3[9].currentProgress = missionSet3[9].targetProgress;
				}
			}

			if (missionSet3[9].currentProgress < missionSet3[9].targetProgress && !missionSet3[9].isUnlocked) {
				missionSet3[9].isUnlocked = false;
				missionSet3[9].currentProgress = 0;
			}

			break;

		case Mission3Ids.upgradeStrawberrySmoothieToLevel1: 
			// Reads product slot 0 instead of an appliance or ingredient array.
			if (UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel >= missionSet3 [10].targetProgress) {
				if (missionSet3[10].isUnlocked == false) {
					missionSet3[10].isUnlocked = true;
					missionSet3[10].currentProgress = missionSet3[10].targetProgress;
				}
			}

			if (missionSet3[10].currentProgress < missionSet3[10].targetProgress && !missionSet3[10].isUnlocked) {
				missionSet3[10].isUnlocked = false;
				missionSet3[10].currentProgress = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
			}

			break;

		case Mission3Ids.serve4QuesadillasIn10Seconds: 
			break;

		case Mission3Ids.fillTheTabletopWithDifferentDishes: 
			if (Global.isFillTheTabletopWithDifferentDishes) {
				if (missionSet3[12].isUnlocked == false) {
					missionSet3[12].isUnlocked = true;
					missionSet3[12].currentProgress = missionSet3[12].targetProgress;
				}
			}

			if (missionSet3[12].currentProgress < missionSet3[12].targetProgress && !missionSet3[12].isUnlocked) {
				missionSet3[12].isUnlocked = false;
				missionSet3[12].currentProgress = 0;
			}

			break;

		case Mission3Ids.upgradePlatesToLevel1: 
			if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [3].upgradeLevel >= missionSet3 [13].targetProgress) {
				if (missionSet3[13].isUnlocked == false) {
					missionSet3[13].isUnlocked = true;
					missionSet3[13].currentProgress = missionSet3[13].targetProgress;
				}
			}

			if (missionSet3[13].currentProgress < missionSet3[13].targetProgress && !missionSet3[13].isUnlocked) {
				missionSet3[13].isUnlocked = false;
				missionSet3[13].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel;
			}

			break;

		case Mission3Ids.serve4ChimichangaIn6Seconds: 
			break;

		case Mission3Ids.serve500Customers: 
			// Counter-driven goal. With target 500, a counter of 320 leaves progress at 320, and a
			// counter of 500 unlocks the slot with progress 500.
			if (Global.NoOfCustomersServedInTexMex >= missionSet3 [15].targetProgress) {
				if (missionSet3 [15].isUnlocked == false) {
					missionSet3 [15].isUnlocked = true;
					missionSet3 [15].currentProgress = missionSet3 [15].targetProgress;
				}
			}

			if (missionSet3 [15].currentProgress < missionSet3 [15].targetProgress && !missionSet3 [15].isUnlocked) {
				missionSet3 [15].isUnlocked = false;
				missionSet3 [15].currentProgress = Global.NoOfCustomersServedInTexMex;
			}

			break;

		// Counts entries that are above level 0 across both the ingredient and product arrays of
		// city index 2, not Global.cityID. For example, 3 upgraded ingredients plus 2 upgraded
		// products give 5, which is then checked against targetProgress.
		case Mission3Ids.upgradeEveryIngredientToLevel1: 
			bool ingredChecker = false;
			int noOfIngreds11 = 0;

			for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity [2].ingredientUpgrade.Length; i++) {
				if (UpgradeManager.ingredientUpgardePerCity [2].ingredientUpgrade [i].upgradeLevel > 0) {
					noOfIngreds11++;
				}
			}

			for (int i = 0; i < UpgradeManager.productUpgradePerCity [2].productUpgrade.Length; i++) {
				if (UpgradeManager.productUpgradePerCity [2].productUpgrade [i].upgradeLevel > 0) {
					noOfIngreds11++;
				}
			}

			if (noOfIngreds11 >= missionSet3 [16].targetProgress) {
				ingredChecker = true;
			}

			if (ingredChecker == true) {
				if (missionSet3[16].isUnlocked == false) {
					missionSet3[16].isUnlocked = true;
					missionSet3[16].currentProgress = missionSet3[16].targetProgress;
				}
			}

			if (missionSet3[16].currentProgress < missionSet3[16].targetProgress && !missionSet3[16].isUnlocked) {
				missionSet3[16].isUnlocked = false;
				// While the slot is locked, progress shows the combined count of upgraded
				// ingredients and products from both loops.
				missionSet3[16].currentProgress = noOfIngreds11;
			}

			break;
		case Mission3Ids.serve10Churros: 
			if (Global.NoOfChurrosServed >= missionSet3 [17].targetProgress) {
				if (missionSet3 [17].isUnlocked == false) {
					missionSet3 [17].isUnlocked = true;
					missionSet3 [17].currentProgress = missionSet3 [17].targetProgress;
				}
			}

			if (missionSet3 [17].currentProgress < missionSet3 [17].targetProgress && !missionSet3 [17].isUnlocked) {
				missionSet3 [17].isUnlocked = false;
				missionSet3 [17].currentProgress = Global.NoOfChurrosServed;
			}

			break;

		case Mission3Ids.makeEverySingleDish: 
			if (Global.MakeEverySingleDish >= missionSet3 [18].targetProgress) {
				if (missionSet3 [18].isUnlocked == false) {
					missionSet3 [18].isUnlocked = true;
					missionSet3 [18].currentProgress = missionSet3 [18].targetProgress;
				}
			}

			if (missionSet3 [18].currentProgress < missionSet3 [18].targetProgress && !missionSet3 [18].isUnlocked) {
				missionSet3 [18].isUnlocked = false;
				missionSet3 [18].currentProgress = Global.MakeEverySingleDish;
			}

			break;

		// Counts, in city index 2, every positive tipValue entry that belongs to an item above
		// level 0. An item with several positive entries therefore adds several to the count.
		case Mission3Ids.purchase7UpgradesThatIncreasesTips: 
			int noOfUpgrades19 = 0;

			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade.Length; i++) {
				for (int k = 0; k < UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade[i].tipValue.Length; k++) {
					if (UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade [i].tipValue [k] > 0 && UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade [i].upgradeLevel > 0) {
						noOfUpgrades19++;
						if (noOfUpgrades19 >= missionSet3 [19].targetProgress) {
							// This break leaves only the inner loop, so later items can still
							// raise the count past the target. That does not change the result,
							// because the test below uses >=.
							break;
						}
					}
				}
			}

			if (noOfUpgrades19 >= missionSet3 [19].targetProgress) {
				if (missionSet3 [19].isUnlocked == false) {
					missionSet3 [19].isUnlocked = true;
					missionSet3 [19].currentProgress = missionSet3 [19].targetProgress;
				}
			}

			if (missionSet3 [19].currentProgress < missionSet3 [19].targetProgress && !missionSet3 [19].isUnlocked) {
				missionSet3 [19].isUnlocked = false;
				// While locked, progress shows how many tip-raising entries were counted in city
				// index 2.
				missionSet3 [19].currentProgress = noOfUpgrades19;
			}

			break;

		case Mission3Ids.upgradeCornGrillToLevel2: 
			// Reads appliance slot 7. Here the target is a level to reach, so levels and target
			// share the same scale.
			if (UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [7].upgradeLevel >= missionSet3 [20].targetProgress) {
				if (missionSet3 [20].isUnlocked == false) {
					missionSet3 [20].isUnlocked = true;
					missionSet3 [20].currentProgress = missionSet3 [20].targetProgress;
				}
			}

			if (missionSet3 [20].currentProgress < missionSet3 [20].targetProgress && !missionSet3 [20].isUnlocked) {
				missionSet3 [20].isUnlocked = false;
				missionSet3 [20].currentProgress = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [7].upgradeLevel;
			}

			break;

		case Mission3Ids.serve100CornDishes: 
			// Corn dishes use the same counter pattern, with progress mirroring
			// Global.NoOfCornDishesServed.
			if (Global.NoOfCornDishesServed >= missionSet3 [21].targetProgress) {
				if (missionSet3 [21].isUnlocked == false) {
					missionSet3 [21].isUnlocked = true;
					missionSet3 [21].currentProgress = missionSet3 [21].targetProgress;
				}
			}

			if (missionSet3 [21].currentProgress < missionSet3 [21].targetProgress && !missionSet3 [21].isUnlocked) {
				missionSet3 [21].isUnlocked = false;
				missionSet3 [21].currentProgress = Global.NoOfCornDishesServed;
			}

			break;

		// Completion means every entry in the city index 2 exterior array is above level 0. It is
		// compared with the array length, not with targetProgress.
		case Mission3Ids.upgradeEveryExteriorItemToLevel1: 
			bool missionChecker23 = false;
			int noOfupgrade23 = 0;

			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade.Length; i++) {
				if (UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade [i].upgradeLevel > 0) {
					noOfupgrade23++;
				}
			}

			// If the array is empty, 0 equals 0, so the mission counts as complete. If the array
			// length differs from targetProgress, the locked progress may be on a different scale
			// from the target.
			if (noOfupgrade23 == UpgradeManager.exteriorUpgradePerCity [2].interiorUpgrade.Length) {
				missionChecker23 = true;
			}

			if (missionChecker23 == true) {
				if (missionSet3[22].isUnlocked == false) {
					missionSet3[22].isUnlocked = true;
					missionSet3[22].currentProgress = missionSet3[22].targetProgress;
				}
			}

			if (missionSet3[22].currentProgress < missionSet3[22].targetProgress && !missionSet3[22].isUnlocked) {
				missionSet3[22].isUnlocked = false;
				missionSet3[22].currentProgress = noOfupgrade23;
			}

			break;

		case Mission3Ids.serve1000MainDishes: 
			// Same counter pattern as the customer mission, using main dishes served.
			if (Global.NoOfMainDishesServedInTexMex >= missionSet3 [23].targetProgress) {
				if (missionSet3 [23].isUnlocked == false) {
					missionSet3 [23].isUnlocked = true;
					missionSet3 [23].currentProgress = missionSet3 [23].targetProgress;
				}
			}

			if (missionSet3 [23].currentProgress < missionSet3 [23].targetProgress && !missionSet3 [23].isUnlocked) {
				missionSet3 [23].isUnlocked = false;
				missionSet3 [23].currentProgress = Global.NoOfMainDishesServedInTexMex;
			}

			break;
		}

		// Runs for every enum value, including the cases with no check, after the switch has
		// updated the matching slot.
		SaveMissions ((int)missionIds);
	}

	/// <summary>
	/// Mirrors CheckMissionSet3 for missionSet4, but every upgrade lookup hard-codes city index 3.
	/// Some later cases test isUnlocked first and compare the live value directly, so locked
	/// progress is refreshed on every call rather than only when stored progress is below target.
	/// </summary>
	public void CheckMissionSet4 (Mission4Ids missionIds)
	{
		switch (missionIds) {

		case Mission4Ids.UpgradeEveryApplianceToLevel1: 
			int noOfMachines0 = 0;

			// Counts bakery appliances above level 0 in city index 3.
			for (int i = 0; i < UpgradeManager.applianceUpgradePerCity [3].applianceUpgrade.Length; i++) {
				if (UpgradeManager.applianceUpgradePerCity [3].applianceUpgrade [i].upgradeLevel > 0) {
					noOfMachines0++;
				}
			}
			// Sets a Global flag that this method never clears, so the mission stays satisfied
			// even if the count is later recomputed. An empty array also sets the flag, because 0
			// >= 0.
			if (noOfMachines0 >= UpgradeManager.applianceUpgradePerCity [3].applianceUpgrade.Length) {
				Global.isEveryBakeryAppUpgrdToLv1 = true;
			}

			if (Global.isEveryBakeryAppUpgrdToLv1) {
				if (missionSet4 [0].isUnlocked == false) {
					missionSet4 [0].isUnlocked = true;
					missionSet4 [0].currentProgress = missionSet4 [0].targetProgress;
				}
			}

			if (missionSet4 [0].currentProgress < missionSet4 [0].targetProgress && !missionSet4 [0].isUnlocked) {
				missionSet4 [0].isUnlocked = false;
				// While locked, progress shows how many appliances are upgraded, even though
				// unlocking depends on the flag.
				missionSet4 [0].currentProgress = noOfMachines0;
			}

			break;

		case Mission4Ids.UpgradeYourHotChocolateDispenserToLevel2: 
			// Compares with the literal 2 instead of targetProgress, while the refresh below still
			// compares stored progress with targetProgress.
			if (UpgradeManager.applianceUpgradePerCity [3].applianceUpgrade [4].upgradeLevel >= 2) {
				if (missionSet4 [2].isUnlocked == false) {
					missionSet4 [2].isUnlocked = true;
					missionSet4 [2].currentProgress = missionSet4 [2].targetProgress;
				}
			}

			if (missionSet4 [2].currentProgress < missionSet4 [2].targetProgress && !missionSet4 [2].isUnlocked) {
				missionSet4 [2].isUnlocked = false;
				missionSet4 [2].currentProgress = UpgradeManager.applianceUpgradePerCity [3].applianceUpgrade [4].upgradeLevel;
			}

			break;

		case Mission4Ids.UpgradeGreenButterCreamToLevel1: 
			// Reads ingredient slot 2 of city index 3, and locked progress follows that level.
			if (UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade [2].upgradeLevel >= missionSet4 [5].targetProgress) {
				if (missionSet4 [5].isUnlocked == false) {
					missionSet4 [5].isUnlocked = true;
					missionSet4 [5].currentProgress = missionSet4 [5].targetProgress;
				}
			}

			if (missionSet4 [5].currentProgress < missionSet4 [5].targetProgress && !missionSet4 [5].isUnlocked) {
				missionSet4 [5].isUnlocked = false;
				missionSet4 [5].currentProgress = UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade [2].upgradeLevel;
			}
			break;

		case Mission4Ids.Serve4KidsInaRow: 
			// Checks the per-level kid counter, but locked progress is reset to 0 instead of
			// copying the counter.
			if (Global.noOfKidServedInALevel >= missionSet4 [6].targetProgress) {
				if (missionSet4 [6].isUnlocked == false) {
					missionSet4 [6].isUnlocked = true;
					missionSet4 [6].currentProgress = missionSet4 [6].targetProgress;
				}
			}

			if (missionSet4 [6].currentProgress < missionSet4 [6].targetProgress && !missionSet4 [6].isUnlocked) {
				missionSet4 [6].isUnlocked = false;
				missionSet4 [6].currentProgress = 0;
			}

			break;

		case Mission4Ids.DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel: 
			// Uses the city-4 variant of the leftover-dish flag, kept separate from the flag used
			// in set 3.
			if (Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4) {
				if (missionSet4 [7].isUnlocked == false) {
					missionSet4 [7].isUnlocked = true;
					missionSet4 [7].currentProgress = missionSet4 [7].targetProgress;
				}
			}

			if (missionSet4 [7].currentProgress < missionSet4 [7].targetProgress && !missionSet4 [7].isUnlocked) {
				missionSet4 [7].isUnlocked = false;
				missionSet4 [7].currentProgress = 0;
			}

			break;

		case Mission4Ids.Serve100Waffles: 
			// Counter-driven goal: locked progress mirrors the total number of waffles served.
			if (Global.totalNoOfWaffleServed >= missionSet4 [8].targetProgress) {
				if (missionSet4 [8].isUnlocked == false) {
					missionSet4 [8].isUnlocked = true;
					missionSet4 [8].currentProgress = missionSet4 [8].targetProgress;
				}
			}

			if (missionSet4 [8].currentProgress < missionSet4 [8].targetProgress && !missionSet4 [8].isUnlocked) {
				missionSet4 [8].isUnlocked = false;
				missionSet4 [8].currentProgress = Global.totalNoOfWaffleServed;
			}

			break;

		case Mission4Ids.Make200Cakes: 
			// Counter-driven goal: locked progress mirrors the total number of cakes baked.
			if (Global.totalNoOfCakeBaked >= missionSet4 [9].targetProgress) {
				if (missionSet4 [9].isUnlocked == false) {
					missionSet4 [9].isUnlocked = true;
					missionSet4 [9].currentProgress = missionSet4 [9].targetProgress;
				}
			}

			if (missionSet4 [9].currentProgress < missionSet4 [9].targetProgress && !missionSet4 [9].isUnlocked) {
				missionSet4 [9].isUnlocked = false;
				missionSet4 [9].currentProgress = Global.totalNoOfCakeBaked;
			}

			break;

		case Mission4Ids.KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible: 
			// Compares the time held on the table, in seconds, with the target, but unlocking sets
			// progress to 1 rather than to the target. For example, with a target of 30, the
			// unlocked slot keeps progress 1, and the refresh step never runs again.
			if (Global.waffleKeepOnTableTimeInSec >= missionSet4 [10].targetProgress) {
				if (missionSet4 [10].isUnlocked == false) {
					missionSet4 [10].isUnlocked = true;
					missionSet4 [10].currentProgress = 1;
				}
			}

			if (missionSet4 [10].currentProgress < missionSet4 [10].targetProgress && !missionSet4 [10].isUnlocked) {
				missionSet4 [10].isUnlocked = false;
				missionSet4 [10].currentProgress = 0;
			}

			break;

		case Mission4Ids.CollectTheMoneyOf4CustomersAtOnceFromRightToLeft: 
			// Compares the coin total with the target, but locked progress is reset to 0 rather
			// than showing the total.
			if (Global.TotalNoOfCoinsCollectedFromRTtoLT >= missionSet4 [11].targetProgress) {
				if (missionSet4 [11].isUnlocked == false) {
					missionSet4 [11].isUnlocked = true;
					missionSet4 [11].currentProgress = missionSet4 [11].targetProgress;
				}
			}

			if (missionSet4 [11].currentProgress < missionSet4 [11].targetProgress && !missionSet4 [11].isUnlocked) {
				missionSet4 [11].isUnlocked = false;
				missionSet4 [11].currentProgress = 0;
			}

			break;

		// No check for this mission; only SaveMissions runs.
		case Mission4Ids.Serve4CakesIn8Seconds: 
			break;

		case Mission4Ids.UpgradeBothCakeMouldsToLevel1: 
			// Counts how many of cake mould slots 0 and 1 are at level 1 or more, so the value is
			// 0, 1 or 2.
			int noOfcake = 0;
			if (UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade [0].upgradeLevel >= 1) {
				noOfcake++;
			}

			if (UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade [1].upgradeLevel >= 1) {
				noOfcake++;
			}
			// Tests the live count instead of stored progress. With target 2 and one mould
			// upgraded, the slot stays locked with progress 1.
			if (missionSet4[13].isUnlocked == false && noOfcake >= missionSet4[13].targetProgress) {
				missionSet4[13].isUnlocked = true;
				missionSet4[13].currentProgress = missionSet4[13].targetProgress;
			}
			if (missionSet4[13].isUnlocked == false && noOfcake < missionSet4[13].targetProgress) {
				missionSet4[13].isUnlocked = false;
				missionSet4[13].currentProgress = noOfcake;
			}
			break;

		case Mission4Ids.RepeatALevelRightAfterPlayingIt: 
			// Unlocks once the Global repeat counter reaches the target, and otherwise keeps
			// progress at 0.
			if (missionSet4[14].isUnlocked == false && Global.RepetALevelRightAfterPlayingIt >= missionSet4[14].targetProgress) {
				missionSet4[14].isUnlocked = true;
				missionSet4[14].currentProgress = missionSet4[14].targetProgress;
			}
			if (missionSet4[14].isUnlocked == false && missionSet4[14].currentProgress < missionSet4[14].targetProgress) {
				missionSet4[14].isUnlocked = false;
				missionSet4[14].currentProgress = 0;
			}

			break;

		case Mission4Ids.FillTheTabletopWithDifferentCakes: 
			// Flag-driven goal: it completes when the different-cakes flag is true, and locked
			// progress stays 0.
			if (Global.isdifferentCakeOnTableTop) {
				if (missionSet4 [15].isUnlocked == false) {
					missionSet4 [15].isUnlocked = true;
					missionSet4 [15].currentProgress = missionSet4 [15].targetProgress;
				}
			}

			if (missionSet4 [15].currentProgress < missionSet4 [15].targetProgress && !missionSet4 [15].isUnlocked) {
				missionSet4 [15].isUnlocked = false;
				missionSet4 [15].currentProgress = 0;
			}

			break;

		case Mission4Ids.UpgradeYourIngredients7Times: 

			// Sums upgrade levels rather than counting upgraded entries, so one item at level 3
			// adds 3.
			int noOfIngred = 0;
			int ingredIndex = 0;
			while (ingredIndex < UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade.Length) {
				noOfIngred += UpgradeManager.ingredientUpgardePerCity [3].ingredientUpgrade [ingredIndex].upgradeLevel;
				ingredIndex++;
			}

			int j = 0;
			while (j < UpgradeManager.productUpgradePerCity[3].productUpgrade.Length) {
				noOfIngred += UpgradeManager.productUpgradePerCity [3].productUpgrade [j].upgradeLevel;
				j++;
			}
			// For example, ingredient levels 2, 1 and 0 plus a product at level 3 sum to 6. With
			// target 7, the slot stays locked with progress 6.
			if (missionSet4[16].isUnlocked == false && noOfIngred >= missionSet4[16].targetProgress) {
				missionSet4[16].isUnlocked = true;
				missionSet4[16].currentProgress = missionSet4[16].targetProgress;
			}
			if (missionSet4[16].isUnlocked == false && noOfIngred < missionSet4[16].targetProgress) {
				missionSet4[16].isUnlocked = false;
				missionSet4[16].currentProgress = noOfIngred;
			}

			break;

		case Mission4Ids.UpgradeEveryExteriorItemToLevel1: 

			// Counts exterior entries at level 1 or more in city index 3.
			int noOfUpgrades17 = 0;
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [3].interiorUpgrade.Length; i++) {
				
				if (UpgradeManager.exteriorUpgradePerCity [3].interiorUpgrade [i].upgradeLevel >= 1) {
					noOfUpgrades17++;
				}
			}
			// Unlike the matching set 3 case, this count is compared with targetProgress, not with
			// the array length.
			if (missionSet4[17].isUnlocked == false && noOfUpgrades17 >= missionSet4[17].targetProgress) {
				missionSet4[17].isUnlocked = true;
				missionSet4[17].currentProgress = missionSet4[17].targetProgress;
			}
			if (missionSet4[17].isUnlocked == false && noOfUpgrades17 < missionSet4[17].targetProgress) {
				missionSet4[17].isUnlocked = false;
				missionSet4[17].currentProgress = noOfUpgrades17;
			}

			break;

		case Mission4Ids.Serve150CakesWithCherryOnIt: 
			// Counter-driven goal using the cherry-cake counter, with the unlock and refresh
			// conditions both led by isUnlocked.
			if (missionSet4[18].isUnlocked == false && Global.noOfCakeServedWithCherry >= missionSet4[18].targetProgress) {
				missionSet4[18].isUnlocked = true;
				missionSet4[18].currentProgress = missionSet4[18].targetProgress;
			}
			if (missionSet4[18].isUnlocked == false && Global.noOfCakeServedWithCherry < missionSet4[18].targetProgress) {
				missionSet4[18].isUnlocked = false;
				missionSet4[18].currentProgress = Global.noOfCakeServedWithCherry;
			}
			break;

		}

		// Persists the set 4 result under the enum's int value, and runs after every case,
		// including the empty one.
		SaveMissions ((int)missionIds);
	}
}
