/*
 * Updates the stored progress of the set-5 and set-6 missions in missionSet5 and missionSet6. Each
 * call takes one mission id and reads that mission's source from Global or UpgradeManager: a
 * running counter, a yes/no flag or one or more upgrade levels. It then changes only that
 * mission's entry. Most cases follow one pattern. When the source reaches targetProgress while the
 * entry is locked, isUnlocked is set and progress is pinned to the target; otherwise, while still
 * locked, currentProgress copies the source or is held at zero. No case ever sets isUnlocked back
 * to false on an unlocked entry, so a cleared mission stays unchanged on later calls. Both methods
 * end by calling SaveMissions with the id's integer value.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour
{
    
    /// <summary>
    /// Brings one set-5 mission up to date. The enum value is used directly as the index into
    /// missionSet5, so the array's order must match Mission5Ids. Every case here that has
    /// statements calls ReportMissionCleared exactly when it flips isUnlocked from false to true.
    /// Because the flip is guarded, a later call never reports the same mission again.
    /// </summary>
    public void CheckMissionSet5(Mission5Ids missionIds)
    {
        switch (missionIds)
        {
            // Threshold on appliance slot 2 of the current city. Worked example: with
            // targetProgress 2 and upgradeLevel 1, the unlock block is skipped and the second
            // block stores 1. At upgradeLevel 2 the entry unlocks, progress becomes 2 and the
            // clear is reported once.
            case Mission5Ids.IncreaseYourUsableTabletopSpace:
                // The record comes from the table selected by Global.cityID. The same mission id
                // therefore reads a different appliance record when the current city changes.
                var appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
                // Both conditions are needed. The level test decides completion, and the
                // isUnlocked test keeps the unlock, the progress pin and the report to a single
                // pass for this entry, even if the level keeps rising afterwards.
                if (appliance.upgradeLevel >= missionSet5[(int)Mission5Ids.IncreaseYourUsableTabletopSpace].targetProgress
                    && !missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].currentProgress =
                        missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].targetProgress;
                    // The report gets the id's integer value plus one and the entry's title. Every
                    // reporting case in both methods builds these two arguments the same way,
                    // always indexing with missionIds itself.
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                // This block must come after the unlock block. If the mission was just unlocked,
                // isUnlocked is already true here, so the pinned target is not overwritten with
                // the raw level. While the entry is locked, the level is below the target at this
                // point, so progress simply follows it.
                if (!missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].isUnlocked &&
                    missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].currentProgress <=
                    missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.IncreaseYourUsableTabletopSpace].currentProgress =
                        appliance.upgradeLevel;
                }

                break;
            
            // Counter case fed by Global.NoOfMainDishesServedInSandwichStreet. With a target of
            // 100, a count of 57 only stores 57 as progress. A count of 100 or more unlocks the
            // entry, pins progress to 100 and reports once.
            case Mission5Ids.Serve100Sandwich:
                
                if (Global.NoOfMainDishesServedInSandwichStreet >= missionSet5[(int)Mission5Ids.Serve100Sandwich].targetProgress
                    && !missionSet5[(int) Mission5Ids.Serve100Sandwich].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Serve100Sandwich].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Serve100Sandwich].currentProgress =
                        missionSet5[(int) Mission5Ids.Serve100Sandwich].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                    
                }

                if (!missionSet5[(int) Mission5Ids.Serve100Sandwich].isUnlocked &&
                    missionSet5[(int) Mission5Ids.Serve100Sandwich].currentProgress <=
                    missionSet5[(int) Mission5Ids.Serve100Sandwich].targetProgress)
                {
                    // Progress copies the running counter as it stands, so it goes down if the
                    // counter is ever lowered elsewhere.
                    missionSet5[(int) Mission5Ids.Serve100Sandwich].currentProgress =
                        Global.NoOfMainDishesServedInSandwichStreet;
                }
                

                break;
            
            // Same threshold pattern as the first case, but on appliance slot 1 of the current
            // city.
            case Mission5Ids.UpgradeYourGrillOnce:
                // All switch sections share one scope, so this line assigns to the appliance
                // variable declared in the first case instead of declaring a new one. It must be
                // assigned here, because the first case's assignment does not run on this path.
                appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                if (appliance.upgradeLevel >= missionSet5[(int)Mission5Ids.UpgradeYourGrillOnce].targetProgress
                    && !missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].currentProgress =
                        missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].isUnlocked &&
                    missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].currentProgress <=
                    missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.UpgradeYourGrillOnce].currentProgress =
                        appliance.upgradeLevel ;
                }

                break;
            
            // Counter case fed by Global.noOfKidServedInSandwichStreetALevel, using the same
            // unlock-then-track order as the other counter cases.
            case Mission5Ids.Serve5Kids:

                if (Global.noOfKidServedInSandwichStreetALevel >= missionSet5[(int) Mission5Ids.Serve5Kids].targetProgress
                    && !missionSet5[(int) Mission5Ids.Serve5Kids].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Serve5Kids].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Serve5Kids].currentProgress =
                        missionSet5[(int) Mission5Ids.Serve5Kids].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.Serve5Kids].isUnlocked &&
                    missionSet5[(int) Mission5Ids.Serve5Kids].currentProgress <=
                    missionSet5[(int) Mission5Ids.Serve5Kids].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.Serve5Kids].currentProgress =
                        Global.noOfKidServedInSandwichStreetALevel ;
                }

                break;
            
            // All-or-nothing check over every appliance of the current city. The loop stops at the
            // first appliance still at level 0 and blocks the unlock. If the appliance array is
            // empty, the loop never runs and shouldUnlock stays true.
            case Mission5Ids.UpgradeEveryApplianceToLevel1:
                var shouldUnlock = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    var upradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;
                    if (upradeLevel == 0)
                    {
                        shouldUnlock = false;
                        break;
                    }
                }

                // Completion here does not depend on targetProgress. The target is only used as
                // the value progress is pinned to once every appliance has passed.
                if (shouldUnlock && !missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].currentProgress =
                        missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].isUnlocked &&
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].currentProgress <=
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].targetProgress)
                {
                    // This goal has no partial count. A locked entry shows 0 until the whole check
                    // passes, then jumps straight to targetProgress.
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel1].currentProgress = 0;
                }

                break;
            
            // Completes when either interior upgrade slot 2 or slot 3 of the current city reaches
            // targetProgress on its own. The levels of the two slots are never added together.
            case Mission5Ids.UpgradeBeanBags:
                // Both records are read up front because the unlock test and the progress
                // selection below each need both levels.
                var interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2];
                var interiorUpgrade1 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[3];

                if (interiorUpgrade.upgradeLevel >= missionSet5[(int) Mission5Ids.UpgradeBeanBags].targetProgress 
                    || interiorUpgrade1.upgradeLevel >= missionSet5[(int) Mission5Ids.UpgradeBeanBags].targetProgress)
                {

                    // The isUnlocked test is nested inside the threshold test. The effect is the
                    // same as the combined condition used in the other cases: the unlock and the
                    // report happen at most once.
                    if (!missionSet5[(int) Mission5Ids.UpgradeBeanBags].isUnlocked)
                    {
                        missionSet5[(int) Mission5Ids.UpgradeBeanBags].isUnlocked = true;
                        missionSet5[(int) Mission5Ids.UpgradeBeanBags].currentProgress =
                            (int) missionSet5[(int) Mission5Ids.UpgradeBeanBags].targetProgress;
                        ReportMissionCleared((int) missionIds + 1,
                            missionSet5[(int) missionIds].title);
                    }
                }

                if (!missionSet5[(int) Mission5Ids.UpgradeBeanBags].isUnlocked &&
                    missionSet5[(int) Mission5Ids.UpgradeBeanBags].currentProgress <=
                    missionSet5[(int) Mission5Ids.UpgradeBeanBags].targetProgress)
                {
                    // Chooses which level to show while the entry is locked. Slot 2's level wins
                    // whenever it is above zero, even if slot 3 is higher. Example with target 3:
                    // slot 2 at 1 and slot 3 at 2 stores 1; slot 2 at 0 and slot 3 at 2 stores 2;
                    // both at 0 stores 0.
                    if (interiorUpgrade.upgradeLevel == 0 && interiorUpgrade1.upgradeLevel == 0)
                    {
                        missionSet5[(int) Mission5Ids.UpgradeBeanBags].currentProgress =
                            interiorUpgrade.upgradeLevel;
                    }
                    else if (interiorUpgrade.upgradeLevel > 0)
                    {
                        missionSet5[(int) Mission5Ids.UpgradeBeanBags].currentProgress =
                            interiorUpgrade.upgradeLevel;
                    }
                    else if (interiorUpgrade1.upgradeLevel > 0)
                    {
                        missionSet5[(int) Mission5Ids.UpgradeBeanBags].currentProgress =
                            interiorUpgrade1.upgradeLevel;
                    }
                }

                break;
            
            // Flag case: unlocks as soon as Global.isSandwichMadewithAllIngredients is true.
            // Otherwise the entry is held at progress 0.
            case Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients:
                // Named shouldUnlock1 because the shouldUnlock declared in an earlier switch
                // section is still in scope here.
                var shouldUnlock1 = Global.isSandwichMadewithAllIngredients;

                if (shouldUnlock1 && !missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].currentProgress =
                        missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].isUnlocked &&
                    missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].currentProgress <=
                    missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients].currentProgress = 0;
                }
                break;
            
            // Threshold on ingredient upgrade slot 6 of the current city, using the same
            // unlock-then-track order as the appliance cases.
            case Mission5Ids.ImproveTheQualityOfYourOnion: 
                // The level is read once and used both for the unlock test and for the progress
                // shown while the entry is locked.
                var Ingrediant = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
                if (Ingrediant.upgradeLevel >= missionSet5[(int)Mission5Ids.ImproveTheQualityOfYourOnion].targetProgress
                    && !missionSet5[(int)Mission5Ids.ImproveTheQualityOfYourOnion].isUnlocked)
                {
                    missionSet5[(int)Mission5Ids.ImproveTheQualityOfYourOnion].isUnlocked = true;
                    missionSet5[(int)Mission5Ids.ImproveTheQualityOfYourOnion].currentProgress =
                        missionSet5[(int)Mission5Ids.ImproveTheQualityOfYourOnion].targetProgress;
                    
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.ImproveTheQualityOfYourOnion].isUnlocked &&
                    missionSet5[(int) Mission5Ids.ImproveTheQualityOfYourOnion].currentProgress <=
                    missionSet5[(int) Mission5Ids.ImproveTheQualityOfYourOnion].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.ImproveTheQualityOfYourOnion].currentProgress = 
                        Ingrediant.upgradeLevel;
                }
                
                break;
            
            // Counter case fed by Global.NoOfSandwichWithCheesServedInSandwichStreet. With a
            // target of 350, a count of 200 shows 200 and 350 unlocks.
            case Mission5Ids.Server350SandwichesWithCheese:

                if (Global.NoOfSandwichWithCheesServedInSandwichStreet >=
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].targetProgress
                    && !missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].currentProgress =
                        missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].isUnlocked &&
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].currentProgress <=
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.Server350SandwichesWithCheese].currentProgress =
                        Global.NoOfSandwichWithCheesServedInSandwichStreet ;
                }
                
                break;
            
            // Flag case driven by Global.is4CoinsPickedInASec. The flag is tested on each call, so
            // it only counts if it is true at the moment this case runs. A locked entry is held at
            // progress 0 until then.
            case Mission5Ids.CollectTheMoneyOf4CustomersIn1Second:

                if (Global.is4CoinsPickedInASec && !missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].currentProgress =
                        missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].isUnlocked &&
                    missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].currentProgress <=
                    missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.CollectTheMoneyOf4CustomersIn1Second].currentProgress =
                        0;
                }

                break;
            
            // Counter case fed by Global.noOfCookiesServed. Its tracking guard differs from the
            // other counters.
            case Mission5Ids.Serve20Cookies:

                if (Global.noOfCookiesServed >= missionSet5[(int) Mission5Ids.Serve20Cookies].targetProgress
                    && !missionSet5[(int) Mission5Ids.Serve20Cookies].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Serve20Cookies].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Serve20Cookies].currentProgress =
                        missionSet5[(int) Mission5Ids.Serve20Cookies].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                // This guard uses a strict less-than. A locked entry whose stored progress already
                // equals the target is left untouched; otherwise progress copies the cookie count.
                // Example with target 20: stored 12 and count 15 stores 15.
                if (missionSet5[(int) Mission5Ids.Serve20Cookies].currentProgress <
                    missionSet5[(int) Mission5Ids.Serve20Cookies].targetProgress &&
                    !missionSet5[(int) Mission5Ids.Serve20Cookies].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Serve20Cookies].isUnlocked = false;
                    missionSet5[(int) Mission5Ids.Serve20Cookies].currentProgress =
                        Global.noOfCookiesServed ;
                }

                break;
            
            // Like the level-1 check, but every appliance must be above level 1. Levels {2, 3, 1}
            // fail on the third appliance.
            case Mission5Ids.UpgradeEveryApplianceToLevel2:
                // Named shouldUnlock2 because all switch sections share one scope with the earlier
                // shouldUnlock variables.
                var shouldUnlock2 = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    var upradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;
                    // The test is at most 1, not equal to 0, so an appliance at level 0 or level 1
                    // both block the unlock.
                    if (upradeLevel <= 1)
                    {
                        shouldUnlock2 = false;
                        break;
                    }
                }

                if (shouldUnlock2 && !missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].currentProgress =
                        missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].isUnlocked &&
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].currentProgress <=
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.UpgradeEveryApplianceToLevel2].currentProgress = 0;
                }

                break;
            
            // Counter case fed by Global.totalNoOfDrinksServedInSandwichStreet. That value is
            // compared against this mission's target just like the other served-item counters.
            case Mission5Ids.Serve500Cola:

                if (Global.totalNoOfDrinksServedInSandwichStreet >= missionSet5[(int) Mission5Ids.Serve500Cola].targetProgress
                    && !missionSet5[(int) Mission5Ids.Serve500Cola].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.Serve500Cola].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Serve500Cola].currentProgress =
                        missionSet5[(int) Mission5Ids.Serve500Cola].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                    
                }

                if (!missionSet5[(int) Mission5Ids.Serve500Cola].isUnlocked &&
                    missionSet5[(int) Mission5Ids.Serve500Cola].currentProgress <=
                    missionSet5[(int) Mission5Ids.Serve500Cola].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.Serve500Cola].currentProgress =
                        Global.totalNoOfDrinksServedInSandwichStreet;
                }
                
                break;
            
            // Flag case driven by Global.isdifferentDishesOnTableTop. While locked, progress is
            // held at 0.
            case Mission5Ids.FillTheWholeTabletopWithDifferentDishes:

                if (Global.isdifferentDishesOnTableTop && 
                    !missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].currentProgress =
                        missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                // Uses the same strict less-than guard as the cookie case. A locked entry already
                // at its target is not reset to 0.
                if (missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].currentProgress <
                    missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].targetProgress &&
                    !missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked)
                {
                    missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked = false;
                    missionSet5[(int) Mission5Ids.FillTheWholeTabletopWithDifferentDishes].currentProgress = 0;
                }

                break;
            
            // Threshold on interior upgrade slot 9 of the current city, using the same
            // unlock-then-track order as the other single-slot cases.
            case Mission5Ids.UpgradeTheChessBoard:
              var interiorUpgrade2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[9];
                if (interiorUpgrade2.upgradeLevel >= missionSet5[(int)Mission5Ids.UpgradeTheChessBoard].targetProgress
                    && !missionSet5[(int)Mission5Ids.UpgradeTheChessBoard].isUnlocked)
                {
                    missionSet5[(int)Mission5Ids.UpgradeTheChessBoard].isUnlocked = true;
                    missionSet5[(int)Mission5Ids.UpgradeTheChessBoard].currentProgress =
                        missionSet5[(int)Mission5Ids.UpgradeTheChessBoard].targetProgress;
                    
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                if (!missionSet5[(int) Mission5Ids.UpgradeTheChessBoard].isUnlocked &&
                    missionSet5[(int) Mission5Ids.UpgradeTheChessBoard].currentProgress <=
                    missionSet5[(int) Mission5Ids.UpgradeTheChessBoard].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.UpgradeTheChessBoard].currentProgress = 
                        interiorUpgrade2.upgradeLevel;
                }
                break;
            
            case Mission5Ids.Serve4SandwichIn3Seconds:
                
                break;
            
            case Mission5Ids.Serve4Clientsin3Seconds:
                
                break;
            
            // Counts total levels bought across all interior upgrades of the fixed city index 4,
            // not Global.cityID, so the current city does not change which table is summed.
            case Mission5Ids.Buy10ExteriorUpgrades:
                var noOfUpgradesBought = 0;
                // No early exit: the sum always covers the whole array. Example: levels {3, 0, 4,
                // 2} give 9. With a target of 10 the entry stays locked showing 9, and one more
                // level anywhere unlocks it.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[4].interiorUpgrade.Length; i++)
                {
                    noOfUpgradesBought += UpgradeManager.exteriorUpgradePerCity[4].interiorUpgrade[i].upgradeLevel;
                }

                if (!missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].isUnlocked &&
                    noOfUpgradesBought >=
                    missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].isUnlocked = true;
                    missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].currentProgress =
                        missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet5[(int) missionIds].title);
                }

                // The guard uses the fresh sum rather than the stored progress. Since the unlock
                // block has just run, a locked entry here always has a sum below the target, and
                // progress is overwritten with that sum.
                if (!missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].isUnlocked &&
                    noOfUpgradesBought < missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].targetProgress)
                {
                    missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].isUnlocked = false;
                    missionSet5[(int) Mission5Ids.Buy10ExteriorUpgrades].currentProgress =
                        noOfUpgradesBought;
                }

                break;
        }
        
        // Runs after whichever case matched, including cases that changed nothing. The cases
        // themselves only change the in-memory entries and call nothing to persist them.
        SaveMissions((int) missionIds);
    }

    /// <summary>
    /// Same contract as CheckMissionSet5, applied to missionSet6 and indexed by the Mission6Ids
    /// value. Unlike set 5, several cases here read the fixed city index 5 instead of
    /// Global.cityID, and several unlock without calling ReportMissionCleared. Whether a clear is
    /// reported therefore depends on the case.
    /// </summary>
    public void CheckMissionSet6(Mission6Ids missionIds)
    {
        switch (missionIds)
        {
            // Threshold on appliance slot 1 of the current city. With target 1, buying one level
            // of that appliance unlocks the entry and reports once.
            case Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop:
                var appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                if (appliance.upgradeLevel >= missionSet6[(int)Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].targetProgress
                    && !missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].currentProgress =
                         missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                }

                if (!missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].isUnlocked &&
                    missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].currentProgress <=
                    missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop].currentProgress =
                        appliance.upgradeLevel;
                }

                break;
            
            case Mission6Ids.Serve3TeaCupsIn8Seconds:

                
                break;
            
            // Flag case driven by Global.IsAllCustermerServedInComingOrder. It sets isUnlocked and
            // pins progress but does not call ReportMissionCleared.
            case Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel:

                if (Global.IsAllCustermerServedInComingOrder &&
                    !missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].isUnlocked)
                {
                     missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].currentProgress =
                         missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].targetProgress;
                }

                // While locked and below the target, progress is held at 0. There is no partial
                // count for this goal.
                if (missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].currentProgress <
                    missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].targetProgress &&
                    !missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel].currentProgress = 0;
                }

                break;
            
            // Counts upgrade levels across ingredient upgrades and then product upgrades, both for
            // the fixed city index 5.
            case Mission6Ids.Upgrade3Ingridients:

                // Shared by both loops, so product levels are added on top of the ingredient
                // total.
                int totalIngriPrudUp = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade.Length; i++)
                {
                    // Only positive levels are added. Each loop stops as soon as the running total
                    // reaches targetProgress.
                    if (UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel>0)
                    {
                        totalIngriPrudUp += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel;
                        if (totalIngriPrudUp >= missionSet6[(int) Mission6Ids.Upgrade3Ingridients].targetProgress)
                        {
                            break;
                        }
                    }
                    
                }

                // This loop runs even if the ingredient loop already reached the target. It then
                // adds the first positive product level before its own check stops it, so the
                // total can go past the target. That does not change the outcome, because
                // completion uses greater-or-equal. Example with target 3: ingredients {1, 0, 1}
                // give 2, and a first product level of 2 makes 4.
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[5].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[5].productUpgrade[i].upgradeLevel > 0)
                    {
                        totalIngriPrudUp += UpgradeManager.productUpgradePerCity[5].productUpgrade[i].upgradeLevel;

                        if (totalIngriPrudUp >= missionSet6[(int) Mission6Ids.Upgrade3Ingridients].targetProgress)
                        {
                            break;
                        }
                    }
                }

                // Unlocks without calling ReportMissionCleared.
                if (totalIngriPrudUp >= missionSet6[(int) Mission6Ids.Upgrade3Ingridients].targetProgress
                    && !missionSet6[(int) Mission6Ids.Upgrade3Ingridients].isUnlocked)
                {
                    missionSet6[(int)Mission6Ids.Upgrade3Ingridients].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Upgrade3Ingridients].currentProgress =
                        missionSet6[(int) Mission6Ids.Upgrade3Ingridients].targetProgress;
                }

                // When reached, the unlock block has not fired, so both loops ran to the end and
                // totalIngriPrudUp is the full sum, which is stored as progress.
                if (missionSet6[(int) Mission6Ids.Upgrade3Ingridients].currentProgress <
                    missionSet6[(int) Mission6Ids.Upgrade3Ingridients].targetProgress &&
                    !missionSet6[(int) Mission6Ids.Upgrade3Ingridients].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Upgrade3Ingridients].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.Upgrade3Ingridients].currentProgress =
                        totalIngriPrudUp;
                }

                break;
            
            // Threshold on interior upgrade slot 8 of the current city. This case reports the
            // clear once, when it unlocks.
            case Mission6Ids.BuyYourFoodTruckAMahjong:
                var interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[8];
                if (interiorUpgrade.upgradeLevel >= missionSet6[(int)Mission6Ids.BuyYourFoodTruckAMahjong].targetProgress
                    && !missionSet6[(int)Mission6Ids.BuyYourFoodTruckAMahjong].isUnlocked)
                {
                    missionSet6[(int)Mission6Ids.BuyYourFoodTruckAMahjong].isUnlocked = true;
                    missionSet6[(int)Mission6Ids.BuyYourFoodTruckAMahjong].currentProgress =
                        missionSet6[(int) Mission6Ids.BuyYourFoodTruckAMahjong].targetProgress;
                    
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                }

                if (!missionSet6[(int) Mission6Ids.BuyYourFoodTruckAMahjong].isUnlocked &&
                    missionSet6[(int) Mission6Ids.BuyYourFoodTruckAMahjong].currentProgress <=
                    missionSet6[(int) Mission6Ids.BuyYourFoodTruckAMahjong].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.BuyYourFoodTruckAMahjong].currentProgress = 
                        interiorUpgrade.upgradeLevel;
                }
                
                break;
            
            case Mission6Ids.Serve5TofuIn7Seconds:

                
                break;
            
            // Reads product upgrade slot 2 of the fixed city index 5. The stored upgradeLevel is
            // shifted up by one before every comparison and before it is stored.
            case Mission6Ids.UpgradeAsianPuddingToLevel3:

                // Because of the shift, with a target of 3 a stored level of 2 already unlocks.
                // This case does not call ReportMissionCleared.
                if (UpgradeManager.productUpgradePerCity[5].productUpgrade[2].upgradeLevel+1 >= missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].targetProgress
                    && !missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].currentProgress =
                        missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].targetProgress;

                }

                // Progress is refreshed only while Global.AsianPuddingUnlocked equals 1. Otherwise
                // a locked entry keeps whatever progress it had. When refreshed, a stored level of
                // 0 shows as 1.
                if (missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].currentProgress <
                    missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].targetProgress &&
                    !missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].isUnlocked && Global.AsianPuddingUnlocked == 1)
                {
                    missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.UpgradeAsianPuddingToLevel3].currentProgress =
                        UpgradeManager.productUpgradePerCity[5].productUpgrade[2].upgradeLevel+1;
                }
                
                break;
            
            // Counter case fed by Global.TotalDailyCoinCollectInAsianStreat. It unlocks when that
            // running total reaches the target, with no call to ReportMissionCleared.
            case Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow:

                if (Global.TotalDailyCoinCollectInAsianStreat >=
                    missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow]
                        .targetProgress
                    && !missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow]
                        .isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow].currentProgress =
                        missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow].targetProgress;
                }

                if (missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow]
                        .currentProgress <
                    missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow]
                        .targetProgress &&
                    !missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow]
                        .isUnlocked)
                {
                     missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow].isUnlocked= false;
                    // Below the target, progress copies the running coin total. With a target of
                    // 1000, a total of 640 shows 640.
                    missionSet6[(int) Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow].currentProgress = 
                        Global.TotalDailyCoinCollectInAsianStreat;
                }

                break;
            
            case Mission6Ids.Serve2PuddingsIn2Seconds:

                break;
            
            // The unlock test compares Global.MakeEverySingleAsianDish against the fixed value 15,
            // not against targetProgress. The target is only used for the pinned progress and for
            // the guard below. No clear is reported.
            case Mission6Ids.MakeEverySingleDish:
                if (Global.MakeEverySingleAsianDish >= 15
                    && !missionSet6[(int) Mission6Ids.MakeEverySingleDish].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.MakeEverySingleDish].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.MakeEverySingleDish].currentProgress =
                        missionSet6[(int) Mission6Ids.MakeEverySingleDish].targetProgress;
                }

                if (missionSet6[(int) Mission6Ids.MakeEverySingleDish].currentProgress <
                    missionSet6[(int) Mission6Ids.MakeEverySingleDish].targetProgress &&
                    !missionSet6[(int) Mission6Ids.MakeEverySingleDish].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.MakeEverySingleDish].isUnlocked = false;
                    // Progress stays 0 while locked, so the count in
                    // Global.MakeEverySingleAsianDish is never shown as partial progress.
                    missionSet6[(int) Mission6Ids.MakeEverySingleDish].currentProgress =
                        0;
                }
                break;
            
            // Unlocks when either interior upgrade slot 13 or slot 2 of the current city has any
            // level above zero. targetProgress plays no part in that test.
            case Mission6Ids.MakeYourFoodTruckmoreEntertaining:
                var interiorUpgrade2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[13];
                var interiorUpgrade3 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2];
                // Example: slot 13 at 0 and slot 2 at 1 is enough. The entry unlocks, progress
                // becomes the target and the clear is reported once through the nested isUnlocked
                // check.
                if (interiorUpgrade2.upgradeLevel > 0 || interiorUpgrade3.upgradeLevel > 0)
                {
                    if (!missionSet6[(int)Mission6Ids.MakeYourFoodTruckmoreEntertaining].isUnlocked)
                    {
                        missionSet6[(int)Mission6Ids.MakeYourFoodTruckmoreEntertaining].isUnlocked = true;
                        missionSet6[(int)Mission6Ids.MakeYourFoodTruckmoreEntertaining].currentProgress =
                        missionSet6[(int) Mission6Ids.MakeYourFoodTruckmoreEntertaining].targetProgress;
                        
                        ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                    }
                }

                // A locked entry below its target is held at 0, because the condition above is
                // yes/no rather than a count.
                if (missionSet6[(int) Mission6Ids.MakeYourFoodTruckmoreEntertaining].currentProgress<
                    missionSet6[(int) Mission6Ids.MakeYourFoodTruckmoreEntertaining].targetProgress
                && !missionSet6[(int)Mission6Ids.MakeYourFoodTruckmoreEntertaining].isUnlocked)
                {
                    missionSet6[(int)Mission6Ids.MakeYourFoodTruckmoreEntertaining].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.MakeYourFoodTruckmoreEntertaining].currentProgress =
                        0;
                }
                
                break;
           
            // Counter case fed by Global.NoOfAsianFishServed. With a target of 50, a count of 31
            // shows 31 and 50 unlocks and reports.
            case Mission6Ids.Serve50Fishes:

                if (Global.NoOfAsianFishServed >=
                    missionSet6[(int) Mission6Ids.Serve50Fishes].targetProgress
                    && !missionSet6[(int) Mission6Ids.Serve50Fishes].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Serve50Fishes].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Serve50Fishes].currentProgress =
                        missionSet6[(int) Mission6Ids.Serve50Fishes].targetProgress;
                    
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                    
                }

                if (!missionSet6[(int) Mission6Ids.Serve50Fishes].isUnlocked &&
                    missionSet6[(int) Mission6Ids.Serve50Fishes].currentProgress <=
                    missionSet6[(int) Mission6Ids.Serve50Fishes].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.Serve50Fishes].currentProgress =
                        Global.NoOfAsianFishServed;
                }
                break;
            
            // Flag case driven by Global.isFillTheTabletopWithDifferentAsianDishes. On unlock,
            // progress is set to 1 rather than to targetProgress, and no clear is reported.
            case Mission6Ids.FillTheWholeTabletopWithDifferentDishes:

                if (Global.isFillTheTabletopWithDifferentAsianDishes &&
                    !missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].currentProgress =
                        1;
                }

                // The guard only checks isUnlocked, so every call made while the flag is false
                // resets progress to 0, whatever was stored before.
                if (!missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.FillTheWholeTabletopWithDifferentDishes].currentProgress = 0;
                }

                break;
            
            // Looks for a fully upgraded group in the fixed city index 5, checking in order
            // ingredients, then appliances, then the interiorUpgrade array of the exterior table.
            // It stops at the first group that is full.
            case Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull:

                // Both totals are sums over a whole group. A group counts as full when the summed
                // levels equal the summed maxUpgradeLevel values. An empty group gives 0 equal to
                // 0 and counts as full.
                var completeUpgradeSteps = 0;
                var totalUpgradeSteps = 0;

                bool shouldUnlock = false;
                
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade.Length; i++)
                {
                    completeUpgradeSteps += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel;
                    totalUpgradeSteps += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].maxUpgradeLevel;
                }

                // Example: ingredient levels {3, 2} with maxima {3, 3} give 5 against 6, so
                // ingredients are not full and the appliance group is tried next.
                if (completeUpgradeSteps == totalUpgradeSteps)
                {
                    shouldUnlock = true;
                }
                else
                {
                    // Both totals must be cleared before the next group, or the ingredient sums
                    // would carry into the appliance comparison.
                    completeUpgradeSteps = 0;
                    totalUpgradeSteps = 0;
                    for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade.Length; i++)
                    {
                        completeUpgradeSteps += UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade[i].upgradeLevel;
                        totalUpgradeSteps += UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade[i].maxUpgradeLevel;
                    }

                    if (completeUpgradeSteps == totalUpgradeSteps)
                    {
                        shouldUnlock = true;
                    }
                    else
                    {
                        // Reset again before the last group, for the same reason as before the
                        // appliance group.
                        completeUpgradeSteps = 0;
                        totalUpgradeSteps = 0;
                        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade.Length; i++)
                        {
                            completeUpgradeSteps += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel;
                            totalUpgradeSteps += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].maxUpgradeLevel;
                        }

                        if (completeUpgradeSteps == totalUpgradeSteps)
                        {
                            shouldUnlock = true;
                        }
                    }
                }

                // Unlocks without calling ReportMissionCleared. A locked entry is held at 0 below.
                if (shouldUnlock && !missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].currentProgress =
                        missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].targetProgress;
                }

                if (missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].currentProgress <
                    missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].targetProgress &&
                    !missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull].currentProgress = 0;
                }

                break;
            
            // Flag case driven by Global.IsAsianNinePanAreUsedOnce. On unlock, progress is set to
            // 1 and the clear is reported once. There is no tracking block, so a locked entry
            // keeps its stored progress.
            case Mission6Ids.Fill9PansWithFoodAtOnce:

                if (Global.IsAsianNinePanAreUsedOnce && !missionSet6[(int) Mission6Ids.Fill9PansWithFoodAtOnce].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Fill9PansWithFoodAtOnce].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Fill9PansWithFoodAtOnce].currentProgress =
                        1;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                }
                
                break;
            
            // Counter case fed by Global.NoOfMainDishesServedInAsianStreat, following the same
            // unlock, report, then track order as the other served-item counters.
            case Mission6Ids.Serve1000Dishes:
                if (Global.NoOfMainDishesServedInAsianStreat >= missionSet6[(int) Mission6Ids.Serve1000Dishes].targetProgress
                    && !missionSet6[(int) Mission6Ids.Serve1000Dishes].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Serve1000Dishes].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Serve1000Dishes].currentProgress =
                        missionSet6[(int) Mission6Ids.Serve1000Dishes].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                    
                }

                if (!missionSet6[(int) Mission6Ids.Serve1000Dishes].isUnlocked &&
                    missionSet6[(int) Mission6Ids.Serve1000Dishes].currentProgress <=
                    missionSet6[(int) Mission6Ids.Serve1000Dishes].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.Serve1000Dishes].currentProgress =
                        Global.NoOfMainDishesServedInAsianStreat ;
                }
                
                break;
            
            // Counter case fed by Global.NoOfAsianPuddingServed. With a target of 30, a count of
            // 12 shows 12 and 30 unlocks and reports.
            case Mission6Ids.Serve30PiecesOfPudding:
                
                if (Global.NoOfAsianPuddingServed >= missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].targetProgress
                    && !missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].currentProgress =
                        missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                    
                }

                if (!missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].isUnlocked &&
                    missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].currentProgress <=
                    missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.Serve30PiecesOfPudding].currentProgress =
                        Global.NoOfAsianPuddingServed ;
                }
                
                break;
            
            // Counter case fed by Global.NoOfAsianSoyGravyServed, with the same order of steps.
            // Once unlocked, later calls leave the pinned progress alone.
            case Mission6Ids.Serve1000BowlsOfSoyGravy:

                if (Global.NoOfAsianSoyGravyServed >= missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].targetProgress
                    && !missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].isUnlocked = true;
                    missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].currentProgress =
                        missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].targetProgress;
                    ReportMissionCleared((int) missionIds + 1,
                        missionSet6[(int) missionIds].title);
                    
                }

                if (!missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].isUnlocked &&
                    missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].currentProgress <=
                    missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].targetProgress)
                {
                    missionSet6[(int) Mission6Ids.Serve1000BowlsOfSoyGravy].currentProgress =
                        Global.NoOfAsianSoyGravyServed ;
                }
                
                break;
            
            // Counts levels bought across interior upgrades of the fixed city index 5. Only
            // positive levels are added, and the loop stops as soon as the running count reaches
            // targetProgress.
            case Mission6Ids.Purchase15ExteriorUpgrades:
                var noOfUpgradesBought = 0;
                var unlockAll = false;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel>0)
                    {
                        noOfUpgradesBought += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel;
                        if (noOfUpgradesBought >=
                            missionSet6[(int)Mission6Ids.Purchase15ExteriorUpgrades].targetProgress)
                        {
                            break;
                        }
                    }
                }

                // Example with target 15: levels {5, 0, 6, 4, 3} reach 15 at the fourth slot, and
                // the loop stops there. The entry unlocks with progress 15, without a call to
                // ReportMissionCleared.
                if (noOfUpgradesBought >=
                    missionSet6[(int)Mission6Ids.Purchase15ExteriorUpgrades].targetProgress
                    || unlockAll)
                {
                    if (!missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].isUnlocked)
                    {
                        missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].isUnlocked = true;
                        missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].currentProgress =
                            missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].targetProgress;
                    }
                }

                // When reached, the loop found no stopping point, so the count is the full sum of
                // positive levels. It is stored as progress, for example 11 against a target of
                // 15.
                if (missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].currentProgress <
                    missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].targetProgress &&
                    !missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].isUnlocked)
                {
                    missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].isUnlocked = false;
                    missionSet6[(int) Mission6Ids.Purchase15ExteriorUpgrades].currentProgress = noOfUpgradesBought;
                }
                break;
        }
        
        // Runs after whichever case matched. The set-6 entries, like the set-5 ones, are only
        // changed in memory inside the switch.
        SaveMissions((int) missionIds);
    }
}
