using UnityEngine;
using Miveria;

// Gives back what customer support granted a player who lost progress. Support messages arrive
// in Global.FirebaseMessage as "PUSH|<message>|", a message being "key:value" pairs separated by
// commas: coins:<n>, gems:<n>, city:<city index to unlock>.
public class CustSupport {

	public static bool isCityUnlockedUsingCustomerSupport {
		get { return PlayerPrefsX.GetBool("isCityUnlockedUsingCustomerSupport", false); }
		set { PlayerPrefsX.SetBool("isCityUnlockedUsingCustomerSupport", value); }
	}

	public static void SavePlayerLostData() {
		if (string.IsNullOrEmpty(Global.FirebaseMessage)) {
			return;
		}
		string[] messages = Global.FirebaseMessage.Split('|');
		Global.FirebaseMessage = string.Empty;

		foreach (string message in messages) {
			if (string.IsNullOrEmpty(message) || message == "PUSH") {
				continue;
			}
			foreach (string entry in message.Split(',')) {
				string[] pair = entry.Split(':');
				int value;
				if (pair.Length != 2 || !int.TryParse(pair[1].Trim(), out value)) {
					continue;
				}
				switch (pair[0].Trim()) {
				case "coins":
					GameManager.TC += value;
					break;
				case "gems":
					GameManager.TG += value;
					break;
				case "city":
					if (value > 0 && value < Global.citiesUnlocked.Length && !Global.citiesUnlocked[value]) {
						Global.citiesUnlocked[value] = true;
						isCityUnlockedUsingCustomerSupport = true;
						Global.SaveCityDetails();
					}
					break;
				}
			}
		}
		MainMenuState.instance.UpdateTreasury();

		// The message is taken off the cloud so that it is given once.
		if (PBManager.instance != null) {
			PBManager.instance.ClearCustomerSupportData();
		}
		if (!Global.listOfKeysToBePushedtoCloud.Contains(-1)) {
			Global.listOfKeysToBePushedtoCloud.Add(-1);
		}
	}

	// After a restore, the items of a city that its completed levels have reached are unlocked.
	// New York's special item is product 4.
	public static void UnlockItemsAccordingToLevelProgressionPerCity(int cityIndex, int levelsCompleted) {
		switch (cityIndex) {
		case (int)UpgradeManager.CityIndex.NewYork:
			ProductUpgrade[] products = UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade;
			if (products.Length > 4 && levelsCompleted >= products[4].unlockLevel && Global.IsSpecialItem_1_Unlocked == 0) {
				Global.IsSpecialItem_1_Unlocked = 1;
				Global.totalNumberOfItemsUnlocked++;
			}
			break;
		}
	}
}
