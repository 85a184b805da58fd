/*
 * Keeps one analytics object alive across scenes and, when it starts, sets the game language from
 * the device's system language. SendAnalyticsEvent limits the shared level counters to 1 through
 * 40 and then passes the same event to four per-service senders in a fixed order. It can also turn
 * the digits of the device identifier into up to four numbers, and write event rows to a CSV file
 * in persistent storage. MailTo needs Savecsv to have run first, because Savecsv is what sets
 * pathformail.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

public partial class AnalyticsManager : MonoBehaviour
{

	public static bool enableFirebaseAnalytics = true;
	public static int cityIdForChallengeBoughtIn = -1;

#region Instance

	/// <summary>
	/// Set by the first Awake only, so later copies never replace it or reset the language.
	/// </summary>
	public static AnalyticsManager instance;

	[HideInInspector] public string eventFired;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			ResettingLanguage ();
		}

		// Runs for every copy, not only the one stored in instance.
		DontDestroyOnLoad (this);
	}

#endregion


	/// <summary>
	/// Order matters: the mapping code below reads index 0 (English), 1 (Chinese) and 11 (Arabic)
	/// directly.
	/// </summary>
	string[] totalLanguages = {"English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian", "Japanese", "Korean", "Portuguese", "Russian", "Arabic"};


	Dictionary<string, string> paramDict = new Dictionary<string, string> ();
	Dictionary<string, string> paramDictFlurry = new Dictionary<string, string>();
	Dictionary<string, object> paramForFB = new Dictionary<string, object> ();
	Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[] customEvent =
		new Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[91];


	/// <summary>
	/// Both level counters are changed in place, so callers see the limited values afterwards; for
	/// example 55 becomes 40 and 0 becomes 1.
	/// </summary>
	public void SendAnalyticsEvent (AnalyticsEventName eventName)
	{
		if (Global.levelNoForAnalytics > 40) {
			Global.levelNoForAnalytics = 40;
		} else if (Global.levelNoForAnalytics <= 0) {
			Global.levelNoForAnalytics = 1;
		}

		if (Global.levelNumber <= 0) {
			Global.levelNumber = 1;
		} else if (Global.levelNumber > 40) {
			Global.levelNumber = 40;
		}

		FacebookAnalytics.playerStatus = SystemInfo.deviceModel;

		SendAnalyticsEventForAmazon (eventName);
		SendAnalyticsEventForAppsflyer (eventName);
		SendAnalyticsEventForFacebook (eventName);
		SendFlurryEvent (eventName);
	}

	void CalculateTrackerID ()
	{
		// Runs only while the first part is still 0, so the identifier is split once per session
		// unless that part is reset.
		if (Global.udidForAmazonaPart1 == 0) {
			string id = SystemInfo.deviceUniqueIdentifier;
			string OnlyNums = new string(id.ToCharArray().Where(c => Char.IsDigit(c)).ToArray());

			// Puts a bar after every 8 digits. Each index adds i to make up for the bars already
			// inserted. With 20 digits: bars go at 8 and 17, giving chunks of 8, 8 and 4. With 16
			// digits: the second index, 17, is not below the length of 17, so there is no trailing
			// bar and no empty chunk.
			int deviceUdidSpacing = 8;
			int substringCount = OnlyNums.Length / deviceUdidSpacing;
			for (int i = 0; i < substringCount; i++) {
				int insertionIndex = deviceUdidSpacing * (i + 1) + i;
				if (insertionIndex < OnlyNums.Length) {
					OnlyNums = OnlyNums.Insert (insertionIndex, "|");
				}
			}

			string[] words = OnlyNums.Split ('|');
			for (int i = 0; i < words.Length; i++) {
				double value = double.Parse (words [i]);
				// Only the first four chunks are stored; any after that are parsed and then
				// dropped.
				switch (i) {
				case 0:
					Global.udidForAmazonaPart1 = value;
					break;
				case 1:
					Global.udidForAmazonaPart2 = value;
					break;
				case 2:
					Global.udidForAmazonaPart3 = value;
					break;
				case 3:
					Global.udidForAmazonaPart4 = value;
					break;
				}
			}
		}
	}

    #region HARD CODE DATA FOR SAving CSV
    /// <summary>
    /// Takes s in the form "key:value;key:value". For example, "a:1;b:2" gives the row [eventName,
    /// "1", "2", EMPTY…]. Only the text between the first and second colon is kept. The row has
    /// room for at most 10 pairs after the event name.
    /// </summary>
    public void localDBStringFormator(string eventName,string s)
    {
        string[] eventdata = new string[11];
        for(int i =0;i< eventdata.Length;i++)
        {
            eventdata[i] = Param1.EMPTY;
        }
        eventdata[0] = eventName;
        string[] splittedEventData = s.Split(';');

        for (int i = 0; i < splittedEventData.Length; i++)
        {
            eventdata[i+1] = splittedEventData[i].Split(':')[1];
        }
        Savecsv(eventdata);
    }
    string filePath = "/Saved_data.csv";
    string delimiter = ",";

    private void Savecsv(string[] currentLine)
    {
        // Both branches write the same line. The existence check only decides between creating the
        // file and appending to it.
        if (File.Exists(Application.persistentDataPath + filePath))
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(delimiter, currentLine));
            File.AppendAllText(Application.persistentDataPath + filePath, sb.ToString());
        }
        else
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(delimiter, currentLine));
            File.WriteAllText(Application.persistentDataPath + filePath, sb.ToString());
        }
        // Stores the full path for MailTo to attach.
        pathformail = Application.persistentDataPath + filePath;
    }


    // Files attachment started
    public static string pathformail;
    /// <summary>
    /// Hands the subject, recipient, label and saved CSV path to a static Android Java method.
    /// </summary>
    public void MailTo()
    {
        AndroidJavaClass AndroidPlugin = new AndroidJavaClass("com.solvalor.android.AndroidNative");
        AndroidPlugin.CallStatic("sendMail", new object[] { "Subject to send", "data.recipient@mail.example", "LDData", pathformail });
    }



    #endregion



    public void ResettingLanguage ()
    {
        string tempLanguage = Application.systemLanguage.ToString ();

        // An English system language skips all of this, including setlanguageOnce.
        if (tempLanguage != "English") {
            // The stored language is recomputed only when the system language has changed since
            // the last run, or when nothing has been stored yet.
            if ((tempLanguage != Global.SystemOldlanguage) || (Global.SystemOldlanguage == null)) {
                Global.SystemOldlanguage = tempLanguage;

                if (totalLanguages.Contains (tempLanguage)) {
                    Global.oldLanguageSelected = tempLanguage;
                    Localization.language = tempLanguage;
                } else if (tempLanguage == "ChineseTraditional" || tempLanguage == "ChineseSimplified") {
                    // Both Chinese variants fall back to the single "Chinese" entry.
                    Global.oldLanguageSelected = totalLanguages [1];
                    Localization.language = totalLanguages [1];
                } else if (tempLanguage == SystemLanguage.Arabic.ToString () || tempLanguage == "cibarA" || tempLanguage.Contains ("عربى")) {
                    Global.oldLanguageSelected = totalLanguages [11];
                    Localization.language = totalLanguages [11];
                } else {
                    // Any language not in the list falls back to English.
                    Global.oldLanguageSelected = totalLanguages [0];
                    Localization.language = totalLanguages [0];
                }

            }

            // Runs on every non-English call, including when no change was detected. A stored name
            // that is not in the list leaves languageSelected as it was.
            switch (Global.oldLanguageSelected) {
            case "English":
                SettingScript.languageSelected = Languages.ENGLISH;
                break;
            case "Chinese":
                SettingScript.languageSelected = Languages.CHINESE;
                break;
            case "German":
                SettingScript.languageSelected = Languages.GERMAN;
                break;
            case "Spanish":
                SettingScript.languageSelected = Languages.SPANISH;
                break;
            case "French":
                SettingScript.languageSelected = Languages.FRENCH;
                break;
            case "Indonesian":
                SettingScript.languageSelected = Languages.INDONESIAN;
                break;
            case "Italian":
                SettingScript.languageSelected = Languages.ITALIAN;
                break;
            case "Japanese":
                SettingScript.languageSelected = Languages.JAPANESE;
                break;
            case "Korean":
                SettingScript.languageSelected = Languages.KOREAN;
                break;
            case "Portuguese":
                SettingScript.languageSelected = Languages.PORTUGUESE;
                break;
            case "Russian":
                SettingScript.languageSelected = Languages.RUSSIAN;
                break;
            case "Arabic":
                SettingScript.languageSelected = Languages.ARABIC;
                break;
            }

            Global.setlanguageOnce = true;
        }
    }


}
