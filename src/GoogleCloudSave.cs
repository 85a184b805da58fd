/*
 * Keeps the player's progress in step with Google Play Games saved games, and lets the player
 * choose between device progress and cloud progress when they differ. A save opens a snapshot with
 * longest-playtime conflict resolution, serializes gameData.allGameData with BinaryFormatter and
 * commits it; a failed open is retried, and isSaveCalled blocks overlapping saves. A load fetches
 * every saved game, opens the first entry of saveGameList, decodes its bytes, and then either
 * syncs directly or fills the mobile/cloud comparison popup. Failures and empty results go to
 * PBManager.CheckDataConflictForPB. The popup setup sets the isCloud*Greater/Same flags that
 * OnClickConfirm reads, and OnClickApply carries out syncOptionChosen.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using ArabicSupport;
using UnityEngine.UI;
using Miveria;
using UnityEngine.SceneManagement;

public partial class GoogleCloudSave : MonoBehaviour {

	private string GUIStatus = string.Empty;

	/// <summary>
	/// Set in Awake to the newest component, so popup handlers and other scripts reach the object
	/// that survives scene loads.
	/// </summary>
	public static GoogleCloudSave instance;

	[HideInInspector]
	public string gameKey = "FoodTruckgame56";

	/// <summary>
	/// Indexed by both popup setup methods as 0 background, 1 XP icon, 2 coins icon and 3 gems
	/// icon, so it needs at least four entries.
	/// </summary>
	public Sprite[] cloudPopUpGreyImages;

	public Sprite[] cloudPopUpBlueImages;

	public Color greenProgressBar;

	public Color greyProgressBar;

	/// <summary>
	/// Optional cover image. While it is null, the commit carries no PNG cover.
	/// </summary>
	Texture2D screenshotImage;
	/// <summary>
	/// Serialized on every save and filled by DecodeCloudData on load. The comparison,
	/// SetResetSyncPopUp and WriteGoogleCloudDataToLocal all read this same instance.
	/// </summary>
	public GameData gameData;
	DateTime gameLoadTime;
	bool isOldDataFound=false;
	string[] totalLanguages = { "English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian", "Japanese", "Korean", "Portuguese", "Russian", "Arabic" };

	static int saveDataCounter;
	public static bool SaveCalledNoInternet;

	public GameObject syncSuccesPopUp;

	public GameObject resetSyncPopUp;

	public GameObject resetSyncSuccessPopUp;

	public GameObject cloudConfirmationPopUp;

	public Text cloudConfirmationPopUpText;

	public GameObject[] resetSyncRadioButton;

	public GameObject[] resetSyncConfirmButton;

	/// <summary>
	/// -1 means no choice yet. OnClickApply treats 1 as keep cloud data and 2 as keep device data;
	/// any other value skips its switch but still queues the push keys.
	/// </summary>
	public int syncOptionChosen = -1;

	//local and cloud data

	//mobile
	public ResetData mobileData;
	//cloud
	public ResetData cloudData;

	float startTime;

	float timeA;

	public int fps;

	public int lastFPS;

	float saveDataTimeInterval = 1;
	/// <summary>
	/// Counts reopen attempts after a failed save open. It goes back to 0 when a commit callback
	/// arrives or when retrying stops.
	/// </summary>
	int saveCounter = 0;

	/// <summary>
	/// True from the moment a save open is issued until GameSaveCallback runs or retrying stops;
	/// SaveGameStateToCloud ignores calls while it is set.
	/// </summary>
	bool isSaveCalled = false;

	static bool isLocalSaveAllGameDataInit = false;

	/// <summary>
	/// Written by the popup setup methods and read by OnClickConfirm. Each flag is only assigned on
	/// the comparison branches that reach it, so an unassigned flag keeps its value from an earlier
	/// comparison.
	/// </summary>
	bool isCloudXPGreater=false;
	bool isCloudXPSame= false;
	bool isCloudGemsGreater = false;
	bool isCloudGemsSame= false;
	bool isCloudCoinsGreater = false;
	bool isCloudCoinsSame= false;

	//for miveria
	public static bool isSaveDataCalled;
	public static bool isGoogleError;

	public bool isGoogleCloudDataWritten = false;

	IEnumerator coroutine = null;

	/// <summary>
	/// The newest component wins: the previous instance's whole GameObject is destroyed before this
	/// one takes its place and is kept across scenes.
	/// </summary>
	void Awake() {
		if (instance != null) {
			Destroy( instance.gameObject );
		}
		instance = this;
		DontDestroyOnLoad( gameObject );
	}

	// Use this for initialization
	void Start () {
		// The cloud save list and the SaveDataTimer coroutine start only when PBManager reports no
		// error and a connection exists at start; otherwise no periodic timer runs for this
		// object.
		if (!Miveria.PBManager.isPBError && MenuSystem.CheckInternetConnection() ) {
			Global.LoadCloudSaveList();
			coroutine = SaveDataTimer();
			StartCoroutine (coroutine);
		}
	}

	void Update()
	{
		// On the Splash scene, Escape closes the sync-success popup and the confirmation popup.
		// The two checks are independent, so one press can close both.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (SceneManager.GetActiveScene ().name == "Splash") {
				if (resetSyncSuccessPopUp.activeSelf) {
					DisableResetSyncSuccessPopUp ();
				}
				if (cloudConfirmationPopUp.activeSelf) {
					OnClickCancel ();
				}
			}
		}
	}

	//Google Cloud related methods
	public void InitGameState(){

		// Saved-game calls on PlayGamesPlatform need a configuration that enables saved games, so
		// this must run before any save or load below.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();

		PlayGamesPlatform.InitializeInstance(config);
	}

	public void SaveGameStateToCloud(string loGameKey){

		// A save request is dropped while one is in flight, when no user is authenticated, or when
		// isiCloudLoadingFail is set.
		if(!isSaveCalled) {
			if (Social.Active.localUser.authenticated && !GooglePlayServices.isiCloudLoadingFail ) {
				isSaveCalled = true;
				GooglePlayServices.cloudStatus = "Saving progress to the cloud = ";
				// Save a game to the cloud
				((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(loGameKey, 
					DataSource.ReadCacheOrNetwork, 
					ConflictResolutionStrategy.UseLongestPlaytime, 
					SaveGameStateToCloudCallback);
			}
		}
	}

	/// <summary>
	/// Receives the opened snapshot. On success it writes the data and metadata; on failure it
	/// reopens the snapshot a limited number of times.
	/// </summary>
	private void SaveGameStateToCloudCallback(SavedGameRequestStatus status, ISavedGameMetadata gameMetadata)
	{

		if( status == SavedGameRequestStatus.Success && !GooglePlayServices.isiCloudLoadingFail ) {
			GooglePlayServices.cloudStatus = "SavedGameRequestStatus.Success";

			// Serializing
			var loBinaryFormatter = new BinaryFormatter();
			var loMemoryStream = new MemoryStream();
			// The payload is the BinaryFormatter image of allGameData, so DecodeCloudData must
			// read the same type in the same format.
			loBinaryFormatter.Serialize(loMemoryStream, gameData.allGameData);

			byte[] loSaveData = loMemoryStream.ToArray();

			byte[] coverImage = null;
			if(screenshotImage!=null) coverImage = screenshotImage.EncodeToPNG();

			// Played time is the seconds since the app started; for example, 90.5 becomes
			// 00:01:30.5. UseLongestPlaytime resolves conflicts by this metadata value.
			TimeSpan playedTime = TimeSpan.FromSeconds(Time.realtimeSinceStartup);

			SavedGameMetadataUpdate.Builder savedGameBuilder = new SavedGameMetadataUpdate.Builder ()
				.WithUpdatedPlayedTime(playedTime)
				.WithUpdatedDescription("Saved Game at " + DateTime.Now);

			if(coverImage!=null)
				savedGameBuilder = savedGameBuilder.WithUpdatedPngCoverImage(coverImage);
			
			SavedGameMetadataUpdate loUpdatedMetadata = savedGameBuilder.Build();

			((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(gameMetadata, 
				loUpdatedMetadata, 
				loSaveData, 
				GameSaveCallback);
		} else if (!GooglePlayServices.isiCloudLoadingFail) {
			// The first failure moves the counter from 0 to 1 and reopens; the second moves it
			// from 1 to 2 and reopens; a third failure resets both the counter and the flag. That
			// makes at most three opens per save. Retries use the gameKey field, not the loGameKey
			// originally passed.
			if (saveCounter < 2) {
				saveCounter++;
				isSaveCalled = true;
				GooglePlayServices.cloudStatus = "Error Saving Game: " + status;
				((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(gameKey, 
					DataSource.ReadCacheOrNetwork, 
					ConflictResolutionStrategy.UseLongestPlaytime, 
					SaveGameStateToCloudCallback);
			} else {
				saveCounter = 0;
				isSaveCalled = false;
			}
		} else {
			saveCounter = 0;
			isSaveCalled = false;
		}

	}


	/// <summary>
	/// Both outcomes clear isSaveCalled and the retry counter, so the next save can start whether
	/// or not this commit succeeded.
	/// </summary>
	private void GameSaveCallback(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		saveCounter = 0;
		if (status == SavedGameRequestStatus.Success)
		{
			isSaveCalled=false;
		}
		else
		{
			isSaveCalled=false;
		}
	}

	/// <summary>
	/// Deletes every snapshot listed in saveGameList by filename, then empties the list, so
	/// LoadLatestGameFromCloud must not run again until the list is refetched.
	/// </summary>
	public void DeleteAllCloudGames(){
		for (int i = 0; i < saveGameList.Count; i++) {
				DeleteSavedGame (saveGameList [i].Filename);
		}
		saveGameList.Clear ();
	}

	public void OnClickLoadDataButton() {
		GooglePlayServices.cloudStatus = "OnClickLoadDataButton Start";
		((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames (DataSource.ReadCacheOrNetwork, LoadAllGames);
	}

	/// <summary>
	/// A non-empty list is stored and its first entry is loaded. An empty list, or a failed fetch
	/// (which also sets isGoogleError), hands control to PBManager's conflict check instead.
	/// </summary>
	public void LoadAllGames(SavedGameRequestStatus status, List<ISavedGameMetadata> gameList){
		if (status == SavedGameRequestStatus.Success) {
			if (gameList.Count > 0 && !GooglePlayServices.isiCloudLoadingFail) { 
				isOldDataFound = true;
				saveGameList = gameList;
				GooglePlayServices.isLoadCalled = true;
				GooglePlayServices.cloudStatus = "LoadAllGames Success";
				LoadLatestGameFromCloud ();
			} else {
				isOldDataFound=false;
				Miveria.PBManager.IsMigrationDoneEventCalled = true;
				Miveria.PBManager.instance.CheckDataConflictForPB (Miveria.PBManager.instance.pBGameData);
			}
		}else{
			isGoogleError = true;
			Miveria.PBManager.instance.CheckDataConflictForPB (Miveria.PBManager.instance.pBGameData);
		}
	}

	/// <summary>
	/// Opens saveGameList[0], so it relies on LoadAllGames having stored a non-empty list first.
	/// </summary>
	public void LoadLatestGameFromCloud(){
		GooglePlayServices.cloudStatus = "LoadLatestGameFromCloud Start";
		((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(saveGameList[0].Filename, 
			DataSource.ReadCacheOrNetwork, 
			ConflictResolutionStrategy.UseLongestPlaytime, 
			LoadGameStateFromCloudCallback);
	}

	public void LoadGameStateFromCloud(string loGameKey){
		if (!MenuSystem.CheckInternetConnection () || GooglePlayServices.isiCloudLoadingFail) {
			MainMenuState.instance.ShowNoInternetPopup ();
		} else {
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution (loGameKey, 
				DataSource.ReadCacheOrNetwork, 
				ConflictResolutionStrategy.UseLongestPlaytime, 
				LoadGameStateFromCloudCallback);
		}
	}

	/// <summary>
	/// Connectivity is checked again because this callback arrives after a network round trip. A
	/// null metadata without a connection problem counts as a Google error and falls back to
	/// PBManager.
	/// </summary>
	private void LoadGameStateFromCloudCallback(SavedGameRequestStatus status, ISavedGameMetadata gameMetadata)
	{
		GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback called";
		if (!MenuSystem.CheckInternetConnection () || GooglePlayServices.isiCloudLoadingFail) {
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback Load Game Error";
			MainMenuState.instance.ShowNoInternetPopup ();
		} else if (gameMetadata!=null && !GooglePlayServices.isiCloudLoadingFail) {
			// Stores the opened snapshot's filename so a later device choice deletes that same
			// snapshot.
			gameKey = gameMetadata.Filename;
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback OK";
			((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(gameMetadata, LoadGameCallback);
		} else {
			isGoogleError = true;
			Miveria.PBManager.IsMigrationDoneEventCalled = true;
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback Fail";
			Miveria.PBManager.instance.CheckDataConflictForPB (Miveria.PBManager.instance.pBGameData);
		}
	}

	public void LoadGameCallback(SavedGameRequestStatus status, byte[] data)
	{
		// The pending-callout flag is set and the cloud timer cancelled first, whatever the
		// status, so the timer never fires after a reply has arrived.
		GooglePlayServices.isLastCloudCalloutCompleted = true;
		GooglePlayServices.instance.CancelGoogleCloudTimer ();
		if (status == SavedGameRequestStatus.Success)
		{
			GooglePlayServices.cloudStatus = "LoadGameCallback Enter";

			if (!MenuSystem.CheckInternetConnection () || GooglePlayServices.isiCloudLoadingFail ) {
				GooglePlayServices.cloudStatus = "LoadGameCallback No Internet";
				MainMenuState.instance.ShowNoInternetPopup ();
			} else if (data.Length == 0) {
				isOldDataFound = false;
				Miveria.PBManager.IsMigrationDoneEventCalled = true;
				Miveria.PBManager.instance.CheckDataConflictForPB (Miveria.PBManager.instance.pBGameData);
			} else {
				isOldDataFound = true;
				DecodeCloudData (data);
				bool isPopUpTobeShown = false;
				Global.LoadStarsAchievedPerLevel ();
				// Any difference in coins, gems or level counts, and XP counts when levels match.
				// For example, with coins 500/500, gems 10/10, level 3/3 and XP 40/25, only the
				// last clause is true and the popup is needed.
				if (GameManager.TC - gameData.allGameData.coins != 0 ||
				   GameManager.TG - gameData.allGameData.gems != 0 ||
				   PlayerExperience.PL - gameData.allGameData.playerLevel != 0 ||
				   (PlayerExperience.PL - gameData.allGameData.playerLevel == 0 && PlayerExperience.PX - gameData.allGameData.playerExperience != 0)) {
					isPopUpTobeShown = true;
				}
				// A fresh device (0 coins, 0 gems, level 1, 0 XP) never shows the popup, so cloud
				// progress is taken without asking unless the player chose no sync.
				if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PL == 1 && PlayerExperience.PX == 0) {
					isPopUpTobeShown = false;
				}
				// The popup shows whenever isPopUpTobeShown is true, whatever isResetDone holds.
				// Otherwise data syncs directly, unless the player chose no sync, in which case
				// the next scene loads.
				if ((GooglePlayServices.isResetDone && isPopUpTobeShown) || isPopUpTobeShown) {
					SetResetSyncPopUp (gameData);
					resetSyncPopUp.SetActive (true);
				} else if(!GooglePlayServices.isNoSyncClicked){
					SyncData ();
				}else{
					ServerDataHandler.instance.LoadNextScene ();
				}
			}
		}
		else
		{
			isGoogleError = true;
			Miveria.PBManager.instance.CheckDataConflictForPB (Miveria.PBManager.instance.pBGameData);
		}
	}

	/// <summary>
	/// The same rule as LoadGameCallback's popup test, applied to PBGameData: false on a fresh
	/// device, true on any coin, gem or level difference, or an XP difference at equal level.
	/// </summary>
	public bool IsLocalDataDifferent(PBGameData pBGameData){
		if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PL == 1 && PlayerExperience.PX == 0) {
			return false;
		}
		if (GameManager.TC - pBGameData.coins != 0 ||
			GameManager.TG - pBGameData.gems != 0 ||
			PlayerExperience.PL - pBGameData.playerLevel != 0 ||
			(PlayerExperience.PL - pBGameData.playerLevel == 0 && PlayerExperience.PX - pBGameData.playerExperience != 0)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns false when the two sides unlock a different number of cities. When the counts match,
	/// it compares unlockedLevels per index from 0 up to totalCitiesImplemented inclusive; with
	/// totalCitiesImplemented 3, indices 0 to 3 are checked. Only counts are compared, not which
	/// cities are unlocked.
	/// </summary>
	bool IsCityDataSame(){
		Global.LoadCityDetails ();
		bool isCityDataSame = true;
		int j = 0;
		int k = 0;
		for(int i = 0 ; i < Global.citiesUnlocked.Length; i++){
			if(Global.citiesUnlocked[i]){
				k++;
			}
		}
		for(int i = 0 ; i < gameData.allGameData.city.Length; i++){
			if(gameData.allGameData.city[i].isUnlocked){
				j++;
			}
		}
		if ((j - k) != 0) {
			isCityDataSame = false;
		} else {
			for(int i = 0 ; i < gameData.allGameData.city.Length; i++){
				if (i > Global.totalCitiesImplemented) {
					break;
				} else {
					if((gameData.allGameData.city[i].unlockedLevels - Global.latestLevelUnlocked[i]) != 0){
						isCityDataSame = false;
					}
				}
			}
		}
		return isCityDataSame;
	}

	/// <summary>
	/// Cancels the cloud timer and writes the decoded cloud gameData to local storage before hiding
	/// the popup.
	/// </summary>
	public void DisableResetSyncSuccessPopUp(){
		GooglePlayServices.instance.CancelGoogleCloudTimer ();
		GooglePlayServices.cloudStatus = "CancelGoogleCloudTimer1";
		WriteGoogleCloudDataToLocal(gameData);
		resetSyncSuccessPopUp.SetActive (false);
	}

	/// <summary>
	/// Picks the first stat that differs, in the order XP, gems, coins; when all match it uses the
	/// coins message. It asks for confirmation only when the chosen side holds less of that stat.
	/// For example, cloud XP greater with option 2 (device) opens the dialog; otherwise the choice
	/// is applied at once.
	/// </summary>
	public void OnClickConfirm(){
		ServerDataHandler.instance.soundManagerForSplash.PlayTapSound ();
		if (!isCloudXPSame) {
			if (Global.oldLanguageSelected == "Arabic") {
				// For Arabic, the text is reshaped with ArabicFixer and a left-anchored label is
				// switched to right alignment; the alignment is not restored for other languages.
				cloudConfirmationPopUpText.text = ArabicFixer.Fix (Localization.Get ("areYouSurePopupText1"), false, false);
				if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
					cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
				}
			} else {
				cloudConfirmationPopUpText.text = Localization.Get ("areYouSurePopupText1");
			}
			if (isCloudXPGreater && syncOptionChosen == 2) {
				cloudConfirmationPopUp.SetActive (true);
			} else if (!isCloudXPGreater && syncOptionChosen == 1) {
				cloudConfirmationPopUp.SetActive (true);
			} else {
				OnClickApply ();
			}
		} else if (!isCloudGemsSame) {
			if (Global.oldLanguageSelected == "Arabic") {
				cloudConfirmationPopUpText.text = ArabicFixer.Fix (Localization.Get ("areYouSurePopupGemGreaterText"), false, false);
				if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
					cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
				}
			} else {
				cloudConfirmationPopUpText.text = Localization.Get ("areYouSurePopupGemGreaterText");
			}
			if (isCloudGemsGreater && syncOptionChosen == 2) {
				cloudConfirmationPopUp.SetActive (true);
			} else if (!isCloudGemsGreater && syncOptionChosen == 1) {
				cloudConfirmationPopUp.SetActive (true);
			} else {
				OnClickApply ();
			}
		} else {
			if (Global.oldLanguageSelected == "Arabic") {
				cloudConfirmationPopUpText.text = ArabicFixer.Fix (Localization.Get ("areYouSurePopupCoinGreaterText"), false, false);
				if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
					cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
				}
			} else {
				cloudConfirmationPopUpText.text = Localization.Get ("areYouSurePopupCoinGreaterText");
			}
			if (isCloudCoinsGreater && syncOptionChosen == 2) {
				cloudConfirmationPopUp.SetActive (true);
			} else if (!isCloudCoinsGreater && syncOptionChosen == 1) {
				cloudConfirmationPopUp.SetActive (true);
			} else {
				OnClickApply ();
			}
		}
	}

	/// <summary>
	/// Closes only the confirmation dialog, leaving the reset-sync popup open so the player can
	/// choose again.
	/// </summary>
	public void OnClickCancel(){
		ServerDataHandler.instance.soundManagerForSplash.PlayTapSound ();
		cloudConfirmationPopUp.SetActive (false);
	}

	/// <summary>
	/// Records the last choice as "CloudSave" or "LocalSave".
	/// </summary>
	public static string conflictDataOptionChosen;

	public bool OnClickApplyCalled = false;

	/// <summary>
	/// Clears isResetDone and hides the popup, then branches on syncOptionChosen, and on whether
	/// the conflict came from the Google snapshot (isGoogleCloudDataCalled) or from the PBManager
	/// path.
	/// </summary>
	public void OnClickApply(){
		ServerDataHandler.instance.soundManagerForSplash.PlayTapSound ();
		GooglePlayServices.isResetDone = false;
		instance.resetSyncPopUp.SetActive (false);
		switch (syncOptionChosen) {
		case 1:
			conflictDataOptionChosen = "CloudSave";
			if (Miveria.PBManager.instance.isGoogleCloudDataCalled) {
				// The Google path writes the decoded snapshot locally. The other path resets local
				// data for the Facebook account, writes dataFromCloud and then rebuilds city data
				// from it.
				WriteGoogleCloudDataToLocal(gameData);
			} else {
				//Miveria Cloud
				FacebookManager.instance.ResetDataLocalyForMultipleFBAccount(false);
				instance.WriteCloudPBGameDataToLocal (dataFromCloud);
				Miveria.PBManager.instance.ParseCityData ();
			}
			break;
		case 2:
			conflictDataOptionChosen = "LocalSave";
			MissionSystemManager.SetDataForMissionsOnSelectingDeviceData ();
			if (Miveria.PBManager.instance.isGoogleCloudDataCalled) {
				// Keeping device data on the Google path deletes the snapshot named gameKey and
				// moves on. The PB path instead marks the load done, cancels the timer and empties
				// the cloud app-state entries when they exist.
				instance.DeleteSavedGame(gameKey);
				ServerDataHandler.instance.LoadNextScene ();
			} else {
				GooglePlayServices.isLoadCalled = true;
				GooglePlayServices.instance.CancelGoogleCloudTimer ();
				GooglePlayServices.cloudStatus = "CancelGoogleCloudTimer2";
				Global.LoadStarsAchievedPerLevel ();
				if (Miveria.PBManager.appStateSavedInCloud != null) {
					Miveria.PBManager.appStateSavedInCloud.entries.Clear ();
				}
			}
			break;
		}
		// After either choice, key -1 and every city index are queued for pushing, without
		// duplicates. With four cities, the list gains -1, 0, 1, 2 and 3 unless they are already
		// present.
		if (!Global.listOfKeysToBePushedtoCloud.Contains (-1)) {
			Global.listOfKeysToBePushedtoCloud.Add (-1);
		}
		for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
			if (!Global.listOfKeysToBePushedtoCloud.Contains (i)) {
				Global.listOfKeysToBePushedtoCloud.Add (i);
			}
		}
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.conflict_resolution_gamesave_selected);
		OnClickApplyCalled = true;
	}

	/// <summary>
	/// Set by SetResetSyncPopUpForPB and written locally by OnClickApply when cloud data is kept on
	/// the PB path.
	/// </summary>
	PBGameData dataFromCloud;

	/// <summary>
	/// Fills the comparison popup from PBGameData and keeps it for OnClickApply; otherwise it
	/// matches SetResetSyncPopUp.
	/// </summary>
	public void SetResetSyncPopUpForPB(PBGameData cloudGameData){
		dataFromCloud = cloudGameData;
		// Every sprite and bar is reset to grey first, so nothing from an earlier comparison stays
		// highlighted.
		cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
		cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
		cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
		cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];
		cloudData.xpProgressBar.color = greyProgressBar;
		cloudData.coinsProgressBar.color = greyProgressBar;
		cloudData.gemsProgressBar.color = greyProgressBar;
		mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
		mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
		mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
		mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];
		mobileData.xpProgressBar.color = greyProgressBar;
		mobileData.coinsProgressBar.color = greyProgressBar;
		mobileData.gemsProgressBar.color = greyProgressBar;

		// The XP target is target[PL - 1], clamped to the last entry. With 50 targets, level 7
		// uses target[6] and level 60 uses target[49]. PL must be at least 1. The method also
		// writes PlayerExperience.Target.
		int playerXPLenght = UpgradeManager.playerXP.target.Length;
		if (PlayerExperience.PL >= playerXPLenght) {
			PlayerExperience.Target = UpgradeManager.playerXP.target [playerXPLenght - 1];
			mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target [playerXPLenght - 1] + ")";
		} else {
			PlayerExperience.Target = UpgradeManager.playerXP.target [PlayerExperience.PL - 1];
			mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target [PlayerExperience.PL - 1] + ")";
		}
		mobileData.coins.text = GameManager.TC.ToString ();
		mobileData.gems.text = GameManager.TG.ToString ();
		cloudData.xp.text = cloudGameData.playerLevel + " (" + cloudGameData.playerExperience + "/"+ cloudGameData.playerExperienceTarget +")";
		cloudData.coins.text = cloudGameData.coins.ToString ();
		cloudData.gems.text = cloudGameData.gems.ToString ();
		// The device is ahead on a higher level, or on the same level with more XP; its bar is
		// then full and the cloud bar half full. Every other case, ties included, marks the cloud
		// XP as greater.
		if (PlayerExperience.PL > cloudGameData.playerLevel ||
			(PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX > cloudGameData.playerExperience)) {
			mobileData.xpProgressBar.fillAmount = 1;
			cloudData.xpProgressBar.fillAmount = 0.5f;
			isCloudXPGreater = false;
		} else {
			// Equal XP falls through to gems, and equal gems fall through to coins. With equal XP,
			// device gems 5 and cloud gems 8, isCloudGemsSame becomes false and isCloudGemsGreater
			// true, while the coin flags are left untouched.
			if (PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX == cloudGameData.playerExperience) {
				isCloudXPSame = true;
				if (GameManager.TG > cloudGameData.gems) {
					isCloudGemsGreater = false;
				} else {
					if (GameManager.TG == cloudGameData.gems) {
						isCloudGemsSame = true;
						if (GameManager.TC > cloudGameData.coins) {
							isCloudCoinsGreater = false;
						} else {
							if (GameManager.TC == cloudGameData.coins) {
								isCloudCoinsSame = true;
							} else {
								isCloudCoinsSame = false;
							}
							isCloudCoinsGreater = true;
						}
					} else {
						isCloudGemsSame = false;
					}
					isCloudGemsGreater = true;
				}
			} else {
				isCloudXPSame = false;
			}
			isCloudXPGreater = true;
			mobileData.xpProgressBar.fillAmount = 0.5f;
			cloudData.xpProgressBar.fillAmount = 1;
		}

		// Coin and gem ties fill the cloud bar, matching the XP tie rule.
		if (GameManager.TC > cloudGameData.coins) {
			mobileData.coinsProgressBar.fillAmount = 1;
			cloudData.coinsProgressBar.fillAmount = 0.5f;
		} else {
			mobileData.coinsProgressBar.fillAmount = 0.5f;
			cloudData.coinsProgressBar.fillAmount = 1;
		}

		if (GameManager.TG > cloudGameData.gems) {
			mobileData.gemsProgressBar.fillAmount = 1;
			cloudData.gemsProgressBar.fillAmount = 0.5f;
		} else {
			mobileData.gemsProgressBar.fillAmount = 0.5f;
			cloudData.gemsProgressBar.fillAmount = 1;
		}
		// Empty values override the comparison: zero coins, zero gems, or level 1 with 0 XP show
		// an empty bar on that side.
		if (GameManager.TG == 0) {
			mobileData.gemsProgressBar.fillAmount = 0;
		}
		if (GameManager.TC == 0) {
			mobileData.coinsProgressBar.fillAmount = 0;
		}
		if (PlayerExperience.PX == 0 && PlayerExperience.PL == 1) {
			mobileData.xpProgressBar.fillAmount = 0;
		}
		if (cloudGameData.gems == 0) {
			cloudData.gemsProgressBar.fillAmount = 0;
		}
		if (cloudGameData.coins == 0) {
			cloudData.coinsProgressBar.fillAmount = 0;
		}
		if (cloudGameData.playerLevel == 1 && cloudGameData.playerExperience == 0) {
			cloudData.xpProgressBar.fillAmount = 0;
		}
	}

	/// <summary>
	/// Matches SetResetSyncPopUpForPB but reads the Google snapshot's allGameData, and marks that
	/// Google cloud data has been shown for this comparison.
	/// </summary>
	public void SetResetSyncPopUp(GameData cloudGameData){
		isGoogleCloudDataWritten = true;
		cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
		cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
		cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
		cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];
		cloudData.xpProgressBar.color = greyProgressBar;
		cloudData.coinsProgressBar.color = greyProgressBar;
		cloudData.gemsProgressBar.color = greyProgressBar;
		mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
		mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
		mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
		mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];
		mobileData.xpProgressBar.color = greyProgressBar;
		mobileData.coinsProgressBar.color = greyProgressBar;
		mobileData.gemsProgressBar.color = greyProgressBar;

		int playerXPLenght = UpgradeManager.playerXP.target.Length;
		// The same clamped target lookup as in the PB popup: PL at or beyond the table length uses
		// the last target.
		if (PlayerExperience.PL >= playerXPLenght) {
			PlayerExperience.Target = UpgradeManager.playerXP.target [playerXPLenght - 1];
			mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target [playerXPLenght - 1] + ")";
		} else {
			PlayerExperience.Target = UpgradeManager.playerXP.target [PlayerExperience.PL - 1];
			mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target [PlayerExperience.PL - 1] + ")";
		}
		mobileData.coins.text = GameManager.TC.ToString ();
		mobileData.gems.text = GameManager.TG.ToString ();
		cloudData.xp.text = cloudGameData.allGameData.playerLevel + " (" + cloudGameData.allGameData.playerExperience + "/"+ cloudGameData.allGameData.playerExperienceTarget +")";
		cloudData.coins.text = cloudGameData.allGameData.coins.ToString ();
		cloudData.gems.text = cloudGameData.allGameData.gems.ToString ();
		// Applies the same XP, gem and coin precedence as the PB popup. The flags set here decide
		// which confirmation message OnClickConfirm shows.
		if (PlayerExperience.PL > cloudGameData.allGameData.playerLevel ||
			(PlayerExperience.PL == cloudGameData.allGameData.playerLevel && PlayerExperience.PX > cloudGameData.allGameData.playerExperience)) {
			mobileData.xpProgressBar.fillAmount = 1;
			cloudData.xpProgressBar.fillAmount = 0.5f;
			isCloudXPGreater = false;
		} else {
			if (PlayerExperience.PL == cloudGameData.allGameData.playerLevel && PlayerExperience.PX == cloudGameData.allGameData.playerExperience) {
				isCloudXPSame = true;
				if (GameManager.TG > cloudGameData.allGameData.gems) {
					isCloudGemsGreater = false;
				} else {
					if (GameManager.TG == cloudGameData.allGameData.gems) {
						isCloudGemsSame = true;
						if (GameManager.TC > cloudGameData.allGameData.coins) {
							isCloudCoinsGreater = false;
						} else {
							if (GameManager.TC == cloudGameData.allGameData.coins) {
								isCloudCoinsSame = true;
							} else {
								isCloudCoinsSame = false;
							}
							isCloudCoinsGreater = true;
						}
					} else {
						isCloudGemsSame = false;
					}
					isCloudGemsGreater = true;
				}
			} else {
				isCloudXPSame = false;
			}
			isCloudXPGreater = true;
			mobileData.xpProgressBar.fillAmount = 0.5f;
			cloudData.xpProgressBar.fillAmount = 1;
		}

		if (GameManager.TC > cloudGameData.allGameData.coins) {
			mobileData.coinsProgressBar.fillAmount = 1;
			cloudData.coinsProgressBar.fillAmount = 0.5f;
		} else {
			mobileData.coinsProgressBar.fillAmount = 0.5f;
			cloudData.coinsProgressBar.fillAmount = 1;
		}

		if (GameManager.TG > cloudGameData.allGameData.gems) {
			mobileData.gemsProgressBar.fillAmount = 1;
			cloudData.gemsProgressBar.fillAmount = 0.5f;
		} else {
			mobileData.gemsProgressBar.fillAmount = 0.5f;
			cloudData.gemsProgressBar.fillAmount = 1;
		}
		// As in the PB popup, zero values and a fresh level-1 state show empty bars regardless of
		// which side is greater.
		if (GameManager.TG == 0) {
			mobileData.gemsProgressBar.fillAmount = 0;
		}
		if (GameManager.TC == 0) {
			mobileData.coinsProgressBar.fillAmount = 0;
		}
		if (PlayerExperience.PX == 0 && PlayerExperience.PL == 1) {
			mobileData.xpProgressBar.fillAmount = 0;
		}
		if (cloudGameData.allGameData.gems == 0) {
			cloudData.gemsProgressBar.fillAmount = 0;
		}
		if (cloudGameData.allGameData.coins == 0) {
			cloudData.coinsProgressBar.fillAmount = 0;
		}
		if (cloudGameData.allGameData.playerLevel == 1 && cloudGameData.allGameData.playerExperience == 0) {
			cloudData.xpProgressBar.fillAmount = 0;
		}
	}
}
