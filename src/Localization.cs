using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

// Texts come from Resources/Localization: one object per language name ("English", "German", ...),
// each mapping a key to its text. A key missing in the selected language falls back to English,
// and a key missing there too is shown as it is.
public static class Localization
{
    static Dictionary<string, Dictionary<string, string>> dictionaries;
    static string selectedLanguage;

    public static string language
    {
        get
        {
            if (string.IsNullOrEmpty(selectedLanguage))
            {
                selectedLanguage = Global.oldLanguageSelected;
            }
            return selectedLanguage;
        }
        set
        {
            selectedLanguage = value;
        }
    }

    static void LoadDictionaries()
    {
        dictionaries = new Dictionary<string, Dictionary<string, string>>();
        TextAsset asset = Resources.Load("Localization") as TextAsset;
        Dictionary<string, object> languages = Json.Deserialize(asset.text) as Dictionary<string, object>;
        foreach (KeyValuePair<string, object> lang in languages)
        {
            Dictionary<string, object> entries = lang.Value as Dictionary<string, object>;
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> entry in entries)
            {
                texts[entry.Key] = entry.Value == null ? string.Empty : entry.Value.ToString();
            }
            dictionaries[lang.Key] = texts;
        }
    }

    static bool TryGet(string lang, string key, out string value)
    {
        Dictionary<string, string> texts;
        if (lang != null && dictionaries.TryGetValue(lang, out texts) && texts.TryGetValue(key, out value))
        {
            return true;
        }
        value = null;
        return false;
    }

    public static string Get(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        if (dictionaries == null)
        {
            LoadDictionaries();
        }
        string value;
        if (TryGet(language, key, out value) || TryGet("English", key, out value))
        {
            return value;
        }
        return key;
    }

    public static string ReplaceLocalize(string key, string oldValue, string newValue)
    {
        return Get(key).Replace(oldValue, newValue);
    }

    // The upgrade texts mix keys and values, e.g. "cookTime 5s": each word that is a key is
    // localized, the rest (the values) is kept.
    public static string LocalizeAndReplaceVal(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        string[] words = text.Split(' ');
        for (int i = 0; i < words.Length; i++)
        {
            words[i] = Get(words[i]);
        }
        return string.Join(" ", words);
    }
}
