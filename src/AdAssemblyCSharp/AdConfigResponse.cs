/*
 * Keeps the ad configuration as JSON text in ServerDataForAd.txt under
 * Application.persistentDataPath. The file's contents are read back and handed to
 * ParseAdConfigData, which deserializes them with MiniJSON into a string-keyed dictionary.
 * OnSuccess and OnException store the outcome as text for getResult, and OnException also asks
 * ServerDataHandler to load the offline ad config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;
using UnityEngine.UI;

namespace AdAssemblyCSharp
{
    public class AdConfigResponse
    {
        string result = String.Empty;
        public AdConfigResponse()
        {
        }

        public void OnSuccess(object obj)
        {
            result = obj.ToString();
        }

        /// <summary>
        /// Overwrites the whole file with fileData, then goes through ReadDataFromText, so new data
        /// is parsed from disk and not from the argument.
        /// </summary>
        public void WriteAdDataIntoText(string fileData) {
            StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/ServerDataForAd.txt");
            writer.WriteLine(fileData);
            writer.Close();
            ReadDataFromText();
        }

        public void ReadDataFromText(){
            // On first run the file is seeded from the bundled Resources text asset, so the read
            // below always has a file to open.
            if (ServerDataHandler.instance.IsFileExists("ServerDataForAd") == false) {
                TextAsset tempFile = Resources.Load("ServerDataForAd") as TextAsset;
                if (tempFile == null) {
                    tempFile = Resources.Load("ServerDataForAd") as TextAsset;
                }
                StreamWriter writer = new StreamWriter(Application.persistentDataPath + "/ServerDataForAd.txt");
                writer.WriteLine(tempFile.text);
                writer.Close();
            }
            try {
                // A failure while reading or parsing is caught here, so the caller sees no
                // exception.
                StreamReader reader = new StreamReader(Application.persistentDataPath + "/ServerDataForAd.txt");
                string fileData = reader.ReadToEnd();
                reader.Close();
                ParseAdConfigData(fileData);
            }
            catch (Exception exception) {
            }
        }

        public void ParseAdConfigData(string jsonString) {
            
            var dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

        }

        public void OnException(Exception e) {
            result = e.ToString();
            ServerDataHandler.instance.CallLoadOfflineAdConfig();
        }

        public string getResult()
        {
            return result;
        }
    }

}
