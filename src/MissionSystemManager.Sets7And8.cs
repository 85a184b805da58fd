public partial class MissionSystemManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Evaluates one set-7 mission against live counters in Global and the current city's upgrade
    /// tables, then saves. Each case runs two blocks in order. The first block clears a mission
    /// that is still locked once its condition holds: it sets isUnlocked, pins currentProgress to
    /// targetProgress and reports. The second block refreshes currentProgress from the live value
    /// while the mission is still locked. Because the first block runs first, a mission cleared in
    /// this call skips the refresh. No path here turns isUnlocked from true back to false.
    /// </summary>
    public void CheckMissionSet7(Mission7Ids missionIds)
    {
        // An id with no case here leaves every mission untouched, but SaveMissions below still
        // runs for it.
        switch (missionIds)
        {
            case Mission7Ids.CollectTipFromEachCustomerInALevel:
                // This mission depends on a single flag rather than a count, so there is no
                // partial progress. When the flag is set, progress jumps straight to the target.
                if (Global.isCollectTipFromEveryCustomerInBBQ == true && missionSet7[1].isUnlocked == false)
                {
                    missionSet7[1].isUnlocked = true;
                    missionSet7[1].currentProgress = missionSet7[1].targetProgress;
                    // The report sits inside the guarded block. So it fires at most once per call,
                    // and never again while isUnlocked stays true.
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // This branch only restores the default of zero progress while the flag has not
                // been seen. The clearance is reported in the block above, as in the other cases.
                if (missionSet7[1].currentProgress < missionSet7[1].targetProgress && missionSet7[1].isUnlocked == false)
                {
                    missionSet7[1].isUnlocked = false;
                    missionSet7[1].currentProgress = 0;
                }

                break;

            case Mission7Ids.Serve25DishesWithPorkChop:
                // Progress is capped at the target on clearing. With a target of 25 and 30 dishes
                // served, currentProgress becomes 25, not 30.
                if (Global.NoOfBBQPorkChopServed >= missionSet7[2].targetProgress && missionSet7[2].isUnlocked == false)
                {
                    missionSet7[2].isUnlocked = true;
                    missionSet7[2].currentProgress = missionSet7[2].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // The test currentProgress < targetProgress skips missions the block above just
                // cleared, since their progress now equals the target. Otherwise progress mirrors
                // the counter; with 12 served it becomes 12.
                if (missionSet7[2].currentProgress < missionSet7[2].targetProgress && missionSet7[2].isUnlocked == false)
                {
                    missionSet7[2].isUnlocked = false;
                    missionSet7[2].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;

            case Mission7Ids.UpgradeYourGrillToLevel1:
                // The grill entry is found by casting the BBQ appliance enum to an index into the
                // current city's appliance array. The enum order must match that array's layout,
                // or a different appliance is read.
                var grill7 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BBQAppliancesSet.BBQGrill];

                // The upgrade level is compared against targetProgress. A level above the target
                // also clears, and progress is then clamped to the target.
                if (grill7.upgradeLevel >= missionSet7[3].targetProgress && missionSet7[3].isUnlocked == false)
                {
                    missionSet7[3].isUnlocked = true;
                    missionSet7[3].currentProgress = missionSet7[3].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // This guard uses <= where most other cases use <. While the mission is locked,
                // the result is the same: progress is copied from the grill's upgrade level.
                if (missionSet7[3].isUnlocked == false && missionSet7[3].currentProgress <= missionSet7[3].targetProgress)
                {
                    missionSet7[3].currentProgress = grill7.upgradeLevel;
                }
                break;

            case Mission7Ids.UpgradeEveryItemInYourKitchenAtLeastOnce:
                // Counts the appliances in the current city that have been upgraded at least once.
                int temp_Upgrade = 0;
                int length = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                // targetProgress is overwritten on every call with the appliance count, so the
                // stored target never applies here. With 6 appliances and 4 of them at level 1 or
                // higher, progress reads 4/6. An empty array gives 0 >= 0, which clears the
                // mission at once.
                missionSet7[4].targetProgress = length;
                for (int i = 0; i < length; i++)
                {
                    var data = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (data.upgradeLevel >= 1)
                    {
                        temp_Upgrade++;
                    }
                }
                if (temp_Upgrade >= missionSet7[4].targetProgress && missionSet7[4].isUnlocked == false)
                {
                    missionSet7[4].isUnlocked = true;
                    missionSet7[4].currentProgress = missionSet7[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    // The missions onboarding flag is raised only at the moment this mission
                    // clears. The same happens for the other two whole-kitchen missions in this
                    // method.
                    Global.showOnBoardingForMissions = true;
                }

                if (missionSet7[4].isUnlocked == false && missionSet7[4].currentProgress <= missionSet7[4].targetProgress)
                {
                    missionSet7[4].currentProgress = temp_Upgrade;
                }
                break;

            case Mission7Ids.UpgradeAny3DifferentIngredientsAtleastOnce:
                // Ingredient and product upgrades are pooled into one count. Each entry at level 1
                // or higher adds exactly one, however high it goes. Two ingredients and one
                // product upgraded give 3.
                int temp_3diff_ing = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i].upgradeLevel >= 1)
                        temp_3diff_ing++;
                }

                for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].upgradeLevel >= 1)
                        temp_3diff_ing++;
                }
                // The stored targetProgress is used as is, unlike the kitchen cases that replace
                // it with an array length.
                if (missionSet7[5].isUnlocked == false && temp_3diff_ing >= missionSet7[5].targetProgress)
                {
                    missionSet7[5].isUnlocked = true;
                    missionSet7[5].currentProgress = missionSet7[5].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                // This guard compares the fresh count, not the stored progress, against the
                // target.
                if (missionSet7[5].isUnlocked == false && temp_3diff_ing < missionSet7[5].targetProgress)
                {
                    missionSet7[5].isUnlocked = false;
                    missionSet7[5].currentProgress = temp_3diff_ing;
                }
                break;

            case Mission7Ids.UpgradeEveryItemInYourExteriorAtleastOnce:
                int temp_exteriorUpgradeCount = 0;
                // Counts exterior entries, held in interiorUpgrade, that are at level 1 or higher.
                // The target comes from the stored mission data.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel >= 1)
                            temp_exteriorUpgradeCount++;
                    }
                }
                if (temp_exteriorUpgradeCount >= missionSet7[7].targetProgress && missionSet7[7].isUnlocked == false)
                {
                    missionSet7[7].isUnlocked = true;
                    missionSet7[7].currentProgress = missionSet7[7].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // While locked, progress follows the count in both directions. If the count ever
                // fell, the bar would fall with it.
                if (missionSet7[7].currentProgress < missionSet7[7].targetProgress && missionSet7[7].isUnlocked == false)
                {
                    missionSet7[7].isUnlocked = false;
                    missionSet7[7].currentProgress = temp_exteriorUpgradeCount;
                }
                break;

            case Mission7Ids.Serve100DishesWithPorkChop:
                // This uses the same pork chop counter as the 25-dish mission, so one counter
                // drives both missions against their own targets.
                if (Global.NoOfBBQPorkChopServed >= missionSet7[8].targetProgress && missionSet7[8].isUnlocked == false)
                {
                    missionSet7[8].isUnlocked = true;
                    missionSet7[8].currentProgress = missionSet7[8].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                if (missionSet7[8].currentProgress < missionSet7[8].targetProgress && missionSet7[8].isUnlocked == false)
                {
                    missionSet7[8].isUnlocked = false;
                    missionSet7[8].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;

            case Mission7Ids.UpgradeYourDartboardToLevel2:
                // The dart board entry is read from the exterior table by casting the BBQ interior
                // enum to an index. That cast relies on the enum matching the array order.
                var dartbooard = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)ExteriorUpgradeList.BBQInteriorSet.BBQDartBoard];

                // With a target of 2, the mission clears at dart board level 2 or above. At level
                // 1, progress shows 1/2.
                if (dartbooard.upgradeLevel >= missionSet7[9].targetProgress && missionSet7[9].isUnlocked == false)
                {
                    missionSet7[9].isUnlocked = true;
                    missionSet7[9].currentProgress = missionSet7[9].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                if (missionSet7[9].currentProgress < missionSet7[9].targetProgress && missionSet7[9].isUnlocked == false)
                {
                    missionSet7[9].isUnlocked = false;
                    missionSet7[9].currentProgress = dartbooard.upgradeLevel;
                }
                break;

            case Mission7Ids.UpgradeYourRootBeerDispenserToLevel3:
                // Same lookup pattern as the grill, using the root beer slot of the appliance
                // enum.
                var rootbeer = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BBQAppliancesSet.BBQRootBeer];

                if (rootbeer.upgradeLevel >= missionSet7[10].targetProgress && missionSet7[10].isUnlocked == false)
                {
                    missionSet7[10].isUnlocked = true;
                    missionSet7[10].currentProgress = missionSet7[10].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // While locked, progress copies the dispenser level, so level 2 against a target
                // of 3 shows 2/3.
                if (missionSet7[10].isUnlocked == false && missionSet7[10].currentProgress <= missionSet7[10].targetProgress)
                {
                    missionSet7[10].currentProgress = rootbeer.upgradeLevel;
                }
                break;

            case Mission7Ids.DontLoseAnyCustomersFor5LevelsInARow:
                // This counter is a streak kept in Global. The mission clears once the streak
                // reaches the target, for example 5.
                if (Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ >= missionSet7[12].targetProgress && missionSet7[12].isUnlocked == false)
                {
                    missionSet7[12].isUnlocked = true;
                    missionSet7[12].currentProgress = missionSet7[12].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                // The progress is assigned rather than accumulated, so a streak that resets to 0
                // drops the shown progress back to 0 until the mission clears.
                if (missionSet7[12].currentProgress < missionSet7[12].targetProgress && missionSet7[12].isUnlocked == false)
                {
                    missionSet7[12].isUnlocked = false;
                    missionSet7[12].currentProgress = Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ;
                }
                break;

            case Mission7Ids.Serve500DishesWithPorkChop:
                // This is the third mission fed by the pork chop counter, so one serving can move
                // all three bars at once.
                if (Global.NoOfBBQPorkChopServed >= missionSet7[13].targetProgress && missionSet7[13].isUnlocked == false)
                {
                    missionSet7[13].isUnlocked = true;
                    missionSet7[13].currentProgress = missionSet7[13].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[13].currentProgress < missionSet7[13].targetProgress && missionSet7[13].isUnlocked == false)
                {
                    missionSet7[13].isUnlocked = false;
                    missionSet7[13].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;

            case Mission7Ids.UpgradeEveryItemInYourKitchenUpgradesTwice:
                int temp_2Upgrades_Kitchen = 0;
                // length is the variable declared in the whole-kitchen case. Switch sections share
                // one scope, so the declaration must remain there for this assignment to compile.
                length = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                // As in the once-upgraded case, the target is reset to the number of appliances in
                // the current city.
                missionSet7[14].targetProgress = length;
                for (int i = 0; i < length; i++)
                {
                    var data = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    // An appliance counts only at level 2 or higher. A kitchen with levels 2, 3, 1
                    // gives 2/3.
                    if (data.upgradeLevel >= 2)
                    {
                        temp_2Upgrades_Kitchen++;
                    }
                }
                if (temp_2Upgrades_Kitchen >= missionSet7[14].targetProgress && missionSet7[14].isUnlocked == false)
                {
                    missionSet7[14].isUnlocked = true;
                    missionSet7[14].currentProgress = missionSet7[14].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }

                if (missionSet7[14].isUnlocked == false && missionSet7[14].currentProgress <= missionSet7[14].targetProgress)
                {
                    missionSet7[14].currentProgress = temp_2Upgrades_Kitchen;
                }

                break;

            case Mission7Ids.UpgradeEveryItemInYourExteriorUpgradesTwice:
                // This reuses the variable declared in the once-upgraded exterior case, so that
                // declaration must stay in place.
                temp_exteriorUpgradeCount = 0;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        // An entry counts only when its level is at least 2. Levels 0 and 1 are
                        // skipped.
                        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel >= 2)
                            temp_exteriorUpgradeCount++;
                    }
                }
                if (temp_exteriorUpgradeCount >= missionSet7[15].targetProgress && missionSet7[15].isUnlocked == false)
                {
                    missionSet7[15].isUnlocked = true;
                    missionSet7[15].currentProgress = missionSet7[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                if (missionSet7[15].currentProgress < missionSet7[15].targetProgress && missionSet7[15].isUnlocked == false)
                {
                    missionSet7[15].isUnlocked = false;
                    missionSet7[15].currentProgress = temp_exteriorUpgradeCount;
                }
                break;

            case Mission7Ids.FullyUpgradeAllKitchenItems:
                int temp_FullUpgrades_Kitchen = 0;
                length = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                // The target again tracks the appliance count, so adding appliances to the array
                // raises what this mission requires.
                missionSet7[18].targetProgress = length;
                for (int i = 0; i < length; i++)
                {
                    var data = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    // An appliance counts as fully upgraded when its level reaches its own
                    // maxUpgradeLevel. Items with different maximums are therefore each judged
                    // against their own cap.
                    if (data.upgradeLevel >= data.maxUpgradeLevel)
                    {
                        temp_FullUpgrades_Kitchen++;
                    }
                }
                if (temp_FullUpgrades_Kitchen >= missionSet7[18].targetProgress && missionSet7[18].isUnlocked == false)
                {
                    missionSet7[18].isUnlocked = true;
                    missionSet7[18].currentProgress = missionSet7[18].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }

                if (missionSet7[18].isUnlocked == false && missionSet7[18].currentProgress <= missionSet7[18].targetProgress)
                {
                    missionSet7[18].currentProgress = temp_FullUpgrades_Kitchen;
                }
                break;

            case Mission7Ids.FullyUpgradeAllExteriorItems:
                int temp_FullUpgrade_exterior = 0;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    // The level > 0 filter means an entry sitting at level 0 is never counted,
                    // even if its maxUpgradeLevel is 0.
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel)
                            temp_FullUpgrade_exterior++;
                    }
                }
                // The target is the stored value, not the array length used by the matching
                // kitchen mission.
                if (temp_FullUpgrade_exterior >= missionSet7[19].targetProgress && missionSet7[19].isUnlocked == false)
                {
                    missionSet7[19].isUnlocked = true;
                    missionSet7[19].currentProgress = missionSet7[19].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }

                if (missionSet7[19].currentProgress < missionSet7[19].targetProgress && missionSet7[19].isUnlocked == false)
                {
                    missionSet7[19].isUnlocked = false;
                    missionSet7[19].currentProgress = temp_FullUpgrade_exterior;
                }
                break;
        }
        // Saving runs after every check, whether or not anything changed, keyed by the enum value.
        SaveMissions((int)missionIds);
    }

    /// <summary>
    /// Evaluates one set-8 mission using the same two-step pattern as set 7: clear and report, then
    /// refresh progress while locked. Most cases read the current city. Upgrade5Ingredients and
    /// Purchase15ExteriorUpgrades read city index 7 directly, whatever Global.cityID is.
    /// </summary>
    public void CheckMissionSet8(Mission8Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission8Ids.Serve4WomenInARow:
                // The women counter must reach the target to clear the mission.
                if (Global.noOfWomenServedInALevelBreakFast >= missionSet8[0].targetProgress && missionSet8[0].isUnlocked == false)
                {
                    missionSet8[0].isUnlocked = true;
                    missionSet8[0].currentProgress = missionSet8[0].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                // While the mission is locked, progress is reset to 0 instead of mirroring the
                // counter. The bar stays empty until the mission clears.
                if (missionSet8[0].currentProgress < missionSet8[0].targetProgress && missionSet8[0].isUnlocked == false)
                {
                    missionSet8[0].isUnlocked = false;
                    missionSet8[0].currentProgress = 0;
                }
                break;

            case Mission8Ids.UpgradeYourEggPanAtleastOnce:
                int eggPanUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Egg_Pans].upgradeLevel;
                // The mission clears at any level above 0, regardless of targetProgress. When it
                // is not cleared, the level must be 0, so the refresh below writes 0.
                if (eggPanUpgradeLevel > 0 && missionSet8[3].isUnlocked == false)
                {
                    missionSet8[3].isUnlocked = true;
                    missionSet8[3].currentProgress = missionSet8[3].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[3].isUnlocked == false && missionSet8[3].currentProgress <= missionSet8[3].targetProgress)
                {
                    missionSet8[3].currentProgress = eggPanUpgradeLevel;
                }
                break;

            case Mission8Ids.PurchaseAnExtraTabletopSpace:
                // This reads the tabletop appliance's upgrade level. Buying the extra space is
                // detected as that level rising above 0.
                var tableTopUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Tabletop].upgradeLevel;
                if (tableTopUpgrade > 0 && missionSet8[4].isUnlocked == false)
                {
                    missionSet8[4].isUnlocked = true;
                    missionSet8[4].currentProgress = missionSet8[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[4].isUnlocked == false && missionSet8[4].currentProgress <= missionSet8[4].targetProgress)
                {
                    missionSet8[4].currentProgress = tableTopUpgrade;
                }
                break;

            case Mission8Ids.UpgradeYourJuicMixerAtleastOnce:
                int juiceMixerUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Juice_Mixer].upgradeLevel;

                // Same once-upgraded test as the egg pan, applied to the juice mixer slot.
                if (juiceMixerUpgradeLevel > 0 && missionSet8[5].isUnlocked == false)
                {
                    missionSet8[5].isUnlocked = true;
                    missionSet8[5].currentProgress = missionSet8[5].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[5].isUnlocked == false && missionSet8[5].currentProgress <= missionSet8[5].targetProgress)
                {
                    missionSet8[5].currentProgress = juiceMixerUpgradeLevel;
                }
                break;

            case Mission8Ids.UpgradeYourBaconFryPanAtleastOnce:
                int baconFryPanUpLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Bacon_Fry].upgradeLevel;

                // Clears the bacon fry pan mission when that appliance has any upgrade.
                if (baconFryPanUpLevel > 0 && missionSet8[7].isUnlocked == false)
                {
                    missionSet8[7].isUnlocked = true;
                    missionSet8[7].currentProgress = missionSet8[7].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[7].isUnlocked == false && missionSet8[7].currentProgress <= missionSet8[7].targetProgress)
                {
                    missionSet8[7].currentProgress = baconFryPanUpLevel;
                }
                break;

            case Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds:
                // Only an exact value of 5 clears the mission; 4 or 6 seconds do not.
                if (Global.sausageKeepOnTableTimeInSec == 5 && missionSet8[11].isUnlocked == false)
                {
                    missionSet8[11].isUnlocked = true;
                    // Progress is set to 1 on clearing rather than to targetProgress. Because
                    // isUnlocked is now true, the reset block below leaves it alone.
                    missionSet8[11].currentProgress = 1;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                // Until the mission clears, progress is held at 0.
                if (missionSet8[11].currentProgress < missionSet8[11].targetProgress && missionSet8[11].isUnlocked == false)
                {
                    missionSet8[11].isUnlocked = false;
                    missionSet8[11].currentProgress = 0;
                }
                break;

            case Mission8Ids.UpgradeYourSausagePanAtleastOnce:
                // The sausage pan mission reads the skillet slot of the breakfast appliance enum.
                int sausagePanUpLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Skillet].upgradeLevel;

                if (sausagePanUpLevel > 0 && missionSet8[12].isUnlocked == false)
                {
                    missionSet8[12].isUnlocked = true;
                    missionSet8[12].currentProgress = missionSet8[12].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[12].isUnlocked == false && missionSet8[12].currentProgress <= missionSet8[12].targetProgress)
                {
                    missionSet8[12].currentProgress = sausagePanUpLevel;
                }
                break;

            case Mission8Ids.UpgradePlatesToAtleastOnce:
                // The plates mission reads the plate warmer tray slot.
                int platesUpLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceList.BreakFastAppliancesSet.Breakfast_Plate_Warmer_Tray].upgradeLevel;
                if (platesUpLevel > 0 && missionSet8[14].isUnlocked == false)
                {
                    missionSet8[14].isUnlocked = true;
                    missionSet8[14].currentProgress = missionSet8[14].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[14].isUnlocked == false && missionSet8[14].currentProgress <= missionSet8[14].targetProgress)
                {
                    missionSet8[14].currentProgress = platesUpLevel;
                }
                break;

            case Mission8Ids.FillTheWholeTabletopWithDifferentDishes:
                // This is a flag-only mission like the BBQ tip one. Progress is either 0 or the
                // target.
                if (Global.isFillTheTabletopWithDifferentDishesInBreakfastCity == true && missionSet8[15].isUnlocked == false)
                {
                    missionSet8[15].isUnlocked = true;
                    missionSet8[15].currentProgress = missionSet8[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[15].currentProgress < missionSet8[15].targetProgress && missionSet8[15].isUnlocked == false)
                {
                    missionSet8[15].isUnlocked = false;
                    missionSet8[15].currentProgress = 0;
                }
                break;

            case Mission8Ids.Upgrade5Ingredients:
                int temp_5diff_ing = 0;
                // Counting stops as soon as the target is reached, so the count is not a full
                // total. With a target of 5 and five ingredients upgraded, the first loop stops at
                // 5. The product loop then adds one more at its first upgraded product and stops
                // at 6.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[7].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[7].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        temp_5diff_ing++;

                        if (temp_5diff_ing >= missionSet8[16].targetProgress)
                            break;
                    }
                }

                for (int i = 0; i < UpgradeManager.productUpgradePerCity[7].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[7].productUpgrade[i].upgradeLevel > 0)
                    {
                        temp_5diff_ing++;

                        if (temp_5diff_ing >= missionSet8[16].targetProgress)
                            break;
                    }
                }
                // Because progress is pinned to the target here, any overshoot from the
                // early-stopping loops never reaches the bar.
                if (temp_5diff_ing >= missionSet8[16].targetProgress && missionSet8[16].isUnlocked == false)
                {
                    missionSet8[16].isUnlocked = true;
                    missionSet8[16].currentProgress = missionSet8[16].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }
                if (missionSet8[16].currentProgress < missionSet8[16].targetProgress && missionSet8[16].isUnlocked == false)
                {
                    missionSet8[16].isUnlocked = false;
                    // While locked, the partial count from the loops becomes the shown progress.
                    missionSet8[16].currentProgress = temp_5diff_ing;
                }
                break;

            case Mission8Ids.PurchaseAnUpgradeThatIncreasesTips:
                // Reads four interior entries of the breakfast set from the current city.
                var chickenMurUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)ExteriorUpgradeList.BreakFastInteriorSet.Breakfast_Wall_Chicken_Murals].upgradeLevel;
                var pictureOfJudgesUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)ExteriorUpgradeList.BreakFastInteriorSet.Photo_Of_Judges].upgradeLevel;
                var tipPicUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)ExteriorUpgradeList.BreakFastInteriorSet.TipPicture].upgradeLevel;
                var advertisingSignUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)ExteriorUpgradeList.BreakFastInteriorSet.Breakfast_Wall_Advertising].upgradeLevel;
                // Any single one of the four upgraded above 0 is enough. Their levels are not
                // summed.
                if (chickenMurUpgrade > 0 || pictureOfJudgesUpgrade > 0 || tipPicUpgrade > 0 || advertisingSignUpgrade > 0)
                {
                    if (missionSet8[17].isUnlocked == false)
                    {
                        missionSet8[17].isUnlocked = true;
                        missionSet8[17].currentProgress = missionSet8[17].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                    }
                }
                // While locked, progress is forced to 0. This mission shows no partial progress.
                if (missionSet8[17].isUnlocked == false && missionSet8[17].currentProgress <= missionSet8[17].targetProgress)
                {
                    missionSet8[17].currentProgress = 0;
                }
                break;

            case Mission8Ids.Serve100Pancakes:
                // The pancake counter is compared against the target. It is capped at the target
                // on clearing and mirrored while locked.
                if (Global.NoOfBreakfastPanCakeServed >= missionSet8[19].targetProgress && missionSet8[19].isUnlocked == false)
                {
                    missionSet8[19].isUnlocked = true;
                    missionSet8[19].currentProgress = missionSet8[19].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }

                if (missionSet8[19].currentProgress < missionSet8[19].targetProgress && missionSet8[19].isUnlocked == false)
                {
                    missionSet8[19].isUnlocked = false;
                    missionSet8[19].currentProgress = Global.NoOfBreakfastPanCakeServed;
                }
                break;

            case Mission8Ids.UseUpto1000Ingredients:
                // Same pattern, fed by the breakfast ingredient counter. With 640 used and a
                // target of 1000, progress shows 640.
                if (Global.NoOfBreakfastIngredientsServed >= missionSet8[20].targetProgress && missionSet8[20].isUnlocked == false)
                {
                    missionSet8[20].isUnlocked = true;
                    missionSet8[20].currentProgress = missionSet8[20].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }
                if (missionSet8[20].currentProgress < missionSet8[20].targetProgress && missionSet8[20].isUnlocked == false)
                {
                    missionSet8[20].isUnlocked = false;
                    missionSet8[20].currentProgress = Global.NoOfBreakfastIngredientsServed;
                }
                break;

            case Mission8Ids.Purchase15ExteriorUpgrades:
                bool isUnlockCondition_Satisfy = false;
                int temp_15UpgradesCount = 0;
                // This sums upgrade levels rather than counting entries. Three items at levels 5,
                // 5 and 5 reach 15, and so does one item at level 15.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        temp_15UpgradesCount = temp_15UpgradesCount + UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade[i].upgradeLevel;
                    }
                }
                // The comparison result is kept in a separate flag that the unlock test below
                // reads.
                if (temp_15UpgradesCount >= missionSet8[21].targetProgress)
                {
                    isUnlockCondition_Satisfy = true;
                }

                if (isUnlockCondition_Satisfy == true && missionSet8[21].isUnlocked == false)
                {
                    missionSet8[21].isUnlocked = true;
                    missionSet8[21].currentProgress = missionSet8[21].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet8[(int)missionIds].title);
                }
                // While locked, progress shows the summed levels. For example, 9 levels bought
                // against a target of 15 shows 9/15.
                if (missionSet8[21].currentProgress < missionSet8[21].targetProgress && missionSet8[21].isUnlocked == false)
                {
                    missionSet8[21].isUnlocked = false;
                    missionSet8[21].currentProgress = temp_15UpgradesCount;
                }
                break;
        }
        // Saves with the set-8 enum value after every check, as set 7 does.
        SaveMissions((int)missionIds);
    }
}
