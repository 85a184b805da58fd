/*
 * Handles the player claiming a mission reward, and a store-driven completion of one first-city
 * mission. ClaimMissionReward chooses the current city's mission array from Global.cityID, claims
 * the indexed mission only if it is unlocked, adds its coins to a global running total, saves, and
 * starts coin and XP fly animations toward fixed targets. Whatever branch runs, it then refreshes
 * the achievements screen and runs three achievement checks. CheckFreeCoinsEarnedFromStore works
 * only on index 2 of missionSet1, completing it when a global store flag is set and otherwise
 * zeroing its progress. The analytics method has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MissionSystemManager : MonoBehaviour
{
    /// <summary>
    /// missionSetID must be a valid index into the current city's mission array, or the array
    /// access throws IndexOutOfRangeException. coinStartPos and xpStartPos are where the coin and
    /// XP animations begin, unless onboarding overrides them below. The method returns nothing; the
    /// outcome is visible only through the mission's isClaimed flag, the global coin total, the
    /// animations and the sound that plays.
    /// </summary>
    public void ClaimMissionReward(int missionSetID, Transform coinStartPos, Transform xpStartPos)
    {
        // While the level-up flag is set and the level-up screen is active, the claim is refused
        // with the disabled-tap sound. The return comes before claimMissionRewardClicked is set,
        // so that flag is left untouched in this case.
        if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        // This is set before the unlock check, so it becomes true even when the mission turns out
        // to be locked or the city matches no case.
        claimMissionRewardClicked = true;

        // During onboarding the caller's transforms are discarded and both animations start from
        // the first startMissionPosition entry, whichever button was pressed.
        if(OnBoarding.instance.onBoardingPlaying)
        {
            coinStartPos = startMissionPosition[0].coin;
            xpStartPos = startMissionPosition[0].xp;
        }


        // cityID is zero-based and the case labels start at 1, so cityID 0 selects missionSet1 and
        // cityID 13 selects missionSet14. Any other value matches no case: nothing is claimed and
        // no sound plays, but the UI refresh and achievement checks after the switch still run.
        switch ((Global.cityID + 1))
        {
            case 1:
                // isUnlocked is the only gate on a claim. A locked mission leaves every flag and
                // total unchanged.
                if (missionSet1[missionSetID].isUnlocked)
                {
                    // The first claim made in the first city sends this analytics event once.
                    // Setting the global flag stops it from being sent again while the flag stays
                    // true.
                    if(!Global.IsFTUENonLinear_MissionFTUE)
                    {
                        Global.IsFTUENonLinear_MissionFTUE = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_mission);
                    }
                    missionSet1[missionSetID].isClaimed = true;

                    // The coin total grows by the mission's coins before the achievement checks at
                    // the end of the method. For example, a total of 900 and a 150-coin mission
                    // give 1050.
                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet1[missionSetID].coins;

                    SaveMissions(missionSetID);
                    // The first city passes a literal 0 where the other cases pass Global.cityID.
                    // This case is reached only when cityID is 0, so both forms pass the same
                    // value.
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, 0, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, 0, missionSetID);
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);

                    // Only the first-city branch sets this flag. Claims in other cities never
                    // change it.
                    if(!Global.isMissionOnBoardingDone)
                    {
                        Global.isMissionOnBoardingDone = true;
                    }
                }
                else
                {
                    // A locked mission gets only the disabled-tap sound.
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            // Cases 2 to 14 repeat the first-city steps without the analytics event or the
            // onboarding flag. They pass Global.cityID to the animation calls and also record an
            // achievement identifier.
            case 2:
                if (missionSet2[missionSetID].isUnlocked)
                {
                    missionSet2[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet2[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    // The index is cast to this city's enum and its name is stored. If the enum
                    // has no member with that value, C# ToString returns the number itself, for
                    // example "3".
                    Global.missionAchievementID = ((Mission2Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 3:
                if (missionSet3[missionSetID].isUnlocked)
                {
                    missionSet3[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet3[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    // Each city case casts to its own enum type, so a new city needs its own
                    // array, case label and enum for this line.
                    Global.missionAchievementID = ((Mission3Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 4:
                if (missionSet4[missionSetID].isUnlocked)
                {
                    missionSet4[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet4[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission4Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 5:
                if (missionSet5[missionSetID].isUnlocked)
                {
                    missionSet5[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet5[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission5Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 6:
                if (missionSet6[missionSetID].isUnlocked)
                {
                    missionSet6[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet6[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission6Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 7:
                if (missionSet7[missionSetID].isUnlocked)
                {
                    missionSet7[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet7[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission7Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 8:
                if (missionSet8[missionSetID].isUnlocked)
                {
                    missionSet8[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet8[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission8Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 9:
                if (missionSet9[missionSetID].isUnlocked)
                {
                    missionSet9[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet9[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);

                    Global.missionAchievementID = ((Mission9Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 10:
                if (missionSet10[missionSetID].isUnlocked)
                {
                    missionSet10[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet10[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);

                    Global.missionAchievementID = ((Mission10Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 11:
                if (missionSet11[missionSetID].isUnlocked)
                {
                    missionSet11[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet11[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);

                    Global.missionAchievementID = ((Mission11Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 12:
                if (missionSet12[missionSetID].isUnlocked)
                {
                    missionSet12[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet12[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission12Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

            case 13:
                if (missionSet13[missionSetID].isUnlocked)
                {
                    missionSet13[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet13[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission13Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }

                break;

            case 14:
                if (missionSet14[missionSetID].isUnlocked)
                {
                    missionSet14[missionSetID].isClaimed = true;

                    Global.totalCoinsCollectedByCompletingTask = Global.totalCoinsCollectedByCompletingTask + missionSet14[missionSetID].coins;

                    SaveMissions(missionSetID);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(2, coinStartPos.position, coinTargetPos.position, Global.cityID, missionSetID);
                    GenerateCollectableCoins.instance.GenerateXPForMission(2, xpStartPos.position, xpTragetPos.position, Global.cityID, missionSetID);
                    Global.missionAchievementID = ((Mission14Ids)missionSetID).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

        }

        // This runs after every path through the switch, including a locked mission or an
        // unmatched city, so the achievements screen refreshes even when nothing was claimed.
        MenuSystem.instance.GetComponent<AchievementsState>().UpdateUI();
        // These three checks run on every call that passes the level-up guard, whether or not
        // coins were added. Any unlock decision is made inside CheckGPAchievement.
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsFromCompletedTasks);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn10000CoinsForCompletedMissions);
    }

    /// <summary>
    /// Touches only missionSet1[2], the third entry of the first city's array, and nothing else in
    /// the class. The first block can run only while the mission is locked, and the second block
    /// depends on whether the first one unlocked it.
    /// </summary>
    public void CheckFreeCoinsEarnedFromStore()
    {
        // The !isUnlocked guard makes the unlock happen at most once. Once the mission is
        // unlocked, later calls skip this block even if the store flag is still set.
        if (Global.isEarnedFromStoreFreeSection && !missionSet1[2].isUnlocked)
        {
            missionSet1[2].isUnlocked = true;
            // Progress is set to the target so the mission looks complete, and onboarding for
            // missions is requested. ReportMissionCleared then receives the mission's title along
            // with the literal 3.
            missionSet1[2].currentProgress = missionSet1[2].targetProgress;
            Global.showOnBoardingForMissions = true;
            ReportMissionCleared(3, missionSet1[2].title);
        }

        // This is skipped when the block above has just unlocked the mission. If the mission is
        // still locked and its progress is at or below the target, progress is reset to 0. For
        // example, with a target of 1, a progress of 1 on a locked mission is reset to 0, while a
        // progress of 2 is left as it is.
        if(!missionSet1[2].isUnlocked && missionSet1[2].currentProgress <= missionSet1[2].targetProgress)
        {
            missionSet1[2].currentProgress = 0;
        }
    }

    #region analytics
    /// <summary>
    /// The body is empty, so calls have no effect and ID is ignored.
    /// </summary>
    public void TriggerCurrencySourceAnalyticsEvent(int ID)
    {
    }

    #endregion
}
