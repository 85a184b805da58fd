/*
 * Tracks mission completion for the current city. CheckMissions first calls LoadMission, then
 * picks the mission array for Global.cityID and runs the matching per-set checker on each mission
 * that is still locked. Each checker reads a live counter, flag or upgrade level from Global or
 * UpgradeManager. Once the goal is met, it marks the mission unlocked and pins currentProgress to
 * targetProgress; otherwise it copies the live value into currentProgress. It then passes the
 * mission index to SaveMissions. The mission arrays are static, so every caller shares one state,
 * and each array position doubles as the value of its MissionNIds enum.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class MissionSystemManager : MonoBehaviour
{
    public StartMissionPosition[] startMissionPosition;
    public int totalNoOfMissionSets;
    /// <summary>
    /// Each static array holds one city's missions and is shared by every instance and scene. Array
    /// position doubles as the mission id: the checkers cast a loop index to the matching
    /// MissionNIds enum and cast the enum back to index the array, so array order must follow enum
    /// order. CheckMissions reads sets 1 to 14.
    /// </summary>
    public static Missions1[] missionSet1;
    public static Missions2[] missionSet2;
    public static Missions3[] missionSet3;
    public static Missions4[] missionSet4;
    public static Missions5[] missionSet5;
    public static Missions6[] missionSet6;
    public static Missions7[] missionSet7;
    public static Missions8[] missionSet8;
    public static Missions9[] missionSet9;
    public static Missions10[] missionSet10;
    public static Missions11[] missionSet11;
    public static Missions12[] missionSet12;
    public static Missions13[] missionSet13;
    public static Missions14[] missionSet14;
    public static Missions15[] missionSet15;
    public static Missions16[] missionSet16;
    public static Missions17[] missionSet17;
    public static Missions18[] missionSet18;
    public static Missions19[] missionSet19;
    public static Missions20[] missionSet20;
    public static Missions21[] missionSet21;
    public static Missions22[] missionSet22;
    public static Missions23[] missionSet23;
    public static Missions24[] missionSet24;

    #region Singleton
    /// <summary>
    /// Backing field for the singleton. It is set by Awake when empty, or by the first read of
    /// instance that finds a component in the scene.
    /// </summary>
    private static MissionSystemManager _instance;
    public static MissionSystemManager instance
    {
        get
        {
            // Until Awake or a lookup fills the field, each read searches the scene with
            // FindObjectOfType. If no MissionSystemManager exists, the getter returns null and
            // searches again on the next read.
            if (_instance == null)
            {
                _instance = FindObjectOfType<MissionSystemManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Only the first instance to wake claims the singleton. A later copy leaves the earlier
        // reference in place and is not destroyed here.
        if (_instance == null)
            _instance = this;
    }
    #endregion

    public Transform coinTargetPos;
    public Transform xpTragetPos;
    [HideInInspector]
    public float targetTimeForMissionCoinPack = 1;
    [HideInInspector]
    public float targetTimeForMissionEmptyGrill = 5;
    public bool missionRelatedToLevelsInPerInGameSession;
    public bool claimMissionRewardClicked;
    public static float missionCompletedProgress;
    public static bool isMissionLoaded;
    private string str;
    /// <summary>
    /// Entry point for a full mission pass over the current city. It evaluates only missions that
    /// are still locked, so a cleared mission is never re-checked or re-saved through this path;
    /// each checker it calls saves the mission it evaluated. A city with no case below falls
    /// through the switch, and nothing is evaluated.
    /// </summary>
    public void CheckMissions()
    {
        // LoadMission is called before any mission array is read, and it runs even when the demo
        // guard below then returns early.
        LoadMission();

        // In a demo level no mission is evaluated. CheckMissionSet1 repeats this guard for callers
        // that reach it directly.
        if (ServerDataHandler.OpenDemoLevel)
            return;

        // Global.cityID is compared with CityToShowIDS values cast to int; each case drives its
        // own mission array and its own checker method.
        switch (Global.cityID)
        {
            case (int)CityToShowIDS.NY:
                // Position i is cast straight to Mission1Ids, so entry i must be the mission that
                // enum value names. An index past the enum's values matches no case in the checker
                // and only reaches SaveMissions. Every city case below uses the same pattern.
                for (int i = 0; i < missionSet1.Length; i++)
                {
                    if (!missionSet1[i].isUnlocked)
                    {
                        CheckMissionSet1((Mission1Ids)i);
                    }
                }

                #region Check 3Or5SecondCoffeeServed
                // Both timed coffee checks run after the loop on every NY pass, regardless of
                // which missions are still locked.
                ChecknoOfCoffeeServedIn3Seconds();
                ChecknoOfCoffeeServedIn5Seconds();
                #endregion
                break;

            case (int)CityToShowIDS.Paris:
                for (int i = 0; i < missionSet2.Length; i++)
                {
                    if (!missionSet2[i].isUnlocked)
                    {
                        CheckMissionSet2((Mission2Ids)i);

                    }
                }
                break;

            case (int)CityToShowIDS.Seoul:
                for (int i = 0; i < missionSet3.Length; i++)
                {
                    if (!missionSet3[i].isUnlocked)
                    {
                        CheckMissionSet3((Mission3Ids)i);

                    }
                }
                break;

            case (int)CityToShowIDS.Japan:
                for (int i = 0; i < missionSet4.Length; i++)
                {
                    if (!missionSet4[i].isUnlocked)
                    {
                        CheckMissionSet4((Mission4Ids)i);

                    }
                }
                break;
            case (int)CityToShowIDS.Italy:
                for (int i = 0; i < missionSet5.Length; i++)
                {
                    if (!missionSet5[i].isUnlocked)
                    {
                        CheckMissionSet5((Mission5Ids)i);
                    }
                }
                break;

            case (int)CityToShowIDS.Mexico:
                for (int i = 0; i < missionSet6.Length; i++)
                {
                    if (!missionSet6[i].isUnlocked)
                    {
                        CheckMissionSet6((Mission6Ids)i);

                    }

                }
                break;

            case (int)CityToShowIDS.BBQPartyOne:
                for (int i = 0; i < missionSet7.Length; i++)
                {
                    if (!missionSet7[i].isUnlocked)
                    {
                        CheckMissionSet7((Mission7Ids)i);

                    }

                }
                //Check only if Gameplay is running, because in case of BBQ party, missions in home screen doesn't contain ingredients and servedItem in inventory.
                if (Global.isGamePlayState)
                {
                    #region 3To5SecondServed
                    CheckNoOfBBQPork_N_ZucchiniServedIn10Seconds();
                    CheckNoOfBBQRootBeersServe3In6Seconds();
                    CheckNoOfBBQCornDogsServe3In6Seconds();
                    CheckNoOfBBQMac_N_CheeseServe3In6Seconds();
                    #endregion
                }
                break;

            case (int)CityToShowIDS.Egypt:
                for (int i = 0; i < missionSet8.Length; i++)
                {
                    if (!missionSet8[i].isUnlocked)
                    {
                        CheckMissionSet8((Mission8Ids)i);
                    }

                }
                break;

            case (int)CityToShowIDS.Greece:
                for (int i = 0; i < missionSet9.Length; i++)
                {
                    if (!missionSet9[i].isUnlocked)
                    {
                        CheckMissionSet9((Mission9Ids)i);
                    }

                }
                break;
            case (int)CityToShowIDS.India:
                for (int i = 0; i < missionSet10.Length; i++)
                {
                    if (!missionSet10[i].isUnlocked)
                    {
                        CheckMissionSet10((Mission10Ids)i);
                    }

                }
                break;

            case (int)CityToShowIDS.Halloween:
                for (int i = 0; i < missionSet11.Length; i++)
                {
                    if (!missionSet11[i].isUnlocked)
                    {
                        CheckMissionSet11((Mission11Ids)i);
                    }

                }
                break;
            case (int)CityToShowIDS.Thailand:
                for (int i = 0; i < missionSet12.Length; i++)
                {
                    if (!missionSet12[i].isUnlocked)
                    {
                        CheckMissionSet12((Mission12Ids)i);
                    }
                }
                break;
            case (int)CityToShowIDS.MovieSets:
                for (int i = 0; i < missionSet13.Length; i++)
                {
                    if (!missionSet13[i].isUnlocked)
                    {
                        CheckMissionSet13((Mission13Ids)i);
                    }

                }
                break;
            case (int)CityToShowIDS.BirthdayParty:
                for (int i = 0; i < missionSet14.Length; i++)
                {
                    if (!missionSet14[i].isUnlocked)
                    {
                        CheckMissionSet14((Mission14Ids)i);
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Evaluates one NY mission. Almost every case follows one pattern: compare a live value with
    /// targetProgress. On the first success it sets isUnlocked, pins currentProgress to
    /// targetProgress, reports the clear and raises Global.showOnBoardingForMissions. While the
    /// mission is still locked, it copies the live value into currentProgress instead. After the
    /// switch, the mission index is passed to SaveMissions whatever happened.
    /// </summary>
    public void CheckMissionSet1(Mission1Ids missionIds)
    {
        // Repeated here because the method is public and may be called outside CheckMissions. In a
        // demo level it returns before anything is evaluated or saved.
        if (ServerDataHandler.OpenDemoLevel)
            return;

        switch (missionIds)
        {
            case Mission1Ids.serve50RedSaucePastas:
            {
                // Example with a target of 50: after 37 red pastas the first test fails, and the
                // block below sets currentProgress to 37. Once the counter reaches 50 the mission
                // unlocks with progress 50. The !isUnlocked test keeps a mission from being
                // reported twice.
                if (Global.totalNoOfRedPastaServed >= missionSet1[(int)Mission1Ids.serve50RedSaucePastas].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    // Mission ids are reported 1-based, so enum value 0 goes out as 1, together
                    // with the mission title.
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                // Runs only while the mission is still locked. A mission cleared just above
                // therefore keeps currentProgress equal to targetProgress, even when the live
                // counter has already passed it, for example 52 served against a target of 50.
                if(!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = Global.totalNoOfRedPastaServed;
                }
            }
            break;

            case Mission1Ids.serve50WhiteSaucePastas:
            {
                if (Global.totalNoOfWhitePastaServed >= missionSet1[(int)Mission1Ids.serve50WhiteSaucePastas].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = Global.totalNoOfWhitePastaServed;
                }
            }
            break;
            case Mission1Ids.goToStoreFreeSectionAndEarnFreeCoins:
            {
                // Flag-driven mission: it clears as soon as Global.isEarnedFromStoreFreeSection is
                // true during a check, with no counter involved.
                if (Global.isEarnedFromStoreFreeSection && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    // A flag has no partial progress, so this mission shows 0 until the flag is
                    // seen set.
                    missionSet1[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission1Ids.fullyUpgradeRedSaucePan:
            {
                // Upgrade tables are indexed by Global.cityID, so this reads the pan of whichever
                // city is current when the check runs.
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.redSaucePan];
                // The configured target is replaced by the pan's maximum level on every call, so
                // the mission follows the appliance's real cap. With a max of 5 and level 3,
                // progress becomes 3; reaching level 5 clears it.
                missionSet1[(int)missionIds].targetProgress = upgrade.maxUpgradeLevel;

                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.fullyUpgradeWhiteSaucePan:
            {
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.WhiteSaucePan];
                missionSet1[(int)missionIds].targetProgress = upgrade.maxUpgradeLevel;

                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }

            }
            break;
            case Mission1Ids.upgradeRedPastaSaucePanAtleastOnce:
            {
                // Unlike the fully-upgrade cases, the configured targetProgress is kept here, so
                // with a target of 1 any single upgrade clears it.
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.redSaucePan];
                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.upgradeWhitePastaSaucePanAtleastOnce:
            {
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.WhiteSaucePan];
                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }

            }
            break;
            case Mission1Ids.serve40CupsOfCoffee:
            {
                if ((Global.totalNoOfCoffeeServed >= missionSet1[(int)Mission1Ids.serve40CupsOfCoffee].targetProgress) && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;

                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = Global.totalNoOfCoffeeServed;
                }
            }
            break;

            case Mission1Ids.upgradeCoffeeAtleastOnce:
            {
                // Reads the product upgrade table, not the appliance table, for the coffee level.
                ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductIds.coffee];
                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.fullyUpgradeTheOven:
            {
                // As with the pans, the target tracks the oven's maxUpgradeLevel on every call.
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.oven];
                missionSet1[(int)missionIds].targetProgress = upgrade.maxUpgradeLevel;

                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.fullyUpgradeGarlicBread:
            {
                // The garlic bread level and cap come from the product table, and the cap becomes
                // the target on every call.
                ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductIds.garlicBread];
                missionSet1[(int)missionIds].targetProgress = upgrade.maxUpgradeLevel;

                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.upgradePlatesAtleastOnce:
            {
                // Plates and serving trays share this one mission. Whichever level reaches the
                // target first clears it, and the second check is then skipped by its !isUnlocked
                // test.
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.Plates];
                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }

                // If the Plates test fails, this second block overwrites the value just written,
                // so the shown progress is the serving trays level. For example, with a target of
                // 2, Plates at 1 and trays at 0, progress is set to 1 and then to 0.
                upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.ServingTrays];
                if (upgrade.upgradeLevel >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = upgrade.upgradeLevel;
                }
            }
            break;
            case Mission1Ids.burnRedPastaSauceAtleastOnce:
            {
                // Counter pattern on burnt red sauce; with a target of 1, the first burn recorded
                // in Global clears it.
                if (Global.totalNumberOfRedPastaSauceBurnt >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }

                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = Global.totalNumberOfRedPastaSauceBurnt;
                }
            }
            break;
            case Mission1Ids.upgradeAllKitchenAppliancesAtleastOnce:
            {
                // Counts how many of the current city's appliances have at least one upgrade, and
                // the target becomes the appliance count. With 6 appliances of which 4 are
                // upgraded, progress is 4 of 6.
                int totalAppliancesHavingLeastOneUpgrade = 0;
                int totalAppliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                missionSet1[(int)missionIds].targetProgress = totalAppliance;

                for (int i = 0; i < totalAppliance; i++)
                {
                    ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (upgrade.upgradeLevel >= 1)
                    {
                        totalAppliancesHavingLeastOneUpgrade++;
                    }
                }
                if (totalAppliancesHavingLeastOneUpgrade >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = totalAppliancesHavingLeastOneUpgrade;
                }
            }
            break;
            case Mission1Ids.fullyUpgradeAllPastaPlates:
            {
                // Adds the Plates and serving trays levels into one total and compares it with the
                // configured target. For example, levels 3 and 2 give 5, which clears any target
                // of 5 or less.
                int fullyUpgraded = 0;
                ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.Plates];
                fullyUpgraded = upgrade.upgradeLevel;

                upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.ServingTrays];
                fullyUpgraded += upgrade.upgradeLevel;

                if (fullyUpgraded >= missionSet1[(int)missionIds].targetProgress && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = fullyUpgraded;
                }
            }
            break;
            case Mission1Ids.placePastasOnAllthePlateAtOnce:
            {
                // Flag-driven like the store mission. Progress stays 0 until
                // Global.isPastasInAllPlates is seen true during a check.
                if (Global.isPastasInAllPlates && !missionSet1[(int)missionIds].isUnlocked)
                {
                    missionSet1[(int)missionIds].isUnlocked = true;
                    missionSet1[(int)missionIds].currentProgress = missionSet1[(int)missionIds].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }

                if (!missionSet1[(int)missionIds].isUnlocked && missionSet1[(int)missionIds].currentProgress <= missionSet1[(int)missionIds].targetProgress)
                {
                    missionSet1[(int)missionIds].currentProgress = 0;
                }
            }
            break;

        }
        // Runs for every id passed in, whether or not anything changed, and also for ids that no
        // case handles.
        SaveMissions((int)missionIds);
    }

    /// <summary>
    /// Evaluates one Paris mission with the same unlock-then-refresh shape as set 1. It has no demo
    /// guard, no ReportMissionCleared call and no onboarding flag, so a clear here only changes
    /// isUnlocked and currentProgress before SaveMissions. Several cases ignore targetProgress in
    /// the unlock test and use a level above 0 or a maximum level instead.
    /// </summary>
    public void CheckMissionSet2(Mission2Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission2Ids.upgradeIcedTeaDispensertolevel1:
            {
                int upgradeLevelOfIcedTeaDispenser = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.IcedTeaDispenser].upgradeLevel;

                // Clears on any iced tea dispenser level above 0, whatever targetProgress holds.
                // Until then, progress is held at 0 rather than set to the level.
                if (upgradeLevelOfIcedTeaDispenser > 0 && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (!missionSet2[(int)missionIds].isUnlocked && missionSet2[(int)missionIds].currentProgress <= missionSet2[(int)missionIds].targetProgress)
                {
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.purchaseAnExtraspaceOnTheTabletop:
            {
                int numberOfTableTops = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.tableTop].upgradeLevel;

                // Any tabletop level above 0 clears it, so while the mission is locked the copied
                // level can only be 0.
                if (numberOfTableTops > 0 && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (!missionSet2[(int)missionIds].isUnlocked && missionSet2[(int)missionIds].currentProgress <= missionSet2[(int)missionIds].targetProgress)
                {
                    missionSet2[(int)missionIds].currentProgress = numberOfTableTops;
                }

            }
            break;
            case Mission2Ids.upgradeEveryApplianceToLevel1:
            {
                // Starts true and turns false at the first appliance still at level 0, leaving the
                // loop early. An empty appliance array leaves it true and clears the mission.
                bool hasAllUpgrade = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    int upgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;

                    if (upgradeLevel == 0)
                    {
                        hasAllUpgrade = false;
                        break;
                    }
                }

                if (hasAllUpgrade && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (!missionSet2[(int)missionIds].isUnlocked && missionSet2[(int)missionIds].currentProgress <= missionSet2[(int)missionIds].targetProgress)
                {
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.upgradeRoundPizzaBaseToLevel1:
            {
                // Reads the ingredient table for the current city; any round pizza base level
                // above 0 clears the mission.
                int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)IngredientIds.roundPizzaBase].upgradeLevel;
                if (upgradeLevel > 0 && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (!missionSet2[(int)missionIds].isUnlocked && missionSet2[(int)missionIds].currentProgress <= missionSet2[(int)missionIds].targetProgress)
                {
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.serve140LemonIcedTeas:
            {
                // Compares Global.TotalNoOfPeachIcedTeaServed with the target. With a target of
                // 140, progress reads 90 after 90 servings, and the mission unlocks at 140.
                if (Global.TotalNoOfPeachIcedTeaServed >= missionSet2[(int)Mission2Ids.serve140LemonIcedTeas].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                // From here on, the refresh is gated on the stored currentProgress being strictly
                // below the target, not on the live value, so it stops updating once stored
                // progress reaches the target.
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = Global.TotalNoOfPeachIcedTeaServed;
                }
            }
            break;
            case Mission2Ids.purchase3IngredientUpgrades:
            {
                int totalNoOfUpgrades = 0;
                // Reads city slot 1 of the ingredient and product tables rather than
                // Global.cityID. Levels add up, so one item at level 2 counts as two upgrades, and
                // each loop stops as soon as the running total reaches the target.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade.Length; i++)
                {
                    int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel;
                    if (upgradeLevel > 0)
                    {
                        totalNoOfUpgrades += upgradeLevel;
                        if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress)
                            break;
                    }
                }

                // Product levels add to the same running total. If the ingredient loop already
                // reached the target, the first upgraded product still adds its level before this
                // loop breaks, so the total can pass the target.
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[1].productUpgrade.Length; i++)
                {
                    int upgradeLevel = UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel;
                    if (upgradeLevel > 0)
                    {
                        totalNoOfUpgrades += upgradeLevel;
                        if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress)
                            break;
                    }
                }

                // Example with a target of 3: ingredient levels 1, 0, 1 give 2, and a first
                // product at level 2 brings the total to 4. The mission then unlocks with progress
                // pinned at 3.
                if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if(missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = totalNoOfUpgrades;
                }
            }
            break;
            case Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins:
            {
            }
            break;
            case Mission2Ids.purchase10IngredientUpgrades:
            {
                int totalNoOfUpgrades = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade.Length; i++)
                {
                    int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel;
                    if (upgradeLevel > 0)
                    {
                        totalNoOfUpgrades += upgradeLevel;
                        if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress)
                            break;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[1].productUpgrade.Length; i++)
                {
                    int upgradeLevel = UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel;
                    if (upgradeLevel > 0)
                    {
                        totalNoOfUpgrades += upgradeLevel;
                        if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress)
                            break;
                    }
                }

                if (totalNoOfUpgrades >= missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                // Unlike the three-upgrade case, this refresh tests the live total instead of the
                // stored progress.
                if (totalNoOfUpgrades < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = totalNoOfUpgrades;
                }
            }
            break;
            case Mission2Ids.upgradeyourDeepFryerToLevel3:
            {
                int upgradeLevelOfDeepFryer = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.deepFryer].upgradeLevel;
                // Compares the deep fryer level with the configured target; with a target of 3 and
                // level 2, progress becomes 2.
                if (upgradeLevelOfDeepFryer >= missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.deepFryer].upgradeLevel;
                }
            }
            break;
            case Mission2Ids.purchaseAnUpgradeThatOnlyIncreasesTippingTime:
            {
                // Both the bonus clock and the big screen TV levels come from the interiorUpgrade
                // array of exteriorUpgradePerCity. The mission clears only when both are above 0,
                // and progress stays 0 until then.
                int level1 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorIds.BonusClock].upgradeLevel;
                int level2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[(int)InteriorIds.BigScreenTv].upgradeLevel;
                if(level1 > 0 && level2 > 0 && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.purchaseAllTheSpacesOnTheTableTop:
            {
                ApplianceUpgrade tableTopSection = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)ApplianceIds.tableTop];
                // Uses the tabletop's own maxUpgradeLevel for the unlock test, while the refresh
                // below still compares against targetProgress. The copied progress is the tabletop
                // level.
                if (tableTopSection.upgradeLevel >= tableTopSection.maxUpgradeLevel && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = tableTopSection.upgradeLevel;
                }
            }
            break;
            case Mission2Ids.fillTheTabletopWithDifferentDishes:
            {
                // Flag-driven: progress is written as 1 on a clear and reset to 0 on every check
                // while locked, so the flag must be true at the moment of a check.
                if (Global.isdifferentPizzaOnTableTop && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = 1;
                }
                if (!missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.upgradeLemonIcedTeaToLevel3:
            {
                // Reads the peach iced tea product level for this mission and compares it with the
                // configured target.
                int upgradeLevelOfPeachIcedTea = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductIds.peachIcedTea].upgradeLevel;
                if (upgradeLevelOfPeachIcedTea >= missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)ProductIds.peachIcedTea].upgradeLevel;
                }
            }
            break;
            case Mission2Ids.serve400ChickenWings:
            {
                if (Global.totalNoOfChickenWingsServed >= missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = true;
                    missionSet2[(int)missionIds].currentProgress = missionSet2[(int)missionIds].targetProgress;
                }
                if (missionSet2[(int)missionIds].currentProgress < missionSet2[(int)missionIds].targetProgress && !missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = Global.totalNoOfChickenWingsServed;
                }
                break;
            }
            case Mission2Ids.treatEveryInterestingCustomerWithATruffleInALevel:
            {
                // Skipped when no truffle was ordered in the level, so 0 served against 0 ordered
                // cannot clear it.
                if (Global.noOfChocolateTruffleOrderedInALevel != 0)
                {
                    // Clears once the level's served count reaches its ordered count, for example
                    // 3 served of 3 ordered. Progress is then 1; otherwise it is reset to 0 on
                    // every check.
                    if (Global.noOfChocolateTruffleServedInALevel >= Global.noOfChocolateTruffleOrderedInALevel && !missionSet2[(int)missionIds].isUnlocked)
                    {
                        missionSet2[(int)missionIds].isUnlocked = true;
                        missionSet2[(int)missionIds].currentProgress = 1;
                    }
                }
                if (!missionSet2[(int)missionIds].isUnlocked)
                {
                    missionSet2[(int)missionIds].isUnlocked = false;
                    missionSet2[(int)missionIds].currentProgress = 0;
                }
            }
            break;
            case Mission2Ids.upgradeEveryTipIncreasingItemToLevel2:
            {
                // Delegates the whole check to CheckTipAmountLevel; this case does not touch
                // missionSet2 directly.
                CheckTipAmountLevel();
            }
            break;
        }
        // As in set 1, the index is handed to SaveMissions after every case, whether or not the
        // mission changed.
        SaveMissions((int)missionIds);
    }
}
