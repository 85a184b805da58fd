/*
 * Holds every city's upgrade balance tables and the player's bought levels, and keeps the two in
 * step. ParseUpgradeData rebuilds the product, appliance, ingredient and exterior tables from the
 * config JSON. It sizes the level arrays to fit them, then reads the saved levels and exterior
 * progress from PlayerPrefs. Bought levels live apart from the tables, city 0 in flat arrays and
 * the rest in two-dimensional tables, and the UpdateUpgradeLevel methods copy them into each
 * item's upgradeLevel. Exterior upgrades keep their progress inside the table items and are saved
 * as one JSON string per item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

[Serializable]
public class ProductUpgradePerCity {
	/// <summary>
	/// Starts empty, so a city the config leaves out has no items rather than a null array, and
	/// loops over it run zero times.
	/// </summary>
	public ProductUpgrade[] productUpgrade = new ProductUpgrade[0];
}

[Serializable]
public class ApplianceUpgradePerCity {
	public ApplianceUpgrade[] applianceUpgrade = new ApplianceUpgrade[0];
}

[Serializable]
public class IngredientUpgradePerCity {
	public IngredientUpgrade[] ingredientUpgrade = new IngredientUpgrade[0];
}

[Serializable]
public class ExteriorUpgradePerCity {
	public InteriorUpgrade[] interiorUpgrade = new InteriorUpgrade[0];
}

[Serializable]
public class PlayerXP {
	/// <summary>
	/// Filled from the config's initial_target key.
	/// </summary>
	public int initialTarget;
	// XP needed to finish each player level: target[PL - 1].
	public int[] target = new int[0];
}

public class UpgradeManager {

	/// <summary>
	/// Fourteen named cities; the tables below hold noOfCities slots, so the later slots have no
	/// name here.
	/// </summary>
	public enum CityIndex {
		NewYork,
		Dubai,
		Paris,
		Beijing,
		France,
		Rome,
		Brazil,
		Japan,
		Australia,
		Alpine,
		Tapas,
		Seattle,
		Streetfoodfrenzy,
		Bubbletea
	}

	public enum ProductUpgradeableItem {
		NOTES
	}

	// City slots, as many as the cloud save has (CITY0..CITY23).
	const int noOfCities = 24;
	// Least width of the newCities level tables (the cloud reset clears 10 slots per city).
	const int newCitiesItemSlots = 10;

	// The upgrade tables of each city, from the config.
	public static ProductUpgradePerCity[] productUpgradePerCity = NewProductTables();
	public static ApplianceUpgradePerCity[] applianceUpgradePerCity = NewApplianceTables();
	public static IngredientUpgradePerCity[] ingredientUpgardePerCity = NewIngredientTables();
	public static ExteriorUpgradePerCity[] exteriorUpgradePerCity = NewExteriorTables();

	// The bought levels: city 0 in the flat arrays, city c > 0 in row c - 1 of the newCities tables.
	// The tables above take their upgradeLevel from these (UpdateUpgradeLevel...).
	public static int[] productUpgradeLevel = new int[0];
	public static int[] applianceUpgradeLevel = new int[0];
	public static int[] ingredientUpgradeLevel = new int[0];
	/// <summary>
	/// Default sizes until ParseUpgradeData replaces them. Row c - 1 holds city c, so the 23 rows
	/// cover cities 1 to 23.
	/// </summary>
	public static int[,] newCitiesProductUpgradeLevel = new int[noOfCities - 1, newCitiesItemSlots];
	public static int[,] newCitiesApplianceUpgradeLevel = new int[noOfCities - 1, newCitiesItemSlots];
	public static int[,] newCitiesIngredientUpgradeLevel = new int[noOfCities - 1, newCitiesItemSlots];

	public static PlayerXP playerXP = new PlayerXP();

	public static int extraTipAmount;

	// Special item stock after an unlock or a refill
	public static int maxCountChoclateTruffle = 8;
	public static int maxCountChurros = 8;
	public static int maxCountCookies = 8;
	public static int maxCountPudding = 8;
	public static int maxCountDonuts = 8;
	public static int maxCountKeyLime = 8;
	public static int maxCountDanishPastry = 8;
	public static int maxCountCupcake = 8;
	public static int maxCountCakePop = 8;
	public static int maxCountFortuneCookie = 8;
	public static int maxCountCherryTrat = 8;
	public static int maxBlackForestCake = 8;
	public static int maxTresLechesCake = 8;
	public static int maxSI2 = 8;

	// Gem cost of a special item refill by the level of its product (PlayerExperience.ParseRefillCost)
	public static int[] refillCostChoclateTruffle = new int[0];
	public static int[] refillCostChurros = new int[0];
	public static int[] refillCostCookies = new int[0];
	public static int[] refillCostAsianPudding = new int[0];
	public static int[] refillCostDonuts = new int[0];
	public static int[] refillCostBBQ_KeyLime = new int[0];
	public static int[] refillCostDanishPastry = new int[0];
	public static int[] refillCostCupcake = new int[0];
	public static int[] refillCostCakePop = new int[0];
	public static int[] refillBubbleTeaFortuneCookies = new int[0];
	public static int[] refillCostCherryTrat = new int[0];
	public static int[] refillCostBlackForestCake = new int[0];
	public static int[] refillCostTresLechesCake = new int[0];
	public static int[] refillCostSI2 = new int[0];

	static ProductUpgradePerCity[] NewProductTables() {
		// Every slot gets an empty table, so a lookup for any of the 24 cities finds an object
		// even before parsing.
		ProductUpgradePerCity[] tables = new ProductUpgradePerCity[noOfCities];
		for (int c = 0; c < noOfCities; c++) {
			tables[c] = new ProductUpgradePerCity();
		}
		return tables;
	}

	static ApplianceUpgradePerCity[] NewApplianceTables() {
		ApplianceUpgradePerCity[] tables = new ApplianceUpgradePerCity[noOfCities];
		for (int c = 0; c < noOfCities; c++) {
			tables[c] = new ApplianceUpgradePerCity();
		}
		return tables;
	}

	static IngredientUpgradePerCity[] NewIngredientTables() {
		IngredientUpgradePerCity[] tables = new IngredientUpgradePerCity[noOfCities];
		for (int c = 0; c < noOfCities; c++) {
			tables[c] = new IngredientUpgradePerCity();
		}
		return tables;
	}

	static ExteriorUpgradePerCity[] NewExteriorTables() {
		ExteriorUpgradePerCity[] tables = new ExteriorUpgradePerCity[noOfCities];
		for (int c = 0; c < noOfCities; c++) {
			tables[c] = new ExteriorUpgradePerCity();
		}
		return tables;
	}

	#region PARSING
	// "ProductUpgrades", "ApplianceUpgrades", "IngredientUpgrades" and "ExteriorUpgrades" each hold
	// one list per city, in city order, of that city's items; "PlayerXP" holds the level targets.
	// The saved levels are read back once the tables are built.
	public static void ParseUpgradeData(string jsonString) {
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;

		// Each table is replaced by a fresh one before filling, so a city missing from the new
		// config falls back to an empty item list instead of keeping old entries.
		productUpgradePerCity = NewProductTables();
		List<object> cityList = configDict["ProductUpgrades"] as List<object>;
		// List entry c fills city slot c. Entries beyond the 24 slots are ignored.
		for (int c = 0; c < cityList.Count && c < noOfCities; c++) {
			List<object> itemList = cityList[c] as List<object>;
			// Sized to this city's own item count, so cities may have different numbers of items.
			productUpgradePerCity[c].productUpgrade = new ProductUpgrade[itemList.Count];
			for (int i = 0; i < itemList.Count; i++) {
				productUpgradePerCity[c].productUpgrade[i] = ParseProductUpgrade(itemList[i] as Dictionary<string, object>);
			}
		}

		applianceUpgradePerCity = NewApplianceTables();
		cityList = configDict["ApplianceUpgrades"] as List<object>;
		for (int c = 0; c < cityList.Count && c < noOfCities; c++) {
			List<object> itemList = cityList[c] as List<object>;
			applianceUpgradePerCity[c].applianceUpgrade = new ApplianceUpgrade[itemList.Count];
			for (int i = 0; i < itemList.Count; i++) {
				applianceUpgradePerCity[c].applianceUpgrade[i] = ParseApplianceUpgrade(itemList[i] as Dictionary<string, object>);
			}
		}

		ingredientUpgardePerCity = NewIngredientTables();
		cityList = configDict["IngredientUpgrades"] as List<object>;
		for (int c = 0; c < cityList.Count && c < noOfCities; c++) {
			List<object> itemList = cityList[c] as List<object>;
			ingredientUpgardePerCity[c].ingredientUpgrade = new IngredientUpgrade[itemList.Count];
			for (int i = 0; i < itemList.Count; i++) {
				ingredientUpgardePerCity[c].ingredientUpgrade[i] = ParseIngredientUpgrade(itemList[i] as Dictionary<string, object>);
			}
		}

		exteriorUpgradePerCity = NewExteriorTables();
		cityList = configDict["ExteriorUpgrades"] as List<object>;
		for (int c = 0; c < cityList.Count && c < noOfCities; c++) {
			List<object> itemList = cityList[c] as List<object>;
			// Exterior items go into interiorUpgrade, the only array ExteriorUpgradePerCity has.
			exteriorUpgradePerCity[c].interiorUpgrade = new InteriorUpgrade[itemList.Count];
			for (int i = 0; i < itemList.Count; i++) {
				exteriorUpgradePerCity[c].interiorUpgrade[i] = ParseInteriorUpgrade(itemList[i] as Dictionary<string, object>);
			}
		}

		// PlayerXP is replaced too, so a config without target leaves an empty array instead of
		// the previous one.
		playerXP = new PlayerXP();
		Dictionary<string, object> xpDict = configDict["PlayerXP"] as Dictionary<string, object>;
		// Unknown keys are skipped. target becomes the per-level list, so target[0] is the XP to
		// finish level 1.
		foreach (KeyValuePair<string, object> kvp in xpDict) {
			switch (kvp.Key) {
			case "initial_target":
				playerXP.initialTarget = int.Parse(kvp.Value.ToString());
				break;
			case "target":
				playerXP.target = ToIntArray(kvp.Value);
				break;
			}
		}

		// City 0 has one level per item; the other cities share a table as wide as the widest city.
		productUpgradeLevel = new int[productUpgradePerCity[0].productUpgrade.Length];
		applianceUpgradeLevel = new int[applianceUpgradePerCity[0].applianceUpgrade.Length];
		ingredientUpgradeLevel = new int[ingredientUpgardePerCity[0].ingredientUpgrade.Length];
		// Each width starts at 10 and grows to the widest of cities 1 to 23. Example: cities with
		// 6, 12 and 8 products give a product table 12 wide, so every city's item index fits in
		// its row.
		int productSlots = newCitiesItemSlots;
		int applianceSlots = newCitiesItemSlots;
		int ingredientSlots = newCitiesItemSlots;
		for (int c = 1; c < noOfCities; c++) {
			productSlots = Mathf.Max(productSlots, productUpgradePerCity[c].productUpgrade.Length);
			applianceSlots = Mathf.Max(applianceSlots, applianceUpgradePerCity[c].applianceUpgrade.Length);
			ingredientSlots = Mathf.Max(ingredientSlots, ingredientUpgardePerCity[c].ingredientUpgrade.Length);
		}
		newCitiesProductUpgradeLevel = new int[noOfCities - 1, productSlots];
		newCitiesApplianceUpgradeLevel = new int[noOfCities - 1, applianceSlots];
		newCitiesIngredientUpgradeLevel = new int[noOfCities - 1, ingredientSlots];

		// Levels load only after resizing, because the copy keeps only as many saved values as the
		// new arrays hold. LoadObject then works on the freshly built exterior tables.
		LoadUpgradeLevel();
		LoadObject();
	}

	static ProductUpgrade ParseProductUpgrade(Dictionary<string, object> itemDict) {
		ProductUpgrade item = new ProductUpgrade();
		// A key missing from the item leaves that field at its default. Numbers go through
		// ToString and int.Parse, so any numeric type the JSON reader yields is accepted as long
		// as its text is a whole number.
		foreach (KeyValuePair<string, object> kvp in itemDict) {
			switch (kvp.Key) {
			case "name":
				item.productName = kvp.Value.ToString();
				break;
			case "unlock_level":
				item.unlockLevel = int.Parse(kvp.Value.ToString());
				break;
			case "max_level":
				item.maxUpgradeLevel = int.Parse(kvp.Value.ToString());
				break;
			case "cost_coins":
				item.upgradeCostCoins = ToIntArray(kvp.Value);
				break;
			case "cost_gems":
				// The cost_gems list fills upgradeCostGolds.
				item.upgradeCostGolds = ToIntArray(kvp.Value);
				break;
			case "xp":
				item.xpRewarded = ToIntArray(kvp.Value);
				break;
			}
		}
		return item;
	}

	static ApplianceUpgrade ParseApplianceUpgrade(Dictionary<string, object> itemDict) {
		ApplianceUpgrade item = new ApplianceUpgrade();
		foreach (KeyValuePair<string, object> kvp in itemDict) {
			switch (kvp.Key) {
			case "name":
				item.applianceName = kvp.Value.ToString();
				break;
			case "unlock_level":
				item.unlockLevel = int.Parse(kvp.Value.ToString());
				break;
			case "max_level":
				item.maxUpgradeLevel = int.Parse(kvp.Value.ToString());
				break;
			case "cost_coins":
				item.upgradeCostCoins = ToIntArray(kvp.Value);
				break;
			case "cost_gems":
				item.upgradeCostGolds = ToIntArray(kvp.Value);
				break;
			case "xp":
				item.xpRewarded = ToIntArray(kvp.Value);
				break;
			case "capacity":
				item.capacity = ToIntArray(kvp.Value);
				break;
			case "preparation_time":
				// Preparation times go through ToFloatArray, so fractional values are kept.
				item.preprationTime = ToFloatArray(kvp.Value);
				break;
			}
		}
		return item;
	}

	static IngredientUpgrade ParseIngredientUpgrade(Dictionary<string, object> itemDict) {
		IngredientUpgrade item = new IngredientUpgrade();
		foreach (KeyValuePair<string, object> kvp in itemDict) {
			switch (kvp.Key) {
			case "name":
				item.ingredientName = kvp.Value.ToString();
				break;
			case "unlock_level":
				item.unlockLevel = int.Parse(kvp.Value.ToString());
				break;
			case "max_level":
				item.maxUpgradeLevel = int.Parse(kvp.Value.ToString());
				break;
			case "cost_coins":
				item.upgradeCostCoins = ToIntArray(kvp.Value);
				break;
			case "cost_gems":
				item.upgradeCostGolds = ToIntArray(kvp.Value);
				break;
			case "xp":
				item.xpRewarded = ToIntArray(kvp.Value);
				break;
			case "price":
				item.price = ToIntArray(kvp.Value);
				break;
			}
		}
		return item;
	}

	static InteriorUpgrade ParseInteriorUpgrade(Dictionary<string, object> itemDict) {
		InteriorUpgrade item = new InteriorUpgrade();
		foreach (KeyValuePair<string, object> kvp in itemDict) {
			switch (kvp.Key) {
			case "name":
				// Exterior items have no unlock_level key; name and the level lists are all they
				// take.
				item.name = kvp.Value.ToString();
				break;
			case "max_level":
				item.maxUpgradeLevel = int.Parse(kvp.Value.ToString());
				break;
			case "cost_coins":
				item.upgradeCostCoins = ToIntArray(kvp.Value);
				break;
			case "cost_gems":
				item.upgradeCostGolds = ToIntArray(kvp.Value);
				break;
			case "upgrade_time":
				// Seconds per level; CalculateUpgradeRemainingTime adds them with AddSeconds.
				item.upgradeTime = ToIntArray(kvp.Value);
				break;
			case "tip_value":
				item.tipValue = ToIntArray(kvp.Value);
				break;
			}
		}
		return item;
	}

	static int[] ToIntArray(object value) {
		List<object> list = value as List<object>;
		// One entry per list item, in order. An empty JSON list gives an empty array.
		int[] array = new int[list.Count];
		for (int i = 0; i < list.Count; i++) {
			array[i] = int.Parse(list[i].ToString());
		}
		return array;
	}

	static float[] ToFloatArray(object value) {
		// Convert.ToSingle takes whole and fractional numbers alike, so 2 becomes 2.0f and 1.5
		// stays 1.5f.
		List<object> list = value as List<object>;
		float[] array = new float[list.Count];
		for (int i = 0; i < list.Count; i++) {
			array[i] = Convert.ToSingle(list[i]);
		}
		return array;
	}
	#endregion

	#region UPGRADE LEVELS
	public static void UpdateUpgradeLevelProduct(int cityID) {
		// Copies each item's bought level into one city's table. An item without a level slot
		// reads 0, as GetLevel returns.
		ProductUpgrade[] items = productUpgradePerCity[cityID].productUpgrade;
		for (int i = 0; i < items.Length; i++) {
			items[i].upgradeLevel = GetLevel(productUpgradeLevel, newCitiesProductUpgradeLevel, cityID, i);
		}
	}

	public static void UpdateUpgradeLevelAppliance(int cityID) {
		ApplianceUpgrade[] items = applianceUpgradePerCity[cityID].applianceUpgrade;
		for (int i = 0; i < items.Length; i++) {
			items[i].upgradeLevel = GetLevel(applianceUpgradeLevel, newCitiesApplianceUpgradeLevel, cityID, i);
		}
	}

	public static void UpdateUpgradeLevelIngredients(int cityID) {
		IngredientUpgrade[] items = ingredientUpgardePerCity[cityID].ingredientUpgrade;
		for (int i = 0; i < items.Length; i++) {
			items[i].upgradeLevel = GetLevel(ingredientUpgradeLevel, newCitiesIngredientUpgradeLevel, cityID, i);
		}
	}

	static int GetLevel(int[] firstCityLevels, int[,] newCitiesLevels, int cityID, int item) {
		// City 0 reads the flat array and city c reads row c - 1. Example: city 3, item 4 reads
		// newCitiesLevels[2, 4]. An index past the array's width yields 0 and never reads out of
		// range.
		if (cityID == 0) {
			return item < firstCityLevels.Length ? firstCityLevels[item] : 0;
		}
		return item < newCitiesLevels.GetLength(1) ? newCitiesLevels[cityID - 1, item] : 0;
	}

	/// <summary>
	/// Runs over all 24 slots; a city with no items adds no work.
	/// </summary>
	static void UpdateAllUpgradeLevels() {
		for (int c = 0; c < noOfCities; c++) {
			UpdateUpgradeLevelProduct(c);
			UpdateUpgradeLevelAppliance(c);
			UpdateUpgradeLevelIngredients(c);
		}
	}

	// Brings the current city's tables in line with the bought levels.
	public static void CalculateUpgradeAffected() {
		UpdateUpgradeLevelProduct(Global.cityID);
		UpdateUpgradeLevelAppliance(Global.cityID);
		UpdateUpgradeLevelIngredients(Global.cityID);
	}

	public static void SaveUpgradeLevel() {
		// One key per array, and for cities 1 to 23 one key per row with the row number appended.
		// Example: newCitiesProductUpgradeLevel0 holds city 1.
		PlayerPrefsX.SetIntArray("productUpgradeLevel", productUpgradeLevel);
		PlayerPrefsX.SetIntArray("applianceUpgradeLevel", applianceUpgradeLevel);
		PlayerPrefsX.SetIntArray("ingredientUpgradeLevel", ingredientUpgradeLevel);
		// All 23 rows are written every time, even for cities without items, so each row key
		// exists after a save.
		for (int row = 0; row < noOfCities - 1; row++) {
			PlayerPrefsX.SetIntArray("newCitiesProductUpgradeLevel" + row, GetRow(newCitiesProductUpgradeLevel, row));
			PlayerPrefsX.SetIntArray("newCitiesApplianceUpgradeLevel" + row, GetRow(newCitiesApplianceUpgradeLevel, row));
			PlayerPrefsX.SetIntArray("newCitiesIngredientUpgradeLevel" + row, GetRow(newCitiesIngredientUpgradeLevel, row));
		}
		// The cloud restores write only the level arrays before saving, so the tables follow here.
		UpdateAllUpgradeLevels();
	}

	static void LoadUpgradeLevel() {
		// Copies the saved values into arrays ParseUpgradeData has already sized. A longer saved
		// array is cut off, and a shorter one leaves the remaining slots at 0.
		SetLevels(productUpgradeLevel, PlayerPrefsX.GetIntArray("productUpgradeLevel"));
		SetLevels(applianceUpgradeLevel, PlayerPrefsX.GetIntArray("applianceUpgradeLevel"));
		SetLevels(ingredientUpgradeLevel, PlayerPrefsX.GetIntArray("ingredientUpgradeLevel"));
		for (int row = 0; row < noOfCities - 1; row++) {
			SetRow(newCitiesProductUpgradeLevel, row, PlayerPrefsX.GetIntArray("newCitiesProductUpgradeLevel" + row));
			SetRow(newCitiesApplianceUpgradeLevel, row, PlayerPrefsX.GetIntArray("newCitiesApplianceUpgradeLevel" + row));
			SetRow(newCitiesIngredientUpgradeLevel, row, PlayerPrefsX.GetIntArray("newCitiesIngredientUpgradeLevel" + row));
		}
		// The tables then take their levels from what was just loaded.
		UpdateAllUpgradeLevels();
	}

	public static void ResetUpgradeLevel() {
		// Clears in place and keeps the sizes. The save then overwrites the stored levels with
		// zeros and re-syncs the tables.
		Array.Clear(productUpgradeLevel, 0, productUpgradeLevel.Length);
		Array.Clear(applianceUpgradeLevel, 0, applianceUpgradeLevel.Length);
		Array.Clear(ingredientUpgradeLevel, 0, ingredientUpgradeLevel.Length);
		Array.Clear(newCitiesProductUpgradeLevel, 0, newCitiesProductUpgradeLevel.Length);
		Array.Clear(newCitiesApplianceUpgradeLevel, 0, newCitiesApplianceUpgradeLevel.Length);
		Array.Clear(newCitiesIngredientUpgradeLevel, 0, newCitiesIngredientUpgradeLevel.Length);
		SaveUpgradeLevel();
	}

	static void SetLevels(int[] levels, int[] saved) {
		for (int i = 0; i < levels.Length && i < saved.Length; i++) {
			levels[i] = saved[i];
		}
	}

	static int[] GetRow(int[,] table, int row) {
		// Copied at the table's full width, so the stored length follows the current config.
		int[] values = new int[table.GetLength(1)];
		for (int i = 0; i < values.Length; i++) {
			values[i] = table[row, i];
		}
		return values;
	}

	static void SetRow(int[,] table, int row, int[] saved) {
		for (int i = 0; i < table.GetLength(1) && i < saved.Length; i++) {
			table[row, i] = saved[i];
		}
	}
	#endregion

	#region EXTERIOR UPGRADES
	/// <summary>
	/// Stores every item's whole InteriorUpgrade in PlayerPrefs, one key per city and item.
	/// </summary>
	public static void SaveObject() {
		for (int c = 0; c < noOfCities; c++) {
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++) {
				SaveSingleObject(c, i);
			}
		}
	}

	public static void SaveSingleObject(int cityID, int item) {
		// The key has the form exteriorUpgrade<city>_<item>, for example exteriorUpgrade2_5. The
		// whole item is stored, but LoadObject takes back only its progress fields.
		PlayerPrefs.SetString("exteriorUpgrade" + cityID + "_" + item, JsonUtility.ToJson(exteriorUpgradePerCity[cityID].interiorUpgrade[item]));
	}

	// Only the player's progress comes back from the save; names, prices and times stay the config's.
	static void LoadObject() {
		for (int c = 0; c < noOfCities; c++) {
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++) {
				string key = "exteriorUpgrade" + c + "_" + i;
				// An item with no save keeps the values ParseInteriorUpgrade gave it.
				if (!PlayerPrefs.HasKey(key)) {
					continue;
				}
				// The five progress fields are copied over the config's item, so a changed price
				// or time in the config still applies to saved progress.
				InteriorUpgrade saved = JsonUtility.FromJson<InteriorUpgrade>(PlayerPrefs.GetString(key));
				if (saved == null) {
					continue;
				}
				InteriorUpgrade interior = exteriorUpgradePerCity[c].interiorUpgrade[i];
				interior.upgradeLevel = saved.upgradeLevel;
				interior.isUpgradeStarted = saved.isUpgradeStarted;
				interior.startDate = saved.startDate;
				interior.timeRemaining = saved.timeRemaining;
				interior.timeProgress = saved.timeProgress;
			}
		}
	}

	public static void ResetObject() {
		// Resets progress only and leaves the config fields. SaveObject then overwrites every
		// stored item.
		for (int c = 0; c < noOfCities; c++) {
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++) {
				InteriorUpgrade interior = exteriorUpgradePerCity[c].interiorUpgrade[i];
				interior.upgradeLevel = 0;
				interior.isUpgradeStarted = false;
				interior.startDate = string.Empty;
				interior.timeRemaining = string.Empty;
				interior.timeProgress = 0.0f;
			}
		}
		SaveObject();
	}

	// Seconds left on the exterior upgrade being built, or -1 when none is running.
	public static int CalculateUpgradeRemainingTime(int cityID, int item) {
		InteriorUpgrade interior = exteriorUpgradePerCity[cityID].interiorUpgrade[item];
		if (!interior.isUpgradeStarted || string.IsNullOrEmpty(interior.startDate)) {
			return -1;
		}
		// The upgrade under way is the next level, so its duration is upgradeTime[upgradeLevel +
		// 1]. Example: level 1 started 10 minutes ago with upgradeTime[2] = 3600 gives 3000
		// seconds left.
		DateTime endDate = Convert.ToDateTime(interior.startDate).AddSeconds(interior.upgradeTime[interior.upgradeLevel + 1]);
		// Measured against the device clock (DateTime.Now) rather than the server time. The int
		// cast drops the fraction of a second.
		int remainingSeconds = (int)(endDate - DateTime.Now).TotalSeconds;
		// A finished timer reads the same as none running, so callers see -1 once the time is up.
		if (remainingSeconds <= 0) {
			return -1;
		}
		return remainingSeconds;
	}
	#endregion
}
