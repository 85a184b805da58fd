using UnityEngine;

// Holds the save records that GoogleCloudSave and PBManager fill and send: the old Google Play
// record, the Miveria player record and the per-city records. It sits on GoogleCloudSave's object.
public class GameData : MonoBehaviour
{
	public static GameData instance;

	// False until DefineSize has sized the records' arrays for the current game data.
	public static bool isAllGameDataInit;

	public AllGameData allGameData = new AllGameData();
	public PBGameData pBGameData = new PBGameData();
	public SaveCityForPB city = new SaveCityForPB();
	public SaveCityAfterBubbleTeaForPB saveCityAfterBubbleTeaForPB = new SaveCityAfterBubbleTeaForPB();

	void Awake()
	{
		instance = this;
		// This instance's records are not sized yet.
		isAllGameDataInit = false;
	}

	// Sizes the arrays that the save code fills by index, from the lengths of the game data they
	// copy. The Google Play record's cities 1 to 13 are sized by the save itself.
	public void DefineSize()
	{
		if (allGameData == null) {
			allGameData = new AllGameData();
		}
		if (pBGameData == null) {
			pBGameData = new PBGameData();
		}

		int noOfCities = Global.citiesUnlocked.Length;
		if (allGameData.city == null || allGameData.city.Length != noOfCities) {
			allGameData.city = new SaveCity[noOfCities];
		}
		for (int i = 0; i < noOfCities; i++) {
			if (allGameData.city[i] == null) {
				allGameData.city[i] = new SaveCity();
			}
		}
		allGameData.city[0].products = new SaveKitchenProducts[UpgradeManager.productUpgradeLevel.Length];
		allGameData.city[0].appliances = new SaveKitchenAppliances[UpgradeManager.applianceUpgradeLevel.Length];
		allGameData.city[0].ingredients = new SaveKitchenIngredients[UpgradeManager.ingredientUpgradeLevel.Length];
		allGameData.city[0].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade.Length];
		allGameData.starsInEachLevel = new int[Global.starsAchievedPerLevel.Length];
		allGameData.saveCityAchievements = new SaveCityAchievements[CustomAchievementsManager.noOfAchievements];
		allGameData.dailyBonusTimer = new string[Global.dailyBonusTimer.Length];

		pBGameData.starsInEachLevel = new int[Global.starsAchievedPerLevel.Length];
		pBGameData.saveCityAchievements = new SaveCityAchievements[CustomAchievementsManager.achIDs.Length];
		pBGameData.latestLevelUnlockedPerCity = new int[Global.latestLevelUnlocked.Length];
		pBGameData.citiesUnlocked = new bool[noOfCities];
		pBGameData.starsAchievedPerChallangeLevel = new int[Global.starsAchievedPerChallangeLevel.Length];
		pBGameData.isChallengeEnabled = new bool[Global.isChallengeEnabled.Length];
		pBGameData.isChallangeUnlocked = new bool[Global.isChallangeUnlocked.Length];
		pBGameData.isChallangeCompleted = new bool[Global.isChallangeCompleted.Length];
		pBGameData.isChallangeRewardClaimed = new bool[Global.isChallangeRewardClaimed.Length];
		pBGameData.latestChallangeLevelUnlocked = new int[Global.latestChallangeLevelUnlocked.Length];
		pBGameData.isChallangeTimerEnd = new bool[Global.isChallangedtimerEnd.Length];
		pBGameData.challangeTimer = new string[Global.challangeTimer.Length];
		// The save copies a daily bonus timer only into a slot that is not null.
		pBGameData.dailyBonusTimer = new string[Global.dailyBonusTimer.Length];
		for (int i = 0; i < pBGameData.dailyBonusTimer.Length; i++) {
			pBGameData.dailyBonusTimer[i] = string.Empty;
		}

		isAllGameDataInit = true;
	}

	// A fresh record for one city, its arrays sized as the city save fills them: cities 0 to 11
	// use city, the later ones saveCityAfterBubbleTeaForPB.
	public void InitializeCity(int cityIndex)
	{
		int productCount = UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1);
		int applianceCount = UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1);
		int ingredientCount = UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1);
		if (cityIndex == (int)UpgradeManager.CityIndex.NewYork) {
			productCount = UpgradeManager.productUpgradeLevel.Length;
			applianceCount = UpgradeManager.applianceUpgradeLevel.Length;
			ingredientCount = UpgradeManager.ingredientUpgradeLevel.Length;
		}
		int interiorUpgradeCount = UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length;

		if (cityIndex < 12) {
			city = new SaveCityForPB();
			city.products = new SaveKitchenProducts[productCount];
			city.appliances = new SaveKitchenAppliances[applianceCount];
			city.ingredients = new SaveKitchenIngredients[ingredientCount];
			city.interiorUpgrade = new string[interiorUpgradeCount];
			city.cityMissions = new SaveCityMissions[NoOfMissions(cityIndex)];
		} else {
			saveCityAfterBubbleTeaForPB = new SaveCityAfterBubbleTeaForPB();
			saveCityAfterBubbleTeaForPB.products = new SaveKitchenProducts[productCount];
			saveCityAfterBubbleTeaForPB.appliances = new SaveKitchenAppliances[applianceCount];
			saveCityAfterBubbleTeaForPB.ingredients = new SaveKitchenIngredients[ingredientCount];
			saveCityAfterBubbleTeaForPB.interiorUpgrade = new string[interiorUpgradeCount];
			saveCityAfterBubbleTeaForPB.cityMissions = new SaveCityMissions[NoOfMissions(cityIndex)];
		}
	}

	// City i's missions are mission set i + 1.
	static int NoOfMissions(int cityIndex)
	{
		switch (cityIndex) {
		case 0:
			return MissionSystemManager.missIDs.Length;
		case 1:
			return MissionSystemManager.miss2IDs.Length;
		case 2:
			return MissionSystemManager.miss3IDs.Length;
		case 3:
			return MissionSystemManager.miss4IDs.Length;
		case 4:
			return MissionSystemManager.miss5IDs.Length;
		case 5:
			return MissionSystemManager.miss6IDs.Length;
		case 6:
			return MissionSystemManager.miss7IDs.Length;
		case 7:
			return MissionSystemManager.miss8IDs.Length;
		case 8:
			return MissionSystemManager.miss9IDs.Length;
		case 9:
			return MissionSystemManager.miss10IDs.Length;
		case 10:
			return MissionSystemManager.miss11IDs.Length;
		case 11:
			return MissionSystemManager.miss12IDs.Length;
		case 12:
			return MissionSystemManager.miss13IDs.Length;
		case 13:
			return MissionSystemManager.miss14IDs.Length;
		default:
			return 0;
		}
	}
}
