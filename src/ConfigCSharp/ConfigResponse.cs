/*
 * Stores the main game config encrypted on disk and parses it into the game's data managers.
 * WriteDataIntoText encrypts the JSON with RijndaleEnc, replaces ServerData.txt under
 * persistentDataPath, then calls ReadDataFromText. ReadDataFromText decrypts the file and passes
 * the text to ParseGameDataResult, which saves it in Global.gameData and feeds it to each
 * manager's parser in a fixed order. ServerDataHandler.reachedCounter collects markers along the
 * way, so its text shows how far loading got.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using MiniJSON;
using Facebook.Unity;

namespace ConfigCSharp
{
	public class ConfigResponse
	{
		string SecretKey;
		string result = String.Empty;

		public static readonly string SaveFile = "ServerData.txt";
		public static readonly string JsonEncryptionKey = "YOUR_JSON_ENCRYPTION_KEY";
		public bool initFlurryAnalytics = true;

		string filename;
		public ConfigResponse()
		{
		}

		public void OnSuccess(object obj)
		{
			result = obj.ToString();
		}

		public void WriteDataIntoText(string fileData) {
			filename = Path.Combine(Application.persistentDataPath, ConfigResponse.SaveFile);
			RijndaleEnc encDec = new RijndaleEnc ();
			byte[] encFileData =
				encDec.Encrypt (fileData, ConfigResponse.JsonEncryptionKey);

			if (File.Exists (filename)) {
				File.Delete (filename);
			}
			File.WriteAllBytes (filename, encFileData);		
			ReadDataFromText();
		}

		/// <summary>
		/// Reading and decrypting happen outside the try, so a missing file or a failed decryption
		/// reaches the caller. Only parse failures are caught, and they append "EXEC ". For
		/// example, a full run leaves "23 24 25 26 100 200 300 400 500 600 700 800 900 27 ", while
		/// a failure in Products leaves "23 24 25 26 100 200 300 400 EXEC ".
		/// </summary>
		public void ReadDataFromText(){
			filename = Path.Combine(Application.persistentDataPath, ConfigResponse.SaveFile);

			RijndaleEnc encDec = new RijndaleEnc ();
			byte[] fileDataBytes = File.ReadAllBytes (filename);
			string decrypted =
				encDec.Decrypt (fileDataBytes,
					ConfigResponse.JsonEncryptionKey);

			try {
				ServerDataHandler.reachedCounter += "23 ";
				ServerDataHandler.reachedCounter += "24 ";
				var fileData = decrypted;
				ServerDataHandler.reachedCounter += "25 ";
				ServerDataHandler.reachedCounter += "26 "; 
				ParseGameDataResult(fileData);
				ServerDataHandler.reachedCounter += "27 ";
				// The progress value and the Flurry session start are reached only when every
				// parser has succeeded.
				ServerDataHandler.progressCounter = 0.1f;
				if (initFlurryAnalytics) {
					FlurryClass.StartFlurrySession (Global.flurryID);
				}
			}
			catch (Exception exception) {
				ServerDataHandler.reachedCounter += "EXEC ";
			}
		}

		/// <summary>
		/// Each marker is appended after the step before it, so the last marker names the last
		/// parser that finished. Missions are loaded for all cities right after the mission data is
		/// parsed.
		/// </summary>
		public void ParseGameDataResult(string jsonString) {
			Global.gameData = jsonString;
			ServerDataHandler.reachedCounter += "100 ";
			UpgradeManager.ParseUpgradeData (Global.gameData);
			ServerDataHandler.reachedCounter += "200 ";
			DailyRewardSystem.ParseDailyRewardData (Global.gameData);
			ServerDataHandler.reachedCounter += "300 ";
			InAppPurchaseScript.ParseIAPData (Global.gameData);
			FacebookIAP.ParseIAPData (Global.gameData);
			ServerDataHandler.reachedCounter += "400 ";
			Products.ParseProductDetails (Global.gameData);
			ServerDataHandler.reachedCounter += "500 ";
			Ingredients.ParseIngredientDetails (Global.gameData);
			ServerDataHandler.reachedCounter += "600 ";
			CustomAchievementsManager.ParseAchievementData (Global.gameData);
			ServerDataHandler.reachedCounter += "700 ";
			MissionSystemManager.ParseMissionData (Global.gameData);
			MissionSystemManager.LoadAllCityMissions ();
			ServerDataHandler.reachedCounter += "800 ";
			FryingPanDetails.ParseDishBurnTime (Global.gameData);
			ServerDataHandler.reachedCounter += "900 ";
			PlayerExperience.ParseRefillCost (Global.gameData);
		}


		public void OnException(Exception e)
		{
			result = e.ToString();
			// A failed request falls back to the offline game data.
			ServerDataHandler.instance.CallLoadOfflineGameData();
		}

		public string getResult()
		{
			return result;
		}
		private static String GenerateKey()
		{
			System.Security.Cryptography.DESCryptoServiceProvider desCrypto =
				(System.Security.Cryptography.DESCryptoServiceProvider)System.Security.Cryptography.DES.Create();
			return Encoding.ASCII.GetString(desCrypto.Key);
		}
			
	}
}
