/*
 * Runs the store screen's coin and gem purchases: Start fills price labels from the localized
 * price table and amount labels from the static purchase tables, and a pack tap is turned into a
 * store product id plus reported coin and gem values, which go to Purchaser.BuyConsumable. The
 * product chosen depends on the payer class from SetTypeOfPayer, on PitchSystem's starter and
 * offer windows, and on the Christmas or Chinese New Year offer day tables, which can swap in a
 * variant SKU with a percentage bonus. Static fields such as productSKU, typeOfPayer and the
 * purchase tables carry state between taps.
 */
using CompleteProject;
using System;
using System.Collections;
using TiltingPoint;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Global;

public partial class InAppPurchaseScript : MonoBehaviour
{
    #region All Variables Declaration

    /// <summary>
    /// Backing field for the instance property; Awake stores the first component that wakes, and
    /// the getter falls back to a scene search while it is still null.
    /// </summary>
    private static InAppPurchaseScript _instance = null;

    //  Product ids
    public const string SKU_coinpack1 = "coin_pack5";
    public const string SKU_coinpack2 = "coin_pack1";
    public const string SKU_coinpack3 = "coin_pack2";
    public const string SKU_coinpack4 = "coin_pack3";
    public const string SKU_coinpack5 = "coin_pack4";
    public const string SKU_coinpack6 = "coin_pack6";
    public const string SKU_gempack1 = "gem_pack1";
    public const string SKU_gempack2 = "gem_pack2";
    public const string SKU_gempack3 = "gem_pack3";
    public const string SKU_gempack4 = "gem_pack5";
    public const string SKU_gempack5 = "gem_pack4";
    public const string SKU_gempack6 = "gem_pack6";
    public const string SKU_combo_pack = "combo_pack";
    public const string SKU_starter_coin_pack = "starter_coin_pack";
    public const string SKU_starter_gem_pack = "starter_gem_pack";
    public const string SKU_starter_coin_pack1 = "starter_coin_pack1";
    public const string SKU_starter_gem_pack1 = "starter_gem_pack1";
    public const string SKU_offer_coin_pack1 = "offer_coin_pack1";
    public const string SKU_offer_coin_pack2 = "offer_coin_pack2";
    public const string SKU_offer_gem_pack1 = "offer_gem_pack1";
    public const string SKU_offer_gem_pack2 = "offer_gem_pack2";

    //  ChristmasOffer Product ids
    public const string ChristmasOffer_SKU_coinpack2 = "coin_pack1_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack3 = "coin_pack2_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack4 = "coin_pack3_christmas_offer";
    public const string ChristmasOffer_SKU_coinpack5 = "coin_pack4_christmas_offer";
    public const string ChristmasOffer_SKU_gempack2 = "gem_pack2_christmas_offer";
    public const string ChristmasOffer_SKU_gempack3 = "gem_pack3_christmas_offer";
    public const string ChristmasOffer_SKU_gempack4 = "gem_pack5_christmas_offer";
    public const string ChristmasOffer_SKU_gempack5 = "gem_pack4_christmas_offer";

    //  ChineseOffer Product ids
    public const string ChineseOffer_SKU_coinpack2 = "coin_pack1_cny_offer";
    public const string ChineseOffer_SKU_coinpack3 = "coin_pack2_easter_offer";
    public const string ChineseOffer_SKU_coinpack4 = "coin_pack3_easter_offer";
    public const string ChineseOffer_SKU_coinpack5 = "coin_pack4_easter_offer";
    public const string ChineseOffer_SKU_coinpack6 = "coin_pack6_easter_offer";
    public const string ChineseOffer_SKU_gempack2 = "gem_pack2_cny_offer";
    public const string ChineseOffer_SKU_gempack3 = "gem_pack3_easter_offer";
    public const string ChineseOffer_SKU_gempack4 = "gem_pack5_easter_offer";
    public const string ChineseOffer_SKU_gempack5 = "gem_pack4_easter_offer";
    public const string ChineseOffer_SKU_gempack6 = "gem_pack6_easter_offer";
    public const string Easter_SKU_combo_pack = "combo_pack_easter_offer";

    //  NPU PU Target Offer Num
    public const string Combo_Pack_NPU_Starter_Offer = "combo_pack_npu_starter_offer";
    public const string Combo_Pack_NPU_FortNightly_Offer = "combo_pack_npu_fortnightly_offer";
    public const string Combo_Pack_NPU_Monthly_Offer = "combo_pack_npu_monthly_offer";


    public const string Combo_Pack_PU_FortNightly_Offer1 = "combo_pack_pu_fortnightly_offer1";
    public const string Combo_Pack_PU_FortNightly_Offer2 = "combo_pack_pu_fortnightly_offer2";
    public const string Combo_Pack_PU_FortNightly_Offer3 = "combo_pack_pu_fortnightly_offer3";
    public const string Combo_Pack_PU_Monthly_Offer1 = "combo_pack_pu_monthly_offer1";
    public const string Combo_Pack_PU_Monthly_Offer2 = "combo_pack_pu_monthly_offer2";
    public const string Combo_Pack_PU_Monthly_Offer3 = "combo_pack_pu_monthly_offer3";

    public IAPMenuUIElements iAPMenuUIElements;

    //  Purchase Value
    public static PurchaseValue[] purchaseValueForCoinPack;
    public static PurchaseValue[] purchaseValueForGemPack;

    //  HUD Animation Target
    public Transform coinTargetPos, goldTargetPos;

    public bool isInApp;
    /// <summary>
    /// Records whether PitchSystem.IsOfferAvailable was true at the moment the last coin purchase
    /// was sent to the store.
    /// </summary>
    private bool iAPClickedWhenOfferAvailable = false;
    private string currencyCode;

    /// <summary>
    /// Payer class read by every purchase branch to pick the payerType row and the offer rules, so
    /// SetTypeOfPayer must run before a purchase is tapped.
    /// </summary>
    public static TypeOfPayer typeOfPayer;

    /// <summary>
    /// SKU of the most recent purchase request. It is static and only a matching switch case
    /// overwrites it, so an unmatched index leaves the previous value in place.
    /// </summary>
    public static string productSKU;

    /// <summary>
    /// Server time captured when a purchase button is pressed; PurchaseCoinItem and PurchaseGemItem
    /// set it together with isOperationTimerStart.
    /// </summary>
    private DateTime operationStartTime;
    private DateTime operationTimer;
    [HideInInspector]
    public bool isOperationTimerStart;

    public ThanksGivingEvent thanksGivingEvent;

    /// <summary>
    /// Process-wide guard for SetLimitOf20DollarPurchase; it is not saved, so the limit is
    /// recomputed once after each app launch.
    /// </summary>
    private static bool IsLimitOf20DollarPurchaseSet = false;

    /// <summary>
    /// Bonus percentage of the last event variant chosen; only the variant branches write it, so
    /// plain-pack branches leave the previous value.
    /// </summary>
    int offerPercent;

    #region Gold and Coin HUD Animation

    /// <summary>
    /// Which pack asked for a HUD animation; Start resets it to Default.
    /// </summary>
    public PackRequested packRequested = PackRequested.Default;

    public bool isGoldHUDAnim = false;

    public bool isCoinHUDAnim = false;

    #endregion Gold and Coin HUD Animation

    #endregion All Variables Declaration

    #region Variables Declaration

    /// <summary>
    /// Singleton accessor. If Awake has not run yet or the stored object was destroyed (Unity
    /// compares destroyed objects equal to null), it searches the loaded scene for an
    /// InAppPurchaseScript and caches it; it returns null when none exists.
    /// </summary>
    public static InAppPurchaseScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InAppPurchaseScript>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Count kept in PlayerPrefs under the key SummerOfferBuyCount, so it survives restarts; reads
    /// return 0 until something is written.
    /// </summary>
    public static int OfferBuyCount
    {
        get
        {
            return PlayerPrefs.GetInt("SummerOfferBuyCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("SummerOfferBuyCount", value);
        }
    }

    public static bool isTransactionPending = false;
    public static string storeName;
    public static string signature;
    public string publicKey = "YOUR_STORE_PUBLIC_KEY";

    private float unscaleTime;
    private int tick;


    #endregion Variables Declaration

    #region IAP Initiliazation

    /// <summary>
    /// Only the first instance claims the singleton; a later one neither replaces it nor destroys
    /// itself, so instance keeps pointing at the first while both run.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    private void OnEnable()
    {
    }


    private void OnDisable()
    {
    }

    private void Start()
    {
        // Resets the request and gold animation state, then fills the labels. LocalizePrices and
        // SetGameCurrencyValues both dereference iAPMenuUIElements and the static tables, so those
        // must be assigned before Start runs.
        isInApp = false;
        packRequested = PackRequested.Default;
        isGoldHUDAnim = false;

        //  Localize the all prices
        LocalizePrices();

        //  Set all purchase values in game currency
        SetGameCurrencyValues();
    }

    #endregion IAP Initiliazation


    /// <summary>
    /// Sets the type of payer.
    /// </summary>
    // Check user is Payer or NonPayer
    //  1. If NoOfPurchasesDone >= 1 then Payer
    //  2. Else NonPayer
    public static void SetTypeOfPayer()
    {
        // An offer-converted payer keeps that class regardless of purchase count; otherwise
        // noOfPurchasesDone decides, e.g. 0 gives NonPayer and 3 gives Payer.
        if (!Global.IsThanksGivingOfferConvertedPayer)
        {
            if (Global.noOfPurchasesDone >= 1)
            {
                typeOfPayer = TypeOfPayer.Payer;
            }
            else
            {
                typeOfPayer = TypeOfPayer.NonPayer;
            }
        }
        else
        {
            typeOfPayer = TypeOfPayer.OfferConvertedPayer;
        }


        // The limit is only computed while the 20 dollar pack has never been bought; after that
        // the current ThanksGivingEvent limit is left untouched.
        if (!Global.Is20DollarIapPurchasedOnce)
        {
            SetLimitOf20DollarPurchase();
        }
    }

    /// <summary>
    /// Flag saved by PlayerPrefsX under its own key; unlike IsLimitOf20DollarPurchaseSet it
    /// survives restarts.
    /// </summary>
    static bool IsLimitOf20DollarPurchaseSetChineseEvent
    {
        get { return PlayerPrefsX.GetBool("IsLimitOf20DollarPurchaseSetChineseEvent", false); }
        set { PlayerPrefsX.SetBool("IsLimitOf20DollarPurchaseSetChineseEvent", value); }
    }

    /// <summary>
    /// Sets ThanksGivingEvent.LimitFor20DollarIAPPurchase once per launch: 5 for a player with at
    /// least one purchase, 4 for one with none, and 4 for an offer-converted payer whatever their
    /// count. Later calls in the same session do nothing, even if the payer class has changed
    /// since.
    /// </summary>
    static void SetLimitOf20DollarPurchase()
    {
        if (!IsLimitOf20DollarPurchaseSet)
        {
            if (!Global.IsThanksGivingOfferConvertedPayer)
            {
                if (Global.noOfPurchasesDone >= 1)
                {
                    ThanksGivingEvent.LimitFor20DollarIAPPurchase = 5;
                }
                else
                {
                    ThanksGivingEvent.LimitFor20DollarIAPPurchase = 4;
                }
            }
            else
            {
                ThanksGivingEvent.LimitFor20DollarIAPPurchase = 4;
            }

            IsLimitOf20DollarPurchaseSet = true;
        }
    }

    /// <summary>
    /// Copies localized store prices onto labels. An entry equal to the string "null" means no
    /// localized price is known, and that label keeps its current text. The table needs at least 20
    /// entries and at least as many as priceLabel, since the loop and the fixed indexes below read
    /// it without bounds checks.
    /// </summary>
    public void LocalizePrices()
    {
        for (int i = 0; i < iAPMenuUIElements.priceLabel.Length; i++)
        {
            // Entry i feeds label i; a missing label slot is skipped instead of throwing.
            if (localizedPriceValue[i] != "null" && iAPMenuUIElements.priceLabel[i] != null)
            {
                iAPMenuUIElements.priceLabel[i].text = localizedPriceValue[i];
            }
        }

        // While an offer is available and the starter timer still runs, entries 14 and 15 replace
        // the prices on labels 2 and 9; label 2 is the button that coin index 2 turns into the
        // starter coin pack. The starter banner text is updated only in the MainMenu scene.
        if (localizedPriceValue[14] != "null" && PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[2].text = localizedPriceValue[14];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.starterPackPrice[0].text = localizedPriceValue[14];
        }

        if (localizedPriceValue[15] != "null" && PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[9].text = localizedPriceValue[15];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.starterPackPrice[1].text = localizedPriceValue[15];
        }

        // After the starter timer ends with an offer available, entries 16–19 overwrite labels 3,
        // 4, 10 and 11 and the four MainMenu offer banners; labels 3 and 4 match coin indexes 3
        // and 4, which then buy the two offer coin packs.
        if (localizedPriceValue[16] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[3].text = localizedPriceValue[16];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.offerPackPrice[0].text = localizedPriceValue[16];
        }

        if (localizedPriceValue[17] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[4].text = localizedPriceValue[17];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.offerPackPrice[1].text = localizedPriceValue[17];
        }

        if (localizedPriceValue[18] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[10].text = localizedPriceValue[18];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.offerPackPrice[2].text = localizedPriceValue[18];
        }

        if (localizedPriceValue[19] != "null" && PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[11].text = localizedPriceValue[19];

            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
                iAPMenuUIElements.offerPackPrice[3].text = localizedPriceValue[19];
        }

        // Entries 1 and 8 feed the coin and gem offer labels; these checks call Equals on the
        // entry itself, so the entry must not be a null reference.
        if (!localizedPriceValue[1].Equals("null"))
        {
            iAPMenuUIElements.coinOfferPrice.text = localizedPriceValue[1];
        }
        if (!localizedPriceValue[8].Equals("null"))
        {
            iAPMenuUIElements.gemsOfferPrice.text = localizedPriceValue[8];
        }
    }

    /// <summary>
    /// Writes pack amounts using the N0 format, which groups digits and drops decimals per the
    /// current culture (12500 shows as 12,500 in English). Coin and gem labels map index for index
    /// onto the tables, so each table must be at least as long as its label array.
    /// </summary>
    void SetGameCurrencyValues()
    {
        for (int i = 0; i < iAPMenuUIElements.coinValueText.Length; i++)
        {
            if (iAPMenuUIElements.coinValueText[i] != null)
                iAPMenuUIElements.coinValueText[i].text = purchaseValueForCoinPack[i].coins.ToString("N0");
        }
        for (int i = 0; i < iAPMenuUIElements.gemValueText.Length; i++)
        {
            if (iAPMenuUIElements.gemValueText[i] != null)
                iAPMenuUIElements.gemValueText[i].text = purchaseValueForGemPack[i].gems.ToString("N0");
        }

        #region Combo Pack Text

        // Every combo label shows slot 5 of both tables. The gem label array is indexed by the
        // coin array's count and neither is null-checked, so comboGemValueText needs at least as
        // many non-null entries as comboCoinValueText.
        for (int i = 0; i < iAPMenuUIElements.comboCoinValueText.Length; i++)
        {
            iAPMenuUIElements.comboCoinValueText[i].text = purchaseValueForCoinPack[5].coins.ToString("N0");
            iAPMenuUIElements.comboGemValueText[i].text = purchaseValueForGemPack[5].gems.ToString("N0");
        }

        #endregion Combo Pack Text

        #region Starter Pack Text

        // Starter labels show coin slot 1 and gem slot 2; the same pairing and non-null rule as
        // the combo labels applies.
        for (int i = 0; i < iAPMenuUIElements.starterCoinValueText.Length; i++)
        {
            iAPMenuUIElements.starterCoinValueText[i].text = purchaseValueForCoinPack[1].coins.ToString("N0");
            iAPMenuUIElements.starterGemValueText[i].text = purchaseValueForGemPack[2].gems.ToString("N0");
        }

        #endregion Starter Pack Text
    }

    /// <summary>
    /// On the click of coinPack buy button index is returned and according to that respective item is purchased
    /// </summary>
    /// <param name="itemIndex"></param>
    public void PurchaseCoinItem(int itemIndex)
    {
        // Setup runs on the tap itself: the sound starts, the PlayerPrefsX flag Added is reset to
        // false, the operation timer starts from server time and the loading screen shows, all
        // before the coroutine picks the product.
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        PlayerPrefsX.SetBool("Added", false);
        isOperationTimerStart = true;
        operationStartTime = SessionHandler.instance.currentTimeFromServer;
        thanksGivingEvent.loadingScreen.SetActive(true);
        StartCoroutine(CoinItemPurchaseEventTriggered(itemIndex));
    }

    /// <summary>
    /// A service function to invoke respective function from google
    /// </summary>
    /// <param name="index"></param>
    private IEnumerator CoinItemPurchaseEventTriggered(int index)
    {
        // If the TiltingPoint SDK is not yet initialized, Initialize is called; the coroutine does
        // not wait for it to finish.
        if (!isTPInitialized)
        {
            TiltingPointSDK.Instance.Initialize();
        }

        // Waits until the tap sound stops, so product selection and the store request happen only
        // after the button sound has ended.
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);

        // Any exception in this block, from the event tables or from BuyConsumable, ends the
        // attempt and is recorded below.
        try
        {
            // Row index into each offer day's payerType array: 1 for NonPayer, 0 for Payer and
            // OfferConvertedPayer alike.
            int isNonPayerActive = 0;

            if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                isNonPayerActive = 1;
            }

            // Both event days use -1 for no active day; any other value is used directly as an
            // index into the day tables.
            int todaysChristmasEventDate = ChristmasOffer.instance.GetOfferDay();
            int todaysChineseEventDate = -1;

            // Each case sets productSKU and the reward strings sent with the transaction,
            // sKUGCValue for coins and sKUPCValue for gems. Plain packs report coins and "0" gems;
            // variants add offerPercent of both base amounts. An index outside 0–6 matches no
            // case, and the previous productSKU is passed to BuyConsumable again.
            switch (index)
            {
                //  CoinPack1
                case 0:
                    // Index 0 always buys the base pack with table slot 0; no event or offer
                    // applies.
                    productSKU = SKU_coinpack1;
                    Param3.sKUGCValue = purchaseValueForCoinPack[0].coins.ToString();
                    Param3.sKUPCValue = "0";
                    break;

                //  CoinPack2
                case 1:
                    // The Christmas variant is offered only to non-payers from day 10, and only
                    // when store-only slot 0 of that day names the Christmas coin pack 2; any
                    // other case buys the base pack.
                    if (todaysChristmasEventDate >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.christmasOffer_coinpack2.Equals(
                            ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[0]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[0];
                            // Bonus is a truncated integer percentage, multiplied before dividing:
                            // 1000 coins at 15 percent gives 15000 / 100 = 150, reported as 1150;
                            // zero base gems give 0 bonus. Each product must fit in an int.
                            int coins = (purchaseValueForCoinPack[1].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[1].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_coinpack2;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[1].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[1].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack2;
                            Param3.sKUGCValue = purchaseValueForCoinPack[1].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else if (todaysChineseEventDate >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_coinPack2.Equals(
                            ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[0]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[0];
                            int coins = (purchaseValueForCoinPack[1].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[1].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_coinpack2;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[1].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[1].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack2;
                            Param3.sKUGCValue = purchaseValueForCoinPack[1].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        productSKU = SKU_coinpack2;
                        Param3.sKUGCValue = purchaseValueForCoinPack[1].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;

                //  CoinPack3
                case 2:
                    // The starter pack outranks every event: while an offer is available and the
                    // starter timer runs, index 2 buys the starter coin pack with table slot 7.
                    if (PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_starter_coin_pack1;
                        Param3.sKUGCValue = purchaseValueForCoinPack[7].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChristmasEventDate == -1 && todaysChineseEventDate == -1)
                    {
                        // With neither event day active the base pack is bought.
                        productSKU = SKU_coinpack3;
                        Param3.sKUGCValue = purchaseValueForCoinPack[2].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (!typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // Payers, including offer-converted ones on row 0, get the Christmas
                        // variant only from day 17 and only through store-only slot 2; on earlier
                        // days they get the base pack.
                        if (todaysChristmasEventDate >= 17)
                        {
                            if (PackRequested.christmasOffer_coinpack3.Equals(
                                ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[2]))
                            {
                                offerPercent = ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[2];
                                int coins = (purchaseValueForCoinPack[2].coins * offerPercent) / 100;
                                int gems = (purchaseValueForCoinPack[2].gems * offerPercent) / 100;

                                productSKU = ChristmasOffer_SKU_coinpack3;
                                Param3.sKUGCValue = (purchaseValueForCoinPack[2].coins + coins).ToString();
                                Param3.sKUPCValue = (purchaseValueForCoinPack[2].gems + gems).ToString();
                            }
                            else
                            {
                                productSKU = SKU_coinpack3;
                                Param3.sKUGCValue = purchaseValueForCoinPack[2].coins.ToString();
                                Param3.sKUPCValue = "0";
                            }
                        }
                        else
                        {
                            productSKU = SKU_coinpack3;
                            Param3.sKUGCValue = purchaseValueForCoinPack[2].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        // Non-payers use the day's main offer list (offerPack and offerPercent
                        // slot 0) instead of the store-only list, and Christmas is checked before
                        // the Chinese event.
                        if (todaysChristmasEventDate != -1 && PackRequested.christmasOffer_coinpack3.Equals(
                                ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPack[0]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPercent[0];
                            int coins = (purchaseValueForCoinPack[2].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[2].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_coinpack3;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[2].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[2].gems + gems).ToString();
                        }
                        else if (todaysChineseEventDate != -1 && PackRequested.chineseOffer_coinPack3.Equals(
                                ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[0]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPercent[0];
                            int coins = (purchaseValueForCoinPack[2].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[2].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_coinpack3;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[2].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[2].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack3;
                            Param3.sKUGCValue = purchaseValueForCoinPack[2].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    break;

                //  CoinPack4
                case 3:
                    // Once the starter timer has ended and an offer is available, index 3 buys the
                    // first offer coin pack with table slot 8.
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_coin_pack1;
                        Param3.sKUGCValue = purchaseValueForCoinPack[8].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChristmasEventDate == -1 && todaysChineseEventDate == -1)
                    {
                        productSKU = SKU_coinpack4;
                        Param3.sKUGCValue = purchaseValueForCoinPack[3].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChristmasEventDate >= 10 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // Payers from Christmas day 10 get the variant through store-only slot 0;
                        // non-payers fall through to the base pack.
                        if (PackRequested.christmasOffer_coinpack4.Equals(
                            ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[0]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[0];
                            int coins = (purchaseValueForCoinPack[3].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[3].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_coinpack4;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[3].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[3].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack4;
                            Param3.sKUGCValue = purchaseValueForCoinPack[3].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else if (todaysChineseEventDate >= 3 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_coinPack4.Equals(
                            ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[2]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[2];
                            int coins = (purchaseValueForCoinPack[3].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[3].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_coinpack4;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[3].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[3].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack4;
                            Param3.sKUGCValue = purchaseValueForCoinPack[3].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        productSKU = SKU_coinpack4;
                        Param3.sKUGCValue = purchaseValueForCoinPack[3].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;

                //  CoinPack5
                case 4:
                    // In the same offer window index 4 buys the second offer coin pack with slot
                    // 9; otherwise payers on any Christmas day check offerPack slot 0.
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_coin_pack2;
                        Param3.sKUGCValue = purchaseValueForCoinPack[9].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChristmasEventDate != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.christmasOffer_coinpack5.Equals(
                            ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPack[0]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[todaysChristmasEventDate].payerType[isNonPayerActive].offerPercent[0];
                            int coins = (purchaseValueForCoinPack[4].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[4].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_coinpack5;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[4].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[4].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack5;
                            Param3.sKUGCValue = purchaseValueForCoinPack[4].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else if (todaysChineseEventDate != -1)
                    {
                        // This Chinese check has no payer condition, so non-payers reach it too
                        // and read row 1.
                        if (PackRequested.chineseOffer_coinPack5.Equals(
                            ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPack[0]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPercent[0];
                            int coins = (purchaseValueForCoinPack[4].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[4].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_coinpack5;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[4].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[4].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack5;
                            Param3.sKUGCValue = purchaseValueForCoinPack[4].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        productSKU = SKU_coinpack5;
                        Param3.sKUGCValue = purchaseValueForCoinPack[4].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;

                //  Combo Pack
                case 5:
                    // Combo pack reports slot 5 coins and "0" gems; its event variant needs a
                    // payer, a Chinese day of 7 or later, and a match in store-only slot 3.
                    if (todaysChineseEventDate == -1)
                    {
                        productSKU = SKU_combo_pack;
                        Param3.sKUGCValue = purchaseValueForCoinPack[5].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChineseEventDate != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer) && todaysChineseEventDate >= 7)
                    {
                        if (PackRequested.easterOffer_comboPack.Equals(
                            ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[3]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[3];
                            int coins = (purchaseValueForCoinPack[5].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[5].gems * offerPercent) / 100;

                            productSKU = Easter_SKU_combo_pack;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[5].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[5].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_combo_pack;
                            Param3.sKUGCValue = purchaseValueForCoinPack[5].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        productSKU = SKU_combo_pack;
                        Param3.sKUGCValue = purchaseValueForCoinPack[5].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;

                //  CoinPack6
                case 6:
                    // Coin pack 6 uses slot 6; its event variant is open to payers on any Chinese
                    // day through store-only slot 0.
                    if (todaysChineseEventDate == -1)
                    {
                        productSKU = SKU_coinpack6;
                        Param3.sKUGCValue = purchaseValueForCoinPack[6].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (todaysChineseEventDate != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_coinPack6.Equals(
                            ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].offerPackInStoreOnly[0]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[todaysChineseEventDate].payerType[isNonPayerActive].storeOnlyOfferPercent[0];
                            int coins = (purchaseValueForCoinPack[6].coins * offerPercent) / 100;
                            int gems = (purchaseValueForCoinPack[6].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_coinpack6;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[6].coins + coins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[6].gems + gems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_coinpack6;
                            Param3.sKUGCValue = purchaseValueForCoinPack[6].coins.ToString();
                            Param3.sKUPCValue = "0";
                        }
                    }
                    else
                    {
                        productSKU = SKU_coinpack6;
                        Param3.sKUGCValue = purchaseValueForCoinPack[6].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;
            }

            // The chosen SKU is copied to tapItemSKU before the two analytics events are sent.
            tapItemSKU = productSKU;

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);


            // Set on every tap, so a true from an earlier offer window never carries over.
            if (PitchSystem.IsOfferAvailable)
            {
                iAPClickedWhenOfferAvailable = true;
            }
            else
            {
                iAPClickedWhenOfferAvailable = false;
            }
            // Requests the store purchase for the chosen SKU; it is the last step, so an exception
            // earlier in the block means nothing is bought.
            Purchaser.instance.BuyConsumable(productSKU);

        }
        catch (Exception e)
        {
            // Status becomes StoreScreenIAPProcess_Failed_ followed by the exception message.
            Param2.ReturnStatus = string.Concat("StoreScreenIAPProcess_Failed_" + e.Message);
        }
    }
    /// <summary>
    /// On the click of gemPack buy button index is returned and according to that respective item is purchased
    /// </summary>
    /// <param name="itemIndex"></param>
    public void PurchaseGemItem(int itemIndex)
    {
        // Same setup as PurchaseCoinItem; only the coroutine differs, running
        // GemItemPurchaseEventTriggered with the tapped index.
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        PlayerPrefsX.SetBool("Added", false);
        isOperationTimerStart = true;
        operationStartTime = SessionHandler.instance.currentTimeFromServer;
        thanksGivingEvent.loadingScreen.SetActive(true);
        StartCoroutine(GemItemPurchaseEventTriggered(itemIndex));
    }
}
