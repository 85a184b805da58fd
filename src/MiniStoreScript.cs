/*
 * Runs a small two-offer store panel that shows cached prices, starts a purchase for the chosen
 * pack and applies the in-game effects once a purchase succeeds. A button tap plays a sound,
 * checks connectivity, records the pack's SKU and currency amounts in shared static fields, and
 * then starts the store purchase once the tap sound ends. PurchaseSuccess is called with the same
 * 0/1 index and fills the global analytics fields, plays coin and gold animations and updates
 * spender segments. Closing the panel through DisableMiniStore(bool) can chain into the first
 * seasonal offer popup whose conditions hold.
 */
using System.Collections;
using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

public class MiniStoreScript : MonoBehaviour
{
    /// <summary>
    /// Singleton reference; Awake sets it only when it is still null, so the first instance wins
    /// and later ones never replace it.
    /// </summary>
    public static       MiniStoreScript instance       = null;
    public              Button          firstOffer;
    public              Button          secondOffer;
    public              Text            buttonOnePrice, buttonTwoPrice;
    /// <summary>
    /// Price labels are stored in static fields so they can be set before the panel exists;
    /// DisplayMiniStore copies them onto the buttons when it opens.
    /// </summary>
    public static       string          priceStringOne;
    public static       string          priceStringTwo;
    /// <summary>
    /// Set true by ProcessComplete and reset by SetPackPurchase about one second later.
    /// </summary>
    public static       bool            isMiniStorePackPurchased;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Index 0 selects the smaller pack and 1 the larger; PurchaseSuccess uses the same
        // mapping.
        firstOffer.onClick.AddListener(() =>
                                       {
                                           SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                                           OnPurchase(0);
                                       });

        secondOffer.onClick.AddListener(() =>
                                        {
                                            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                                            OnPurchase(1);
                                        });
    }

    public void DisplayMiniStore()
    {
        // A null or empty cached price leaves whatever text the label already holds.
        if(!string.IsNullOrEmpty(priceStringOne))
        {
            buttonOnePrice.text = priceStringOne;
        }

        if(!string.IsNullOrEmpty(priceStringTwo))
        {
            buttonTwoPrice.text = priceStringTwo;
        }

        // Showing the panel means activating the first child and enabling this object's Image
        // together; both DisableMiniStore overloads undo exactly these two steps.
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// This overload always plays the tap sound and never chains into a seasonal popup.
    /// </summary>
    public void DisableMiniStore()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// A true argument plays the tap sound. The branches are checked in order and only the first
    /// match shows a popup, so Thanksgiving takes priority over Cyber Monday, then Christmas, then
    /// Chinese New Year. isNotEnoughCurrencyPitch is true only when a popup was shown and is reset
    /// to false otherwise.
    /// </summary>
    public void DisableMiniStore(bool val)
    {
        if(val)
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<Image>().enabled = false;

        if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn)
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            MainMenuState.instance.thanksGivingEvent.DisplayThanksGivingPopUp();
        }
        else if(MainMenuState.instance.thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            MainMenuState.instance.thanksGivingEvent.DisplayCyberMondayPopUp();
        }
        else if(ChristmasOffer.instance.GetOfferDay() != -1)
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            ChristmasOffer.instance.DisplayChristmasOfferPopUp();
        }
        else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
        {
            MainMenuState.instance.isNotEnoughCurrencyPitch = true;
            ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
        }
        else
            MainMenuState.instance.isNotEnoughCurrencyPitch = false;
    }

    private void OnPurchase(int val)
    {
        // With no connection the method stops here, so no SKU or currency values are written.
        if(!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
            return;
        }

        if(!Global.isTPInitialized)
            TiltingPoint.TiltingPointSDK.Instance.Initialize();
        
        if (val == 0)
        {
            // These values feed the SKU and the gold and premium currency amounts into shared
            // statics that other purchase code reads. For example, index 0 gives 7500 and 30.
            InAppPurchaseScript.productSKU = "combo_pack_cms_5";
            Param3.sKUGCValue = "7500";
            Param3.sKUPCValue = "30";
        }
        else
        {
            InAppPurchaseScript.productSKU = "combo_pack_cms_10";
            Param3.sKUGCValue = "20000";
            Param3.sKUPCValue = "70";
        }

        // tapItemSKU is cleared at the end of PurchaseSuccess, so it holds a SKU only while a
        // purchase is in progress.
        InAppPurchaseScript.tapItemSKU = InAppPurchaseScript.productSKU;
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
        StartCoroutine(PurchaseAfterSound());
    }

    /// <summary>
    /// Waits until the SFX source is silent so the tap sound finishes before the store purchase
    /// flow begins. If another effect keeps that source busy, the purchase is delayed as well.
    /// </summary>
    private IEnumerator PurchaseAfterSound()
    {
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);
        Purchaser.instance.BuyConsumable(InAppPurchaseScript.productSKU);
    }

    /// <summary>
    /// Expects the same 0/1 index used in OnPurchase. It increments Global.noOfPurchasesDone once
    /// per call, and the segment switch below depends on that count.
    /// </summary>
    public void PurchaseSuccess(int val)
    {
        if (val == 0)
        {
            InAppPurchaseScript.tapItemSKU = "combo_pack_cms_5";
        }
        else
        {
            InAppPurchaseScript.tapItemSKU = "combo_pack_cms_10";
        }
        Global.sourceType = "MiniStoreIAPPurchase";
        Global.sourceName = "SKU_" + InAppPurchaseScript.tapItemSKU;
        Global.pitchID = "mini_store";
        if (val == 0)
        {
            InAppPurchaseScript.instance.isInApp = true;
            Global.gcSourced             = "7500";
            Global.pcSourced             = "30";
            Global.gcSourcedDouble       = 7500;
            Global.pcSourcedDouble       = 30;
            Global.noOfPurchasesDone++;
            Global.skuOfProduct = InAppPurchaseScript.tapItemSKU;
            Global.offerID = "null";
            Global.pitchResult = "purchase_successful";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
            InAppPurchaseScript.instance.packRequested = PackRequested.combo_pack_cms_5;
            // Ten coin and ten gold particles fly from the tapped offer's parent toward the
            // currency targets owned by InAppPurchaseScript.
            GenerateCollectableCoins.instance.GenerateCoins(10, firstOffer.transform.parent.position, InAppPurchaseScript.instance.coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, firstOffer.transform.parent.position, InAppPurchaseScript.instance.goldTargetPos.position);
        }
        else
        {
            InAppPurchaseScript.instance.isInApp = true;
            Global.gcSourced             = "20000";
            Global.pcSourced             = "70";
            Global.gcSourcedDouble       = 20000;
            Global.pcSourcedDouble       = 70;
            Global.noOfPurchasesDone++;
            Global.skuOfProduct = InAppPurchaseScript.tapItemSKU;
            Global.offerID = "null";
            Global.pitchResult         = "purchase_successful";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
            InAppPurchaseScript.instance.packRequested = PackRequested.combo_pack_cms_10;
            GenerateCollectableCoins.instance.GenerateCoins(10, secondOffer.transform.parent.position, InAppPurchaseScript.instance.coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, secondOffer.transform.parent.position, InAppPurchaseScript.instance.goldTargetPos.position);
        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
        // Hides the shared loading screen and stops the operation timer that the purchase flow
        // started.
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        InAppPurchaseScript.instance.isOperationTimerStart = false;

        // Server verification runs only when a real price string is present. Any exception is
        // logged and swallowed so the rest of the success handling still runs.
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                Debug.Log("InAppPurchaseScript.purchasedSKU:\t" + InAppPurchaseScript.purchasedSKU);
                Debug.Log("InAppPurchaseScript.purchaseToken:\t" + (string.IsNullOrEmpty(InAppPurchaseScript.purchaseToken) ? "<empty>" : "<redacted>"));
                Debug.Log("InAppPurchaseScript.payLoad:\t" + (string.IsNullOrEmpty(InAppPurchaseScript.payLoad) ? "<empty>" : "<redacted>"));

                com.adjust.sdk.purchase.AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.purchaseToken,
                                                                             InAppPurchaseScript.payLoad, InAppPurchaseScript.instance.VerificationInfoDelegate,
                                                                             "AdjustPurchase");
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
            }
            catch(System.Exception ex)
            {
                Debug.Log("Catched In MiniStore:\t" + ex.Message);
            }
        }

        InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;

        // Segment flags fire only on exact purchase counts: 1 marks a spender, 2 a repeat spender
        // and 5 a big spender. Counts such as 3, 4 or 6 send nothing. The flag check stops the
        // same segment event from being sent twice.
        switch (Global.noOfPurchasesDone)
        {
            case 1:
                if (!Global.seg_container[15])
                {
                    Global.seg_container[15] = true;
                    Global.seg_temp_container[15] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString(), null, true);
                }
                break;
            case 2:
                if (!Global.seg_container[16])
                {
                    Global.seg_container[16] = true;
                    Global.seg_temp_container[16] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString(), null, true);
                }
                break;
            case 5:
                if (!Global.seg_container[17])
                {
                    Global.seg_container[17] = true;
                    Global.seg_temp_container[17] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString(), null, true);
                }
                break;
        }
        
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }

    IEnumerator UpdateOnSuccess(PackRequested pack)
    {
        yield return new WaitForSeconds(0.5f);
        InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(pack);
    }

    /// <summary>
    /// Closes the panel without the tap sound, but it can still show a seasonal popup.
    /// isMiniStorePackPurchased stays true for about one second.
    /// </summary>
    public void ProcessComplete()
    {
        isMiniStorePackPurchased = true;
        // Invoke finds the method by its string name, so renaming SetPackPurchase stops this call
        // without any compile error.
        Invoke("SetPackPurchase", 1f);
        DisableMiniStore(false);
    }

    void SetPackPurchase()
    {
        ChineseNewYearEvent.instance.GetOfferDay();
        isMiniStorePackPurchased = false;
    }
}
