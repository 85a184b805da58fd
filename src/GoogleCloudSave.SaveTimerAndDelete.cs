/*
 * Runs an endless save loop that waits for queued keys in Global.listOfKeysToBePushedtoCloud,
 * where -1 means the PB game data and other values are city indices. While online it pushes each
 * key to the cloud, then posts the key dictionary through PBManager and pauses for
 * saveDataTimeInterval. When sync option 2 was chosen, a progress popup is shown during the pass.
 * Saved games are deleted by first opening them, then deleting in the open callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Miveria;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;

public partial class GoogleCloudSave : MonoBehaviour {
	/// <summary>
	/// Set true after each completed pass; nothing in this file sets it back to false.
	/// </summary>
	public static bool isAllDataPushed = false;

	#region events
	private IEnumerator SaveDataTimer()
	{
		while (true)
		{
			// Suspends until at least one key is queued, so an empty queue makes no cloud calls.
			yield return new WaitUntil(() => Global.listOfKeysToBePushedtoCloud.Count > 0);
			// PushAllDataToPB skips keys already queued, so both branches running adds no
			// duplicates.
			if (!Global.IsAllDataPushedToPB) {
				PushAllDataToPB();
			}
			if (!Miveria.PBManager.IsMigrationDoneEventCalled && isGoogleCloudDataWritten) {
				PushAllDataToPB();
			}
			// Count is read on every iteration, so keys added during the pass are also handled.
			for (int i = 0; i < Global.listOfKeysToBePushedtoCloud.Count; i++)
			{
				if (null != MenuSystem.instance)
				{
					if(syncOptionChosen == 2 || MenuSystem.instance.syncOptionChosen == 2)
					{
						if (null != MenuSystem.instance && !MenuSystem.instance.dataSyncInProgressPopUp.activeSelf)
						{
							MenuSystem.instance.dataSyncInProgressPopUp.transform.parent.gameObject.SetActive(true);
							MenuSystem.instance.dataSyncInProgressPopUp.SetActive(true);
						}
					}
				}
				
				if (MenuSystem.CheckInternetConnection())
				{
					if (Global.listOfKeysToBePushedtoCloud[i].Equals(-1))
					{
						SavePBGameDataToCloud();
					}
					else
					{
						SaveCityDataOnCloud(Global.listOfKeysToBePushedtoCloud[i]);
					}
				}
				// On a PB error, lost connection or skipped maintenance, the popup is hidden and
				// the coroutine held in coroutine is stopped.
				if (Miveria.PBManager.isPBError || !MenuSystem.CheckInternetConnection() || Global.skipMaintenance) {
					if (null != MenuSystem.instance && MenuSystem.instance.dataSyncInProgressPopUp.activeSelf) {
						MenuSystem.instance.dataSyncInProgressPopUp.transform.parent.gameObject.SetActive(false);
						MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
					}
					StopCoroutine(coroutine);
				}
			}
			isAllDataPushed = true;
			
			if (null != MenuSystem.instance)
			{
				if(syncOptionChosen == 2 || MenuSystem.instance.syncOptionChosen == 2)
				{
					MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
					MenuSystem.instance.dataSyncInProgressPopUp.transform.parent.gameObject.SetActive(false);
					syncOptionChosen = -1;
					MenuSystem.instance.syncOptionChosen = -1;
				}
			}

			PBManager.instance.PostAllKeyDictionaryToCloud();
			// The next pass starts only after saveDataCalled is false and the interval has passed.
			yield return new WaitUntil(() => PBManager.saveDataCalled.Equals(false));
			yield return new WaitForSeconds(saveDataTimeInterval);
		}
	}


	/// <summary>
	/// Example: citiesUnlocked {true, false, true} with an empty queue gives [0, 2, -1].
	/// </summary>
	private void PushAllDataToPB()
	{
		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			if (Global.citiesUnlocked[i] && !Global.listOfKeysToBePushedtoCloud.Contains(i))
			{
				Global.listOfKeysToBePushedtoCloud.Add(i);
			}
		}
		if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
		{
			Global.listOfKeysToBePushedtoCloud.Add(-1);
		}
	}

	public void DeleteSavedGame(string filename)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		// Opening the file supplies the metadata that Delete needs.
		savedGameClient.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnDeleteSavedGame);
	}


	public void OnDeleteSavedGame(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

		// A failed open leaves the saved game in place.
		if (status == SavedGameRequestStatus.Success)
		{
			savedGameClient.Delete(game);
		}
		else
		{
		}
	}

	#endregion

	#region public references

	[HideInInspector]
	public static List<ISavedGameMetadata> saveGameList = new List<ISavedGameMetadata>();

	#endregion

}
