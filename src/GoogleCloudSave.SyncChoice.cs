/*
 * Handles the save-sync popup, decodes downloaded save bytes and copies one city's progress into
 * GameData before posting it. OnClickSelectSyncOption stores the picked option in syncOptionChosen
 * and recolours the cloud and device panels. DecodeCloudData turns a byte array into
 * gameData.allGameData through a BinaryFormatter whose types are limited by CloudSaveBinder.
 * SaveCityDataOnCloud reads Global, UpgradeManager, MissionSystemManager and PlayerPrefs into
 * GameData.instance.city or GameData.instance.saveCityAfterBubbleTeaForPB, then calls
 * PBManager.PostAppData. State is shared through fields of this partial class (syncOptionChosen,
 * isGoogleError, isOldDataFound, screenshotImage) and through singletons.
 */
using UnityEngine;
using System;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.UI;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Miveria;

public partial class GoogleCloudSave : MonoBehaviour
{

	/// <summary>
	/// Option 1 shows the cloud panel with blue sprites and green bars and the mobile panel in
	/// grey. Option 2 does the reverse. Any other value still stores syncOptionChosen and swaps the
	/// confirm buttons, but leaves the panel visuals and radio buttons as they were. Each sprite
	/// array is indexed 0 to 3 (background, xp, coins, gems), so it needs at least four entries.
	/// </summary>
	public void OnClickSelectSyncOption (int option)
	{
		ServerDataHandler.instance.soundManagerForSplash.PlayTapSound ();
		syncOptionChosen = option;
		// Confirm button 0 is hidden and button 1 shown for every option, so the confirm control
		// switches after any selection, not only after a valid one.
		resetSyncConfirmButton [0].SetActive (false);
		resetSyncConfirmButton [1].SetActive (true);
		switch (option) {
		case 1:
			cloudData.parentBg.sprite = cloudPopUpBlueImages [0];
			cloudData.xpImage.sprite = cloudPopUpBlueImages [1];
			cloudData.coinsImage.sprite = cloudPopUpBlueImages [2];
			cloudData.gemsImage.sprite = cloudPopUpBlueImages [3];

			cloudData.xpProgressBar.color = greenProgressBar;
			cloudData.coinsProgressBar.color = greenProgressBar;
			cloudData.gemsProgressBar.color = greenProgressBar;


			mobileData.parentBg.sprite = cloudPopUpGreyImages [0];
			mobileData.xpImage.sprite = cloudPopUpGreyImages [1];
			mobileData.coinsImage.sprite = cloudPopUpGreyImages [2];
			mobileData.gemsImage.sprite = cloudPopUpGreyImages [3];

			mobileData.xpProgressBar.color = greyProgressBar;
			mobileData.coinsProgressBar.color = greyProgressBar;
			mobileData.gemsProgressBar.color = greyProgressBar;

			// The two radio toggles are always set as a pair, one on and one off, so exactly one
			// marks the chosen side after options 1 or 2.
			resetSyncRadioButton [0].SetActive (true);
			resetSyncRadioButton [1].SetActive (false);
			break;
		case 2:
			cloudData.parentBg.sprite = cloudPopUpGreyImages [0];
			cloudData.xpImage.sprite = cloudPopUpGreyImages [1];
			cloudData.coinsImage.sprite = cloudPopUpGreyImages [2];
			cloudData.gemsImage.sprite = cloudPopUpGreyImages [3];

			cloudData.xpProgressBar.color = greyProgressBar;
			cloudData.coinsProgressBar.color = greyProgressBar;
			cloudData.gemsProgressBar.color = greyProgressBar;


			mobileData.parentBg.sprite = cloudPopUpBlueImages [0];
			mobileData.xpImage.sprite = cloudPopUpBlueImages [1];
			mobileData.coinsImage.sprite = cloudPopUpBlueImages [2];
			mobileData.gemsImage.sprite = cloudPopUpBlueImages [3];

			mobileData.xpProgressBar.color = greenProgressBar;
			mobileData.coinsProgressBar.color = greenProgressBar;
			mobileData.gemsProgressBar.color = greenProgressBar;
			resetSyncRadioButton [0].SetActive (false);
			resetSyncRadioButton [1].SetActive (true);
			break;

		}
	}

	/// <summary>
	/// There are three outcomes. An empty array goes to SetFBUI. With no connection, the
	/// no-internet popup appears and nothing is decoded. Otherwise the bytes are deserialized into
	/// gameData.allGameData, and this method makes no further call on success; only failure moves
	/// on to the next scene. The array must be non-null, because its Length is read first.
	/// </summary>
	public void DecodeCloudData (byte[] cloudData)
	{
		// An empty array is checked before connectivity, so SetFBUI runs even when the device is
		// offline.
		if (cloudData.Length == 0) {
			ServerDataHandler.instance.SetFBUI ();
		} else {
			if (!MenuSystem.CheckInternetConnection ()) {
				MainMenuState.instance.ShowNoInternetPopup ();
			} else {

				MemoryStream encodedBuffer = new MemoryStream ();
				BinaryFormatter bf = new BinaryFormatter ();
				// The binder runs for every type named in the stream before an instance is made,
				// so a stream naming a type outside CloudSaveBinder's rules stops with an
				// exception instead of being built.
				bf.Binder = new CloudSaveBinder ();

				encodedBuffer.Write (cloudData, 0, cloudData.Length);
				// MemoryStream.Write leaves Position at the end of the written bytes. Without the
				// rewind, Deserialize would start at the end of the stream and fail on the first
				// read.
				encodedBuffer.Position = 0;
				try {
					// The "as" cast yields null rather than throwing when the root object is some
					// other type the binder allows. That can happen because any type from
					// AllGameData's assembly passes the binder, so gameData.allGameData can end up
					// null without reaching the catch.
					gameData.allGameData = bf.Deserialize (encodedBuffer) as AllGameData;
				} catch (Exception) {
					isGoogleError = true;
					ServerDataHandler.instance.LoadNextScene ();
				}
			}
		}
	}

	/// <summary>
	/// Only the message text depends on isOldDataFound. The same syncSuccess panel on
	/// CitySelectionState is activated in both cases, so the flag must be set before this call.
	/// </summary>
	public void CheckOldData ()
	{
		if (isOldDataFound) {
			CitySelectionState.instance.syncSuccessText.text = "It seems like your game's progress is out of date.\nWould you like us to update it from the server?\n\nCAUTION: Choosing 'NO' will overwrite the cloud \ndata with your current progress.";
		} else {
			CitySelectionState.instance.syncSuccessText.text = "Would you like us to save your progress with your Google account? This will ensure that you can reinstall or play on multiple devices without losing your progress.";
		}
		CitySelectionState.instance.syncSuccess.SetActive (true);

	}

	/// <summary>
	/// All of the work is done by DisableResetSyncSuccessPopUp; this method adds no step of its
	/// own.
	/// </summary>
	public void SyncData ()
	{
		DisableResetSyncSuccessPopUp ();
	}

	/// <summary>
	/// The static GooglePlayServices.userClickNoSave flag is set before the popup closes and the
	/// scene loads, so it already holds the refusal when LoadNextScene runs.
	/// </summary>
	public void OnClickNoSync ()
	{
		GooglePlayServices.userClickNoSave = true;
		syncSuccesPopUp.SetActive (false);
		ServerDataHandler.instance.LoadNextScene ();
	}

	/// <summary>
	/// Opens the Play Games saved-game picker with loGameKey as its title. The picker shows up to
	/// five saves, offers no "create new" entry and allows deleting. The picker's result is
	/// delivered asynchronously to OnSavedGameSelected, not returned here.
	/// </summary>
	public void ShowSelectUI (string loGameKey)
	{
		uint maxNumToDisplay = 5;
		bool allowCreateNew = false;
		bool allowDelete = true;

		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.ShowSelectSavedGameUI (loGameKey,
			maxNumToDisplay,
			allowCreateNew,
			allowDelete,
			OnSavedGameSelected);
	}

	public void OnSavedGameSelected (SelectUIStatus status, ISavedGameMetadata game)
	{
		if (status == SelectUIStatus.SavedGameSelected) {
		}
	}



	/// <summary>
	/// Each call allocates a new full-screen Texture2D and replaces screenshotImage. ReadPixels
	/// copies from the currently active render target, so it reads a finished frame only when
	/// called after rendering completes, for example after WaitForEndOfFrame.
	/// </summary>
	public void CaptureScreenshot ()
	{
		screenshotImage = new Texture2D (Screen.width, Screen.height);
		screenshotImage.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		// ReadPixels changes only the CPU-side copy. Apply uploads it to the GPU so the texture
		// shows the captured pixels when it is drawn.
		screenshotImage.Apply ();

	}

	/// <summary>
	/// InitializeCity runs first, then the unlock and level counters are copied. The first switch
	/// fills kitchen products, appliances, ingredients and interior upgrades; the second fills
	/// missions and, for the last two cities, auto-cooker state. PostAppData is called at the end
	/// for every index, including ones that no case matches.
	/// </summary>
	public void SaveCityDataOnCloud (int cityIndex)
	{

		GameData.instance.InitializeCity (cityIndex);
		// Indexes below 12 write to GameData.instance.city, and 12 and above to
		// saveCityAfterBubbleTeaForPB. Each Global array read here must have an entry at
		// cityIndex, or an IndexOutOfRangeException ends the method before PostAppData.
		if (cityIndex < 12) {
			GameData.instance.city.isUnlocked = Global.citiesUnlocked [cityIndex];
			GameData.instance.city.allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity [cityIndex];
			GameData.instance.city.lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity [cityIndex];
			GameData.instance.city.unlockedLevels = Global.latestLevelUnlocked [cityIndex];
		} else {
			GameData.instance.saveCityAfterBubbleTeaForPB.isUnlocked = Global.citiesUnlocked [cityIndex];
			GameData.instance.saveCityAfterBubbleTeaForPB.allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity [cityIndex];
			GameData.instance.saveCityAfterBubbleTeaForPB.lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity [cityIndex];
			GameData.instance.saveCityAfterBubbleTeaForPB.unlockedLevels = Global.latestLevelUnlocked [cityIndex];

		}

		switch (cityIndex) {
		// New York reads the one-dimensional UpgradeManager level arrays and has no null checks.
		// The city's products, appliances, ingredients and interiorUpgrade arrays must already be
		// allocated at least as long as those level arrays.
		case (int)UpgradeManager.CityIndex.NewYork:
			for (int p = 0; p < (UpgradeManager.productUpgradeLevel.Length); p++) {
				GameData.instance.city.products [p] = new SaveKitchenProducts ();
				GameData.instance.city.products [p].level = UpgradeManager.productUpgradeLevel [p];
				GameData.instance.city.products [p].name = UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].productName;
				// An item counts as unlocked once the current level reaches its unlockLevel. For
				// example, levelNumber 12 against unlockLevel 12 gives true, and levelNumber 11
				// gives false.
				if (Global.levelNumber >= UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].unlockLevel) {
					GameData.instance.city.products [p].isUnlocked = true;

				} else {
					GameData.instance.city.products [p].isUnlocked = false;
				}
			}
			for (int p = 0; p < (UpgradeManager.applianceUpgradeLevel.Length); p++) {
				GameData.instance.city.appliances [p] = new SaveKitchenAppliances ();
				GameData.instance.city.appliances [p].level = UpgradeManager.applianceUpgradeLevel [p];
				GameData.instance.city.appliances [p].name = UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].applianceName;
				if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].unlockLevel) {
					GameData.instance.city.appliances [p].isUnlocked = true;
				} else {
					GameData.instance.city.appliances [p].isUnlocked = false;
				}
			}
			for (int p = 0; p < (UpgradeManager.ingredientUpgradeLevel.Length); p++) {
				GameData.instance.city.ingredients [p] = new SaveKitchenIngredients ();
				GameData.instance.city.ingredients [p].level = UpgradeManager.ingredientUpgradeLevel [p];
				GameData.instance.city.ingredients [p].name = UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].ingredientName;

				if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].unlockLevel) {
					GameData.instance.city.ingredients [p].isUnlocked = true;
				} else {
					GameData.instance.city.ingredients [p].isUnlocked = false;
				}
			}
			for (int p = 0; p < (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade.Length); p++) {
				// Each interior upgrade entry is stored as its JsonUtility JSON string, which
				// holds only the fields JsonUtility serializes, and is written at the same index.
				GameData.instance.city.interiorUpgrade [p] = JsonUtility.ToJson (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade [p]);
			}
			break;

		case (int)UpgradeManager.CityIndex.Dubai:
		case (int)UpgradeManager.CityIndex.Paris:
		case (int)UpgradeManager.CityIndex.Beijing:
		case (int)UpgradeManager.CityIndex.France:
		case (int)UpgradeManager.CityIndex.Rome:
		case (int)UpgradeManager.CityIndex.Brazil:
		case (int)UpgradeManager.CityIndex.Japan:
		case (int)UpgradeManager.CityIndex.Australia:
		case (int)UpgradeManager.CityIndex.Alpine:
		case (int)UpgradeManager.CityIndex.Tapas:
		case (int)UpgradeManager.CityIndex.Seattle:

			// Null arrays are sized from the column count of the two-dimensional new-city tables
			// (GetLength(1)). The fill loops sit in the else branch of the interiorUpgrade null
			// test, so they run only when interiorUpgrade was already allocated. On a call that
			// allocates interiorUpgrade, the other arrays are allocated, if null, but their slots
			// are left unset.
			if (GameData.instance.city.products == null) {
				GameData.instance.city.products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.city.appliances == null) {
				GameData.instance.city.appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.city.ingredients == null) {
				GameData.instance.city.ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.city.interiorUpgrade == null) {
				GameData.instance.city.interiorUpgrade = new string[UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade.Length];
			} else {
				// The loop covers every table column, but level, name and unlock are set only
				// while p is below this city's productUpgrade length. For example, with 8 columns
				// and 6 products, slots 6 and 7 hold default SaveKitchenProducts objects.
				for (int p = 0; p < UpgradeManager.newCitiesProductUpgradeLevel.GetLength (1); p++) {
					GameData.instance.city.products [p] = new SaveKitchenProducts ();
					if (p < (UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade.Length)) {
						// Rows of the new-city tables are offset by one from cityIndex, so
						// cityIndex 4 reads row 3. The table must have a row at cityIndex - 1 for
						// each city routed here.
						GameData.instance.city.products [p].level = UpgradeManager.newCitiesProductUpgradeLevel [cityIndex - 1, p];
						GameData.instance.city.products [p].name = UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].productName;
						if (Global.levelNumber >= UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].unlockLevel) {
							GameData.instance.city.products [p].isUnlocked = true;

						} else {
							GameData.instance.city.products [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength (1); p++) {
					GameData.instance.city.appliances [p] = new SaveKitchenAppliances ();
					if (p < (UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade.Length)) {
						GameData.instance.city.appliances [p].level = UpgradeManager.newCitiesApplianceUpgradeLevel [cityIndex - 1, p];
						GameData.instance.city.appliances [p].name = UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].applianceName;
						if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].unlockLevel) {
							GameData.instance.city.appliances [p].isUnlocked = true;
						} else {
							GameData.instance.city.appliances [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength (1); p++) {
					GameData.instance.city.ingredients [p] = new SaveKitchenIngredients ();
					if (p < (UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade.Length)) {
						GameData.instance.city.ingredients [p].level = UpgradeManager.newCitiesIngredientUpgradeLevel [cityIndex - 1, p];
						GameData.instance.city.ingredients [p].name = UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].ingredientName;

						if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].unlockLevel) {
							GameData.instance.city.ingredients [p].isUnlocked = true;
						} else {
							GameData.instance.city.ingredients [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade.Length); p++) {
					GameData.instance.city.interiorUpgrade [p] = JsonUtility.ToJson (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade [p]);
				}
			}
			break;
		// These two cities follow the same allocate-or-fill pattern and the same cityIndex - 1 row
		// lookup, but write into saveCityAfterBubbleTeaForPB instead of city.
		case (int)UpgradeManager.CityIndex.Streetfoodfrenzy:
		case (int)UpgradeManager.CityIndex.Bubbletea:
			if (GameData.instance.saveCityAfterBubbleTeaForPB.products == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.saveCityAfterBubbleTeaForPB.appliances == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.saveCityAfterBubbleTeaForPB.ingredients == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength (1)];
			}
			if (GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade = new string[UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade.Length];
			} else {
				for (int p = 0; p < UpgradeManager.newCitiesProductUpgradeLevel.GetLength (1); p++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.products [p] = new SaveKitchenProducts ();
					if (p < (UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade.Length)) {
						GameData.instance.saveCityAfterBubbleTeaForPB.products [p].level = UpgradeManager.newCitiesProductUpgradeLevel [cityIndex - 1, p];
						GameData.instance.saveCityAfterBubbleTeaForPB.products [p].name = UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].productName;
						if (Global.levelNumber >= UpgradeManager.productUpgradePerCity [cityIndex].productUpgrade [p].unlockLevel) {
							GameData.instance.saveCityAfterBubbleTeaForPB.products [p].isUnlocked = true;

						} else {
							GameData.instance.saveCityAfterBubbleTeaForPB.products [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength (1); p++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.appliances [p] = new SaveKitchenAppliances ();
					if (p < (UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade.Length)) {
						GameData.instance.saveCityAfterBubbleTeaForPB.appliances [p].level = UpgradeManager.newCitiesApplianceUpgradeLevel [cityIndex - 1, p];
						GameData.instance.saveCityAfterBubbleTeaForPB.appliances [p].name = UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].applianceName;
						if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity [cityIndex].applianceUpgrade [p].unlockLevel) {
							GameData.instance.saveCityAfterBubbleTeaForPB.appliances [p].isUnlocked = true;
						} else {
							GameData.instance.saveCityAfterBubbleTeaForPB.appliances [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength (1); p++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.ingredients [p] = new SaveKitchenIngredients ();
					if (p < (UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade.Length)) {
						GameData.instance.saveCityAfterBubbleTeaForPB.ingredients [p].level = UpgradeManager.newCitiesIngredientUpgradeLevel [cityIndex - 1, p];
						GameData.instance.saveCityAfterBubbleTeaForPB.ingredients [p].name = UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].ingredientName;

						if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity [cityIndex].ingredientUpgrade [p].unlockLevel) {
							GameData.instance.saveCityAfterBubbleTeaForPB.ingredients [p].isUnlocked = true;
						} else {
							GameData.instance.saveCityAfterBubbleTeaForPB.ingredients [p].isUnlocked = false;
						}
					}
				}
				for (int p = 0; p < (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade.Length); p++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade [p] = JsonUtility.ToJson (UpgradeManager.exteriorUpgradePerCity [cityIndex].interiorUpgrade [p]);
				}
			}
			break;

		
		}

		// Each case pairs a city with its own missionSetN and missNIDs. Each "else" has no braces,
		// so the for loop is its whole body. A null cityMissions array is only allocated, with no
		// missions copied; the copy happens on a later call, once the array exists.
		switch (cityIndex) {
		case (int)UpgradeManager.CityIndex.NewYork:
			if (GameData.instance.city.cityMissions == null) {
				// For the first three cities the array length comes from missionSetN, while the
				// loop bound comes from missNIDs. missionSetN therefore needs at least as many
				// entries as missNIDs has IDs.
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.missionSet1.Length];
			} else
			for (int i = 0; i < MissionSystemManager.missIDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet1 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet1 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet1 [i].title;
			}
			break;

		case (int)UpgradeManager.CityIndex.Dubai:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.missionSet2.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss2IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet2 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet2 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet2 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Paris:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.missionSet3.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss3IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet3 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet3 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet3 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Beijing:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss4IDs.Length];
			} else

			for (int i = 0; i < MissionSystemManager.miss4IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet4 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet4 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet4 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.France:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss5IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss5IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet5 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet5 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet5 [i].title;
			}
			break;

		case (int)UpgradeManager.CityIndex.Rome:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss6IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss6IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet6 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet6 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet6 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Brazil:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss7IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss7IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet7 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet7 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet7 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Japan:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss8IDs.Length];
			} else
				try {
					
			// The empty catch stops the Japan copy at the first exception, for example an index
			// past the end of cityMissions. Entries before that point keep their new values, later
			// ones keep their old values, and the method still reaches PostAppData.
			for (int i = 0; i < MissionSystemManager.miss8IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet8 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet8 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet8 [i].title;
			}
				} catch {
				}
			break;
		case (int)UpgradeManager.CityIndex.Australia:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss9IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss9IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet9 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet9 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet9 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Alpine:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss10IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss10IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet10 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet10 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet10 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Tapas:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss11IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss11IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet11 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet11 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet11 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Seattle:
			if (GameData.instance.city.cityMissions == null) {
				GameData.instance.city.cityMissions = new SaveCityMissions[MissionSystemManager.miss12IDs.Length];
			} else
			for (int i = 0; i < MissionSystemManager.miss12IDs.Length; i++) {
				GameData.instance.city.cityMissions [i] = new SaveCityMissions ();
				GameData.instance.city.cityMissions [i].isUnlocked = MissionSystemManager.missionSet12 [i].isUnlocked;
				GameData.instance.city.cityMissions [i].isClaimed = MissionSystemManager.missionSet12 [i].isClaimed;
				GameData.instance.city.cityMissions [i].name = MissionSystemManager.missionSet12 [i].title;
			}
			break;
		case (int)UpgradeManager.CityIndex.Streetfoodfrenzy:
			if (GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions = new SaveCityMissions[MissionSystemManager.miss13IDs.Length];
			} else {
				for (int i = 0; i < MissionSystemManager.miss13IDs.Length; i++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i] = new SaveCityMissions ();
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].isUnlocked = MissionSystemManager.missionSet13 [i].isUnlocked;
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].isClaimed = MissionSystemManager.missionSet13 [i].isClaimed;
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].name = MissionSystemManager.missionSet13 [i].title;
				}
				// The auto-cooker flags, start date and special-item flag are copied only when
				// cityMissions was already allocated. The values come from the Global fields named
				// ForAlpine and the "startDateAutoCookerAvailableForAlpine" PlayerPrefs key. A
				// missing key yields an empty string.
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoCookerEnabledForAlpine;
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForAlpine;
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForAlpine;
				GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString ("startDateAutoCookerAvailableForAlpine", string.Empty);
				GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.AlpineBlackForestCakeUnlocked;
			}
			break;
		case (int)UpgradeManager.CityIndex.Bubbletea:
			if (GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions == null) {
				GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions = new SaveCityMissions[MissionSystemManager.miss14IDs.Length];
			} else {
				for (int i = 0; i < MissionSystemManager.miss14IDs.Length; i++) {
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i] = new SaveCityMissions ();
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].isUnlocked = MissionSystemManager.missionSet14 [i].isUnlocked;
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].isClaimed = MissionSystemManager.missionSet14 [i].isClaimed;
					GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions [i].name = MissionSystemManager.missionSet14 [i].title;
				}
				// This case has the same shape as the one above, reading the ForTapas globals, the
				// matching PlayerPrefs key and IsTapasTresLechesCakeUnlock into the same
				// saveCityAfterBubbleTeaForPB record.
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoCookerEnabledForTapas;
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForTapas;
				GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForTapas;
				GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString ("startDateAutoCookerAvailableForTapas", string.Empty);
				GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.IsTapasTresLechesCakeUnlock;

			}
			break;
		
		}
		// The upload request is sent after both switches for every cityIndex, even when a null
		// array was only allocated and nothing was copied. cityIndex is sent as its decimal
		// string, for example "3".
		PBManager.instance.PostAppData ("cityData", cityIndex.ToString ());

	}

	// Also reads the backend's player record (PBManager.DeserializeData).
	internal sealed class CloudSaveBinder : SerializationBinder
	{
		/// <summary>
		/// The assembly-qualified name is rebuilt as "typeName, assemblyName" and resolved with
		/// Type.GetType. An unresolved or disallowed type throws SerializationException, which
		/// aborts the whole Deserialize call instead of skipping one field.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName)
		{
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if (type == null || !IsAllowed (type)) {
				throw new SerializationException ("Unexpected type in saved data: " + typeName);
			}
			return type;
		}

		/// <summary>
		/// The checks run in this order. An array is judged by its element type, so int[][] reduces
		/// to int. Delegates are refused. Primitives, enums, string, decimal, DateTime and TimeSpan
		/// pass. Any other type must come from AllGameData's assembly, or be a generic from
		/// System.Collections.Generic or Nullable&lt;&gt;, and every generic argument is then
		/// checked the same way.
		/// </summary>
		private static bool IsAllowed (Type type)
		{
			if (type.IsArray) {
				return IsAllowed (type.GetElementType ());
			}
			// Delegates are checked before the assembly test, so a delegate type declared in the
			// game's own assembly is still refused.
			if (typeof(Delegate).IsAssignableFrom (type)) {
				return false;
			}
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan)) {
				return true;
			}
			// Non-generic framework types such as object fail here. Generic collections pass only
			// by namespace, so List<SaveCityMissions> is allowed, while Dictionary<string, Uri> is
			// rejected later when its Uri argument is checked.
			bool allowedDefinition = type.Assembly == typeof(AllGameData).Assembly
				|| (type.IsGenericType && (type.Namespace == "System.Collections.Generic" || type.GetGenericTypeDefinition () == typeof(Nullable<>)));
			if (!allowedDefinition) {
				return false;
			}
			// Generic types from the game's assembly also have their arguments checked, so a game
			// type wrapping a disallowed argument is rejected too.
			if (type.IsGenericType) {
				foreach (Type arg in type.GetGenericArguments ()) {
					if (!IsAllowed (arg)) {
						return false;
					}
				}
			}
			return true;
		}
	}
}
