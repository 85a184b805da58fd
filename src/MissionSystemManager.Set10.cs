/*
 * Evaluates one mission of the tenth mission set against game counters and per-city upgrade state,
 * and writes the result into missionSet10. Each case reads one source and compares it with the
 * entry's targetProgress. That source is either a Global serve or recycle counter, or
 * UpgradeManager's appliance, ingredient, product or exterior upgrade data for the city at
 * Global.cityID. On the first check that meets the target, the case marks the entry unlocked, sets
 * its progress to the target and calls ReportMissionCleared. While the entry stays locked, its
 * currentProgress is refreshed from the same source, or held at 0 for all-or-nothing missions.
 * After the switch, SaveMissions runs for the given id on every call.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour
{
    /// <summary>
    /// Checks a single mission, chosen by missionIds, which is also used as the index into
    /// missionSet10, so the enum order and the array order must match. Every case reads and writes
    /// only the entry for its own id. Once an entry's isUnlocked is true, neither branch in its
    /// case runs again, so its progress stays at the value written when it cleared, even if the
    /// source later drops.
    /// </summary>
    public void CheckMissionSet10(Mission10Ids missionIds)
	{
        // There is no default case: an id not listed here changes nothing, but the call still
        // reaches SaveMissions below.
        switch (missionIds)
        {
            case Mission10Ids.ServeYourFirstCandyFlossIceCream:
                // Clears once the candy-floss serve counter reaches the target and the entry is
                // still locked; the isUnlocked test stops ReportMissionCleared from being called a
                // second time on later checks.
                if (Global.NoOfCandyFlossIceCreamServed >= missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].targetProgress && missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].currentProgress = missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].targetProgress;
                    // The first argument is one-based: the entry at index 0 is reported as 1,
                    // index 4 as 5. The same formula is used in every case.
                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // All-or-nothing progress: while locked, the shown progress is forced back to 0
                // instead of the live counter, so the entry reads either 0 or the full target.
                if (missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].currentProgress < missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].targetProgress && !missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].isUnlocked)
                {
                    missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.ServeYourFirstCandyFlossIceCream].currentProgress = 0;
                }
                break;
            // Compares the ice cream machine's upgrade level for the current city directly with
            // targetProgress. With a target of 1, any level of 1 or more clears it.
            case Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce:
                bool isMission04Completed = false;
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.IceCreamMachine].upgradeLevel >= missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].targetProgress)
                    isMission04Completed = true;

                if (isMission04Completed == true && missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].currentProgress = missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // As with the first mission, a locked entry shows 0 rather than the current
                // upgrade level.
                if (missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].currentProgress < missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce].currentProgress = 0;
                }
                break;
            // Reads Global.NoOfIceCreamSmoothiesServed as its counter; Serve99Balloons further
            // down reads the same counter against its own target.
            case Mission10Ids.Serve10Balloons:
                if (Global.NoOfIceCreamSmoothiesServed >= missionSet10[(int)Mission10Ids.Serve10Balloons].targetProgress && missionSet10[(int)Mission10Ids.Serve10Balloons].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve10Balloons].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve10Balloons].currentProgress = missionSet10[(int)Mission10Ids.Serve10Balloons].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // Unlike the all-or-nothing cases, progress here tracks the live counter: with 7
                // served and a target of 10, currentProgress becomes 7.
                if (missionSet10[(int)Mission10Ids.Serve10Balloons].currentProgress < missionSet10[(int)Mission10Ids.Serve10Balloons].targetProgress && missionSet10[(int)Mission10Ids.Serve10Balloons].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve10Balloons].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve10Balloons].currentProgress = Global.NoOfIceCreamSmoothiesServed;
                }
                break;
            // Same shape as the ice cream machine case, but it reads the CandyFlossMachine
            // appliance entry for the current city.
            case Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce:
                bool isMission02Completed = false;
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.CandyFlossMachine].upgradeLevel >= missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].targetProgress)
                    isMission02Completed = true;

                if (isMission02Completed == true && missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].currentProgress = missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].currentProgress < missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce].currentProgress = 0;
                }
                break;
            // Reads Global.NoOfIceCreamsSmoothieInTheRecycleBin; progress stays 0 until the
            // counter reaches the target, then jumps straight to the target.
            case Mission10Ids.DumpOneBallonInTheRecycleBin:
                if (Global.NoOfIceCreamsSmoothieInTheRecycleBin >= missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].targetProgress && missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].currentProgress = missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].currentProgress < missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].targetProgress && missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.DumpOneBallonInTheRecycleBin].currentProgress = 0;
                }
                break;
            // Counts how many of the four named ingredients (Vanilla, Chocolate, Strawberry, Mint)
            // have an upgrade level of at least 1 in the current city, so noOfCreamFlavourUpgraded
            // ranges from 0 to 4.
            case Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce:
                int noOfCreamFlavourUpgraded = 0;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Vanilla].upgradeLevel >= 1)
                    noOfCreamFlavourUpgraded += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Chocolate].upgradeLevel >= 1)
                    noOfCreamFlavourUpgraded += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Strawberry].upgradeLevel >= 1)
                    noOfCreamFlavourUpgraded += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Mint].upgradeLevel >= 1)
                    noOfCreamFlavourUpgraded += 1;

                // The count is compared with the stored targetProgress. It is not compared with
                // the literal four, so a target below 4 would clear with fewer flavours.
                if (noOfCreamFlavourUpgraded >= missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].currentProgress = missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].currentProgress < missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].isUnlocked = false;
                    // Partial progress is the flavour count: if Vanilla and Mint are upgraded but
                    // Chocolate and Strawberry are not, progress becomes 2.
                    missionSet10[(int)Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce].currentProgress = noOfCreamFlavourUpgraded;
                }
                break;
            // Uses the same candy-floss counter as the first mission in this set, but with its own
            // larger target, so both entries advance from one counter.
            case Mission10Ids.Serve50CandyFlossIceCreams:
                if (Global.NoOfCandyFlossIceCreamServed >= missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].currentProgress = missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // This branch compares the live counter, not the stored currentProgress, with the
                // target. While locked the two hold the same value after each check, so the
                // outcome matches the other serve cases.
                if (Global.NoOfCandyFlossIceCreamServed < missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve50CandyFlossIceCreams].currentProgress = Global.NoOfCandyFlossIceCreamServed;
                }
                break;
            // The target here is not fixed data: it is rewritten from the machine's
            // maxUpgradeLevel on every check, so a change in the maximum moves the goal.
            case Mission10Ids.FullyUpgradeYourIceCreamMachine:
                bool isProductAppliancesUpgradeCompleted = false;
                int iceCreamMachineLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.IceCreamMachine].upgradeLevel;
                int iceCreamMachineMaxLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.IceCreamMachine].maxUpgradeLevel;
                // Using >= rather than == also clears the mission if the level is ever above the
                // stored maximum.
                if (iceCreamMachineLevel >= iceCreamMachineMaxLevel)
                {
                    isProductAppliancesUpgradeCompleted = true;
                }
                // The target is written before either branch runs, so both the clear check and the
                // progress check use the current maximum. Example: level 3 of max 5 leaves target
                // 5 and progress 3.
                missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].targetProgress = iceCreamMachineMaxLevel;
                if (isProductAppliancesUpgradeCompleted == true)
                {
                    if (missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].isUnlocked = true;
                        missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].currentProgress = iceCreamMachineMaxLevel;
                        ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                    }
                }
                // When locked and below the maximum, progress mirrors the machine's current level
                // rather than a count of steps.
                if (missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].currentProgress < iceCreamMachineMaxLevel && missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourIceCreamMachine].currentProgress = iceCreamMachineLevel;
                }
                break;
            // Same as the ice cream machine case, but for the CandyFlossMachine appliance: the
            // target becomes its maxUpgradeLevel on every check.
            case Mission10Ids.FullyUpgradeYourCandyFlossMaker:
                bool isMission08Completed = false;

                int upgradeLevelMission08 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.CandyFlossMachine].upgradeLevel;
                int maxUpgradeLevelMission08 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.CandyFlossMachine].maxUpgradeLevel;
                if (upgradeLevelMission08 >= maxUpgradeLevelMission08)
                    isMission08Completed = true;

                // This overwrite happens even after the mission has cleared, so the stored target
                // always reflects the latest maximum.
                missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].targetProgress = maxUpgradeLevelMission08;
                if (isMission08Completed == true && missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].currentProgress = maxUpgradeLevelMission08;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].currentProgress < maxUpgradeLevelMission08 && missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.FullyUpgradeYourCandyFlossMaker].currentProgress = upgradeLevelMission08;
                }
                break;
            // Counts the entries in the city's exterior upgrade array whose level is at least 1
            // and requires every entry to be counted. The array it walks is the interiorUpgrade
            // field of exteriorUpgradePerCity.
            case Mission10Ids.UpgradeEveryExteriorItemAtleastOnce:
                bool isUpgradedToMaxLevel = false;
                int count = 0;
                // The loop bound is re-read from the array's Length on each pass, so the count
                // covers however many entries this city has.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        InteriorUpgrade exteriorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
                        if (exteriorUpgrade.upgradeLevel >= 1)
                            count += 1;
                    }
                }
                // Equality with the array length means every entry is upgraded. With an empty
                // array, count and length are both 0, so the mission clears at once.
                if (count == UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length)
                    isUpgradedToMaxLevel = true;

                // The target is reset to the number of exterior entries each time. Example: 6
                // entries with 4 upgraded gives target 6 and, while locked, progress 4.
                missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].targetProgress = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length;
                if (isUpgradedToMaxLevel == true && missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].currentProgress = missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].currentProgress < missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.UpgradeEveryExteriorItemAtleastOnce].currentProgress = count;
                }
                break;
            // Reads Global.NoOfIceCreamsServedInIceCreamStreet; Serve500IceCreams below reads the
            // same counter, so both entries advance together toward different targets.
            case Mission10Ids.Serve250IceCreams:
                if (Global.NoOfIceCreamsServedInIceCreamStreet >= missionSet10[(int)Mission10Ids.Serve250IceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve250IceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve250IceCreams].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve250IceCreams].currentProgress = missionSet10[(int)Mission10Ids.Serve250IceCreams].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // Progress follows the street counter while locked: 180 served against a target of
                // 250 gives progress 180.
                if (missionSet10[(int)Mission10Ids.Serve250IceCreams].currentProgress < missionSet10[(int)Mission10Ids.Serve250IceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve250IceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve250IceCreams].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve250IceCreams].currentProgress = Global.NoOfIceCreamsServedInIceCreamStreet;
                }
                break;
            // Counts the four named ingredients whose level has reached their own maxUpgradeLevel.
            // Each flavour is compared with its own maximum, so flavours with different ceilings
            // are handled individually.
            case Mission10Ids.FullyUpgradeAllIceCreamFlavours:
                int noOfFlavourUpgradeCompleted = 0;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Vanilla].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Vanilla].maxUpgradeLevel)
                    noOfFlavourUpgradeCompleted += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Chocolate].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Chocolate].maxUpgradeLevel)
                    noOfFlavourUpgradeCompleted += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Strawberry].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Strawberry].maxUpgradeLevel)
                    noOfFlavourUpgradeCompleted += 1;

                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Mint].upgradeLevel >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)Ingredients.Mint].maxUpgradeLevel)
                    noOfFlavourUpgradeCompleted += 1;

                // Clears when the number of fully upgraded flavours reaches the stored target. The
                // target is not rewritten here, unlike the appliance full-upgrade cases.
                if (noOfFlavourUpgradeCompleted >= missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].currentProgress = missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].currentProgress < missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].isUnlocked = false;
                    // Example: Vanilla and Chocolate at max, Strawberry and Mint below it, gives
                    // progress 2.
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllIceCreamFlavours].currentProgress = noOfFlavourUpgradeCompleted;
                }
                break;
            // The extra braces scope count1 to this case. This lets another case declare count2
            // under the same pattern without clashing in the switch's shared scope.
            case Mission10Ids.UpgradeAllBalloonsOnce:
                {
                    int count1 = 0;
                    // Three product types are checked here: Chocolate, Strawberry and Mint. A
                    // level of at least 1 on each counts toward the total of 0 to 3.
                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Chocolate].upgradeLevel >= 1)
                        count1 += 1;

                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Strawberry].upgradeLevel >= 1)
                        count1 += 1;

                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Mint].upgradeLevel >= 1)
                        count1 += 1;

                    if (count1 >= missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].isUnlocked = true;
                        missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].currentProgress = missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                    }

                    if (missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].currentProgress < missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].targetProgress && missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].isUnlocked = false;
                        // Partial progress is the number of product types upgraded at least once.
                        missionSet10[(int)Mission10Ids.UpgradeAllBalloonsOnce].currentProgress = count1;
                    }
                }
                break;
            // Checks five named exterior entries in the current city's array: BoatMannequin, Wall,
            // Chairs, Fencing and FenceLanterns. Each one that has reached its own maximum adds 1
            // to the count.
            case Mission10Ids.FullyUpgradeAllExteriorItemsForTips:
                int noOfUpgrades = 0;

                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.BoatMannequin].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.BoatMannequin].maxUpgradeLevel)
                    noOfUpgrades += 1;

                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Wall].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Wall].maxUpgradeLevel)
                    noOfUpgrades += 1;

                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Chairs].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Chairs].maxUpgradeLevel)
                    noOfUpgrades += 1;

                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Fencing].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.Fencing].maxUpgradeLevel)
                    noOfUpgrades += 1;

                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.FenceLanterns].upgradeLevel >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.FenceLanterns].maxUpgradeLevel)
                    noOfUpgrades += 1;

                // The clear threshold is the literal 5, not targetProgress, so all five named
                // entries must be at their maximum whatever the stored target says. The stored
                // target is still used below, both as the value progress is set to on clearing and
                // as the bound for the partial progress update.
                if (noOfUpgrades >= 5 && missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].currentProgress = missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].currentProgress < missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].isUnlocked = false;
                    // Example: Wall and Chairs at maximum, the other three not, gives progress 2
                    // while locked.
                    missionSet10[(int)Mission10Ids.FullyUpgradeAllExteriorItemsForTips].currentProgress = noOfUpgrades;
                }
                break;
            // Same counter as Serve10Balloons with a higher target. When this counter crosses both
            // targets in one session, each entry clears on its own check.
            case Mission10Ids.Serve99Balloons:
                if (Global.NoOfIceCreamSmoothiesServed >= missionSet10[(int)Mission10Ids.Serve99Balloons].targetProgress && missionSet10[(int)Mission10Ids.Serve99Balloons].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve99Balloons].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve99Balloons].currentProgress = missionSet10[(int)Mission10Ids.Serve99Balloons].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.Serve99Balloons].currentProgress < missionSet10[(int)Mission10Ids.Serve99Balloons].targetProgress && missionSet10[(int)Mission10Ids.Serve99Balloons].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve99Balloons].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve99Balloons].currentProgress = Global.NoOfIceCreamSmoothiesServed;
                }
                break;
            // The larger target on the same street counter as Serve250IceCreams. Progress keeps
            // rising here after the smaller mission has already cleared.
            case Mission10Ids.Serve500IceCreams:
                if (Global.NoOfIceCreamsServedInIceCreamStreet >= missionSet10[(int)Mission10Ids.Serve500IceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve500IceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve500IceCreams].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve500IceCreams].currentProgress = missionSet10[(int)Mission10Ids.Serve500IceCreams].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.Serve500IceCreams].currentProgress < missionSet10[(int)Mission10Ids.Serve500IceCreams].targetProgress && missionSet10[(int)Mission10Ids.Serve500IceCreams].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve500IceCreams].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve500IceCreams].currentProgress = Global.NoOfIceCreamsServedInIceCreamStreet;
                }
                break;
            // Braces scope count2 to this case. It counts the three product types that have
            // reached their own maxUpgradeLevel.
            case Mission10Ids.FullyUpgradeAllBalloons:
                {
                    int count2 = 0;

                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Chocolate].upgradeLevel >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Chocolate].maxUpgradeLevel)
                        count2 += 1;

                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Strawberry].upgradeLevel >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Strawberry].maxUpgradeLevel)
                        count2 += 1;

                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Mint].upgradeLevel >= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductTypes.Mint].maxUpgradeLevel)
                        count2 += 1;

                    // Requires the count to reach the stored target; with a target of 3, all three
                    // product types must be fully upgraded.
                    if (count2 >= missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].isUnlocked = true;
                        missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].currentProgress = missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                    }

                    if (missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].currentProgress < missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].isUnlocked = false;
                        missionSet10[(int)Mission10Ids.FullyUpgradeAllBalloons].currentProgress = count2;
                    }
                }
                break;
            // Compares the HeliumCylinder appliance's level with its own maximum. Unlike the other
            // full-upgrade appliance cases, targetProgress is not rewritten from that maximum
            // here.
            case Mission10Ids.FullyUpgradeHeliumTank:
                bool isMission20Completed = false;
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.HeliumCylinder].upgradeLevel >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.HeliumCylinder].maxUpgradeLevel)
                    isMission20Completed = true;

                if (isMission20Completed == true && missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].isUnlocked = true;
                    // On clearing, progress is set to the cylinder's maxUpgradeLevel rather than
                    // to targetProgress, so the two are equal only if the stored target matches
                    // the maximum.
                    missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.HeliumCylinder].maxUpgradeLevel;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                // The partial progress branch compares against the stored targetProgress, and
                // copies the cylinder's current level into progress while locked.
                if (missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].currentProgress < missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].targetProgress && missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.FullyUpgradeHeliumTank].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)Appliances.HeliumCylinder].upgradeLevel;
                }
                break;
            // Reads only the HoloBooth entry of the exterior array and compares its level directly
            // with targetProgress.
            case Mission10Ids.UpgradeYourExteriorForAdditionalCustomers:
                int holoBoothUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorUpgradeTypes.HoloBooth].upgradeLevel;
                if (holoBoothUpgradeLevel >= missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].targetProgress && missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].currentProgress = missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].currentProgress < missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].targetProgress && missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].isUnlocked = false;
                    // While locked, progress is the HoloBooth's current level, for example 1 of a
                    // target of 2.
                    missionSet10[(int)Mission10Ids.UpgradeYourExteriorForAdditionalCustomers].currentProgress = holoBoothUpgradeLevel;
                }
                break;
            // Reads Global.NoOfIceCreamsCandyPopsServed as the serve counter for this entry.
            case Mission10Ids.Serve50Cupcakes:
                if (Global.NoOfIceCreamsCandyPopsServed >= missionSet10[(int)Mission10Ids.Serve50Cupcakes].targetProgress && missionSet10[(int)Mission10Ids.Serve50Cupcakes].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve50Cupcakes].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.Serve50Cupcakes].currentProgress = missionSet10[(int)Mission10Ids.Serve50Cupcakes].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.Serve50Cupcakes].currentProgress < missionSet10[(int)Mission10Ids.Serve50Cupcakes].targetProgress && missionSet10[(int)Mission10Ids.Serve50Cupcakes].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.Serve50Cupcakes].isUnlocked = false;
                    missionSet10[(int)Mission10Ids.Serve50Cupcakes].currentProgress = Global.NoOfIceCreamsCandyPopsServed;
                }
                break;
            // The target is the number of appliances in the current city. Every appliance must
            // reach its own maximum for this mission to clear.
            case Mission10Ids.CompleteAllKitchenUpgrades:
                int noOfApplicnces = 0;
                int appliancesUpgrades = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                // This is written before the count, so an appliance added to the array raises the
                // goal on the next check. With an empty array, the target is 0 and the count of 0
                // clears at once.
                missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].targetProgress = appliancesUpgrades;

                for (int i = 0; i < appliancesUpgrades; i++)
                {
                    ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (applianceUpgrade.upgradeLevel >= applianceUpgrade.maxUpgradeLevel)
                        noOfApplicnces += 1;
                }
                // Example: 4 appliances with 2 at max gives 2 >= 4, which is false, so the mission
                // stays locked and progress becomes 2.
                if (noOfApplicnces >= missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].targetProgress)
                {
                    if (missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].isUnlocked == false)
                    {
                        missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].isUnlocked = true;
                        missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].currentProgress = missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                        // Only this case sets this flag. It is set once, in the same step that
                        // clears the mission.
                        Global.showOnBoardingForMissions = true;
                    }
                }
                // This branch uses <= rather than <, and it only writes progress, leaving
                // isUnlocked alone. Progress updates whenever the entry is locked and not above
                // the target.
                if (missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].isUnlocked == false && missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].currentProgress <= missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].targetProgress)
                {
                    missionSet10[(int)Mission10Ids.CompleteAllKitchenUpgrades].currentProgress = noOfApplicnces;
                }
                break;
            // Counts exterior entries that have a level above 0 and have also reached their
            // maximum. An entry whose maximum is 0 is never counted, because it fails the level >
            // 0 test first.
            case Mission10Ids.CompleteAllExteriorUpgrades:
                int noOfUpgradesCompleted = 0;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        InteriorUpgrade exteriorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
                        if (exteriorUpgrade.upgradeLevel >= exteriorUpgrade.maxUpgradeLevel)
                            noOfUpgradesCompleted += 1;
                    }
                }

                // Unlike the case that upgrades every exterior item at least once, the target here
                // is not rewritten from the array length. The stored targetProgress decides how
                // many fully upgraded entries are needed.
                if (noOfUpgradesCompleted >= missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].targetProgress && missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].isUnlocked = true;
                    missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].currentProgress = missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].targetProgress;

                    ReportMissionCleared((int)missionIds + 1, missionSet10[(int)missionIds].title);
                }

                if (missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].currentProgress < missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].targetProgress && missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].isUnlocked == false)
                {
                    missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].isUnlocked = false;
                    // Example: 3 of the exterior entries at their maximum gives progress 3 while
                    // locked.
                    missionSet10[(int)Mission10Ids.CompleteAllExteriorUpgrades].currentProgress = noOfUpgradesCompleted;
                }
                break;
        }
        // Runs after every case, and also for an id with no case. The entry index for the id is
        // passed, so the state just written for that entry is saved.
        SaveMissions((int)missionIds);
	}
}
