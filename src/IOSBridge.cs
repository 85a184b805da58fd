/*
 * Declares native iOS functions that are linked into the app binary (DllImport "__Internal") for
 * app rating, sharing, iCloud storage and local notifications, and wraps each one in a public
 * static method. Most wrappers pass their arguments straight through to the native side.
 * AddNotification first turns its body and title keys into localized text. initwithCloudData also
 * raises a flag on GooglePlayServices after the native call returns.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSBridge
{
    [DllImport("__Internal")]
    public static extern void _AppRaterLaunch();

    [DllImport("__Internal")]
    public static extern void _IntentShareMedia(string path, string message);

    [DllImport("__Internal")]
    public static extern void _IntentShareText(string message);

    [DllImport("__Internal")]
    public static extern void _SaveDataToIcloud(string cloudStoreKey, string cloudStoreData);

    [DllImport("__Internal")]
    public static extern void _LoadDataToIcloud(string cloudStoreKey);

    [DllImport("__Internal")]
    public static extern void _initwithCloudData();

    [DllImport("__Internal")]
    public static extern void _AddNotificationCenter(string dateOfNotify, string bodyToNotify, string titleToNotify, string idOfNotify);

    [DllImport("__Internal")]
    public static extern void _DeleteNotificationWithID(string notifyIdToDelete);

    public static void AddNotification(string dateOfNotify, string bodyToNotify, string titleToNotify, string idOfNotify)
    {
        // The body and title arrive as localization keys, not display text. For Arabic, the
        // looked-up strings are also reshaped by ArabicFixer before they reach the native side.
        if (Global.oldLanguageSelected == "Arabic")
        {
            bodyToNotify = ArabicSupport.ArabicFixer.Fix(Localization.Get(bodyToNotify), false, false);
            titleToNotify = ArabicSupport.ArabicFixer.Fix(Localization.Get(titleToNotify), false, false);
        }
        else
        {
            bodyToNotify = Localization.Get(bodyToNotify);
            titleToNotify = Localization.Get(titleToNotify);
        }
        IOSBridge._AddNotificationCenter(dateOfNotify, bodyToNotify, titleToNotify, idOfNotify);
    }

    public static void DeleteNotificationWithID(string notifyIdToDelete)
    {
        IOSBridge._DeleteNotificationWithID(notifyIdToDelete);
    }

    public static void Appraterlaunch()
    {
        IOSBridge._AppRaterLaunch();
    }

    public static void IntentShareMedia(string path, string message)
    {
        IOSBridge._IntentShareMedia(path, message);
    }

    /// <summary>
    /// This overload takes only a message, so it calls the text-only native share instead of the
    /// media one.
    /// </summary>
    public static void IntentShareMedia(string message)
    {
        IOSBridge._IntentShareText(message);
    }

    public static void SaveDataToIcloud(string cloudStoreKey, string cloudStoreData)
    {
        IOSBridge._SaveDataToIcloud(cloudStoreKey, cloudStoreData);
    }

    public static void LoadDataToIcloud(string cloudStoreKey)
    {
        // The native call returns void, so this wrapper gives no loaded value back to its caller.
        IOSBridge._LoadDataToIcloud(cloudStoreKey);
    }

    public static void initwithCloudData()
    {
        IOSBridge._initwithCloudData();
        // The flag is set as soon as the native call returns, and nothing here checks any result
        // from that call.
        GooglePlayServices.isiCloudInitComplete = true;
    }
}
