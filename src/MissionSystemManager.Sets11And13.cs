/*
 * Checks one mission from set 11 or set 13, chosen by its id, against the current city's upgrade
 * levels, Global counters and star ratings. Both methods read UpgradeManager's per-city arrays at
 * Global.cityID, then write isUnlocked and currentProgress on entries of missionSet11 or
 * missionSet13. Most cases test for completion first. On the first completion they pin progress to
 * the target and call ReportMissionCleared; until then progress follows the live count. Whichever
 * case runs, each call ends with SaveMissions for that id, so callers do not save the state
 * themselves.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour 
{
	/// <summary>
	/// Picks the branch from missionIds; each branch reads and writes a fixed slot of missionSet11.
	/// Unknown ids fall through the switch and are still saved.
	/// </summary>
	public void CheckMissionSet11(Mission11Ids missionIds)
	{
		switch (missionIds) 
		{
		case Mission11Ids.UpgradeAnyFruitsAtleastOnce:
			// The scope of a local declared in a case section is the whole switch block, so the
			// UpgradeAllFruits case below reuses this variable after resetting it to 0. Moving or
			// renaming the declaration breaks that case.
			int fruitUpgradeID1 = 0;
			// Ingredient slots 3, 6, 1, 4, 7 and 2 are counted in turn, one for each slot at level
			// 1 or more, so the count ends between 0 and 6. The UpgradeAllFruits and
			// FullyUpgradeAllFruits cases check the same six slots.
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel >= 1)
			{
				fruitUpgradeID1 += 1;
			}
			// One upgraded slot is enough here, e.g. only slot 4 at level 2 gives a count of 1 and
			// clears the mission.
			if(fruitUpgradeID1 >= 1)
			{
				if(!missionSet11[0].isUnlocked && (Mission11Ids)missionIds== Mission11Ids.UpgradeAnyFruitsAtleastOnce)
				{
					missionSet11[0].isUnlocked = true;
					missionSet11[0].currentProgress = missionSet11[0].targetProgress;
					// The mission number passed on is the enum value plus one, and the title comes
					// from the entry at the enum value itself; e.g. enum value 0 reports 1 with
					// missionSet11[0].title.
					ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
				}
			}
			// No partial progress is kept for this mission: while it is still locked, progress is
			// forced back to 0.
			if(missionSet11[0].currentProgress < missionSet11[0].targetProgress && !missionSet11[0].isUnlocked)
			{
				missionSet11[0].isUnlocked = false;
				missionSet11[0].currentProgress = 0;
			}

			break;


		case Mission11Ids.UpgradeYourTabletop:
			// Appliance slot 2 is read; any level above 0 clears the mission, and until then
			// progress mirrors the raw level.
			int tabletopUpgradeID3 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel;//Tabletop:2
			if(tabletopUpgradeID3 > 0 && !missionSet11[2].isUnlocked && (Mission11Ids)missionIds == Mission11Ids.UpgradeYourTabletop)
			{
				missionSet11[2].isUnlocked = true;
				missionSet11[2].currentProgress = missionSet11[2].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);

			}
			// This runs after the unlock block, so on the call that completes the mission
			// isUnlocked is already true and the target just written is not overwritten with the
			// raw level.
			if(!missionSet11[2].isUnlocked && missionSet11[2].currentProgress < missionSet11[2].targetProgress)
			{
				missionSet11[2].currentProgress = tabletopUpgradeID3;
			}
			break;


		case Mission11Ids.UpgradeYourBobaSteamer:
			// Same pattern as the tabletop case, on appliance slot 3 and missionSet11 slot 3.
			int bobaStemerUpgradeId4 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel;//BobaSteamer:3
			if(bobaStemerUpgradeId4 > 0 && !missionSet11[3].isUnlocked && (Mission11Ids)missionIds == Mission11Ids.UpgradeYourBobaSteamer)
			{
				missionSet11[3].isUnlocked = true;
				missionSet11[3].currentProgress = missionSet11[3].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[3].isUnlocked && missionSet11[3].currentProgress < missionSet11[3].targetProgress)
			{
				missionSet11[3].currentProgress = bobaStemerUpgradeId4;
			}
			break;

		case Mission11Ids.UpgradeTheBlender:
			// Appliance slot 0 is also read by FullyUpgradeBlender below. Level 1 clears this
			// mission, while the other one needs its own target.
			int blenderUpgradeID6 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;//Blender : 0
			if(blenderUpgradeID6 > 0 && !missionSet11[5].isUnlocked && (Mission11Ids)missionIds == Mission11Ids.UpgradeTheBlender)
			{
				missionSet11[5].isUnlocked = true;
				missionSet11[5].currentProgress = missionSet11[5].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[5].isUnlocked && missionSet11[5].currentProgress < missionSet11[5].targetProgress)
			{
				missionSet11[5].currentProgress = blenderUpgradeID6;
			}
			break;
		case Mission11Ids.Serve250BubbleTeasOfAnyFlavour:
			// The bubble tea counter is shared with Serve500BubbleTeas. With targets of 250 and
			// 500, a count of 300 would clear this mission and show 300 as progress on the other.
			if(Global.NoOfBubbleTeaServed >= missionSet11[6].targetProgress && !missionSet11[6].isUnlocked)
			{
				missionSet11[6].isUnlocked = true;
				missionSet11[6].currentProgress = missionSet11[6].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			// The strict less-than means a count already at or past the target leaves progress
			// alone. That case is handled by the unlock block above.
			if(!missionSet11[6].isUnlocked && Global.NoOfBubbleTeaServed < missionSet11[6].targetProgress)
			{
				missionSet11[6].currentProgress = Global.NoOfBubbleTeaServed;
			}
			break;


		case Mission11Ids.UpgradePretzelOven:
			// Appliance slot 4, also read by FullyUpgradePretzelOven; level 1 or more clears this
			// one.
			int pretzelOvenUpgradeID8 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
			if(pretzelOvenUpgradeID8 >= 1 && !missionSet11[7].isUnlocked && (Mission11Ids)missionIds == Mission11Ids.UpgradePretzelOven)
			{
				missionSet11[7].isUnlocked = true;
				missionSet11[7].currentProgress = missionSet11[7].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[7].isUnlocked && missionSet11[7].currentProgress < missionSet11[7].targetProgress)
			{
				missionSet11[7].currentProgress = pretzelOvenUpgradeID8;
			}
			break;


		case Mission11Ids.UpgradeAllFruits:
			// Reuses the local declared in the first case; resetting it to 0 here matters because
			// the case sections share one scope, not one value.
			fruitUpgradeID1 = 0;
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel >= 1)
			{
				fruitUpgradeID1++;
			}
			// The count of upgraded slots among the six is compared with the stored target. With a
			// target of 6 and four slots upgraded, progress shows 4.
			if(fruitUpgradeID1 >= missionSet11[8].targetProgress && !missionSet11[8].isUnlocked)
			{
				missionSet11[8].isUnlocked = true;
				missionSet11[8].currentProgress = missionSet11[8].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(missionSet11[8].currentProgress < missionSet11[8].targetProgress && !missionSet11[8].isUnlocked)
			{
				missionSet11[8].isUnlocked = false;
				missionSet11[8].currentProgress = fruitUpgradeID1;
			}
			break;
		case Mission11Ids.UpgradeEveryExteriorAtleastOnce:
			int upgradeEachExteriorId10 = 0;
			// Every exterior slot of the current city is counted if its level is above 0, so the
			// loop follows the array's length rather than a fixed count.
			for(int i = 0; i < UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length; i++)
			{
				if(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
				{
					upgradeEachExteriorId10++;
				}
			}
			// Completion depends on the stored target rather than the array length. A target
			// smaller than the number of exterior slots clears before every slot is upgraded.
			if(upgradeEachExteriorId10 >= missionSet11[9].targetProgress && !missionSet11[9].isUnlocked)
			{
				missionSet11[9].isUnlocked = true;
				missionSet11[9].currentProgress = missionSet11[9].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(missionSet11[9].currentProgress < missionSet11[9].targetProgress && !missionSet11[9].isUnlocked)
			{
				missionSet11[9].isUnlocked = false;
				missionSet11[9].currentProgress = upgradeEachExteriorId10;
			}
			break;
		case Mission11Ids.FullyUpgradeWhippedCream:
			// Ingredient slot 0 is compared directly with the stored target, so the target is a
			// level number. Reaching that level counts as fully upgraded here.
			int whippedCreamUpgradeId = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;//WhippedCream:0
			if(whippedCreamUpgradeId >= missionSet11[10].targetProgress && !missionSet11[10].isUnlocked)
			{
				missionSet11[10].isUnlocked = true;
				missionSet11[10].currentProgress = missionSet11[10].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(missionSet11[10].currentProgress < missionSet11[10].targetProgress && !missionSet11[10].isUnlocked)
			{
				missionSet11[10].isUnlocked = false;
				missionSet11[10].currentProgress = whippedCreamUpgradeId;
			}
			break;
		case Mission11Ids.FullyUpgradeFruitGarnish:
			// Ingredient slot 5 is compared with the stored target as a level. This case sets the
			// unlock and progress but calls ReportMissionCleared nowhere in its branch.
			int fruitGarnishUpgradeId = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel;//FruitGarnish:5
			if(fruitGarnishUpgradeId >= missionSet11[11].targetProgress && !missionSet11[11].isUnlocked)
			{
				missionSet11[11].isUnlocked = true;
				missionSet11[11].currentProgress = missionSet11[11].targetProgress;
			}
			if(missionSet11[11].currentProgress < missionSet11[11].targetProgress && !missionSet11[11].isUnlocked)
			{
				missionSet11[11].isUnlocked = false;
				missionSet11[11].currentProgress = fruitGarnishUpgradeId;
			}
			break;
		case Mission11Ids.FullyUpgradeBlender:
			// Appliance slot 0 is compared with the stored target as a level; progress mirrors the
			// level until it is reached.
			int blenderUpgradeId12 =  UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;//Blender : 0
			if(blenderUpgradeId12 >= missionSet11[12].targetProgress && !missionSet11[12].isUnlocked)
			{
				missionSet11[12].isUnlocked = true;
				missionSet11[12].currentProgress = missionSet11[12].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			// The less-or-equal lets progress keep tracking the level while the entry is still
			// locked, even once it equals the target.
			if(!missionSet11[12].isUnlocked && missionSet11[12].currentProgress <= missionSet11[12].targetProgress)
			{
				missionSet11[12].currentProgress = blenderUpgradeId12;
			}
			break;
		case Mission11Ids.FullyUpgradeAllFruits:
			// Counts the same six ingredient slots as above, but only those whose level has
			// reached their own maxUpgradeLevel.
			int eachFruitFullyUpgradedId13 = 0;
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			if(UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].maxUpgradeLevel)
			{
				eachFruitFullyUpgradedId13++;
			}
			// With a target of 6 and five slots at max, progress reads 5. The mission clears only
			// when the count reaches the target.
			if(eachFruitFullyUpgradedId13 >= missionSet11[13].targetProgress && !missionSet11[13].isUnlocked)
			{
				missionSet11[13].isUnlocked = true;
				missionSet11[13].currentProgress = missionSet11[13].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(missionSet11[13].currentProgress < missionSet11[13].targetProgress && !missionSet11[13].isUnlocked)
			{
				missionSet11[13].isUnlocked = false;
				missionSet11[13].currentProgress = eachFruitFullyUpgradedId13;
			}
			break;
		case Mission11Ids.FullyUpgradePretzelOven:
			// Appliance slot 4 is compared with the stored target as a level, the same reading the
			// UpgradePretzelOven case uses.
			int pretzelOvenId14 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;//Pretzeloven : 4
			if(pretzelOvenId14 >= missionSet11[14].targetProgress && !missionSet11[14].isUnlocked)
			{
				missionSet11[14].isUnlocked = true;
				missionSet11[14].currentProgress = missionSet11[14].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[14].isUnlocked && missionSet11[14].currentProgress <= missionSet11[14].targetProgress)
			{
				missionSet11[14].currentProgress = pretzelOvenId14;
			}
			break;
		case Mission11Ids.Serve500BubbleTeas:
			if(Global.NoOfBubbleTeaServed >= missionSet11[15].targetProgress && !missionSet11[15].isUnlocked)
			{
				missionSet11[15].isUnlocked = true;
				missionSet11[15].currentProgress = missionSet11[15].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[15].isUnlocked && Global.NoOfBubbleTeaServed < missionSet11[15].targetProgress)
			{
				missionSet11[15].currentProgress = Global.NoOfBubbleTeaServed;
			}
			break;
		case Mission11Ids.FullyUpgradePretzels:
			// Product slot 3 is read, the only product slot this method reads; it is compared with
			// the stored target as a level.
			int pretzelsUpgradeId16 = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel;//pretzels : 3
			if(pretzelsUpgradeId16 >= missionSet11[16].targetProgress && !missionSet11[16].isUnlocked)
			{
				missionSet11[16].isUnlocked = true;
				missionSet11[16].currentProgress = missionSet11[16].targetProgress;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			if(missionSet11[16].currentProgress < missionSet11[16].targetProgress && !missionSet11[16].isUnlocked)
			{
				missionSet11[16].isUnlocked = false;
				missionSet11[16].currentProgress = pretzelsUpgradeId16;
			}
			break;
		case Mission11Ids.Serve50FortuneCookies:
			// Driven by the fortune cookie counter in Global; progress mirrors it while it stays
			// below the target.
			if(Global.NoOfBubbleTeaFortuneCookiesServed >= missionSet11[17].targetProgress && !missionSet11[17].isUnlocked)
			{
				missionSet11[17].isUnlocked = true;
				missionSet11[17].currentProgress = missionSet11[17].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet11[(int)missionIds].title);
			}
			if(!missionSet11[17].isUnlocked && Global.NoOfBubbleTeaFortuneCookiesServed < missionSet11[17].targetProgress)
			{
				missionSet11[17].currentProgress = Global.NoOfBubbleTeaFortuneCookiesServed;
			}
			break;
		case Mission11Ids.CompleteAllKitchenUpgrades:
			// Counts appliances at or above their own max level across the whole appliance array
			// of the current city.
			int upgradeCompletedId19 = 0;
			int applianceArrLength = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
			for(int i = 0; i < applianceArrLength; i++)
			{
				ApplianceUpgrade applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
				if(applianceUpgradeTemp.upgradeLevel >= applianceUpgradeTemp.maxUpgradeLevel)
				{
					upgradeCompletedId19++;
				}
			}
			if(upgradeCompletedId19 >= missionSet11[18].targetProgress && !missionSet11[18].isUnlocked)
			{
				missionSet11[18].isUnlocked = true;
				// On completion progress is pinned to the appliance count, not to targetProgress.
				// The two differ when the target is lower than the array length.
				missionSet11[18].currentProgress = applianceArrLength;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
				// Completing this mission also raises Global.showOnBoardingForMissions; nothing
				// else in this method reads that flag.
				Global.showOnBoardingForMissions = true;
			}
			if(!missionSet11[18].isUnlocked && missionSet11[18].currentProgress <= missionSet11[18].targetProgress)
			{
				missionSet11[18].currentProgress = upgradeCompletedId19;
			}
			break;
		case Mission11Ids.CompleteAllExteriorUpgrades:
			int upgradeCompletedExteriorId20 = 0;
			// An exterior slot still at level 0 is skipped before the max check. Only slots at
			// level 1 or more can count as complete.
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length; i++) 
			{
				if(UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
				{
					InteriorUpgrade InteriorUpgradeTemp = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
					if(InteriorUpgradeTemp.upgradeLevel >= InteriorUpgradeTemp.maxUpgradeLevel)
					{
						upgradeCompletedExteriorId20++;
					}
				}
			}
			// The goal is every exterior slot, taken from the array length on each call rather
			// than from the stored target. With 12 slots and 11 maxed, progress shows 11.
			int max = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length;
			if(upgradeCompletedExteriorId20 >= max && !missionSet11[19].isUnlocked)
			{
				missionSet11[19].isUnlocked = true;
				missionSet11[19].currentProgress = max;
				ReportMissionCleared((int)missionIds + 1, missionSet11[(int)missionIds].title);
			}
			// The comparison is made against the array length, so a stored target that differs
			// from it has no effect here.
			if(missionSet11[19].currentProgress < max && !missionSet11[19].isUnlocked)
			{
				missionSet11[19].isUnlocked = false;
				missionSet11[19].currentProgress = upgradeCompletedExteriorId20;
			}

			break;
		}
		// Runs for every id, including ids that match no case, so the save follows even when no
		// state changed.
		SaveMissions((int)missionIds);
	}
	/// <summary>
	/// Set 13 follows the same pattern. Several cases derive targetProgress from upgrade data on
	/// each call, and four cases evaluate nothing.
	/// </summary>
	public void CheckMissionSet13(Mission13Ids missionIds)
	{
		switch (missionIds) 
		{
		case Mission13Ids.Serve50PortionsOfPotatoSkins:
			// The potato skins counter drives this entry; progress mirrors it until it reaches the
			// target.
			if(Global.NoOfPotSServed >= missionSet13[0].targetProgress && !missionSet13[0].isUnlocked)
			{
				missionSet13[0].isUnlocked = true;
				missionSet13[0].currentProgress = missionSet13[0].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(!missionSet13[0].isUnlocked && Global.NoOfPotSServed < missionSet13[0].targetProgress)
			{
				missionSet13[0].currentProgress = Global.NoOfPotSServed;
			}
			break;


		case Mission13Ids.UpgradeYourSausagePanOnce:
			// This declaration is shared by the later cases of the switch block; each of them
			// assigns it before reading, as definite assignment requires.
			ApplianceUpgrade applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
			applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
			// Appliance slot 0's level is compared with the stored target. None of these
			// upgrade-once cases writes partial progress, so progress moves only when the mission
			// clears.
			if(applianceUpgradeTemp.upgradeLevel >= missionSet13[1].targetProgress && !missionSet13[1].isUnlocked)
			{
				missionSet13[1].isUnlocked = true;
				missionSet13[1].currentProgress = missionSet13[1].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			break;


		case Mission13Ids.UpgradeYourOvenOnce:
			// Appliance slot 4 is also read by FullyUpgradeTheOven below.
			applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4];
			if(applianceUpgradeTemp.upgradeLevel >= missionSet13[2].targetProgress && !missionSet13[2].isUnlocked)
			{
				missionSet13[2].isUnlocked = true;
				missionSet13[2].currentProgress = missionSet13[2].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			break;
		case Mission13Ids.UpgradeYourTableTop:
			// Appliance slot 2 with the stored target as the level needed.
			applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
			if(applianceUpgradeTemp.upgradeLevel >= missionSet13[3].targetProgress && !missionSet13[3].isUnlocked)
			{
				missionSet13[3].isUnlocked = true;
				missionSet13[3].currentProgress = missionSet13[3].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			break;	
		case Mission13Ids.UpgradeYourRostiPanOnce:
			// Appliance slot 5 is also read by FullyUpgradeTheRostiPan below.
			applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5];
			if(applianceUpgradeTemp.upgradeLevel >= missionSet13[4].targetProgress && !missionSet13[4].isUnlocked)
			{
				missionSet13[4].isUnlocked = true;
				missionSet13[4].currentProgress = missionSet13[4].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			break;
		case Mission13Ids.UpgradeEveryExteriorItemAtleastOnce:
			int upgradedExteriorId=0;
			int exteriorSetLength = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length;
			// The target is rewritten on every call from the current city's exterior count, so the
			// stored value never lags the data. With 12 slots the target becomes 12.
			missionSet13[5].targetProgress = exteriorSetLength;
			for(int i = 0; i < exteriorSetLength; i++)
			{
				InteriorUpgrade interiorUpgradeTemp = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
				if(interiorUpgradeTemp.upgradeLevel >= 1)
				{
					upgradedExteriorId++;
				}
			}
			if(upgradedExteriorId >= missionSet13[5].targetProgress && !missionSet13[5].isUnlocked)
			{
				missionSet13[5].isUnlocked = true;
				missionSet13[5].currentProgress = missionSet13[5].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			// The less-or-equal keeps progress in step with the count while locked, even at the
			// target.
			if(!missionSet13[5].isUnlocked && missionSet13[5].currentProgress <= missionSet13[5].targetProgress)
			{
				missionSet13[5].currentProgress = upgradedExteriorId;
			}
			break;
		// No condition is checked for this id; only the save after the switch runs.
		case Mission13Ids.DontLoseAnyCustomers5LevelsInARow:


			break;
		case Mission13Ids.FullyUpgradeTheFollowingItemsDartsGateBannerPinataDeckChairs:
			// Exterior slots 2, 7, 10 and 11 are each counted when at or above their own max
			// level, so the count ranges from 0 to 4.
			int fullyUpgrade5ItemsTogetherId = 0;
			if(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2].maxUpgradeLevel)
			{
				fullyUpgrade5ItemsTogetherId++;
			}
			if(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[7].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[7].maxUpgradeLevel)
			{
				fullyUpgrade5ItemsTogetherId++;
			}
			if(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[10].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[10].maxUpgradeLevel)
			{
				fullyUpgrade5ItemsTogetherId++;
			}
			if(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[11].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[11].maxUpgradeLevel)
			{
				fullyUpgrade5ItemsTogetherId++;
			}
			// Completion compares that count with the stored target; a target above 4 could never
			// be met by this count.
			if(fullyUpgrade5ItemsTogetherId >= missionSet13[7].targetProgress && !missionSet13[7].isUnlocked)
			{
				missionSet13[7].isUnlocked = true;
				missionSet13[7].currentProgress = missionSet13[7].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(missionSet13[7].currentProgress < missionSet13[7].targetProgress && !missionSet13[7].isUnlocked)
			{
				missionSet13[7].isUnlocked = false;
				missionSet13[7].currentProgress = fullyUpgrade5ItemsTogetherId;
			}
			break;
		case Mission13Ids.GetTipsFromeVeryCustomerInOneLevel:
			// Completion rests on a single Global flag set elsewhere; this case has no count of
			// its own.
			if(Global.isCollectTipFromEveryCustomerInAlpine && !missionSet13[8].isUnlocked)
			{
				missionSet13[8].isUnlocked = true;
				missionSet13[8].currentProgress = missionSet13[8].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			// While the flag is false and the mission is locked, progress is reset to 0, so no
			// partial value survives between levels.
			if(!Global.isCollectTipFromEveryCustomerInAlpine && !missionSet13[8].isUnlocked)
			{
				missionSet13[8].isUnlocked = false;
				missionSet13[8].currentProgress = 0;
			}
			break;
		case Mission13Ids.FullyUpgradeTheOven:
			// Appliance slot 4 is checked against its own maxUpgradeLevel rather than a stored
			// target.
			bool ovenFullyUpgradedId10 = false;
			int currentLevelOven = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].upgradeLevel;
			int maxLevelOven = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].maxUpgradeLevel;
			if(currentLevelOven >= maxLevelOven)
			{
				ovenFullyUpgradedId10 = true;
			}
			// The target is overwritten with the max level on every call, so the progress display
			// uses the live maximum. With a max of 5 and level 3, progress shows 3 of 5.
			missionSet13[9].targetProgress = maxLevelOven;
			if(ovenFullyUpgradedId10 && !missionSet13[9].isUnlocked)
			{
				missionSet13[9].isUnlocked = true;
				missionSet13[9].currentProgress = maxLevelOven;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			// Progress is written only below the max; once it is set to the max by the unlock
			// block, this guard fails.
			if(missionSet13[9].currentProgress < maxLevelOven && !missionSet13[9].isUnlocked)
			{
				missionSet13[9].isUnlocked = false;
				missionSet13[9].currentProgress = currentLevelOven;
			}
			break;
		// Nothing is evaluated for this id here.
		case Mission13Ids.Serve3PotatoSkinsIn5Seconds:


			break;
		case Mission13Ids.FullyUpgradeTheSausagePan:
			bool sausagePanFullyUpgradedId12 = false;
			// Same scheme as the oven, on appliance slot 0 and missionSet13 slot 11.
			int currentLevelSausage = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;
			int maxLevelSausage = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].maxUpgradeLevel;
			if(currentLevelSausage >= maxLevelSausage)
			{
				sausagePanFullyUpgradedId12 = true;
			}
			missionSet13[11].targetProgress = maxLevelSausage;
			if(sausagePanFullyUpgradedId12 && !missionSet13[11].isUnlocked)
			{
				missionSet13[11].isUnlocked = true;
				missionSet13[11].currentProgress = maxLevelSausage;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(missionSet13[11].currentProgress < maxLevelSausage && !missionSet13[11].isUnlocked)
			{
				missionSet13[11].isUnlocked = false;
				missionSet13[11].currentProgress = currentLevelSausage;
			}
			break;
		case Mission13Ids.FullyUpgradeTheRostiPan:
			// Same scheme on appliance slot 5 and missionSet13 slot 12.
			bool RostiPanFullyUpgradedId13 = false;
			int currentLevelRostiPan = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
			int maxLevelRostiPan= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].maxUpgradeLevel;
			if(currentLevelRostiPan >= maxLevelRostiPan)
			{
				RostiPanFullyUpgradedId13 = true;
			}
			missionSet13[12].targetProgress = maxLevelRostiPan;
			if(RostiPanFullyUpgradedId13 && !missionSet13[12].isUnlocked)
			{
				missionSet13[12].isUnlocked = true;
				missionSet13[12].currentProgress = maxLevelRostiPan;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(missionSet13[12].currentProgress < maxLevelRostiPan && !missionSet13[12].isUnlocked)
			{
				missionSet13[12].isUnlocked = false;
				missionSet13[12].currentProgress = currentLevelRostiPan;
			}
			break;
		case Mission13Ids.CompleteTheFirst20levelsWith3Stars:
			// These locals are shared with CompleteAllLevelsWith3Stars below through the switch
			// block's single scope; that case reassigns each one before use.
			int levelCompletedWith3stars = 0;
			// The city's first level index assumes every city before it has this city's level
			// count. With cityID 2 and 30 levels per city, counting starts at index 60.
			int levelID = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
			int first20 = missionSet13[13].targetProgress;
			// The range scanned is the start index plus the stored target, e.g. 60 to 79 for a
			// target of 20. The range must stay inside starsAchievedPerLevel.
			int j = levelID + first20;
			for(int i = levelID ; i < j; i++)
			{
				if(Global.starsAchievedPerLevel[i] >= 3)
				{
					levelCompletedWith3stars++;
				}
			}
			// A level counts when it has 3 stars or more. Progress is pinned to the target once
			// every level in the range qualifies.
			if(levelCompletedWith3stars >= first20 && !missionSet13[13].isUnlocked)
			{
				missionSet13[13].isUnlocked = true;
				missionSet13[13].currentProgress = first20;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(!missionSet13[13].isUnlocked && levelCompletedWith3stars < first20)
			{
				missionSet13[13].currentProgress = levelCompletedWith3stars;
			}
			break;


		case Mission13Ids.Serve50BlackForestCake:
			// The black forest cake counter drives this entry in the same way as the other counter
			// missions.
			if(Global.NoOfBlackForestCakeServed >= missionSet13[14].targetProgress && !missionSet13[14].isUnlocked)
			{
				missionSet13[14].isUnlocked = true;
				missionSet13[14].currentProgress = missionSet13[14].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(!missionSet13[14].isUnlocked && Global.NoOfBlackForestCakeServed < missionSet13[14].targetProgress)
			{
				missionSet13[14].currentProgress = Global.NoOfBlackForestCakeServed;
			}
			break;
		// No condition is checked for this id; only the save after the switch runs.
		case Mission13Ids.Complete4CustomerOrdersIn7Seconds:


			break;
		case Mission13Ids.FullyUpgradeAllExteriorItems:
			// As in set 11, slots at level 0 are skipped, and a slot counts only at or above its
			// own max level.
			int fullyUpgradeExteriorId = 0;
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length; i++) 
			{
				if(UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
				{
					InteriorUpgrade interiorUpgradeTemp = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
					if(interiorUpgradeTemp.upgradeLevel >= interiorUpgradeTemp.maxUpgradeLevel)
					{
						fullyUpgradeExteriorId++;
					}
				}
			}
			// The goal is the exterior array length, read on each call, not the stored target.
			int arrayLength = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length;
			if(fullyUpgradeExteriorId >= arrayLength && !missionSet13[16].isUnlocked)
			{
				missionSet13[16].isUnlocked = true;
				missionSet13[16].currentProgress = arrayLength;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(missionSet13[16].currentProgress < arrayLength && !missionSet13[16].isUnlocked)
			{
				missionSet13[16].isUnlocked = false;
				missionSet13[16].currentProgress = fullyUpgradeExteriorId;
			}

			break;
		case Mission13Ids.FullyUpgradeAllKitchenAndIngredientItems:
			// This starting value is replaced by the comparison below, so only that comparison
			// decides the result.
			bool fullyUpgradeEachId18 = true;
			// The second counter collects both ingredient and product slots at max level; only the
			// combined sum with the appliance count is used.
			int applianceUpgraded = 0, fruitsUpgraded = 0;
			for(int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
			{
				applianceUpgradeTemp = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
				if(applianceUpgradeTemp.upgradeLevel >= applianceUpgradeTemp.maxUpgradeLevel)
				{
					applianceUpgraded ++;
				}
			}
			for(int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
			{
				IngredientUpgrade ingredientUpgradeTemp = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgradeTemp.upgradeLevel >= ingredientUpgradeTemp.maxUpgradeLevel)
				{
					fruitsUpgraded ++;
				}
			}
			// Product slots add to the same counter as the ingredients, so the sum covers three
			// arrays.
			for(int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
			{
				ProductUpgrade productUpgradeTemp = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];
				if(productUpgradeTemp.upgradeLevel >= productUpgradeTemp.maxUpgradeLevel)
				{
					fruitsUpgraded ++;
				}
			}
			// Every slot in all three arrays must be at max. With 6 appliances, 8 ingredients and
			// 4 products, all 18 are needed.
			if((applianceUpgraded+fruitsUpgraded) == (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length+UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length + UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length))
			{
				fullyUpgradeEachId18 = true;
			}
			else
			{
				fullyUpgradeEachId18 = false;
			}
			if(fullyUpgradeEachId18 && !missionSet13[17].isUnlocked)
			{
				missionSet13[17].isUnlocked = true;
				missionSet13[17].currentProgress = missionSet13[17].targetProgress;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			// Progress shows the maxed slot count against the stored target, e.g. 17 when one of
			// the 18 slots is short of max.
			if(missionSet13[17].currentProgress < missionSet13[17].targetProgress && !missionSet13[17].isUnlocked)
			{
				missionSet13[17].isUnlocked = false;
				missionSet13[17].currentProgress = (applianceUpgraded + fruitsUpgraded);
			}
			break;	
		case Mission13Ids.CompleteAllLevelsWith3Stars:
			// The start index is worked out in the same way as in the first-20 case, and the
			// stored target of this entry sets how many levels from that start are checked.
			levelCompletedWith3stars = 0;
			levelID = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
			first20 = missionSet13[18].targetProgress;
			j = levelID + first20;
			for(int i = levelID ; i < j; i++)
			{
				if(Global.starsAchievedPerLevel[i] >= 3)
				{
					levelCompletedWith3stars++;
				}
			}
			// With a target equal to the city's level count, every level of the city must reach 3
			// stars; progress then follows the count of qualifying levels.
			if(levelCompletedWith3stars >= first20 && !missionSet13[18].isUnlocked)
			{
				missionSet13[18].isUnlocked = true;
				missionSet13[18].currentProgress = first20;
				ReportMissionCleared((int)missionIds+1,missionSet13[(int)missionIds].title);
			}
			if(!missionSet13[18].isUnlocked && levelCompletedWith3stars < first20)
			{
				missionSet13[18].currentProgress = levelCompletedWith3stars;
			}

			break;
		}
		// Saves under the id of the mission checked, for every id including the cases that
		// evaluate nothing.
		SaveMissions((int)missionIds);
	}
}
