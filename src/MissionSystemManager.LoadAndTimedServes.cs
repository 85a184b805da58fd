/*
 * Restores per-city mission state from PlayerPrefs and evaluates timed serving missions plus one
 * upgrade-count mission on the shared MissionSystemManager. LoadMission uses Global.cityID to pick
 * one of fourteen mission arrays. It reads each mission's unlocked, claimed and progress values,
 * then derives Global.missionCompletedCount and missionCompletedProgress from the unlocked ones.
 * Each timed check watches one fixed slot: it compares a counter kept in Global against the slot's
 * target, unlocks the slot on success or clears the counter otherwise, zeroes a still-locked
 * slot's progress and calls SaveMissions with the slot's index. The cheat branch of LoadMission
 * rewrites targetProgress, which every check except the sandwich one reads as its threshold.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour
{

    /// <summary>
    /// Rebuilds the completion figures for the current city only. A cityID outside 0 to 13 matches
    /// no case, so the count stays 0 and missionCompletedProgress keeps whatever value it had
    /// before.
    /// </summary>
    public void LoadMission()
    {
        // Reset first because every case adds to the count with ++; without it, a second
        // LoadMission call would count each unlocked mission twice.
        Global.missionCompletedCount = 0;
        switch (Global.cityID)
        {
            // The case number is one less than the set number, and the set number is the digit or
            // digits used in that set's PlayerPrefs keys, so case 0 reads missionSet1 with keys
            // ending in 1 plus the index.
            case 0:

                for (int i = 0; i < missionSet1.Length; i++)
                {
                    // In cases 0 to 9, isMissionLoaded gates only the PlayerPrefs reads. When it
                    // is true, the values already in memory are kept, and the counting and cheat
                    // steps below still run on them.
                    if (!isMissionLoaded)
                    {
                        // Each key is a prefix, then the set number, then the index with no
                        // separator, so set 1 index 5 reads MissionIsUnlocked15. A missing key
                        // falls back to locked, unclaimed and 0 progress. Renaming a key leaves
                        // values stored under the old name unread.
                        missionSet1[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked1" + i, false);
                        missionSet1[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed1" + i, false);
                        missionSet1[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress1" + i, 0);
                    }

                    // Counts unlocked missions, not claimed ones, so a mission that is reached but
                    // not yet claimed still adds to the completion figure.
                    if (Global.cityID == 0 && missionSet1[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    // Applied on every call while the cheat flag is set, whether or not the saved
                    // values were re-read. Clearing the flag later does not restore the earlier
                    // targetProgress here. The int cast drops any fractional part of cheatValue,
                    // so 2.7 becomes 2.
                    if (Global.isCheatEnabled)
                    {
                        missionSet1[i].targetProgress = (int)missionSet1[i].cheatValue;
                    }
                }

                // Fraction of this city's missions that are unlocked: 5 unlocked of 20 gives 0.25.
                // Both operands are cast to float so integer division doesn't truncate the result
                // to 0. An empty set gives 0/0, which is NaN in float division.
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet1.Length;
                break;
            // Same three steps as case 0, for missionSet2 with keys ending in 2 plus the index;
            // cases 2 to 9 repeat this with set numbers 3 to 10.
            case 1:
                for (int i = 0; i < missionSet2.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet2[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked2" + i, false);
                        missionSet2[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed2" + i, false);
                        missionSet2[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress2" + i, 0);
                    }

                    if (Global.cityID == 1 && missionSet2[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet2[i].targetProgress = (int)missionSet2[i].cheatValue;
                    }
                }

                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet2.Length;
                break;
            case 2:
                for (int i = 0; i < missionSet3.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet3[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked3" + i, false);
                        missionSet3[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed3" + i, false);
                        missionSet3[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress3" + i, 0);
                    }

                    if (Global.cityID == 2 && missionSet3[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet3[i].targetProgress = (int)missionSet3[i].cheatValue;
                    }
                }

                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet3.Length;
                break;
            case 3:
                for (int i = 0; i < missionSet4.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet4[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked4" + i, false);
                        missionSet4[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed4" + i, false);
                        missionSet4[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress4" + i, 0);
                    }

                    if (Global.cityID == 3 && missionSet4[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }
                    if (Global.isCheatEnabled)
                    {
                        missionSet4[i].targetProgress = (int)missionSet4[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet4.Length;
                break;
            case 4:
                for (int i = 0; i < missionSet5.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet5[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked5" + i, false);
                        missionSet5[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed5" + i, false);
                        missionSet5[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress5" + i, 0);
                    }

                    if (Global.cityID == 4 && missionSet5[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet5[i].targetProgress = (int)missionSet5[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet5.Length;
                break;
            case 5:
                for (int i = 0; i < missionSet6.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet6[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked6" + i, false);
                        missionSet6[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed6" + i, false);
                        missionSet6[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress6" + i, 0);
                    }

                    if (Global.cityID == 5 && missionSet6[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet6[i].targetProgress = (int)missionSet6[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet6.Length;
                break;
            case 6:
                for (int i = 0; i < missionSet7.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet7[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked7" + i, false);
                        missionSet7[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed7" + i, false);
                        missionSet7[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress7" + i, 0);
                    }

                    if (Global.cityID == 6 && missionSet7[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet7[i].targetProgress = (int)missionSet7[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet7.Length;
                break;
            case 7:
                for (int i = 0; i < missionSet8.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet8[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked8" + i, false);
                        missionSet8[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed8" + i, false);
                        missionSet8[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress8" + i, 0);
                    }

                    if (Global.cityID == 7 && missionSet8[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet8[i].targetProgress = (int)missionSet8[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet8.Length;
                break;
            case 8:
                for (int i = 0; i < missionSet9.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet9[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked9" + i, false);
                        missionSet9[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed9" + i, false);
                        missionSet9[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress9" + i, 0);
                    }

                    if (Global.cityID == 8 && missionSet9[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
		    {
                        missionSet9[i].targetProgress = (int)missionSet9[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet9.Length;
                break;
            case 9:
                for (int i = 0; i < missionSet10.Length; i++)
                {
                    if (!isMissionLoaded)
                    {
                        missionSet10[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked10" + i, false);
                        missionSet10[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed10" + i, false);
                        missionSet10[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress10" + i, 0);
                    }

                    if (Global.cityID == 9 && missionSet10[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }


                    if (Global.isCheatEnabled)
                    {
                        missionSet10[i].targetProgress = (int)missionSet10[i].cheatValue;
                    }

                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet10.Length;
                break;
            case 10:
                for (int i = 0; i < missionSet11.Length; i++)
                {
                    // Cases 10 to 13 have no isMissionLoaded gate and re-read PlayerPrefs on every
                    // call, replacing in-memory progress with the stored values each time. The
                    // underscore keeps these keys apart from set 1: without it, index 0 here would
                    // build MissionIsUnlocked110, the key set 1 uses for index 10.
                    missionSet11[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked_11" + i, false);
                    missionSet11[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed_11" + i, false);
                    missionSet11[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress_11" + i, 0);

                    if (Global.cityID == 10 && missionSet11[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }


                    if (Global.isCheatEnabled)
                    {
                        missionSet11[i].targetProgress = (int)missionSet11[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet11.Length;
                break;
            case 11:
                for (int i = 0; i < missionSet12.Length; i++)
                {
                    missionSet12[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked12" + i, false);
                    missionSet12[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed12" + i, false);
                    missionSet12[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress12" + i, 0);

                    if (Global.cityID == 11 && missionSet12[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet12[i].targetProgress = (int)missionSet12[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet12.Length;
                break;
            case 12:
                for (int i = 0; i < missionSet13.Length; i++)
                {
                    missionSet13[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked13" + i, false);
                    missionSet13[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed13" + i, false);
                    missionSet13[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress13" + i, 0);

                    if (Global.cityID == 12 && missionSet13[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet13[i].targetProgress = (int)missionSet13[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet13.Length;
                break;
            case 13:
                for (int i = 0; i < missionSet14.Length; i++)
                {
                    // Here the underscore follows the set number, so index 0 reads
                    // MissionIsUnlocked14_0. No set-1 key, which is MissionIsUnlocked1 followed by
                    // an integer index, can produce that string.
                    missionSet14[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked14_" + i, false);
                    missionSet14[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed14_" + i, false);
                    missionSet14[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress14_" + i, 0);

                    if (Global.cityID == 13 && missionSet14[i].isUnlocked)
                    {
                        Global.missionCompletedCount++;
                    }

                    if (Global.isCheatEnabled)
                    {
                        missionSet14[i].targetProgress = (int)missionSet14[i].cheatValue;
                    }
                }
                missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet14.Length;
                break;
        }
    }

    /// <summary>
    /// Evaluates missionSet3[4] against Global.noOfQuesadillaServedIn4Seconds. With a target of 3,
    /// a count of 3 unlocks the slot and stores progress 3, while a count of 2 clears both the
    /// counter and the progress to 0 before saving.
    /// </summary>
    public void ChecknoOfQuesadillaServedIn4Seconds()
    {
        // The !isUnlocked test stops an already unlocked slot from being unlocked again, so its
        // stored progress is left alone.
        if (Global.noOfQuesadillaServedIn4Seconds >= missionSet3[4].targetProgress && !missionSet3[4].isUnlocked)
        {
            missionSet3[4].isUnlocked = true;
            // Progress is pinned to the target, not the counter, so a count of 5 against a target
            // of 3 stores 3.
            missionSet3[4].currentProgress = missionSet3[4].targetProgress;
        }
        else
        {
            // The else branch also runs when the slot is already unlocked, so the counter is
            // cleared on every call except the one that unlocks. The next check therefore starts
            // counting from zero.
            Global.noOfQuesadillaServedIn4Seconds = 0;
        }

        // A locked slot never keeps partial progress: it reads 0 until the counter reaches the
        // target within a single check.
        if (!missionSet3[4].isUnlocked && missionSet3[4].currentProgress < missionSet3[4].targetProgress)
        {
            missionSet3[4].currentProgress = 0;
        }

        // Saves even when nothing changed. The argument is the slot's index within its set, which
        // is 4 here.
        SaveMissions(4);
    }

    /// <summary>
    /// Same unlock, clear, zero and save sequence as the 4-second check, applied to missionSet3[11]
    /// with its own Global counter.
    /// </summary>
    public void ChecknoOfQuesadillaServedIn10Seconds()
    {
        if (Global.noOfQuesadillaServedIn10Seconds >= missionSet3[11].targetProgress && !missionSet3[11].isUnlocked)
        {
            missionSet3[11].isUnlocked = true;
            missionSet3[11].currentProgress = missionSet3[11].targetProgress;
        }
        else
        {
            Global.noOfQuesadillaServedIn10Seconds = 0;
        }

        if (!missionSet3[11].isUnlocked && missionSet3[11].currentProgress < missionSet3[11].targetProgress)
        {
            missionSet3[11].currentProgress = 0;
        }

        SaveMissions(11);
    }

    /// <summary>
    /// Same sequence for missionSet3[14], driven by Global.noOfChimichangaServedIn6Seconds.
    /// </summary>
    public void CheckNoOfChimichangaServedIn6Seconds()
    {
        if (Global.noOfChimichangaServedIn6Seconds >= missionSet3[14].targetProgress && !missionSet3[14].isUnlocked)
        {
            missionSet3[14].isUnlocked = true;
            missionSet3[14].currentProgress = missionSet3[14].targetProgress;
        }
        else
        {
            Global.noOfChimichangaServedIn6Seconds = 0;
        }

        if (!missionSet3[14].isUnlocked && missionSet3[14].currentProgress < missionSet3[14].targetProgress)
        {
            missionSet3[14].currentProgress = 0;
        }
        SaveMissions(14);
    }

    /// <summary>
    /// Coffee check for missionSet1[11]. While ServerDataHandler.OpenDemoLevel is true the whole
    /// body is skipped, so the counter is neither tested nor cleared and nothing is saved.
    /// </summary>
    public void ChecknoOfCoffeeServedIn3Seconds()
    {
        if (!ServerDataHandler.OpenDemoLevel)
        {
            if (Global.noOfCoffeeServedIn3Seconds >= missionSet1[11].targetProgress && !missionSet1[11].isUnlocked)
            {
                missionSet1[11].isUnlocked = true;
                missionSet1[11].currentProgress = missionSet1[11].targetProgress;
                // The reported mission number is the array index plus one, so index 11 is reported
                // as 12. The onboarding flag is set only on the call that unlocks the slot.
                ReportMissionCleared(12, missionSet1[11].title);
                Global.showOnBoardingForMissions = true;
            }
            else
            {
                Global.noOfCoffeeServedIn3Seconds = 0;
            }

            if (!missionSet1[11].isUnlocked && missionSet1[11].currentProgress < missionSet1[11].targetProgress)
            {
                missionSet1[11].currentProgress = 0;
            }
            SaveMissions(11);
        }
    }
    /// <summary>
    /// Mirrors the 3-second coffee check for missionSet1[12]: it is reported as mission 13 and has
    /// the same demo-level skip.
    /// </summary>
    public void ChecknoOfCoffeeServedIn5Seconds()
    {
        if (!ServerDataHandler.OpenDemoLevel)
        {
            if (Global.noOfCoffeeServedIn5Seconds >= missionSet1[12].targetProgress && !missionSet1[12].isUnlocked)
            {
                missionSet1[12].isUnlocked = true;
                missionSet1[12].currentProgress = missionSet1[12].targetProgress;
                ReportMissionCleared(13, missionSet1[12].title);
                Global.showOnBoardingForMissions = true;
            }
            else
            {
                Global.noOfCoffeeServedIn5Seconds = 0;
            }

            if (!missionSet1[12].isUnlocked && missionSet1[12].currentProgress < missionSet1[12].targetProgress)
            {
                missionSet1[12].currentProgress = 0;
            }
            SaveMissions(12);
        }
    }

    /// <summary>
    /// Smoothie check for missionSet3[7]. Unlike the other missionSet3 checks in this class, it
    /// also reports the clear, as mission 8, but it does not set the onboarding flag.
    /// </summary>
    public void CheckNoOfSmoothiesServedIn7Seconds()
    {
        if (Global.noOfSmoothiesServedIn7Seconds >= missionSet3[7].targetProgress && !missionSet3[7].isUnlocked)
        {
            missionSet3[7].isUnlocked = true;
            missionSet3[7].currentProgress = missionSet3[7].targetProgress;
            ReportMissionCleared(8, missionSet3[7].title);
        }
        else
        {
            Global.noOfSmoothiesServedIn7Seconds = 0;
        }


        if (!missionSet3[7].isUnlocked && missionSet3[7].currentProgress < missionSet3[7].targetProgress)
        {
            missionSet3[7].currentProgress = 0;
        }
        SaveMissions(7);
    }

    /// <summary>
    /// Pizza check for missionSet2[2], using the shared sequence without reporting the clear.
    /// </summary>
    public void CheckNoOfPizzaServedIn10Seconds()
    {
        if (Global.noOfPizzaServedIn10Seconds >= missionSet2[2].targetProgress && !missionSet2[2].isUnlocked)
        {
            missionSet2[2].isUnlocked = true;
            missionSet2[2].currentProgress = missionSet2[2].targetProgress;
        }
        else
        {
            Global.noOfPizzaServedIn10Seconds = 0;
        }


        if (!missionSet2[2].isUnlocked && missionSet2[2].currentProgress < missionSet2[2].targetProgress)
        {
            missionSet2[2].currentProgress = 0;
        }
        SaveMissions(2);
    }

    /// <summary>
    /// Same sequence for missionSet2[18], driven by Global.noOfPizzaServedIn5Seconds. The reset
    /// condition lists its two tests in the opposite order, which changes nothing.
    /// </summary>
    public void ChecknoOfPizzaServedIn5Seconds()
    {
        if (Global.noOfPizzaServedIn5Seconds >= missionSet2[18].targetProgress && !missionSet2[18].isUnlocked)
        {
            missionSet2[18].isUnlocked = true;
            missionSet2[18].currentProgress = missionSet2[18].targetProgress;
        }
        else
        {
            Global.noOfPizzaServedIn5Seconds = 0;
        }

        if (missionSet2[18].currentProgress < missionSet2[18].targetProgress && !missionSet2[18].isUnlocked)
        {
            missionSet2[18].isUnlocked = false;
            missionSet2[18].currentProgress = 0;
        }
        SaveMissions(18);
    }

    /// <summary>
    /// Same sequence for missionSet2[5], driven by Global.noOfLemonIcedTeaServedIn7Seconds.
    /// </summary>
    public void ChecknoOfLemonIcedTeaServedIn7Seconds()
    {
        if (Global.noOfLemonIcedTeaServedIn7Seconds >= missionSet2[5].targetProgress && !missionSet2[5].isUnlocked)
        {
            missionSet2[5].isUnlocked = true;
            missionSet2[5].currentProgress = missionSet2[5].targetProgress;
        }
        else
        {
            Global.noOfLemonIcedTeaServedIn7Seconds = 0;
        }

        if (!missionSet2[5].isUnlocked && missionSet2[5].currentProgress < missionSet2[5].targetProgress)
        {
            missionSet2[5].currentProgress = 0;
        }
        SaveMissions(5);
    }

    /// <summary>
    /// Same sequence for missionSet2[14], driven by Global.noOfChickenWingsServedIn8Seconds.
    /// </summary>
    public void ChecknoOfChickenWingsServedIn8Seconds()
    {
        if (Global.noOfChickenWingsServedIn8Seconds >= missionSet2[14].targetProgress && !missionSet2[14].isUnlocked)
        {
            missionSet2[14].isUnlocked = true;
            missionSet2[14].currentProgress = missionSet2[14].targetProgress;
        }
        else
        {
            Global.noOfChickenWingsServedIn8Seconds = 0;
        }

        if (!missionSet2[14].isUnlocked && missionSet2[14].currentProgress < missionSet2[14].targetProgress)
        {
            missionSet2[14].isUnlocked = false;
            missionSet2[14].currentProgress = 0;
        }
        SaveMissions(14);
    }

    /// <summary>
    /// Same sequence for missionSet4[1], driven by Global.noOfCakeServedIn5Seconds. The count
    /// needed comes from targetProgress, not from the number in the method name.
    /// </summary>
    public void Serve2CakesIn5Seconds()
    {
        if (Global.noOfCakeServedIn5Seconds >= missionSet4[1].targetProgress && !missionSet4[1].isUnlocked)
        {
            missionSet4[1].isUnlocked = true;
            missionSet4[1].currentProgress = missionSet4[1].targetProgress;
        }
        else
        {
            Global.noOfCakeServedIn5Seconds = 0;
        }

        if (!missionSet4[1].isUnlocked && missionSet4[1].currentProgress < missionSet4[1].targetProgress)
        {
            missionSet4[1].isUnlocked = false;
            missionSet4[1].currentProgress = 0;
        }

        SaveMissions(1);
    }

    /// <summary>
    /// Same sequence for missionSet4[3], driven by Global.noOfHotCholteServedIn5sec.
    /// </summary>
    public void Serve2GlassesOfHotChocolateIn5seconds()
    {
        if (Global.noOfHotCholteServedIn5sec >= missionSet4[3].targetProgress && !missionSet4[3].isUnlocked)
        {
            missionSet4[3].isUnlocked = true;
            missionSet4[3].currentProgress = missionSet4[3].targetProgress;
        }
        else
        {
            Global.noOfHotCholteServedIn5sec = 0;
        }

        if (!missionSet4[3].isUnlocked && missionSet4[3].currentProgress < missionSet4[3].targetProgress)
        {
            missionSet4[3].isUnlocked = false;
            missionSet4[3].currentProgress = 0;
        }
        SaveMissions(3);
    }

    /// <summary>
    /// Same sequence for missionSet4[12], driven by Global.TotalNoOfCakesServedIn8Sec.
    /// </summary>
    public void Serve4cakesin8seconds()
    {
        if (Global.TotalNoOfCakesServedIn8Sec >= missionSet4[12].targetProgress && !missionSet4[12].isUnlocked)
        {
            missionSet4[12].isUnlocked = true;
            missionSet4[12].currentProgress = missionSet4[12].targetProgress;
        }
        else
        {
            Global.TotalNoOfCakesServedIn8Sec = 0;
        }

        if (missionSet4[12].currentProgress < missionSet4[12].targetProgress && !missionSet4[12].isUnlocked)
        {
            missionSet4[12].isUnlocked = false;
            missionSet4[12].currentProgress = 0;
        }
        SaveMissions(12);
    }

    /// <summary>
    /// Sandwich check for missionSet5[17]. Its threshold is the literal 4 rather than
    /// targetProgress, so a cheat override from LoadMission changes the progress written on unlock
    /// but not the count needed to unlock.
    /// </summary>
    public void Serve4SandwichIn3Seconds()
    {
        if (Global.TotalNoOfSandWichServedIn3Sec >= 4 && !missionSet5[17].isUnlocked)
        {
            missionSet5[17].isUnlocked = true;
            missionSet5[17].currentProgress = missionSet5[17].targetProgress;
        }
        else
        {
            Global.TotalNoOfSandWichServedIn3Sec = 0;
        }

        // The same literal bounds the reset: a locked slot with progress from 0 to 3 is zeroed,
        // while a locked slot at 4 or more keeps its value.
        if (missionSet5[17].currentProgress < 4 && !missionSet5[17].isUnlocked)
        {
            missionSet5[17].isUnlocked = false;
            missionSet5[17].currentProgress = 0;
        }

        SaveMissions(17);
    }

    /// <summary>
    /// Same sequence for missionSet14[12], driven by Global.noOfCustomerServerdInTapasIn8Secs.
    /// </summary>
    public void Serve4CustomerIn8SecondsTapas()
    {
        if (Global.noOfCustomerServerdInTapasIn8Secs >= missionSet14[12].targetProgress && !missionSet14[12].isUnlocked)
        {
            missionSet14[12].isUnlocked = true;
            missionSet14[12].currentProgress = missionSet14[12].targetProgress;
        }
        else
        {
            Global.noOfCustomerServerdInTapasIn8Secs = 0;
        }

        if (missionSet14[12].currentProgress < missionSet14[12].targetProgress && !missionSet14[12].isUnlocked)
        {
            missionSet14[12].isUnlocked = false;
            missionSet14[12].currentProgress = 0;
        }

        SaveMissions(12);
    }

    /// <summary>
    /// Same sequence for missionSet14[11], driven by Global.noOfCroquetteServerdWithBechamelSauce.
    /// </summary>
    public void Server4CroquetteWithBechamelSauceIn5Secs()
    {
        if (Global.noOfCroquetteServerdWithBechamelSauce >= missionSet14[11].targetProgress && !missionSet14[11].isUnlocked)
        {
            missionSet14[11].isUnlocked = true;
            missionSet14[11].currentProgress = missionSet14[11].targetProgress;
        }
        else
        {
            Global.noOfCroquetteServerdWithBechamelSauce = 0;
        }

        if (missionSet14[11].currentProgress < missionSet14[11].targetProgress && !missionSet14[11].isUnlocked)
        {
            missionSet14[11].isUnlocked = false;
            missionSet14[11].currentProgress = 0;
        }

        SaveMissions(11);
    }

    /// <summary>
    /// Derives progress for missionSet2[19] from upgrade levels instead of from a Global counter.
    /// The count is recomputed from upgrade state on each call, so there is no counter to clear.
    /// </summary>
    void CheckTipAmountLevel()
    {
        int noOfTimes = 0;
        // Each of the current city's interior upgrades 7, 10, 11 and 13 counts once at level 2 or
        // above. This puts noOfTimes between 0 and 4, so a targetProgress above 4 can't be met
        // here.
        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[7].upgradeLevel >= 2)
        {
            noOfTimes++;
        }

        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[10].upgradeLevel >= 2)
        {
            noOfTimes++;
        }

        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[11].upgradeLevel >= 2)
        {
            noOfTimes++;
        }

        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[13].upgradeLevel >= 2)
        {
            noOfTimes++;
        }

        // Upgrades are read for Global.cityID, but the result always goes to missionSet2[19],
        // whatever the current city is.
        if (noOfTimes >= missionSet2[19].targetProgress && !missionSet2[19].isUnlocked)
        {
            missionSet2[19].isUnlocked = true;
            missionSet2[19].currentProgress = missionSet2[19].targetProgress;
        }

        // Unlike the timed checks, a locked slot keeps the live count as its progress instead of
        // 0. Levels 2, 0, 3 and 1 give 2, so with a target of 3 the progress shows 2. This method
        // does not call SaveMissions itself.
        if (missionSet2[19].currentProgress < missionSet2[19].targetProgress && !missionSet2[19].isUnlocked)
        {
            missionSet2[19].isUnlocked = false;
            missionSet2[19].currentProgress = noOfTimes;
        }
    }
}
