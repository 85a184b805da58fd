/*
 * Checks whether missions in sets 12 and 14 are complete for the current city and records their
 * progress, using upgrade levels from UpgradeManager and counters, streak values and star ratings
 * from Global. Each method takes one mission id and switches to that mission's case, which reads
 * state through Global.cityID. If the threshold is met and the mission is not yet unlocked, the
 * case sets isUnlocked, pins currentProgress and calls ReportMissionCleared. Most cases otherwise
 * copy a live count into currentProgress. Both methods end with SaveMissions, so a mission's state
 * is only refreshed and saved when its own id is passed in.
 */
using UnityEngine;
using System;

public partial class MissionSystemManager : MonoBehaviour
{

    /// <summary>
    /// Re-evaluates one mission of missionSet12 against the live game state. While a mission's
    /// isUnlocked flag stays true, its clear branch is skipped on every later call, so repeated
    /// checks do not report it again. An id that matches no case changes nothing in the switch but
    /// still reaches SaveMissions. The upgrade-based cases index UpgradeManager's per-city arrays
    /// with Global.cityID, so that id must be a valid index there or the lookup throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void CheckMissionSet12(Mission12Ids missionIds)
    {
        switch (missionIds)
        {
            // The mission clears once the skillet pan's upgradeLevel reaches targetProgress. With
            // a target of 1, level 0 leaves it open and level 1 or higher clears it. This case has
            // no tracking block, so currentProgress keeps its stored value until the clear branch
            // sets it to the target.
            case Mission12Ids.UpgradeSkilletPanOnce:
                // A C# switch block is one scope, so applianceUpgrade1 declared here stays visible
                // in the later cases, which assign it without declaring it again. Each of those
                // cases assigns it before reading it.
                ApplianceUpgrade applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.skilletPan];
                applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.skilletPan];
                // The test needs both a level at or above the target and a mission not yet
                // unlocked. Without the second condition, every later call at a high enough level
                // would report the clear again.
                if (applianceUpgrade1.upgradeLevel >= missionSet12[(int)Mission12Ids.UpgradeSkilletPanOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeSkilletPanOnce].isUnlocked)
                {
                    // The flag is set before ReportMissionCleared is called. A call that comes in
                    // again through the report then sees the mission as unlocked and skips this
                    // branch.
                    missionSet12[(int)Mission12Ids.UpgradeSkilletPanOnce].isUnlocked = true;
                    // The stored progress is pinned to the target rather than the real level. A
                    // player at level 3 on a target of 1 still shows 1 of 1.
                    missionSet12[(int)Mission12Ids.UpgradeSkilletPanOnce].currentProgress = missionSet12[(int)Mission12Ids.UpgradeSkilletPanOnce].targetProgress;
                    // The first argument is the enum's integer value plus one, so the id at index
                    // 0 of missionSet12 is reported as 1. The title is read through the same index
                    // that the mission array uses. Every clear branch in both methods builds its
                    // arguments this way.
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                break;

            // Reuses applianceUpgrade1 from the first case but points it at the table top
            // appliance, then applies the same level-against-target test. As in the skillet case,
            // this case keeps no partial progress.
            case Mission12Ids.UpgradeyourTableTopOnce:
                applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.tableTop];
                if (applianceUpgrade1.upgradeLevel >= missionSet12[(int)Mission12Ids.UpgradeyourTableTopOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeyourTableTopOnce].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UpgradeyourTableTopOnce].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.UpgradeyourTableTopOnce].currentProgress = missionSet12[(int)Mission12Ids.UpgradeyourTableTopOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                break;

            // Global.NoOfCodServed is one running total shared by Serve50cod, Serve250Cods and
            // Serve500Cod. Each mission compares that same number with its own targetProgress.
            case Mission12Ids.Serve50cod:
                if (Global.NoOfCodServed >= missionSet12[(int)Mission12Ids.Serve50cod].targetProgress && !missionSet12[(int)Mission12Ids.Serve50cod].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Serve50cod].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Serve50cod].currentProgress = missionSet12[(int)Mission12Ids.Serve50cod].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                ////Track task progress
                if (!missionSet12[(int)Mission12Ids.Serve50cod].isUnlocked && Global.NoOfCodServed < missionSet12[(int)Mission12Ids.Serve50cod].targetProgress)
                {
                    // The raw counter is copied only while the mission is open and the count is
                    // still below the target, so the stored value never goes past the target. With
                    // a target of 50, 37 served stores 37. At 50 served, the clear branch above
                    // stores 50 and this block is skipped.
                    missionSet12[(int)Mission12Ids.Serve50cod].currentProgress = Global.NoOfCodServed;
                }

                break;

            // Same pattern as the cod missions, but driven by Global.NoOfCherryTartServed.
            case Mission12Ids.Serve50CherryBakewellTart:
                if (Global.NoOfCherryTartServed >= missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].targetProgress && !missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].currentProgress = missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                ////Track task progress
                if (!missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].isUnlocked && Global.NoOfCherryTartServed < missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].targetProgress)
                {
                    missionSet12[(int)Mission12Ids.Serve50CherryBakewellTart].currentProgress = Global.NoOfCherryTartServed;
                }

                break;
            // Shares NoOfCodServed with the other cod missions. With 300 served, checking this id
            // clears it. Serve500Cod shows 300 only after its own id is checked, because each call
            // updates just the mission whose id it was given.
            case Mission12Ids.Serve250Cods:
                if (Global.NoOfCodServed >= missionSet12[(int)Mission12Ids.Serve250Cods].targetProgress && !missionSet12[(int)Mission12Ids.Serve250Cods].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Serve250Cods].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Serve250Cods].currentProgress = missionSet12[(int)Mission12Ids.Serve250Cods].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                ////Track task progress
                if (!missionSet12[(int)Mission12Ids.Serve250Cods].isUnlocked && Global.NoOfCodServed < missionSet12[(int)Mission12Ids.Serve250Cods].targetProgress)
                {
                    missionSet12[(int)Mission12Ids.Serve250Cods].currentProgress = Global.NoOfCodServed;
                }
                break;

            // The highest cod threshold in this set. Its tracking block keeps copying the shared
            // counter until that counter reaches this mission's target.
            case Mission12Ids.Serve500Cod:
                if (Global.NoOfCodServed >= missionSet12[(int)Mission12Ids.Serve500Cod].targetProgress && !missionSet12[(int)Mission12Ids.Serve500Cod].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Serve500Cod].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Serve500Cod].currentProgress = missionSet12[(int)Mission12Ids.Serve500Cod].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                ////Track task progress
                if (!missionSet12[(int)Mission12Ids.Serve500Cod].isUnlocked && Global.NoOfCodServed < missionSet12[(int)Mission12Ids.Serve500Cod].targetProgress)
                {
                    missionSet12[(int)Mission12Ids.Serve500Cod].currentProgress = Global.NoOfCodServed;
                }
                break;

            // Driven by Global.NoOfCrumpetServed. The flow is the same as the other served-count
            // cases: clear at or above the target, otherwise copy the raw count.
            case Mission12Ids.Serve150Crumpets:
                if (Global.NoOfCrumpetServed >= missionSet12[(int)Mission12Ids.Serve150Crumpets].targetProgress && !missionSet12[(int)Mission12Ids.Serve150Crumpets].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Serve150Crumpets].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Serve150Crumpets].currentProgress = missionSet12[(int)Mission12Ids.Serve150Crumpets].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (!missionSet12[(int)Mission12Ids.Serve150Crumpets].isUnlocked && Global.NoOfCrumpetServed < missionSet12[(int)Mission12Ids.Serve150Crumpets].targetProgress)
                {
                    missionSet12[(int)Mission12Ids.Serve150Crumpets].currentProgress = Global.NoOfCrumpetServed;
                }

                break;
            // Level test on the beer batter appliance through the shared applianceUpgrade1. As in
            // the other "once" upgrade cases, there is no tracking block.
            case Mission12Ids.UpgradeYourBeerBatterOnce:
                applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.beerBatter];
                if (applianceUpgrade1.upgradeLevel >= missionSet12[(int)Mission12Ids.UpgradeYourBeerBatterOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeYourBeerBatterOnce].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UpgradeYourBeerBatterOnce].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.UpgradeYourBeerBatterOnce].currentProgress = missionSet12[(int)Mission12Ids.UpgradeYourBeerBatterOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                break;
            // Counts how many of the two sauces (hot sauce and onion sauce) have an upgradeLevel
            // of at least 1, giving a value from 0 to 2. That count is then compared with
            // targetProgress, so a target of 2 needs both sauces upgraded.
            case Mission12Ids.UpgradeAllSaucesOnce:
                int ingredientUpgradeCount = 0;
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.refireHotSauce].upgradeLevel >= 1)
                {
                    ingredientUpgradeCount++;
                }
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.onionSauce].upgradeLevel >= 1)
                {
                    ingredientUpgradeCount++;
                }

                // Example: hot sauce at level 1 and onion sauce at 0 give a count of 1. With a
                // target of 2, the mission stays open.
                if (ingredientUpgradeCount >= missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].currentProgress = missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].currentProgress < missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].isUnlocked)
                {
                    // This condition reads the stored currentProgress, not the fresh count. The
                    // count is written only while the stored value is below the target. Assigning
                    // false leaves the flag as it was, because the condition already requires it
                    // to be false.
                    missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].isUnlocked = false;
                    missionSet12[(int)Mission12Ids.UpgradeAllSaucesOnce].currentProgress = ingredientUpgradeCount;
                }
                break;
            // Completion is judged against the cider dispenser's own maxUpgradeLevel, not a
            // configured number. isUpgraded is true once the current level reaches that maximum.
            case Mission12Ids.FullyUpgradeYourCiderDispenser:
                bool isUpgraded = false;
                int currentLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.ciderDispenser].upgradeLevel;
                var maxLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.ciderDispenser].maxUpgradeLevel;
                if (currentLevel >= maxLevel)
                {
                    isUpgraded = true;
                }
                // targetProgress is overwritten with the appliance's maximum on every call, so the
                // checks and any display that reads the target use the appliance's scale. Example:
                // a maximum of 5 at level 3 stores a target of 5 and, through tracking, a progress
                // of 3.
                missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].targetProgress = maxLevel;
                if (isUpgraded && !missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].isUnlocked = true;
                    // On clear, progress is set from maxLevel. After the overwrite above, maxLevel
                    // equals targetProgress.
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].currentProgress = maxLevel;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].currentProgress < maxLevel && !missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].isUnlocked = false;
                    // Copies the appliance's current level as progress. This happens only while
                    // the stored progress is below the maximum and the mission is open.
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCiderDispenser].currentProgress = currentLevel;
                }
                break;
            // Same steps as the cider dispenser case, but for the crumpet appliance, with its own
            // local variables. Declaring a second isUpgraded or currentLevel would clash with the
            // locals from the cider case, because all switch sections share one scope.
            case Mission12Ids.FullyUpgradeYourCrumpetPan:
                bool isUpgraded1 = false;
                int currentLevel1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.crumpet].upgradeLevel;
                int maxLevel1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.crumpet].maxUpgradeLevel;
                if (currentLevel1 >= maxLevel1)
                {
                    isUpgraded1 = true;
                }
                missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].targetProgress = maxLevel1;
                if (isUpgraded1 && !missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].currentProgress = maxLevel1;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].currentProgress < maxLevel1 && !missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].isUnlocked = false;
                    missionSet12[(int)Mission12Ids.FullyUpgradeYourCrumpetPan].currentProgress = currentLevel1;
                }
                break;
            case Mission12Ids.FullyUpgradeSkilletPan:
                bool isUpgraded2 = false;
                // Reads the skillet pan's current and maximum levels. These values drive this
                // case's clear test and tracking, as in the other full-upgrade cases.
                int currentLevel2 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.skilletPan].upgradeLevel;
                int maxLevel2 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.skilletPan].maxUpgradeLevel;
                if (currentLevel2 >= maxLevel2)
                {
                    isUpgraded2 = true;
                }
                // As in the other full-upgrade cases, the stored target becomes the skillet pan's
                // maximum level before any test runs.
                missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].targetProgress = maxLevel2;
                if (isUpgraded2 && !missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].currentProgress = maxLevel2;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].currentProgress < maxLevel2 && !missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].isUnlocked = false;
                    missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].currentProgress = currentLevel2;
                }
                if (missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].isUnlocked)
                {
                    // Runs after tracking, for any mission that is unlocked, including one cleared
                    // on an earlier call. Its stored progress is rewritten to the skillet pan's
                    // current maximum level on every check.
                    missionSet12[(int)Mission12Ids.FullyUpgradeSkilletPan].currentProgress = maxLevel2;
                }
                break;
            // Clears when the table top's upgradeLevel reaches its maxUpgradeLevel. Unlike the
            // full-upgrade cases, targetProgress is not overwritten here. The clear stores the
            // configured target, while tracking stores the raw upgrade level.
            case Mission12Ids.UnlockAllTableTopPlaces:
                bool tableTopUnlocked = false;
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.tableTop].upgradeLevel >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.tableTop].maxUpgradeLevel)
                {
                    tableTopUnlocked = true;
                }
                if (tableTopUnlocked && !missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].currentProgress = missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].currentProgress < missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].targetProgress && !missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].isUnlocked = false;
                    // Example: a table top at level 2 of 4 stores progress 2. This write happens
                    // only while the stored progress is below the configured target.
                    missionSet12[(int)Mission12Ids.UnlockAllTableTopPlaces].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIds.tableTop].upgradeLevel;
                }
                break;
            // Counts sauces whose upgradeLevel has reached their own maxUpgradeLevel, giving a
            // value from 0 to 2, and compares that count with targetProgress.
            case Mission12Ids.FullyUpgradeAllSauces:
                int ingredientsI = 0;
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.refireHotSauce].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.refireHotSauce].maxUpgradeLevel)
                {
                    ingredientsI++;
                }
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.onionSauce].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIds.onionSauce].maxUpgradeLevel)
                {
                    ingredientsI++;
                }

                // Uses the same completion test as UpgradeAllSaucesOnce, but on fully upgraded
                // sauces. With one sauce at max and the other one level short, the count is 1.
                if (ingredientsI >= missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].targetProgress && !missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].currentProgress = missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].currentProgress < missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].targetProgress && !missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].isUnlocked = false;
                    // Stores the fully-upgraded count. The condition above allows this only while
                    // the stored value is below the target and the mission is open.
                    missionSet12[(int)Mission12Ids.FullyUpgradeAllSauces].currentProgress = ingredientsI;
                }
                break;
            // Walks the city's interiorUpgrade array held under exteriorUpgradePerCity and counts
            // the entries at their maximum level. The array's length is the number needed to
            // clear.
            case Mission12Ids.CompleteAllExteriorUpgrades:
                int lvl = 0;
                for (int k = 0; k < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; k++)
                {
                    // Entries at level 0 are skipped before the maximum test, so an entry is not
                    // counted when its upgradeLevel is 0, even if its maxUpgradeLevel is also 0.
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].upgradeLevel > 0)
                    {
                        InteriorUpgrade upgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k];
                        if (upgrade.upgradeLevel >= upgrade.maxUpgradeLevel)
                        {
                            lvl++;
                        }
                    }

                }
                // The threshold is the array length, not targetProgress. On clear, currentProgress
                // is set to that length. Example: 6 entries with 4 at max store progress 4, and
                // the clear needs all 6.
                int maxUpgradeCount = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length;

                if (lvl >= maxUpgradeCount && !missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].currentProgress = maxUpgradeCount;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].currentProgress < maxUpgradeCount && !missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].isUnlocked = false;
                    missionSet12[(int)Mission12Ids.CompleteAllExteriorUpgrades].currentProgress = lvl;
                }
                break;
            // Counts appliances whose upgradeLevel has reached maxUpgradeLevel. That count is
            // compared with the configured targetProgress, which this case does not overwrite.
            case Mission12Ids.CompleteAllKitchenUpgrades:
                int lvl1 = 0;
                int kitchenUpgradeCount = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                for (int k1 = 0; k1 < kitchenUpgradeCount; k1++)
                {
                    ApplianceUpgrade applianceUpgradex = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[k1];
                    if (applianceUpgradex.upgradeLevel >= applianceUpgradex.maxUpgradeLevel)
                    {
                        lvl1++;
                    }
                }
                if (lvl1 >= missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].targetProgress && !missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].isUnlocked = true;
                    // Progress on clear is the appliance array length, not targetProgress, so the
                    // two can differ if the configured target differs from the number of
                    // appliances.
                    missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].currentProgress = kitchenUpgradeCount;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                    // Besides reporting the clear, this sets the global showOnBoardingForMissions
                    // flag. The Set 14 kitchen cases do the same.
                    Global.showOnBoardingForMissions = true;
                }
                //Track task progress
                if (!missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].isUnlocked && missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].currentProgress <= 5)
                {
                    // The count is written only while the mission is open and the stored progress
                    // is at most 5. Example: stored 4 and a new count of 6 stores 6. On the next
                    // call the stored 6 is above 5, so this block no longer updates it.
                    missionSet12[(int)Mission12Ids.CompleteAllKitchenUpgrades].currentProgress = lvl1;
                }

                break;
            // Scans the city's interiorUpgrade entries for any whose name equals one of five
            // InteriorUpgradesIds names. A single matching entry at or above targetProgress sets
            // itemFound.
            case Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips:
                bool itemFound = false;
                for (int k = 0; k < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; k++)
                {
                    // string.Equals here is an ordinal, case-sensitive comparison. An entry whose
                    // name is null throws NullReferenceException.
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.speakers.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.jetSki.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.cutOutBoard.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.signBoard.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.lifeguardTower.ToString()))
                    {
                        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].upgradeLevel >= missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].targetProgress)
                        {
                            itemFound = true;
                        }
                    }
                }
                if (itemFound && !missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].currentProgress = missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }

                //Track task progress
                if (missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].currentProgress < missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].targetProgress && !missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].isUnlocked = false;
                    // This mission keeps no partial progress: until it clears, the stored value is
                    // forced to 0, and on clear it jumps to the target.
                    missionSet12[(int)Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips].currentProgress = 0;
                }
                break;
            // Item names must equal the enum names exactly for a match. The level test here is
            // at or above the target, like the tests in the other cases.
            case Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce:
                // Same structure as the tips case, over four names. One matching entry is enough
                // to set the flag, and progress stays at 0 until the mission clears.
                bool waitingTimeItemFound = false;
                for (int k = 0; k < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; k++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.beachLounge.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.menuBoard.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.boat.ToString())
                    || UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.beachHouse.ToString()))
                    {
                        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].upgradeLevel >= missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].targetProgress)
                        {
                            waitingTimeItemFound = true;
                        }
                    }
                }
                if (waitingTimeItemFound && !missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].currentProgress = missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].currentProgress < missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].targetProgress && !missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].isUnlocked = false;
                    missionSet12[(int)Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce].currentProgress = 0;
                }


                break;
            // Only the entry named after sandCastle counts, and the name check and level check
            // share one condition. If several entries carried that name, any one of them at or
            // above the target would clear the mission.
            case Mission12Ids.Get3AdditionalCustomers:
                bool additionalCustomers = false;
                for (int k = 0; k < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; k++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].name.Equals(InteriorUpgradesIds.sandCastle.ToString())
                    && UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[k].upgradeLevel >= missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].targetProgress)
                    {
                        additionalCustomers = true;
                    }

                }
                if (additionalCustomers && !missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].isUnlocked = true;
                    missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].currentProgress = missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet12[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].currentProgress < missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].targetProgress && !missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].isUnlocked)
                {
                    missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].isUnlocked = false;
                    // Like the other name-matched cases, progress is either 0 or the target. No
                    // intermediate level is stored.
                    missionSet12[(int)Mission12Ids.Get3AdditionalCustomers].currentProgress = 0;
                }
                break;
        }

        // Runs after every call, whether or not any field changed, and also for an id that matched
        // no case. The value passed is the id's integer value.
        SaveMissions((int)missionIds);
    }

    /// <summary>
    /// Applies the same clear-then-track pattern to missionSet14. Appliance and ingredient
    /// positions come from the Tapas id enums, but they index the same per-city arrays through
    /// Global.cityID, so the results depend on the city selected when this method is called.
    /// </summary>
    public void CheckMissionSet14(Mission14Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission14Ids.UpgradeCalamariPanOnce:
                // This applianceUpgrade1 is local to CheckMissionSet14. Later cases in this switch
                // reuse it, including the kitchen loop.
                ApplianceUpgrade applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIdsTapas.calamariPan];
                if (applianceUpgrade1.upgradeLevel >= missionSet14[(int)Mission14Ids.UpgradeCalamariPanOnce].targetProgress && !missionSet14[(int)Mission14Ids.UpgradeCalamariPanOnce].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradeCalamariPanOnce].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradeCalamariPanOnce].currentProgress = missionSet14[(int)Mission14Ids.UpgradeCalamariPanOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                break;

            case Mission14Ids.UpgradeCucumberFrescaDispenserOnce:
                applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIdsTapas.cucumberFrescaDispenser];
                if (applianceUpgrade1.upgradeLevel >= missionSet14[(int)Mission14Ids.UpgradeCucumberFrescaDispenserOnce].targetProgress && !missionSet14[(int)Mission14Ids.UpgradeCucumberFrescaDispenserOnce].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradeCucumberFrescaDispenserOnce].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradeCucumberFrescaDispenserOnce].currentProgress = missionSet14[(int)Mission14Ids.UpgradeCucumberFrescaDispenserOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                break;

            // Reads the marinated olives entry from the ingredient array, not the appliance array.
            // The clear is a level-against-target test, and there is no tracking.
            case Mission14Ids.UpgradeMarinatedOliveOnce:
                IngredientUpgrade ingredientUpgrade1 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.marinatedOlives];
                if (ingredientUpgrade1.upgradeLevel >= missionSet14[(int)Mission14Ids.UpgradeMarinatedOliveOnce].targetProgress && !missionSet14[(int)Mission14Ids.UpgradeMarinatedOliveOnce].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradeMarinatedOliveOnce].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradeMarinatedOliveOnce].currentProgress = missionSet14[(int)Mission14Ids.UpgradeMarinatedOliveOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                break;

            // Served-count mission driven by Global.NoOfCucumberFrescaServed. Progress is copied
            // only while it is below the target.
            case Mission14Ids.Serve50CucumberFresca:
                if (Global.NoOfCucumberFrescaServed >= missionSet14[(int)Mission14Ids.Serve50CucumberFresca].targetProgress && !missionSet14[(int)Mission14Ids.Serve50CucumberFresca].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.Serve50CucumberFresca].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.Serve50CucumberFresca].currentProgress = missionSet14[(int)Mission14Ids.Serve50CucumberFresca].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                ////Track task progress
                if (!missionSet14[(int)Mission14Ids.Serve50CucumberFresca].isUnlocked && Global.NoOfCucumberFrescaServed < missionSet14[(int)Mission14Ids.Serve50CucumberFresca].targetProgress)
                {
                    missionSet14[(int)Mission14Ids.Serve50CucumberFresca].currentProgress = Global.NoOfCucumberFrescaServed;
                }

                break;
            // Both streak missions read Global.noOfLevelsClearedWithoutLosingCustomerTapas. If
            // that counter drops, the stored progress drops with it, because tracking writes the
            // raw value whenever the stored value is below the target. Example: stored 2, counter
            // back to 0, stores 0.
            case Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow:
                if (Global.noOfLevelsClearedWithoutLosingCustomerTapas >= missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].targetProgress && !missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].currentProgress = missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].currentProgress < missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].targetProgress && !missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow].currentProgress = Global.noOfLevelsClearedWithoutLosingCustomerTapas;
                }
                break;
            case Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce:
                int count = 0;
                int kitchenUpgradeCount = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                // The target is rewritten to the number of appliances on every call. Example: 6
                // appliances with 4 at level 1 or higher give progress 4 of 6.
                missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].targetProgress = kitchenUpgradeCount;
                for (int k = 0; k < kitchenUpgradeCount; k++)
                {
                    applianceUpgrade1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[k];
                    if (applianceUpgrade1.upgradeLevel >= 1)
                    {
                        count++;
                    }
                }

                if (count >= missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].targetProgress && !missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].currentProgress = kitchenUpgradeCount;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                    // Sets the same onboarding flag as the other kitchen-completion cases, at the
                    // moment this mission clears.
                    Global.showOnBoardingForMissions = true;
                }
                //Track task progress
                if (!missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].isUnlocked && missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].currentProgress <= missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].targetProgress)
                {
                    // Because the target was just set to the appliance count, the stored progress
                    // stays at or below it, and the fresh count is written on each call while the
                    // mission is open.
                    missionSet14[(int)Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce].currentProgress = count;
                }

                break;
            case Mission14Ids.UpgradePatataBravasTwice:
                bool isUpgraded = false;
                int currentLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.patataBravas].upgradeLevel;
                // The threshold comes from the mission's own targetProgress, not the ingredient's
                // maximum. With a target of 2, level 1 stores progress 1 and level 2 clears the
                // mission.
                int maxLevel = missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].targetProgress;
                if (currentLevel >= maxLevel)
                {
                    isUpgraded = true;
                }
                if (isUpgraded && !missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].currentProgress = missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].currentProgress < maxLevel && !missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.UpgradePatataBravasTwice].currentProgress = currentLevel;
                }
                break;
            // Same counter and flow as the three-level streak mission. Only the configured target
            // differs, so both missions can track the same streak at once.
            case Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow:
                if (Global.noOfLevelsClearedWithoutLosingCustomerTapas >= missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].targetProgress && !missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].currentProgress = missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].currentProgress < missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].targetProgress && !missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow].currentProgress = Global.noOfLevelsClearedWithoutLosingCustomerTapas;
                }
                break;
            case Mission14Ids.UpgradePineappleFrecsaDispenserTwice:
                // applianceUpgrade and level are declared here and reused by the tamarind case
                // below, since the switch shares one scope.
                ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIdsTapas.pineappleFrescaDispenser];
                int level = applianceUpgrade.upgradeLevel;
                if (level >= missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].targetProgress && !missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].currentProgress = missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].currentProgress < missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].targetProgress && !missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.UpgradePineappleFrecsaDispenserTwice].currentProgress = level;
                }
                break;
            case Mission14Ids.GetTipsFromEveryCustomerInALevel:
                // Clears from a boolean flag alone. Progress is binary: 0 while open, the target
                // once cleared.
                if (Global.isCollectTipFromEveryCustomerInTapas && !missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].currentProgress = missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].currentProgress < missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].targetProgress && !missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.GetTipsFromEveryCustomerInALevel].currentProgress = 0;
                }
                break;
            case Mission14Ids.FullyUpgradeTamarindFrescaDispenser:
                // This "fully upgrade" case compares the level with the mission's targetProgress,
                // not the appliance's maxUpgradeLevel.
                applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceUpgradeIdsTapas.tamarindFrescaDispenser];
                level = applianceUpgrade.upgradeLevel;
                if (level >= missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].currentProgress = missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].currentProgress < missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.FullyUpgradeTamarindFrescaDispenser].currentProgress = level;
                }
                break;
            case Mission14Ids.FullyUpgradeMarinatedOlives:
                bool ingredientsI = false;
                // Clears against the ingredient's own maxUpgradeLevel. The clear stores the
                // configured targetProgress, while tracking compares with and copies against the
                // ingredient's maximum.
                int ingredientsUncovered = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.marinatedOlives].upgradeLevel;
                int maxUpgrdeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.marinatedOlives].maxUpgradeLevel;
                if (ingredientsUncovered >= maxUpgrdeLevel)
                {
                    ingredientsI = true;
                }
                if (ingredientsI && !missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].currentProgress = missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].currentProgress < maxUpgrdeLevel && !missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.FullyUpgradeMarinatedOlives].currentProgress = ingredientsUncovered;
                }
                break;
            case Mission14Ids.FullyUpgradeLemonSlice:
                // The lemon slice level is compared with the configured targetProgress, and the
                // raw level is stored while the mission is open.
                int ingredientsUncovered1 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.lemonSlice].upgradeLevel;
                if (ingredientsUncovered1 >= missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].currentProgress = missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].currentProgress < missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.FullyUpgradeLemonSlice].currentProgress = ingredientsUncovered1;
                }
                break;
            case Mission14Ids.FullyUpgradeChilliAioli:
                // Same flow as the lemon slice case, but for the chilli aioli ingredient.
                int ingredientsUncovered2 = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientUpgradeIdsTapas.chilliAioli].upgradeLevel;
                if (ingredientsUncovered2 >= missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].currentProgress = missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                if (missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].currentProgress < missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].targetProgress && !missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.FullyUpgradeChilliAioli].currentProgress = ingredientsUncovered2;
                }
                break;
            case Mission14Ids.CompleteFirst20LevelsWith3Stars:
                int threeStarLevels = 0;
                // The first level slot is the city id times that city's level count. Example: city
                // 1 with 40 levels starts at 40, and a target of 20 checks slots 40 to 59.
                int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
                int missionLevelTarget = missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].targetProgress;

                int endIndex = startIndex + missionLevelTarget;

                // The range covers targetProgress slots from the start. Any index past the end of
                // starsAchievedPerLevel throws IndexOutOfRangeException.
                for (int i = startIndex; i < endIndex; i++)
                {
                    if (Global.starsAchievedPerLevel[i] >= 3)
                    {
                        threeStarLevels++;
                    }
                }

                if (threeStarLevels >= missionLevelTarget && !missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].currentProgress = missionLevelTarget;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }

                //Track Mission progress
                if (!missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].isUnlocked && threeStarLevels < missionLevelTarget)
                {
                    // Stores the number of three-star levels found. This happens only while the
                    // mission is open and that number is below the target.
                    missionSet14[(int)Mission14Ids.CompleteFirst20LevelsWith3Stars].currentProgress = threeStarLevels;
                }

                break;
            case Mission14Ids.CompleteAllExteriorUpgrades:
                int level1 = 0;
                // Same exterior count as in set 12: entries at level 0 are skipped, and the others
                // count only at their maximum level.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        InteriorUpgrade upgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
                        if (upgrade.upgradeLevel >= upgrade.maxUpgradeLevel)
                        {
                            level1++;
                        }
                    }

                }
                int maxUpgradeCount = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length;

                // The threshold is the entry count, not targetProgress, and progress on clear is
                // set to that count.
                if (level1 >= maxUpgradeCount && !missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].currentProgress = maxUpgradeCount;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }
                //Track task progress
                if (missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].currentProgress < maxUpgradeCount && !missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].isUnlocked = false;
                    missionSet14[(int)Mission14Ids.CompleteAllExteriorUpgrades].currentProgress = level1;
                }
                break;
            case Mission14Ids.CompleteAllKitchenUpgrades:
                int count1 = 0;
                // Counts appliances at their maximum level and compares that count with the
                // configured targetProgress. This case does not rewrite the target.
                int upgradeCount = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                for (int k = 0; k < upgradeCount; k++)
                {
                    ApplianceUpgrade applianceUpgrade11 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[k];
                    if (applianceUpgrade11.upgradeLevel >= applianceUpgrade11.maxUpgradeLevel)
                    {
                        count1++;
                    }
                }
                if (count1 >= missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].targetProgress && !missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].currentProgress = upgradeCount;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                //Track task progress
                if (!missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].isUnlocked && missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].currentProgress <= upgradeCount)
                {
                    // Tracking writes the count while the mission is open and the stored progress
                    // is at most the number of appliances.
                    missionSet14[(int)Mission14Ids.CompleteAllKitchenUpgrades].currentProgress = count1;
                }

                break;
            case Mission14Ids.CompleteAllLevelsWith3Stars:
                int threeStarLevels1 = 0;
                // Uses the same start slot formula as the first-20 mission. targetProgress alone
                // decides how many slots from that start are checked.
                int startIndex1 = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
                int missionLevelTarget1 = missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].targetProgress;

                int endIndex1 = startIndex1 + missionLevelTarget1;

                for (int i = startIndex1; i < endIndex1; i++)
                {
                    if (Global.starsAchievedPerLevel[i] >= 3)
                    {
                        threeStarLevels1++;
                    }
                }

                if (threeStarLevels1 >= missionLevelTarget1 && !missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].isUnlocked)
                {
                    missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].isUnlocked = true;
                    missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].currentProgress = missionLevelTarget1;
                    ReportMissionCleared((int)missionIds + 1, missionSet14[(int)missionIds].title);
                }

                //Track Mission progress
                if (!missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].isUnlocked && threeStarLevels1 < missionLevelTarget1)
                {
                    missionSet14[(int)Mission14Ids.CompleteAllLevelsWith3Stars].currentProgress = threeStarLevels1;
                }

                break;
        }

        // Saves after every call with the id's integer value, for ids with or without a matching
        // case.
        SaveMissions((int)missionIds);
    }
}
