/*
 * Handles the failure and after-purchase side of in-app purchases. When a purchase fails, it stops
 * the pending-operation timer, hides the loading screen, sends pitch analytics and then resets the
 * pitch globals. It parses pack reward amounts from JSON once into two parallel arrays. It records
 * AWS Mobile Analytics monetization events, sometimes adding "double_offer_" to the product id
 * first. Update watches isOperationTimerStart and shows a server-issue popup on timeout; the
 * failure and verification-failure paths clear that flag to cancel it. Adjust verification results
 * either grant coins or gems, or report a failed verification.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using MiniJSON;
using com.adjust.sdk.purchase;
using Amazon.MobileAnalytics.MobileAnalyticsManager;

public partial class InAppPurchaseScript : MonoBehaviour
{
    public static string tapItemSKU = string.Empty;
    /// <summary>
    /// Localized price text for each store item; each slot holds the literal text "null", not a
    /// null reference, until a real price is stored.
    /// </summary>
    public static string[] localizedPriceValue = new string[]{"null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null"};
    /// <summary>
    /// Holds the literal text "null" as a placeholder rather than a null reference.
    /// </summary>
    static string currencyCodeValue = "null";
    /// <summary>
    /// Timeout in seconds for a pending store operation; Update compares its elapsed tick count
    /// against this.
    /// </summary>
    public static int operationTimeOutValue = 60;
    /// <summary>
    /// Receipt data of the current purchase; VerificationInfoDelegate passes originalJson and
    /// purchasedSKU to TrackIAP.
    /// </summary>
    public static string originalJson = string.Empty;
    public static string purchasedSKU = string.Empty;
    public static string purchaseToken = string.Empty;
    public static string payLoad = string.Empty;

    /// <summary>
    /// Cancels the pending-operation state, records pitch analytics when the starter-pack timer is
    /// still running, stores the error in Param2.ReturnStatus, and clears the pitch globals so
    /// later events don't inherit them.
    /// </summary>
    public void purchaseFailedEvent(int errorCode, string errorMessage)
    {
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        // Both timer flags are cleared so that Update can no longer time out and show the
        // server-issue popup for an operation that has already ended.
        isOperationTimerStart = false;
        iAPMenuUIElements.isOperationTimerStart = false;
        thanksGivingEvent.loadingScreen.SetActive(false);
        Global.skuOfProduct = "null";
        
        // Pitch tracking applies only while the starter-pack timer has not ended; otherwise the
        // method goes straight to recording the error.
        if(!PitchSystem.IsStarterPackTimerEnded)
        {
            // check which scene user made the purchase.
            if(CitySelectionState.instance.enabled)
            {
                Global.pitchID = "city_select";
            }else if(StoreMenuState.instance.enabled)
            {
                Global.pitchID = "store";
            }else
            {
                // check if it is level select scene
                switch(SceneManager.GetActiveScene().name)
                {
                case "City1":
                case "City2":                
                case "City3":
                case "City4":
                case "City5":
                case "City6":
                case "City7":
                case "City8":
                case "City9":
                case "City10":                
                case "City11":
                case "City12":
                    Global.pitchID = "level_select";
                    break;
                }
            }

            // && binds tighter than ||, so each side checks that PitchSystem.instance exists
            // before it reads that popup's activeSelf.
            if(PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf
                || PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
            {
                // These globals are set before the event is sent and are reset to "null" at the
                // end of this method.
                Global.pitchResult = "purchase_failed";
                Global.offerID = "double";
                Global.skuOfProduct = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
            }
        }

        // For example, errorCode 3 with message "x" gives
        // "StoreScreenIAPProcess_Failed_ErrorCode_3_x".
        Param2.ReturnStatus = "StoreScreenIAPProcess_Failed_ErrorCode_" + errorCode + "_" + errorMessage;
        // These resets run on every path, whether or not the pitch branch ran.
        Global.pitchID = "null";
        Global.offerID = "null";
        Global.pitchResult = "null";    
    }

    //end of purchase failed event

    //parsing the store item price
    public static void ParseIAPData(string jsonString) {
        // The input must be a JSON object with an "IAP" key, because the Dictionary indexer below
        // throws when the key is missing.
        Dictionary<string,object> item_dict = Json.Deserialize( jsonString) as Dictionary<string,object>;
        List<object> item_list = new List<object>();

        //condition to check if it is already parsed sp the current isn't overwrite the existing
        if( purchaseValueForCoinPack == null && purchaseValueForGemPack == null )
        {
            if( item_dict[ "IAP" ] != null )
            {
                item_list = item_dict[ "IAP" ] as List<object>;
            }
            //getting the count the no. of items that has to be parse
            purchaseValueForCoinPack = new PurchaseValue[item_list.Count];
            purchaseValueForGemPack = new PurchaseValue[item_list.Count];

            //creating a counter for index to use in array
            int counter = 0;
            //looping the all the IAP items that has to be parse from the JSON
            if( item_dict[ "IAP" ] != null )
            {
                foreach( object item in item_list )
                {
                    Dictionary<string,object> item1_dict = item as Dictionary<string,object>;
                    foreach( var i in item1_dict )
                    {
                        // The two PurchaseValue objects for an index are created only when
                        // "coinpack_coins" is read, so the other three keys rely on that key
                        // coming first within the same entry.
                        switch( i.Key )
                        {
                        case "coinpack_coins":
                            purchaseValueForCoinPack[counter] = new PurchaseValue();
                            purchaseValueForGemPack[counter] = new PurchaseValue();
                            // The value is converted through its text form, so a JSON number 500
                            // becomes "500" and then 500; text that is not an integer throws
                            // FormatException.
                            purchaseValueForCoinPack[counter].coins = int.Parse(i.Value.ToString());
                            break;
                        case "coinpack_gems":                       
                            purchaseValueForCoinPack[counter].gems = int.Parse(i.Value.ToString());
                            break;
                        case "gempack_coins":                    
                            purchaseValueForGemPack[counter].coins = int.Parse(i.Value.ToString());
                            break;
                        case "gempack_gems":                        
                            purchaseValueForGemPack[counter].gems = int.Parse(i.Value.ToString());
                            break;
                        }   
                    }
                    // The counter advances once per entry, so index i of both arrays always
                    // describes the i-th "IAP" entry.
                    counter++;
                }
            }
        }
    }
    //end of parsing method

    //sending monetisation event for Amazon Store only
    private void AmazonMonitizationEvent(double quantity, double itemPrice, string productID, string itemPriceFormatted, string storeName, string transactionID, string currency)
    {
        // A null productID skips tagging and is recorded as given.
        if (productID != null) 
        {
            switch (productID) {
                case SKU_coinpack1:
                    // Example: SKU_coinpack1 with the trigger reached, ActiveOfferID 0 and the
                    // popup already auto-shown once is recorded as SKU_coinpack1 followed by
                    // "double_offer_".
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (0)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_coinpack2:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (1)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_coinpack4:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (2)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_coinpack5:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (3)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_coinpack6:
                    // Pack 6 checks the Cyber Monday trigger and the Global auto-shown flag
                    // instead of the Thanksgiving popup check.
                    if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (4)) {
                            if (Global.IsCyberMondayOfferAutoShownOnce) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_gempack1:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (0)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_gempack2:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (1)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_gempack4:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (2)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_gempack5:
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (3)) {
                            if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce ()) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
                case SKU_gempack6:
                    if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent ()) {
                        int offerID = Global.ActiveOfferID;
                        if (offerID.Equals (4)) {
                            if (Global.IsCyberMondayOfferAutoShownOnce) {
                                productID = productID + "double_offer_";
                            }
                        }
                    }
                    break;
            }
        }


        //Setup
        MonetizationEvent monetizationEvent = new MonetizationEvent();

        Debug.Log("quantity:\t" + quantity);
        Debug.Log("itemPrice:\t" + itemPrice);
        Debug.Log("productID:\t" + productID);
        Debug.Log("itemPriceFormatted:\t" + itemPriceFormatted);
        Debug.Log("storeName:\t" + storeName);
        Debug.Log("transactionID:\t" + transactionID);
        Debug.Log("currency:\t" + currency);

        // The event is filled after tagging, so the recorded ProductId includes any
        // "double_offer_" suffix.
        monetizationEvent.Quantity = quantity;
        monetizationEvent.ItemPrice = itemPrice;
        monetizationEvent.ProductId = productID;
        monetizationEvent.ItemPriceFormatted = itemPriceFormatted;
        monetizationEvent.Store = storeName;
        monetizationEvent.TransactionId = transactionID;
        monetizationEvent.Currency = currency;

        AWSAnalytics.instance.analyticsManager.RecordEvent(monetizationEvent);
        Debug.Log("Monetization event recorded");
    }

    /// <summary>
    /// Counts at most one tick per unscaled second, and only while the application has focus and an
    /// operation is pending. Since operationTimer is operationStartTime plus tick seconds, the
    /// elapsed value equals tick, so with the default of 60 the timeout fires on the 60th tick.
    /// </summary>
    void Update(){
        if(Application.isFocused&&isOperationTimerStart&&unscaleTime+1.0f<=Time.unscaledTime){
            // The reference time moves to now rather than by exactly one second, so time spent
            // without focus is never turned into a burst of ticks.
            unscaleTime = Time.unscaledTime;
            tick++;
            operationTimer = operationStartTime.AddSeconds(tick);
            if((operationTimer-operationStartTime).TotalSeconds>=operationTimeOutValue){
                // tick is reset so the next operation starts counting from zero.
                tick = 0;
                isOperationTimerStart=false;
                thanksGivingEvent.loadingScreen.SetActive(false);
                MainMenuState.instance.ShowIAPServerIssuePopUp();
            }   
        }
    }

    public double CurrencyToDouble(string currentCurency)
    {
        // Uses the current culture's number format and throws FormatException on text that is not
        // a plain number.
        return double.Parse (currentCurency);
    }

    /// <summary>
    /// Receives Adjust's purchase verification result; every state other than Passed is handled as
    /// a failure.
    /// </summary>
    public void VerificationInfoDelegate(ADJPVerificationInfo verificationInfo) {
        Debug.Log ("Verification info arrived to unity callback!");
        Debug.Log ("Message: " + verificationInfo.Message);
        Debug.Log ("Status code: " + verificationInfo.StatusCode);
        Debug.Log ("Verification state: " + verificationInfo.VerificationState);
        // The price is parsed before branching, so a non-numeric Global.IAPPrice throws before
        // either outcome is handled.
        double currencyCode = CurrencyToDouble (Global.IAPPrice);
        if (verificationInfo.VerificationState != ADJPVerificationState.ADJPVerificationStatePassed) {
            // On failure the wait is ended and the loading screen is hidden without granting
            // anything; the failure is sent to both analytics and TrackIAP.
            isOperationTimerStart = false;
            thanksGivingEvent.loadingScreen.SetActive (false);
            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_failed);
            Debug.Log ("FADJPVerificationStateFailed");
            TiltingPoint.TiltingPointSDK.Instance.TrackIAP(TiltingPoint.TiltingPointSDK.IapTrackingTypes.VerificationFailed, currencyCode, 
                Global.IAPCurrencyCode, purchasedSKU, originalJson,transaction_id, string.Empty, null, null);
        } else {
            Debug.Log ("Verification Passed");
            // Coins or gems are granted only after verification passes, before the success is
            // reported.
            AddCoinOrGems ();
            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_succesful);
            TiltingPoint.TiltingPointSDK.Instance.TrackIAP(TiltingPoint.TiltingPointSDK.IapTrackingTypes.SuccessAutoDetermineTestMode, currencyCode, 
                Global.IAPCurrencyCode, purchasedSKU, originalJson,transaction_id, string.Empty, null, null);
        }
    }
}
