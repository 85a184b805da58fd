using System;
using UnityEngine;
using UnityEngine.UI;

// The special-offer pitch of the city map: from StartPitchTimer on, a starter pack is pitched for
// starterPackDurationInHours, then the offer packs until offerDurationInHours have passed since
// Global.OfferTriggerTime (the store's offer timer counts down the same 96 hours).
public class PitchSystem : MonoBehaviour
{
    public static PitchSystem instance;

    public GameObject starterPack;
    public Text starterCoinPackValue;
    public Text starterGemPackValue;
    public GameObject offerPopup;
    public Text[] offerPackCoinValue;
    public Text[] offerPackGemValue;
    public Text offerButtonNotificationText;
    public Text bestoffertext;

    public float starterPackDurationInHours = 48f;
    public float offerDurationInHours = 96f;

    // The starter pack pops up by itself once per session.
    public static bool canShowStarterPack;
    // Set while the pitch runs; a locked city tapped without enough coins or gems then raises
    // LockedCityTappedNotEnoughCurrency, and the offer is pitched on the next check.
    public static bool CanShowCityUnlockedPitch;
    public static bool LockedCityTappedNotEnoughCurrency;

    public static bool IsStarterPackShown
    {
        get { return PlayerPrefsX.GetBool("IsStarterPackShown", false); }
        set { PlayerPrefsX.SetBool("IsStarterPackShown", value); }
    }

    public static bool IsStarterPackTimerStarted
    {
        get { return PlayerPrefsX.GetBool("IsStarterPackTimerStarted", false); }
        set { PlayerPrefsX.SetBool("IsStarterPackTimerStarted", value); }
    }

    public static bool IsStarterPackTimerEnded
    {
        get { return PlayerPrefsX.GetBool("IsStarterPackTimerEnded", false); }
        set { PlayerPrefsX.SetBool("IsStarterPackTimerEnded", value); }
    }

    public static bool isOfferTimerEnded
    {
        get { return PlayerPrefsX.GetBool("isOfferTimerEnded", false); }
        set { PlayerPrefsX.SetBool("isOfferTimerEnded", value); }
    }

    public static bool IsPurchasedStarterPack
    {
        get { return PlayerPrefsX.GetBool("IsPurchasedStarterPack", false); }
        set { PlayerPrefsX.SetBool("IsPurchasedStarterPack", value); }
    }

    public static bool IsPurchasedHigherThanStarterPack
    {
        get { return PlayerPrefsX.GetBool("IsPurchasedHigherThanStarterPack", false); }
        set { PlayerPrefsX.SetBool("IsPurchasedHigherThanStarterPack", value); }
    }

    // The highest pack bought so far, -1 before any purchase.
    public static int PurchasedIAP_ID
    {
        get { return PlayerPrefs.GetInt("PurchasedIAP_ID", -1); }
        set { PlayerPrefs.SetInt("PurchasedIAP_ID", value); }
    }

    // Comma-separated ids of the cities whose unlock was pitched.
    public static string CityIDStr
    {
        get { return PlayerPrefs.GetString("CityIDStr", string.Empty); }
        set { PlayerPrefs.SetString("CityIDStr", value); }
    }

    public static bool IsOfferAvailable
    {
        get { return IsStarterPackTimerStarted && !isOfferTimerEnded; }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (IsStarterPackTimerStarted && !isOfferTimerEnded)
        {
            UpdatePitchTimer();
        }
    }

    void UpdatePitchTimer()
    {
        if (string.IsNullOrEmpty(Global.OfferTriggerTime))
        {
            return;
        }
        double hours = (DateTime.Now - Convert.ToDateTime(Global.OfferTriggerTime)).TotalHours;
        if (!IsStarterPackTimerEnded && (hours >= starterPackDurationInHours || IsPurchasedStarterPack))
        {
            IsStarterPackTimerEnded = true;
        }
        if (hours >= offerDurationInHours)
        {
            isOfferTimerEnded = true;
            CanShowCityUnlockedPitch = false;
            offerButtonNotificationText.text = string.Empty;
        }
    }

    // From player level 3 on, the first entry to the city map starts the pitch.
    public void StartPitchTimer()
    {
        if (PlayerExperience.PL < 3 || IsStarterPackTimerStarted || isOfferTimerEnded)
        {
            return;
        }
        IsStarterPackTimerStarted = true;
        if (string.IsNullOrEmpty(Global.OfferTriggerTime))
        {
            Global.OfferTriggerTime = DateTime.Now.ToString();
        }
        canShowStarterPack = true;
        CanShowCityUnlockedPitch = true;
        Debug.Log("Pitch timer started at " + Global.OfferTriggerTime);
    }

    public void CheckOfferPackTriggerCondition()
    {
        if (!IsOfferAvailable)
        {
            return;
        }
        CanShowCityUnlockedPitch = true;
        if (LockedCityTappedNotEnoughCurrency)
        {
            CityIDStr += Global.cityID + ",";
        }
        if (!IsStarterPackTimerEnded)
        {
            if (!IsPurchasedStarterPack && (canShowStarterPack || !IsStarterPackShown || LockedCityTappedNotEnoughCurrency))
            {
                canShowStarterPack = false;
                LockedCityTappedNotEnoughCurrency = false;
                IsStarterPackShown = true;
                starterPack.transform.parent.gameObject.SetActive(true);
                starterPack.SetActive(true);
            }
        }
        else if (LockedCityTappedNotEnoughCurrency)
        {
            LockedCityTappedNotEnoughCurrency = false;
            offerPopup.transform.parent.gameObject.SetActive(true);
            offerPopup.SetActive(true);
        }
    }
}
