using System;

// One city's progress for the cities from 12 on, which also carry their auto-cooker and special
// item state.
[Serializable]
public class SaveCityAfterBubbleTeaForPB
{
	public bool isUnlocked;
	public int allStarLevelsCountPerCity;
	public int lastLevelPopUpShowedPerCity;
	public int unlockedLevels;
	public SaveKitchenProducts[] products;
	public SaveKitchenAppliances[] appliances;
	public SaveKitchenIngredients[] ingredients;
	public string[] interiorUpgrade;
	public SaveCityMissions[] cityMissions;
	public bool isAutoCookerEnabled;
	public bool isAutoCookerPurchased;
	public bool isAutoCookerUnlocked;
	public string startDateAutoCookerAvailable = string.Empty;
	public int specialItemUnlocked;
}
