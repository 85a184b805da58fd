using System;

// One city's progress (cities 0 to 11) as sent to the Miveria backend under CITYn_DATA.
[Serializable]
public class SaveCityForPB
{
	public bool isUnlocked;
	public int allStarLevelsCountPerCity;
	public int lastLevelPopUpShowedPerCity;
	public int unlockedLevels;
	public SaveKitchenProducts[] products;
	public SaveKitchenAppliances[] appliances;
	public SaveKitchenIngredients[] ingredients;
	// One InteriorUpgrade as JSON per exterior upgrade slot.
	public string[] interiorUpgrade;
	public SaveCityMissions[] cityMissions;
}
