/*
 * Copies one city's progress from a cloud save object into the game's static state in Global,
 * UpgradeManager and MissionSystemManager, then persists that state locally.
 * WriteCloudCityDataToLocal covers city indices 0 to 11, and
 * WriteCloudCityAfterBubbleTeaDataToLocal covers 12 and 13. Each writer follows the same order:
 * the shared unlock, level, star and pop-up values; then upgrade levels and interior upgrades;
 * then mission flags; then save calls; and last, a per-city "loaded from cloud" flag that is
 * persisted. City 0 keeps its upgrade levels in one-dimensional arrays, while every later city
 * writes into row cityIndex - 1 of two-dimensional arrays. Both writers do nothing when given a
 * null city object.
 */
using UnityEngine;
using System;

public partial class GoogleCloudSave : MonoBehaviour
{
    /// <summary>
    /// Button handler that opens the selection UI with this class's gameKey; it does not touch any
    /// city data.
    /// </summary>
    public void OnClickShowUIButton()
    {
        ShowSelectUI(gameKey);
    }


    /// <summary>
    /// Restores city 0 to 11 from a SaveCityForPB. The method overwrites in-memory values in place
    /// and then saves them, so every value it restores replaces whatever local progress was held
    /// for that city.
    /// </summary>
    public void WriteCloudCityDataToLocal(SaveCityForPB cityData,int cityIndex)
    {
        // With a null cityData the whole body is skipped. Nothing is written, nothing is saved,
        // and isCityDataLoadedFromCloud for this city stays as it was.
        if (cityData != null)
        {

            // These four per-city entries are indexed directly by cityIndex, so cityIndex must be
            // within the bounds of each Global array. The second writer sets the same four entries
            // in the same way.
            Global.latestLevelUnlocked[cityIndex] = cityData.unlockedLevels;
            Global.citiesUnlocked[cityIndex] = cityData.isUnlocked;
            Global.allStarLevelsCountPerCity[cityIndex] = cityData.allStarLevelsCountPerCity;
            Global.lastLevelPopUpShowedPerCity[cityIndex] = cityData.lastLevelPopUpShowedPerCity;


            //restore upgrades
            switch (cityIndex)
            {
                // City 0 uses flat arrays, and each loop runs to the local array's length. The
                // cloud lists are indexed with no null or length checks here, so products,
                // appliances, ingredients and interiorUpgrade must each have at least as many
                // entries as the matching local array.
                case 0:
                    for (int i = 0; i < UpgradeManager.productUpgradeLevel.Length; i++)
                    {
                        UpgradeManager.productUpgradeLevel[i] = cityData.products[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.applianceUpgradeLevel.Length; i++)
                    {
                        UpgradeManager.applianceUpgradeLevel[i] = cityData.appliances[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.ingredientUpgradeLevel.Length; i++)
                    {
                        UpgradeManager.ingredientUpgradeLevel[i] = cityData.ingredients[i].level;
                    }
                    // Each interior upgrade is stored in the cloud object as a JSON string.
                    // JsonUtility.FromJson builds a new InteriorUpgrade from it, and that object
                    // replaces the element in exteriorUpgradePerCity for this city.
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++)
                    {
                        UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);
                    }
                    break;
                // Cities 1 to 11 share one code path. Their levels live in two-dimensional arrays
                // whose row is cityIndex - 1, so city 1 writes row 0 and city 11 writes row 10.
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    // The loop runs over every column of the shared two-dimensional array. The
                    // first test restricts writes to slots below this city's own product count.
                    // For example, if the array has 8 columns and this city has 5 products, only i
                    // = 0 to 4 are written and columns 5 to 7 keep their current values. A null
                    // list or a null entry also leaves the current level unchanged.
                    for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length && cityData.products != null && cityData.products[i]!=null)
                        {
                            UpgradeManager.newCitiesProductUpgradeLevel[cityIndex - 1,i] = cityData.products[i].level;
                        }
                    }
                    // This uses the same column limit and null handling as products, applied to
                    // appliances and checked against this city's applianceUpgrade length.
                    for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length && cityData.appliances != null && cityData.appliances[i]!=null)
                        {
                            UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex - 1,i] = cityData.appliances[i].level;
                        }
                    }
                    // This uses the same column limit and null handling, applied to ingredients
                    // and checked against the ingredientUpgrade length in
                    // ingredientUpgardePerCity.
                    for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length && cityData.ingredients != null && cityData.ingredients[i]!=null)
                        {
                            UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex - 1,i] = cityData.ingredients[i].level;
                        }
                    }
                    // Unlike city 0, null entries are skipped here, so any interior upgrade that
                    // is missing from the cloud data keeps its existing local object.
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++)
                    {
                        if (cityData.interiorUpgrade != null && cityData.interiorUpgrade[i]!=null)
                        {
                            UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);
                        }
                    }

                    break;
            }
              
		        // Mission restore picks a separate mission set for each city. Each case takes its
		        // loop count from that city's ID array (missIDs, miss2IDs, and so on), so the
		        // cloud cityMissions list needs at least that many entries unless it is null.
		        switch (cityIndex)
		        {
		            case 0:
		                for (int i = 0; i < MissionSystemManager.missIDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        // Only the unlocked and claimed flags come from the cloud. Every
		                        // other mission field keeps its local value.
		                        MissionSystemManager.missionSet1[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet1[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        // A mission that is unlocked or claimed has its progress set to
		                        // its target, so it reads as complete. For example, isUnlocked
		                        // false with isClaimed true still gives currentProgress =
		                        // targetProgress. If both flags are false, currentProgress is left
		                        // as it was and is not reset.
		                        if (MissionSystemManager.missionSet1[i].isUnlocked || MissionSystemManager.missionSet1[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet1[i].currentProgress =
		                                MissionSystemManager.missionSet1[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            // This case and the cases through 11 repeat the city 0 pattern, each with its
		            // own numbered ID array and mission set.
		            case 1:
		                for (int i = 0; i < MissionSystemManager.miss2IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet2[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet2[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet2[i].isUnlocked || MissionSystemManager.missionSet2[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet2[i].currentProgress =
		                                MissionSystemManager.missionSet2[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 2:
		                for (int i = 0; i < MissionSystemManager.miss3IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet3[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet3[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet3[i].isUnlocked || MissionSystemManager.missionSet3[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet3[i].currentProgress =
		                                MissionSystemManager.missionSet3[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 3:
		                for (int i = 0; i < MissionSystemManager.miss4IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet4[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet4[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet4[i].isUnlocked || MissionSystemManager.missionSet4[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet4[i].currentProgress =
		                                MissionSystemManager.missionSet4[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 4:
		                for (int i = 0; i < MissionSystemManager.miss5IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet5[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet5[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet5[i].isUnlocked || MissionSystemManager.missionSet5[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet5[i].currentProgress =
		                                MissionSystemManager.missionSet5[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 5:
		                for (int i = 0; i < MissionSystemManager.miss6IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet6[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet6[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet6[i].isUnlocked || MissionSystemManager.missionSet6[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet6[i].currentProgress =
		                                MissionSystemManager.missionSet6[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 6:
		                for (int i = 0; i < MissionSystemManager.miss7IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet7[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet7[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet7[i].isUnlocked || MissionSystemManager.missionSet7[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet7[i].currentProgress =
		                                MissionSystemManager.missionSet7[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 7:
		                // Only city 7 wraps its loop in a try block. Any exception in this loop is
		                // caught and discarded, so the missions restored before the failing index
		                // keep their new values and the method still goes on to the save calls.
		                try
		                {
		                    for (int i = 0; i < MissionSystemManager.miss8IDs.Length; i++)
		                    {
		                        if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                        {
		                            MissionSystemManager.missionSet8[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                            MissionSystemManager.missionSet8[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                            if (MissionSystemManager.missionSet8[i].isUnlocked ||
		                                MissionSystemManager.missionSet8[i].isClaimed)
		                            {
		                                MissionSystemManager.missionSet8[i].currentProgress =
		                                    MissionSystemManager.missionSet8[i].targetProgress;
		                            }
		                        }
		                    }
		                }
		                catch (Exception)
		                {
		                    
		                }
		                break;
		            case 8:
		                for (int i = 0; i < MissionSystemManager.miss9IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet9[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet9[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet9[i].isUnlocked || MissionSystemManager.missionSet9[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet9[i].currentProgress =
		                                MissionSystemManager.missionSet9[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 9:
		                for (int i = 0; i < MissionSystemManager.miss10IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet10[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet10[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet10[i].isUnlocked || MissionSystemManager.missionSet10[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet10[i].currentProgress =
		                                MissionSystemManager.missionSet10[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 10:
		                for (int i = 0; i < MissionSystemManager.miss11IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet11[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet11[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet11[i].isUnlocked || MissionSystemManager.missionSet11[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet11[i].currentProgress =
		                                MissionSystemManager.missionSet11[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		            case 11:
		                for (int i = 0; i < MissionSystemManager.miss12IDs.Length; i++)
		                {
		                    if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
		                    {
		                        MissionSystemManager.missionSet12[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
		                        MissionSystemManager.missionSet12[i].isClaimed = cityData.cityMissions[i].isClaimed;
		                        if (MissionSystemManager.missionSet12[i].isUnlocked || MissionSystemManager.missionSet12[i].isClaimed)
		                        {
		                            MissionSystemManager.missionSet12[i].currentProgress =
		                                MissionSystemManager.missionSet12[i].targetProgress;
		                        }
		                    }
		                }
		                break;
		        }
            // Missions are saved only after the selected case has written its flags. This
            // parameterless call runs once, whichever of cases 0 to 11 was taken.
            SaveMissions();

            // Upgrade levels are saved only after both the upgrade and mission restores have
            // finished, so the saved state includes every value written above.
            UpgradeManager.SaveUpgradeLevel();

            // The loaded flag is set after the saves. If an earlier step throws outside city 7's
            // try block, execution stops before this point and the city is not marked as loaded.
            Global.isCityDataLoadedFromCloud[cityIndex] = true;
            // This persists the flag array right after the in-memory flag is set.
            Global.SaveIsCityDataLoadedFromCloud();


        }
    }

    /// <summary>
    /// Restores city 12 or 13 from a SaveCityAfterBubbleTeaForPB. It has the same shape as the
    /// method above, plus auto-cooker fields, an auto-cooker start date string and a special item
    /// flag. Missions here are saved per city inside each case.
    /// </summary>
    public void WriteCloudCityAfterBubbleTeaDataToLocal(SaveCityAfterBubbleTeaForPB cityData,int cityIndex)
    {
        // With a null cityData nothing is written or saved, and the loaded flag is not set.
        if (cityData != null)
        {
            // These are the same four shared per-city Global entries as in the first method,
            // indexed by cityIndex.
            Global.latestLevelUnlocked[cityIndex] = cityData.unlockedLevels;
            Global.citiesUnlocked[cityIndex] = cityData.isUnlocked;
            Global.allStarLevelsCountPerCity[cityIndex] = cityData.allStarLevelsCountPerCity;
            Global.lastLevelPopUpShowedPerCity[cityIndex] = cityData.lastLevelPopUpShowedPerCity;


            //restore upgrades
            switch (cityIndex)
            {
                // Cities 12 and 13 reuse the two-dimensional upgrade arrays at row cityIndex - 1,
                // so city 12 writes row 11 and city 13 writes row 12. For any other index no case
                // matches and no upgrades are restored.
                case 12:
                case 13:
                    // Writes are limited to this city's own product count and skipped for a null
                    // list or null entry, so unmatched slots keep their current levels.
                    for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length && cityData.products != null && cityData.products[i]!=null)
                        {
                            UpgradeManager.newCitiesProductUpgradeLevel[cityIndex - 1,i] = cityData.products[i].level;
                        }
                    }
                    // This uses the same limit and null handling for appliances, checked against
                    // this city's applianceUpgrade length.
                    for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length && cityData.appliances != null && cityData.appliances[i] != null)
                        {
                            UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex - 1,i] = cityData.appliances[i].level;
                        }
                    }
                    // This uses the same limit and null handling for ingredients, checked against
                    // this city's ingredientUpgrade length.
                    for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++)
                    {
                        if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length && cityData.ingredients != null && cityData.ingredients[i] != null)
                        {
                            UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex - 1,i] = cityData.ingredients[i].level;
                        }
                    }
                    // Each non-null JSON entry is parsed into a new InteriorUpgrade. Null entries
                    // keep the existing local object.
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++)
                    {
                        if (cityData.interiorUpgrade != null && cityData.interiorUpgrade[i]!=null)
                        {
                            UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);
                        }
                    }
                    break;
            }

            // The second switch restores the fields specific to each of these two cities. For an
            // index other than 12 or 13 it does nothing, and the method still saves upgrades and
            // marks that index as loaded.
            switch(cityIndex)
            {
                
                case 12:
                    // The auto-cooker flags for city 12 go to their own Global fields rather than
                    // to a per-city array.
                    Global.isAutoCookerEnabledForAlpine = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForAlpine = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForAlpine = cityData.isAutoCookerUnlocked;
                    // Only a non-empty start date overwrites the stored PlayerPrefs value for city
                    // 12. An empty string leaves the date that was already stored.
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty))
                    {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForAlpine", cityData.startDateAutoCookerAvailable);
                    }
                    // The special item unlock for city 12 is copied to its own Global field.
                    Global.AlpineBlackForestCakeUnlocked = cityData.specialItemUnlocked;
                    // The mission count comes from miss13IDs, and entries are matched by position
                    // with cityMissions. Flags and the progress-to-target rule work as in the
                    // first method.
                    for (int i = 0; i < MissionSystemManager.miss13IDs.Length;i++)
                    {
                        if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
                        {
                            MissionSystemManager.missionSet13[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
                            MissionSystemManager.missionSet13[i].isClaimed = cityData.cityMissions[i].isClaimed;
                            if (MissionSystemManager.missionSet13[i].isUnlocked || MissionSystemManager.missionSet13[i].isClaimed)
                            {
                                MissionSystemManager.missionSet13[i].currentProgress =
                                    MissionSystemManager.missionSet13[i].targetProgress;
                            }
                        }
                    }
                    // Missions for city 12 are saved here, by city index, straight after its flags
                    // are written.
                    SaveMissions(12);
                    break;
                case 13:
                    // City 13 stores its three auto-cooker flags in its own set of Global fields.
                    Global.isAutoCookerEnabledForTapas = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForTapas = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForTapas = cityData.isAutoCookerUnlocked;
                    // As for city 12, only a non-empty date replaces the stored PlayerPrefs value
                    // for city 13.
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty))
                    {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForTapas", cityData.startDateAutoCookerAvailable);
                    }

                    Global.IsTapasTresLechesCakeUnlock = cityData.specialItemUnlocked;
                    // The mission count comes from miss14IDs, and the same restore and progress
                    // rule apply.
                    for (int i = 0; i < MissionSystemManager.miss14IDs.Length; i++)
                    {
                        if (cityData.cityMissions != null && cityData.cityMissions[i]!=null)
                        {
                            MissionSystemManager.missionSet14[i].isUnlocked = cityData.cityMissions[i].isUnlocked;
                            MissionSystemManager.missionSet14[i].isClaimed = cityData.cityMissions[i].isClaimed;
                            if (MissionSystemManager.missionSet14[i].isUnlocked || MissionSystemManager.missionSet14[i].isClaimed)
                            {
                                MissionSystemManager.missionSet14[i].currentProgress =
                                    MissionSystemManager.missionSet14[i].targetProgress;
                            }
                        }
                    }
                    // Missions for city 13 are saved by city index straight after its flags are
                    // written.
                    SaveMissions(13);
                    break;
            }

            // Upgrade levels are saved once, after both switches.
            UpgradeManager.SaveUpgradeLevel();

            // The city is marked as loaded from the cloud only after the saves above, and the flag
            // array is persisted right away.
            Global.isCityDataLoadedFromCloud[cityIndex] = true;
            Global.SaveIsCityDataLoadedFromCloud();


        }
    }
}
