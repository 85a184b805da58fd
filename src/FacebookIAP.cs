/*
 * Sells six coin packs and six gem packs through the Facebook Canvas payment dialog and credits
 * the player once a payment completes. ParseIAPData fills two static PurchaseValue tables from a
 * JSON string, and Start copies those amounts into the UI labels, so parsing must come before this
 * component's Start. A purchase button calls PurchaseCoinPack or PurchaseGemPack, which stores the
 * pack's name and opens the dialog. On a completed status, payCallback hands that stored name to
 * CheckCallBack, which records the pack in packRequested, sets isInApp and starts the collectable
 * animation. UpdateCoinsAndGoldAfterAnim then adds the pack's amounts for a given PackRequested,
 * sends analytics and clears the state that CheckCallBack and CoinLerpAnim set.
 */
using Facebook.MiniJSON;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Found through the static instance property and kept alive across scene loads, so the pending
/// pack name and packRequested persist while a payment is in progress.
/// </summary>
public class FacebookIAP : MonoBehaviour 
{
    void Awake()
    {
        // Passing the component marks its whole GameObject to survive scene loads, which keeps the
        // transforms, labels and pending purchase state below in place across a scene change.
        DontDestroyOnLoad(this);
    }

    #region Variables
    /// <summary>
    /// End point for every coin flight that CoinLerpAnim starts, whatever start point is used.
    /// </summary>
    public Transform coinTargetPos;
    /// <summary>
    /// Start point for coins only when CoinLerpAnim is asked for coins and gold together;
    /// single-kind calls use the position passed in instead.
    /// </summary>
    public Transform coinStartPoswithGold;

    /// <summary>
    /// Gold start point used only in the combined coins-and-gold case of CoinLerpAnim.
    /// </summary>
    public Transform goldStartPos;
    /// <summary>
    /// End point for every gold flight, in both the combined and the gold-only case.
    /// </summary>
    public Transform goldTargetPos;

    /// <summary>
    /// Indexed 0 to 5 by PurchaseCoinPack; the chosen entry is later matched in CheckCallBack
    /// against "coinpack1" to "coinpack6", so an entry that differs from those strings pays but
    /// credits nothing.
    /// </summary>
    [SerializeField]
    public string[] coinPackName;

    /// <summary>
    /// Indexed 0 to 5 by PurchaseGemPack and matched in CheckCallBack against "gempack1" to
    /// "gempack6"; any other text falls to the default case there.
    /// </summary>
    [SerializeField]
    public string[] gemPackname;

    /// <summary>
    /// Holds the name of the pack from the most recent purchase call; only one is kept, so starting
    /// another purchase before the first callback arrives replaces it.
    /// </summary>
    string currentProductName;
    /// <summary>
    /// Mirrors the isGold argument of the last CoinLerpAnim call and is cleared by
    /// UpdateCoinsAndGoldAfterAnim.
    /// </summary>
    public bool isGoldHUDAnim;
    /// <summary>
    /// Mirrors the isCoin argument of the last CoinLerpAnim call and is cleared by
    /// UpdateCoinsAndGoldAfterAnim.
    /// </summary>
    public  bool isCoinHUDAnim;

    /// <summary>
    /// Per-pack animation start points; CheckCallBack reads slot k-1 for pack k, so coinpack6 needs
    /// at least six entries.
    /// </summary>
    public Transform[] coinStartPos;
    /// <summary>
    /// True from a matched CheckCallBack until UpdateCoinsAndGoldAfterAnim finishes; Start sets it
    /// false.
    /// </summary>
    public bool isInApp;
    public Text[] priceLabel;
    /// <summary>
    /// Label i shows the coins of coin pack i; this array must be no longer than
    /// purchaseValueForCoinPack or SetGameCurrencyValues throws IndexOutOfRangeException.
    /// </summary>
    public Text[] coinValueText;
    /// <summary>
    /// Label i shows the gems of gem pack i, under the same length rule against
    /// purchaseValueForGemPack.
    /// </summary>
    public Text[] gemValueText;

    /// <summary>
    /// Static, so the tables are shared by every instance and outlive scene loads; index k holds
    /// the amounts for pack k+1, filled once by ParseIAPData.
    /// </summary>
    public static PurchaseValue[] purchaseValueForCoinPack;
    public static PurchaseValue[] purchaseValueForGemPack;

    /// <summary>
    /// Cache for the instance property; stays null until the property first finds a FacebookIAP in
    /// a loaded scene.
    /// </summary>
    private static FacebookIAP _instance;
    #endregion Variables

    #region Properties
    /// <summary>
    /// Lazy lookup: the scene is searched on first access and again whenever the cache compares
    /// equal to null, which for a Unity object also covers a destroyed one; with no FacebookIAP
    /// loaded it returns null.
    /// </summary>
    public static FacebookIAP instance {  
        get {
            if(_instance == null)
            _instance = FindObjectOfType<FacebookIAP>();
            return _instance;
        }
    }
    #endregion Properties

    #region Start/Update/GUI/Misc Methods
    /// <summary>
    /// Resets the purchase flags and fills the amount labels; ParseIAPData must have run already,
    /// since the static tables are null until then and the label loop would throw
    /// NullReferenceException.
    /// </summary>
    void Start () 
    {
        isGoldHUDAnim = false;
        isInApp = false;
        SetGameCurrencyValues();
    }
    /// <summary>
    /// Copies amounts into the labels by index, with each label array's own length as the bound; if
    /// the first JSON entry has coinpack_coins 500, coinValueText[0] reads "500".
    /// </summary>
    void SetGameCurrencyValues()
    {
        for (int i = 0; i < coinValueText.Length; i++)
        {
            coinValueText[i].text = purchaseValueForCoinPack[i].coins.ToString();
        }
        for (int i = 0; i < gemValueText.Length; i++)
        {
            gemValueText[i].text = purchaseValueForGemPack[i].gems.ToString();
        }
    }

    /// <summary>
    /// Fills the two static tables from a JSON object whose "IAP" key holds an array of entries,
    /// one entry per pack index. It only does anything while both tables are still null, so later
    /// calls leave the first parsed values in place.
    /// </summary>
    public static void ParseIAPData(string jsonString)
    {
        // The cast gives null when the text is not a JSON object, and the dict lookup below then
        // throws; a missing "IAP" key makes the indexer throw KeyNotFoundException.
        var dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

        // Starts empty so that an "IAP" key holding JSON null still produces two tables of length
        // zero rather than failing on Count.
        List<object> objList = new List<object>();
        if(purchaseValueForCoinPack == null && purchaseValueForGemPack==null)
        {
            // When "IAP" holds something other than an array, the cast below yields null and
            // objList.Count then throws.
            if(dict["IAP"]!=null)
            {
                objList = dict["IAP"] as List<object>;
            }
            // Both tables get one slot per entry, but each slot stays null until that entry's
            // "coinpack_coins" key creates it.
            purchaseValueForCoinPack = new PurchaseValue[objList.Count];
            purchaseValueForGemPack = new PurchaseValue[objList.Count];
            // Shared position for both tables; advancing once per entry means entry k fills index
            // k of each, and a third entry writes slot 2.
            int count = 0;
            if (dict["IAP"] != null)
            {
                foreach(var obj in objList)
                {
                    // Each entry is expected to be a JSON object; its keys are read in the
                    // dictionary's enumeration order.
                    var entry = obj as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> ant in entry)
                    {
                        // Keys are matched exactly and unknown keys are skipped. Only
                        // "coinpack_coins" creates the two PurchaseValue objects, so within an
                        // entry it must be reached before the other three keys; an entry without
                        // it leaves both slots null and the next recognised key throws.
                        switch (ant.Key)
                        {
                            case "coinpack_coins":
                                purchaseValueForCoinPack[count] = new PurchaseValue();
                                purchaseValueForGemPack[count] = new PurchaseValue();
                                // A whole-number JSON value such as 500 prints as "500" and parses
                                // to 500; a fractional value or non-numeric text makes int.Parse
                                // throw FormatException.
                                purchaseValueForCoinPack[count].coins = int.Parse(ant.Value.ToString());
                                break;
                            case "coinpack_gems":
                                purchaseValueForCoinPack[count].gems = int.Parse(ant.Value.ToString());
                                break;
                            case "gempack_coins":
                                purchaseValueForGemPack[count].coins = int.Parse(ant.Value.ToString());
                                break;
                            case "gempack_gems":
                                purchaseValueForGemPack[count].gems = int.Parse(ant.Value.ToString());
                                break;
                                
                        }   
                    }
                    // Advanced after every entry, including one with no recognised keys, so
                    // positions in the JSON array and in the tables stay aligned.
                    count++;
                }
            }            
        }                
    }
    #endregion Start/Update/GUI/Misc Methods

    #region Core Methods
    
    /// <summary>
    /// Starts the Facebook payment for coin pack index+1; only 0 to 5 are handled and any other
    /// index opens nothing and leaves currentProductName as it was.
    /// </summary>
    public void PurchaseCoinPack(int index)
    {
        // Each case stores the pack name before calling Pay because payCallback receives only the
        // payment result and reads the name from currentProductName.
        switch (index)
        {
            case 0:
                currentProductName = coinPackName[0];
                // The product page identifies the pack; the action is "purchaseitem", the quantity
                // 1, the five nulls leave quantity range, request id, price point and test
                // currency unset, and payCallback receives the result.
                FB.Canvas.Pay(
              "https://webgl.store.example/third/opengraph/coinpack1.html", "purchaseitem", 1, null, null, null, null, null,
              payCallback
          );               
                break;
            case 1:
                currentProductName = coinPackName[1];
                FB.Canvas.Pay(
             "https://webgl.store.example/third/opengraph/coinpack2.html", "purchaseitem", 1, null, null, null, null, null,
             payCallback
         );
                break;
            case 2:
                currentProductName = coinPackName[2];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/coinpack3.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 3:
                currentProductName = coinPackName[3];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/coinpack4.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 4:
                currentProductName = coinPackName[4];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/coinpack5.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 5:
                currentProductName = coinPackName[5];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/coinpack6.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
        }
    }

    /// <summary>
    /// Same flow as PurchaseCoinPack for gem packs: index 0 to 5 picks gemPackname[index] and the
    /// matching product page, and any other index does nothing.
    /// </summary>
    public void PurchaseGemPack(int index)
    {
        switch (index)
        {
            // The name is set before Pay for the same reason as in the coin cases: payCallback
            // looks it up from currentProductName.
            case 0:
                currentProductName = gemPackname[0];
                FB.Canvas.Pay(
              "https://webgl.store.example/third/opengraph/gempack1.html", "purchaseitem", 1, null, null, null, null, null,
              payCallback
          );
                break;
            case 1:
                currentProductName = gemPackname[1];
                FB.Canvas.Pay(
             "https://webgl.store.example/third/opengraph/gempack2.html", "purchaseitem", 1, null, null, null, null, null,
             payCallback
         );
                break;
            case 2:
                currentProductName = gemPackname[2];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/gempack3.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 3:
                currentProductName = gemPackname[3];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/gempack4.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 4:
                currentProductName = gemPackname[4];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/gempack5.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
            case 5:
                currentProductName = gemPackname[5];
                FB.Canvas.Pay(
            "https://webgl.store.example/third/opengraph/gempack6.html", "purchaseitem", 1, null, null, null, null, null,
            payCallback
        );
                break;
        }
    }

    /// <summary>
    /// Turns a completed purchase into pending state: it sets isInApp, writes the pack's amounts
    /// into the Global sourced fields, records the pack in packRequested and starts the fly-in
    /// animation. No currency is added here; that happens in UpdateCoinsAndGoldAfterAnim. A name
    /// matching none of the twelve cases changes nothing.
    /// </summary>
    public void CheckCallBack(string productName)
    {
        switch (productName)
        {
            // Pack k reads slot k-1 of purchaseValueForCoinPack, so "coinpack1" uses index 0.
            case "coinpack1":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[0].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[0].gems;
                // Records which pack is waiting to be credited; this value is what
                // UpdateCoinsAndGoldAfterAnim switches on.
                packRequested = PackRequested.coinpack1;
                // Coin packs pass isCoin only, so CoinLerpAnim flies ten coins from this pack's
                // slot to coinTargetPos.
                CoinLerpAnim(coinStartPos[0].position, true, false);
                break;
            case "coinpack2":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
                packRequested = PackRequested.coinpack2;
                CoinLerpAnim(coinStartPos[1].position, true, false);
                break;
            case "coinpack3":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems;
                packRequested = PackRequested.coinpack3;
                CoinLerpAnim(coinStartPos[2].position, true, false);
                CoinLerpAnim(coinStartPos[2].position, true, false);
                break;
            case "coinpack4":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems;
                packRequested = PackRequested.coinpack4;
                CoinLerpAnim(coinStartPos[3].position, true, false);
                break;
            case "coinpack5":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems;
                packRequested = PackRequested.coinpack5;
                CoinLerpAnim(coinStartPos[4].position, true, false);
                break;
            case "coinpack6":
                isInApp = true;
                Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
                packRequested = PackRequested.coinpack6;

                CoinLerpAnim(coinStartPos[5].position, true, false);
                CoinLerpAnim(coinStartPos[5].position, true, false);
                break;
            // Gem packs read purchaseValueForGemPack, again at slot k-1.
            case "gempack1":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[0].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[0].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[0].coins;
                packRequested = PackRequested.gempack1;
                // Gem packs pass isGold only, so CoinLerpAnim flies ten gold items from the pack's
                // slot to goldTargetPos.
                CoinLerpAnim(coinStartPos[0].position, false, true);
                break;
            case "gempack2":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[1].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[1].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[1].coins;
                packRequested = PackRequested.gempack2;
                CoinLerpAnim(coinStartPos[1].position, false, true);
                break;
            case "gempack3":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[2].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[2].coins;
                packRequested = PackRequested.gempack3;
                CoinLerpAnim(coinStartPos[2].position, false, true);
                break;
            case "gempack4":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[3].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[3].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[3].coins;
                packRequested = PackRequested.gempack4;
                CoinLerpAnim(coinStartPos[3].position, false, true);
                break;
            case "gempack5":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[4].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[4].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[4].coins;
                packRequested = PackRequested.gempack5;
                CoinLerpAnim(coinStartPos[4].position, false, true);
                break;
            case "gempack6":
                isInApp = true;
                Global.gcSourced = purchaseValueForGemPack[5].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[5].coins.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[5].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[5].coins;
                packRequested = PackRequested.gempack6;
                CoinLerpAnim(coinStartPos[4].position, false, true);
                break;
            default:
                break;  
        }
    }

    /// <summary>
    /// Spawns the fly-in collectables through GenerateCollectableCoins and records which kinds are
    /// in flight. With both flags set it uses the fixed start transforms and ignores startPos; with
    /// one flag it uses startPos for that kind; with neither it spawns nothing. Each kind always
    /// gets ten items.
    /// </summary>
    private void CoinLerpAnim(Vector3 startPos,bool isCoin,bool isGold)
    {
        // The combined case has fixed start transforms for both kinds; CheckCallBack never sets
        // both flags together.
        if(isCoin && isGold)
        {
            GenerateCollectableCoins.instance.GenerateCoins(10, coinStartPoswithGold.position, coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, goldStartPos.position, goldTargetPos.position);
        }
        else
        {
            // The two checks are independent, though with the combined case excluded at most one
            // of them is true here.
            if(isCoin)
            {
                GenerateCollectableCoins.instance.GenerateCoins(10,startPos, coinTargetPos.position);
            }
            if(isGold)
            {
                GenerateCollectableCoins.instance.GenerateGolds(10, startPos, goldTargetPos.position);
            }
        }
        // Set after spawning and for every call, so a call with both flags false also clears both
        // HUD flags.
        isGoldHUDAnim = isGold;
        isCoinHUDAnim = isCoin;
    }

    /// <summary>
    /// Credits the pack named by requestID: adds its coins and gems to the Global lifetime totals
    /// and to GameManager.TC and GameManager.TG, fills the Global IAP source fields and sends
    /// currency_sourced. Whatever requestID is, it then refreshes the treasury, clears the purchase
    /// state and reports the store IAP process as complete. For coinpack2 holding 1200 coins and 10
    /// gems, the lifetime coin total rises by 1200 and the gem total by 10.
    /// </summary>
    public void UpdateCoinsAndGoldAfterAnim(PackRequested requestID)
    {
        // PackRequested.Default has no case here, so passing it credits nothing but still runs the
        // shared steps after the switch.
        switch(requestID)
        {
            case PackRequested.coinpack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].gems;
                GameManager.TC += purchaseValueForCoinPack[0].coins;
                GameManager.TG += purchaseValueForCoinPack[0].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[0].gems;
                // sourceType and sourceName are both set to "IAP" for every pack, so the analytics
                // event labels all these grants the same way.
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[0].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[0].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[0].gems;
                Global.sourceName = "IAP";
                // These fields are set to the four-letter text "null", not to a C# null reference,
                // so that word is what the analytics fields hold.
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                // Sent at the end of each case, once every Global source field above has been
                // assigned for this pack.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.coinpack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
                GameManager.TC +=purchaseValueForCoinPack[1].coins;
                GameManager.TG +=purchaseValueForCoinPack[1].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[1].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[1].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.coinpack3:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].gems;
                GameManager.TC += purchaseValueForCoinPack[2].coins;
                GameManager.TG += purchaseValueForCoinPack[2].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[2].gems;

                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[2].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.coinpack4:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
                GameManager.TC += purchaseValueForCoinPack[3].coins;
                GameManager.TG += purchaseValueForCoinPack[3].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[3].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[3].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.coinpack5:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
                GameManager.TC += purchaseValueForCoinPack[4].coins;
                GameManager.TG += purchaseValueForCoinPack[4].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[4].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[4].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.coinpack6:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
                GameManager.TC += purchaseValueForCoinPack[5].coins;
                GameManager.TG += purchaseValueForCoinPack[5].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[5].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[5].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
                Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
                Global.monetizedGCCollection += purchaseValueForCoinPack[5].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[5].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            // Gem packs follow the same steps as coin packs, taking both coins and gems from
            // purchaseValueForGemPack at slot k-1.
            case PackRequested.gempack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[0].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[0].gems;
                GameManager.TC += purchaseValueForGemPack[0].coins;
                GameManager.TG += purchaseValueForGemPack[0].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[0].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[0].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[0].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[0].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[0].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.gempack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
                GameManager.TC += purchaseValueForGemPack[1].coins;
                GameManager.TG += purchaseValueForGemPack[1].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[1].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[1].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[1].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[1].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[1].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.gempack3:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
                GameManager.TC += purchaseValueForGemPack[2].coins;
                GameManager.TG += purchaseValueForGemPack[2].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[2].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[2].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[2].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.gempack4:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[3].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[3].gems;
                GameManager.TC += purchaseValueForGemPack[3].coins;
                GameManager.TG += purchaseValueForGemPack[3].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[3].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[3].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[3].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[3].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[3].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.gempack5:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;
                GameManager.TC += purchaseValueForGemPack[4].coins;
                GameManager.TG += purchaseValueForGemPack[4].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[4].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[4].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[4].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[4].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[4].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
            case PackRequested.gempack6:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[5].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[5].gems;
                GameManager.TC += purchaseValueForGemPack[5].coins;
                GameManager.TG += purchaseValueForGemPack[5].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[5].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[5].gems;
                Global.sourceType = "IAP";
                Global.gcSourced = purchaseValueForGemPack[5].coins.ToString();
                Global.pcSourced = purchaseValueForGemPack[5].gems.ToString();
                Global.gcSourcedDouble = purchaseValueForGemPack[5].coins;
                Global.pcSourcedDouble = purchaseValueForGemPack[5].gems;
                Global.monetizedGCCollection += purchaseValueForGemPack[5].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[5].gems;
                Global.sourceName = "IAP";
                Global.offerID = "null";
                Global.pitchResult = "null";
                Global.pitchID = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                break;
        }
        // Runs after every case, and also when requestID matched no case, so the treasury display
        // is refreshed even when nothing was added.
        MainMenuState.instance.UpdateTreasury();
        // Clearing the flags and packRequested ends the pending purchase that CheckCallBack
        // started; calling again with Default afterwards adds no currency but still sends the
        // completion event.
        isInApp = false;
        packRequested = PackRequested.Default;
        isGoldHUDAnim = false;
        isCoinHUDAnim = false;

        // Set before the completion event goes out, so the status already reads success when that
        // event is sent.
        Param2.ReturnStatus = "StoreScreenIAPProcess_Success";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_screen_iap_process_complete);
    }

    /// <summary>
    /// Receives the Facebook payment result and credits currentProductName only when the payment
    /// was not cancelled and its "status" entry reads "completed". A cancelled result skips the
    /// dictionary lookup because &amp;&amp; stops at the first false test; any other status credits
    /// nothing and leaves currentProductName for the next purchase to overwrite.
    /// </summary>
    private void payCallback(IPayResult response)
    {
        if (!response.Cancelled && Convert.ToString(response.ResultDictionary["status"]) == "completed")
        {
            CheckCallBack(currentProductName);
        }
    }

    /// <summary>
    /// Pack waiting to be credited; Default means none. CheckCallBack sets it and
    /// UpdateCoinsAndGoldAfterAnim puts it back to Default.
    /// </summary>
    public PackRequested packRequested;
    #endregion Core Methods

    private static Dictionary<string, int> arn = new Dictionary<string, int>(){
        {"Score", 50},
        {"gold", 10}
    };

    /// <summary>
    /// Debug.isDebugBuild is true in the editor and in development builds, and because &amp;&amp;
    /// stops at the first false test, release builds never draw the button. Unity calls OnGUI on
    /// every GUI event, so the button is redrawn and checked each time.
    /// </summary>
    private void OnGUI()
   {
        if (Debug.isDebugBuild && GUI.Button(new Rect(100, 200, 100, 50), "Send Request"))
        {
            SendRequest();
        }

    }

    /// <summary>
    /// Opens the Facebook request dialog with this message; the six nulls leave recipients,
    /// filters, exclusions, recipient limit, data and title unset, so the player chooses whom to
    /// invite, and appRequestCallback receives the result.
    /// </summary>
    public void SendRequest()
    {
        FB.AppRequest("Come play this great game!", null, null, null, null, null, null, appRequestCallback);
    }


    public void appRequestCallback(IAppRequestResult response)
    {

    }
}
