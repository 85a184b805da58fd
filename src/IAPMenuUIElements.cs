/*
 * Builds and prices the special-offer packs in the in-app purchase menu and carries a purchase
 * from the tap to the reward. Start hides the extra grid slots, then fills them from the event's
 * per-day data (SetEventUI with SetEventStackValues) or from the server offer data (SetOfferUI
 * with SetOfferStackValues), and SetGrid resizes the grid to the slots left active. The spawned
 * stacks are kept in offerStackList, and their multiplier objects and amount texts are later read
 * back by PurchaseSuccess to work out the coins and gems granted. PurchaseOffer shows a loading
 * screen, arms a timeout that Update counts in unscaled seconds, and starts a coroutine that fills
 * analytics values and asks the purchaser to buy. PurchaseSuccess grants the rewards, sends
 * analytics and segmentation events, and hides the loading screen and stops the timeout again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CompleteProject;
using com.adjust.sdk.purchase;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TiltingPoint;

/// <summary>
/// Needs its inspector references set, above all gridSpecialOfferPack, specialOfferScrollRect and
/// priceLabel, because Awake, Start and SetGrid dereference them without null checks.
/// </summary>
public class IAPMenuUIElements : MonoBehaviour {

	/// <summary>
	/// Timeout in seconds for a pending purchase. Update compares the counted seconds against it,
	/// so with 60 the loading screen is dropped after about sixty unscaled seconds of focused play.
	/// Being static, a change applies to every instance of this component.
	/// </summary>
	public static int operationTimeOutValue = 60;
    /// <summary>
    /// Localized prices for the non-payer offer. The literal string "null" in slot 0 means no store
    /// price is known, and SetOfferStackValues then shows the server default price. Otherwise the
    /// slot is picked by offer period: 2 for Monthly, 1 for Fortnightly, 0 for anything else.
    /// </summary>
    public static string[] nonPayerOfferLocalizedPrices = new string[] { "null", "null", "null" };
    /// <summary>
    /// Payer prices indexed by the pack's position in payerData, so only the first three payer
    /// packs can show a localized price. Slot 0 holding "null" makes every payer pack use its
    /// server default price instead.
    /// </summary>
    public static string[] payerMonthlyOfferLocalizedPrices = new string[] { "null", "null", "null" };
    /// <summary>
    /// Fortnightly counterpart of the monthly payer prices, read when Global.currentOfferType is
    /// "Fortnightly"; it has the same three-slot layout and the same pack indexing.
    /// </summary>
    public static string[] payerFortnightlyOfferLocalizedPrices = new string[] { "null", "null", "null" };
    /// <summary>
    /// Used here only as a flag: when it holds anything other than "null", event and combo prices
    /// come from the store controller; otherwise hard-coded dollar strings are shown.
    /// </summary>
    public static string defaultSummerOfferLocalizedPrice = "null";
    /// <summary>
    /// Index 5 receives the price of the combo pack in grid slot 0 in SetEventUI, so the array
    /// needs at least six entries.
    /// </summary>
    public Text[] priceLabel;/* List of all the price label in the IAP UI */
    public Text[] coinValueText;/* List of all the coin value in the coin tab */
    public Text[] gemValueText;/* List of all the gem value in the coin tap */
    public Text[] starterCoinValueText;/* Starter pack coin value text */
    public Text[] starterGemValueText;/* Starter pack gem value text */
    public Text[] comboCoinValueText;/* Combo pack coin value text */
    public Text[] comboGemValueText;/* Combo pack gem value text*/
    public Text coinOfferPrice;
    public Text gemsOfferPrice;
    public Transform[] coinStartPos; // position of all the partciles in the coin tab
    public Transform coinStartPoswithGold; // Stars comming out of any button
    public Transform goldStartPos; // position of golds comming out of any buys button
    public GameObject starterPackExtraCoinLabel;/* Reference of starter packa extra coin label */
    public GameObject starterPackExtraGemLabel;/* Reference of starter packa extra gem label */ 
    public GameObject[] offerPackExtraCoinLabel;/*Reference of offer pack extra coin label */
    public GameObject[] offerPackExtraGemLabel; /*Reference of offer pack extra gem label */
    public GameObject coinTabOfferEnds; // Reference of coin tab offer
    public GameObject gemTabOfferEnds; // Reference of gem tab offer
    public Text iapCoinTabTimerText;/* Reference of iapCoinTabTimerText */
    public Text iapGemTabTimerText; /* Reference of iapGemTabTimerText*/
    public Text[] starterPackPrice; // Reference of starter pack price 
    public Text[] offerPackPrice; // Reference of offer pack price
    public GameObject[] coinPackExtraLabel; // Reference of extra label in coin tab
    public GameObject[] gemPackExtraLabel; // Reference of extra label in gem tab
    public GameObject thanksGivingDecoration;   // Decoration for ThanksGiving event.
    public GameObject chineseEventDecoration;   // Decoration for Chinese event.
    public Text likeDisabledText; // Button text of reward for like
    public Text inviteDisabledText; // Button text for reward for invite
    public Text freeCoinRewardText; // Reference of free coin reward
    public Text freeCoinRewardDisabledText; // Reference of free coin reward disabled text
    /// <summary>
    /// Each child of this grid is a slot: child 0 holds the fixed combo pack and children 1 and up
    /// receive spawned offer packs, so offer i goes into child i + 1.
    /// </summary>
    public RectTransform gridSpecialOfferPack; // Reference of grid offer pack
    /// <summary>
    /// SetGrid turns it on only when four or more slots are active, and off otherwise.
    /// </summary>
    public ScrollRect specialOfferScrollRect; // Reference of scroll when there are 4 or more IAP offer packs
    /// <summary>
    /// Server time captured by PurchaseOffer; Update adds counted seconds to it to measure how long
    /// the purchase has been pending.
    /// </summary>
    private DateTime operationStartTime;//holds starttime for purchase
    /// <summary>
    /// Start time plus the seconds counted so far; Update compares it with the start time to decide
    /// on a timeout.
    /// </summary>
    private DateTime operationTimer;//holds starttime for purchase
    [HideInInspector]
    public bool isOperationTimerStart;//check if timer started
    /// <summary>
    /// OfferStack of each spawned pack in spawn order, plus slot 0 first for payers after event day
    /// 4. PurchaseSuccess plays the server combo animations from indices 0 to 2, so that order must
    /// match payerData and nonPayerData, and it finds every other pack by SKU.
    /// </summary>
    public List<OfferStack> offerStackList;/* Reference for offer stack*/

    /// <summary>
    /// Payer type recorded by PurchaseOffer before the purchase starts, so it keeps the value from
    /// before any change the purchase brings.
    /// </summary>
    public TypeOfPayer previousTypeOfPayer;
    /// <summary>
    /// Grid position cached in Awake before anything moves the grid; SetGrid offsets from it, so
    /// repeated calls do not pile up shifts.
    /// </summary>
    Vector3 gridPos; // position of grid
    /// <summary>
    /// Coin bonus percent last written by the purchase code; ItemPurchaseEventTriggered and
    /// PurchaseSuccess both overwrite it.
    /// </summary>
    int offerPercent; /* Value of percent for which the offer has to be multiplied */
    /// <summary>
    /// Time.unscaledTime at the last counted second; it starts at 0, so the first check in Update
    /// passes as soon as unscaled time reaches one second.
    /// </summary>
    float unscaleTime; // Timer.
    /// <summary>
    /// Whole seconds counted since the purchase began; only the timeout branch in Update resets it
    /// to 0.
    /// </summary>
    int tick; // n seconds counter
    /// <summary>
    /// Awake runs before Start, so the cached position is the one laid out in the scene, before
    /// Start or SetGrid move it.
    /// </summary>
    void Awake () {
        gridPos = gridSpecialOfferPack.localPosition;  
    }
	/// <summary>
	/// Chooses the event layout or the server offer layout once, then sizes the grid to the slots
	/// that end up active.
	/// </summary>
	void Start () {
        // Disabling all the offer packs in the special offer grid.
        for (int i = 1; i < gridSpecialOfferPack.childCount; i++)
        {
            // Starting at 1 leaves child 0, the combo slot, visible; the other slots become
            // visible again only when a pack is spawned into them.
            gridSpecialOfferPack.GetChild(i).gameObject.SetActive(false);
        }
        // Spawning and setting values in the special offer packs.
        if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
        {
            // GetOfferDay returns -1 outside the event, so any other day takes the event layout in
            // place of the server offers.
            offerStackList.Clear();
            SetEventUI();
        }
        else
        {
            // Server offers are shown only when no event day is running and the session reports an
            // offer; with neither, the grid keeps only slot 0.
            if (SessionHandler.instance.IsOfferAvailable())
            {
                offerStackList.Clear();
                SetOfferUI();
            }
        }
        // Setting the grid position and the width based on the number of special offer packs 
        SetGrid();
    }

    /// <summary>
    /// Rebuilds the event packs for the current event day and can be called again to refresh them,
    /// since it first removes the packs it spawned before.
    /// </summary>
    public void SetEventUI()
    {
        // Days above 11 return at once and leave the grid and offerStackList exactly as they were.
        if (ChineseNewYearEvent.instance.GetOfferDay() > 11) return;
        // Destroying the rest of the special offer packs
        for (int j = 0; j < offerStackList.Count; j++)
        {
            // The Unity null test skips stacks that are already destroyed. Stacks whose SKU
            // contains "combo", slot 0 among them, are kept; others are destroyed and their slot
            // hidden so SetGrid no longer counts it.
            if (offerStackList[j] && !offerStackList[j].sku.Contains("combo"))
            {
                offerStackList[j].transform.parent.gameObject.SetActive(false);
                Destroy(offerStackList[j].gameObject);
            }
        }
        // The list is emptied, combo entries included; the payer branch below adds slot 0 back
        // when the day is past 4.
        offerStackList.Clear();

        // A day of -1 restores slot 0 to the plain combo pack with its timer and buy limit hidden,
        // and spawns no extra packs.
        if (ChineseNewYearEvent.instance.GetOfferDay() == -1)
        {
            // SKU Update
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().sku = "combo";
            // Multiplier
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[1].SetActive(false);
            // Multiplier objects come as a pair: [0] alone shown marks a 200 percent bonus and [1]
            // alone 300 percent, the same mapping SetOfferStackValues writes and PurchaseSuccess
            // reads back.
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[0].SetActive(true);
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[1].SetActive(false);
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[0].SetActive(true);
            // Coin & Gem Values
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinBonusAmountText.text = 200000.ToString("N0");
            // "N0" formats with group separators and no decimals, so 1500 shows as "1,500" in an
            // English culture; PurchaseSuccess strips commas before parsing such texts.
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemBonusAmountText.text = 1500.ToString("N0");
            // Timer
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().transform.Find("Timer").gameObject.SetActive(false);
            // The plain combo has no countdown and no buy limit, so both the Timer child and the
            // limit object are hidden.
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().limit.gameObject.SetActive(false);
            // Set price
            if (defaultSummerOfferLocalizedPrice != "null")
            {
                // Localized price string of the store product with that store-specific ID, read
                // only once store prices are known.
                priceLabel[5].text = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID("combo_pack").metadata.localizedPriceString;
            }
            else
            {
                // Fallback price shown while no store prices are known.
                priceLabel[5].text = "$49.99";
            }
        }
        else
        {
            // Event packs are spawned only with an internet connection; offline, only slot 0 stays
            // in the grid.
            if (MenuSystem.CheckInternetConnection())
            {
                // Non-payers get packs from payerType[1] of the current day's entry; payers and
                // offer-converted payers get them from payerType[0].
                if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.NonPayer)
                {
                    // Enabling and setting values in the offer packs(based on the number of offer packs).
                    int offerPackCount = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[1].storeOnlyOfferValue.Length;
                    // Capped at 4 because the switch below has a prefab only for indices 0 to 3,
                    // and slots 1 to 4 must exist in the grid.
                    offerPackCount = Mathf.Clamp(offerPackCount, 0, 4);
                    for (int i = 0; i < offerPackCount; i++)
                    {
                        GameObject offerObj = null;
                        // Even indices spawn the coin prefab and odd ones the gem prefab, so packs
                        // alternate coin, gem, coin, gem; SetEventStackValues tells them apart by
                        // whether the coin multiplier array is empty.
                        switch (i)
                        {
                            case 0:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 1:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 2:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 3:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                                break;
                        }
                        // Slot i + 1 because slot 0 holds the combo; the slot's own Image, when it
                        // has one, is hidden so only the spawned pack shows.
                        gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                        if (gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>())
                        {
                            gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                        }
                        // SetParent keeps the world position by default, so the anchored position
                        // and the scale are set after parenting to fit the pack into its slot.
                        offerObj.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));
                        offerObj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1);
                        offerObj.transform.localScale = Vector3.one;
                        // Added before its values are filled, so list order follows slot order.
                        offerStackList.Add(offerObj.GetComponent<OfferStack>());
                        SetEventStackValues(offerObj.GetComponent<OfferStack>(), i, TypeOfPayer.NonPayer);
                    }
                }
                else if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.Payer || InAppPurchaseScript.typeOfPayer == TypeOfPayer.OfferConvertedPayer)
                {
                    // Payers size the loop by offerPackInStoreOnly, while SetEventStackValues
                    // reads sku_offer, storeOnlyOfferValue and storeOnlyOfferPercent with the same
                    // index, so those arrays need at least this many entries.
                    int offerPackCount = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[0].offerPackInStoreOnly.Length;
                    // Chek if offer is above day 4 - if it is then take from day 5 combo payer
                    if (ChineseNewYearEvent.instance.GetOfferDay() > 4)
                    {
                        // SKU
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().sku = "combo_pack_pu_picnic_offer";
                        // Multiplier
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[1].SetActive(true);
                        // After day 4, slot 0 becomes the event combo: [1] shown alone marks 300
                        // percent, the bonus texts read 300,000 coins and 2,250 gems, and the
                        // timer and buy limit are shown.
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[0].SetActive(false);
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[1].SetActive(true);
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[0].SetActive(false);
                        // Coin & Gem Values
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinBonusAmountText.text = 300000.ToString("N0");
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemBonusAmountText.text = 2250.ToString("N0");
                        // Timer
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().transform.Find("Timer").gameObject.SetActive(true);
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().limit.gameObject.SetActive(true);
                        // Remaining buys out of 10; for example, OfferBuyCount 3 shows "7".
                        gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().offerLimit.text = (10 - InAppPurchaseScript.OfferBuyCount).ToString();
                        // Added first, so on these days the spawned packs sit at list index i + 1
                        // while filling slot i + 1; PurchaseSuccess finds event packs by SKU, so
                        // this shift does not change which pack is rewarded.
                        offerStackList.Add(gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>());
                        // Set price
                        if (defaultSummerOfferLocalizedPrice != "null")
                        {
                            // Localized price of the event combo, read only once store prices are
                            // known.
                            priceLabel[5].text = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID("combo_pack_pu_picnic_offer").metadata.localizedPriceString;
                        }
                        else
                        {
                            // Fallback price shown while no store prices are known.
                            priceLabel[5].text = "$49.99";
                        }
                    }
                    // Enabling and setting values in the offer packs(based on the number of offer packs).
                    offerPackCount = Mathf.Clamp(offerPackCount, 0, 4);
                    for (int i = 0; i < offerPackCount; i++)
                    {
                        GameObject offerObj = null;
                        switch (i)
                        {
                            case 0:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 1:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 2:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                                break;
                            case 3:
                                offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                                break;
                        }
                        // Slot i + 1 because slot 0 holds the combo; its Image, when present, is
                        // hidden so only the spawned pack shows.
                        gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                        if (gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>())
                        {
                            gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                        }
                        offerObj.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));
                        // Same fixed anchored position and unit scale as the non-payer branch,
                        // applied after parenting.
                        offerObj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1);
                        offerObj.transform.localScale = Vector3.one;
                        offerStackList.Add(offerObj.GetComponent<OfferStack>());
                        // Payer is passed for offer-converted payers too, because
                        // SetEventStackValues only separates NonPayer from every other type.
                        SetEventStackValues(offerObj.GetComponent<OfferStack>(), i, TypeOfPayer.Payer);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills one spawned event pack for the current day: buy limit, SKU, price, amount and bonus
    /// texts, and the multiplier badge. Index is the pack's position in the day's arrays.
    /// </summary>
    void SetEventStackValues(OfferStack stack, int index, TypeOfPayer payerType)
    {
        // Placeholder only; both branches below replace it with the day's entry for the payer
        // type.
        PayerType payer = new PayerType();

        // The count is shown only while it is at most 10, so it never drops below zero; at exactly
        // 10 the text reads "0".
        if (InAppPurchaseScript.OfferBuyCount <= 10)
        {
            stack.offerLimit.text = (10 - InAppPurchaseScript.OfferBuyCount).ToString();
        }

        if (payerType == TypeOfPayer.NonPayer)
        {
            // Non-payers read payerType[1] and never see a buy limit.
            payer = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[1];
            // Offer Limit
            stack.limit.SetActive(false);
        }
        else
        {
            // Every type other than NonPayer reads payerType[0], and the limit is shown only while
            // OfferBuyCount is at most 10; above that it keeps the state the prefab gave it.
            payer = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[0];
            if (InAppPurchaseScript.OfferBuyCount <= 10)
            {
                stack.offerLimit.text = (10 - InAppPurchaseScript.OfferBuyCount).ToString();
                // Offer Limit
                stack.limit.SetActive(true);
            }
        }
        // Set SKU
        stack.sku = payer.sku_offer[index];
        // Set pricing
        if (defaultSummerOfferLocalizedPrice != "null")
        {
            // Price comes from the store product matching the pack's SKU once store prices are
            // known.
            stack.buyPrice.text = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID(payer.sku_offer[index]).metadata.localizedPriceString;
        }
        else
        {
            // Fallback prices keyed by SKU; a SKU missing from this table leaves the price text as
            // the prefab had it.
            if (payer.sku_offer[index] == "coin_pack2_npu_picnic_offer") stack.buyPrice.text = "$4.99";
            else if (payer.sku_offer[index] == "coin_pack3_npu_picnic_offer") stack.buyPrice.text = "$9.99";
            else if (payer.sku_offer[index] == "coin_pack4_pu_picnic_offer") stack.buyPrice.text = "$19.99";
            else if (payer.sku_offer[index] == "coin_pack6_pu_picnic_offer") stack.buyPrice.text = "$99.99";
            else if (payer.sku_offer[index] == "gem_pack3_npu_picnic_offer") stack.buyPrice.text = "$4.99";
            else if (payer.sku_offer[index] == "gem_pack5_npu_picnic_offer") stack.buyPrice.text = "$9.99";
            else if (payer.sku_offer[index] == "gem_pack4_pu_picnic_offer") stack.buyPrice.text = "$19.99";
            else if (payer.sku_offer[index] == "gem_pack6_pu_picnic_offer") stack.buyPrice.text = "$99.99";
        }
        // Coin
        if (stack.coinMultiplierObjects.Length > 0)
        {
            // Coin Value
            stack.coinAmountText.text = payer.storeOnlyOfferValue[index].ToString("N0");
            // Bonus is the value times percent over 100: with a value of 15000 and a percent of
            // 200 the factor is 2, giving "30,000", the same figure ItemPurchaseEventTriggered
            // uses for coin_pack2_npu_picnic_offer.
            stack.coinBonusAmountText.text = (payer.storeOnlyOfferValue[index] * (payer.storeOnlyOfferPercent[index] / 100)).ToString("N0");
            // Multiplier 
            if (payer.storeOnlyOfferPercent[index] == 100)
            {
                // A percent of 100 shows no badge, 200 shows [0], and any other percent shows [1],
                // which PurchaseSuccess later reads as 300 percent.
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else if (payer.storeOnlyOfferPercent[index] == 200)
            {
                stack.coinMultiplierObjects[0].SetActive(true);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(true);
            }
        }
        else
        {
            // Gem Value
            stack.gemAmountText.text = payer.storeOnlyOfferValue[index].ToString("N0");
            // A stack with an empty coin multiplier array is treated as a gem pack, and its gem
            // texts get the same value-times-percent calculation.
            stack.gemBonusAmountText.text = (payer.storeOnlyOfferValue[index] * (payer.storeOnlyOfferPercent[index] / 100)).ToString("N0");

            // Multiplier
            if (payer.storeOnlyOfferPercent[index] == 100)
            {
                // Same badge mapping as for coins: 100 shows none, 200 shows [0], and any other
                // percent shows [1].
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else if (payer.storeOnlyOfferPercent[index] == 200)
            {
                stack.gemMultiplierObjects[0].SetActive(true);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(true);
            }
        }
    }
    // Method to set up the special offer pack uis in the menu
    public void SetOfferUI()
    {
        // Earlier packs are destroyed but their entries stay in the list; Start clears the list
        // before calling this method.
        for (int i = 0; i < offerStackList.Count; i++)
        {
            Destroy(offerStackList[i].gameObject);
        }
        // Check if offer available and internet is available - offers only work with an internet connection.
        if (SessionHandler.instance.IsOfferAvailable() && MenuSystem.CheckInternetConnection())
        {
            // Check the type of payer.
            if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.NonPayer)
            {
                // One pack per non-payer data entry, so the grid needs at least that many children
                // plus slot 0, and each slot used must carry an Image, since it is disabled here
                // without a check.
                for (int i = 0; i < SessionHandler.instance.serverDataConfigHandler.nonPayerData.Length; i++)
                {
                    GameObject offerObj = null;
                    // offerType picks the prefab: 0 coin, 1 gem, 2 combo, 3 bonus. Values outside
                    // 0 to 3 leave offerObj null, so the data must keep to that range.
                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[i].offerType)
                    {
                        case 2:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferComboObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 0:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 1:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 3:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferBonusObject, Vector3.zero, Quaternion.identity);
                            break;
                    }
                    gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                    // Hides the slot's own Image so only the spawned pack is visible.
                    gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                    offerObj.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));
                    // Anchored position and unit scale are set after SetParent, which keeps the
                    // world position by default.
                    offerObj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1);
                    offerObj.transform.localScale = Vector3.one;
                    offerStackList.Add(offerObj.GetComponent<OfferStack>());
                    // offerDataIndex i matches the list index, which PurchaseSuccess relies on
                    // when it animates from offerStackList[0] to [2].
                    SetOfferStackValues(offerObj.GetComponent<OfferStack>(), i, TypeOfPayer.NonPayer);
                }
            }
            else if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.Payer || InAppPurchaseScript.typeOfPayer == TypeOfPayer.OfferConvertedPayer)
            {
                // Same construction as the non-payer branch, but over payerData; the grid needs
                // payerData.Length + 1 children.
                for (int i = 0; i < SessionHandler.instance.serverDataConfigHandler.payerData.Length; i++)
                {
                    GameObject offerObj = null;
                    // Same prefab mapping by offerType: 0 coin, 1 gem, 2 combo, 3 bonus.
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[i].offerType)
                    {
                        case 2:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferComboObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 0:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 1:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                            break;
                        case 3:
                            offerObj = (GameObject)Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferBonusObject, Vector3.zero, Quaternion.identity);
                            break;
                    }
                    gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                    gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                    offerObj.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));
                    offerObj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1);
                    offerObj.transform.localScale = Vector3.one;
                    offerStackList.Add(offerObj.GetComponent<OfferStack>());
                    // Offer-converted payers take this branch too and are passed as Payer, which
                    // SetOfferStackValues handles in the same case.
                    SetOfferStackValues(offerObj.GetComponent<OfferStack>(), i, TypeOfPayer.Payer);
                }
            }
        }
    }

    // Set up all the values for the offer / special packs.
    void SetOfferStackValues(OfferStack offerStack, int offerDataIndex, TypeOfPayer typeOfPayer)
    {
        // Fills one server offer pack: price, SKU, and, for each currency enabled in the data
        // entry, amount and bonus texts plus the multiplier badge.
        switch (typeOfPayer)
        {
            case TypeOfPayer.NonPayer:
                // Pricing
                if (nonPayerOfferLocalizedPrices[0] != "null")
                {
                    // The non-payer price is picked by offer period, not by offerDataIndex, so
                    // every non-payer pack shows the same localized price.
                    switch (Global.currentOfferType)
                    {
                        case "Monthly":
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[2];
                            break;
                        case "Fortnightly":
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[1];
                            break;
                        default:
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[0];
                            break;
                    }
                }
                else
                {
                    // With no localized prices, each pack shows the default price string from its
                    // own data entry.
                    offerStack.buyPrice.text = SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].offer_DefaultPrice;
                }
                // The SKU set here is what PurchaseOffer is later given and what PurchaseSuccess
                // matches against.
                offerStack.sku = SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].offer_Sku;
                // Sell the individual packs only
                if (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_IsEnabled == 1)
                {
                    // Coin
                    offerStack.coinAmountText.text = SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_Amount.ToString();
                    // Bonus is amount times multiplier, then divided by 100: 5000 coins at 200
                    // give 5000 * 200 / 100 = 10000. Multiplying first keeps a multiplier such as
                    // 250 from losing its fraction before the division.
                    offerStack.coinBonusAmountText.text = ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_Amount)
                        * SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_multiplier / 100).ToString();
                    // Multiplier
                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_multiplier)
                    {
                        // 100 shows no badge, 200 shows [0], 300 shows [1]; any other multiplier
                        // leaves the badges as the prefab had them.
                        case 100:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.coinMultiplierObjects[0].SetActive(true);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }
                // Gems are checked on their own, not as an else, so a combo entry with both flags
                // set fills both sides.
                if (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_IsEnabled == 1)
                {
                    // Gem
                    offerStack.gemAmountText.text = SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_Amount.ToString();
                    // Same bonus arithmetic as coins: 300 gems at 300 give 300 * 300 / 100 = 900.
                    offerStack.gemBonusAmountText.text = ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_Amount)
                        * SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_multiplier / 100).ToString();
                    // Multiplier
                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_multiplier)
                    {
                        case 100:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.gemMultiplierObjects[0].SetActive(true);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }
                break;
            case TypeOfPayer.Payer:
            case TypeOfPayer.OfferConvertedPayer:
                // Pricing
                if (payerMonthlyOfferLocalizedPrices[0] != "null")
                {
                    // Payer prices are indexed by offerDataIndex, so a payer pack at index 3 or
                    // higher would fall outside the three-slot price arrays.
                    switch (Global.currentOfferType)
                    {
                        case "Monthly":
                            offerStack.buyPrice.text = payerMonthlyOfferLocalizedPrices[offerDataIndex];
                            break;
                        case "Fortnightly":
                            offerStack.buyPrice.text = payerFortnightlyOfferLocalizedPrices[offerDataIndex];
                            break;
                        default:
                            // Periods other than Monthly and Fortnightly show the server default
                            // price even when localized prices exist.
                            offerStack.buyPrice.text = SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_DefaultPrice;
                            break;
                    }
                }
                else
                {
                    offerStack.buyPrice.text = SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_DefaultPrice;
                }
                // The SKU is what PurchaseSuccess matches against; the monthly and fortnightly
                // combo SKUs are handled by its switch, others by its list search.
                offerStack.sku = SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_Sku;
                // Same per-currency gating and bonus arithmetic as the non-payer case, read from
                // payerData.
                if (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_IsEnabled == 1)
                {
                    // Coin
                    offerStack.coinAmountText.text = SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_Amount.ToString();
                    offerStack.coinBonusAmountText.text = ((SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_Amount)
                        * SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_multiplier / 100).ToString();
                    // Multiplier
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_multiplier)
                    {
                        // 100 shows no badge, 200 shows [0], 300 shows [1]; other values leave the
                        // prefab state.
                        case 100:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.coinMultiplierObjects[0].SetActive(true);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }
                // Gems are checked separately so combo entries fill both sides.
                if (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_IsEnabled == 1)
                {
                    // Gem
                    offerStack.gemAmountText.text = SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_Amount.ToString();
                    offerStack.gemBonusAmountText.text = ((SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_Amount)
                        * SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_multiplier / 100).ToString();
                    // Multiplier
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_multiplier)
                    {
                        // Same badge mapping as for coins.
                        case 100:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.gemMultiplierObjects[0].SetActive(true);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }
                break;
        }
    }
	/*Call this function when user tap buy current offer*/
	public void PurchaseOffer(string sku){
		// The tap sound starts first; ItemPurchaseEventTriggered waits for it to finish before
		// opening the purchase.
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Cleared here and set back to true by PurchaseSuccess, so it stays false if the purchase
		// never completes.
		PlayerPrefsX.SetBool("Added",false);//setting initial value of player prefabs
		// Arms the timeout counted in Update; PurchaseSuccess or the timeout itself disarms it.
		isOperationTimerStart=true;//starting timer
		previousTypeOfPayer = InAppPurchaseScript.typeOfPayer;//storing type of payer
		// Server time, not device time; Update adds counted seconds to it rather than reading the
		// clock again.
		operationStartTime=SessionHandler.instance.currentTimeFromServer;//starting time for timer
		// Shown until PurchaseSuccess or the timeout in Update hides it.
		InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
		// The purchase runs as a coroutine so it can wait for the tap sound without blocking the
		// frame.
		StartCoroutine(ItemPurchaseEventTriggered(sku));//start transaction
	}

	/*Deals with purchase item */
	IEnumerator ItemPurchaseEventTriggered(string sku)
	{
		// Starts the SDK on demand when the global flag says it is not initialized, then waits
		// until the effects source stops playing.
		if (!Global.isTPInitialized) TiltingPointSDK.Instance.Initialize();
		yield return new WaitUntil (()=>!SoundManager.instance.sfxSource.isPlaying);
		// Any exception inside is caught and ignored, so the loading screen stays up until the
		// timeout in Update hides it.
		try
		{
			//store product sku to perform transaction
			InAppPurchaseScript.productSKU= sku;
			// A null SKU skips the analytics values and goes straight to the purchase request.
			if(sku != null) {

                // Fills Param3 with the total coins and gems each SKU grants, as strings for
                // analytics; the same totals are recomputed in PurchaseSuccess.
                switch (sku)
                {
                    case "combo_pack_npu_starter_offer":
                    case "combo_pack_npu_fortnightly_offer":
                    case "combo_pack_npu_monthly_offer":
                        // All three non-payer combo SKUs read nonPayerData[0], whichever offer
                        // period is running.
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                        // A switch shares one scope across its sections, so the locals declared
                        // here are reused by the later cases, each of which assigns them before
                        // use.
                        int gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                        // Total is amount plus amount times percent over 100: 10000 coins at 200
                        // give a 20000 bonus, and Param3.sKUGCValue becomes "30000", with no group
                        // separators.
                        int coinOffer = ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount) * offerPercent) / 100;
                        int gemOffer = ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount) * gemOfferPercent) / 100;
                        int iapJackpotCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinOffer;
                        Param3.sKUGCValue = (iapJackpotCoins).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + gemOffer).ToString();
                        break;
                    // Monthly and fortnightly payer combos 1 to 3 map to payerData indices 0 to 2.
                    case "combo_pack_pu_monthly_offer1":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_monthly_offer2":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_monthly_offer3":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer1":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer2":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer3":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                        coinOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount) * offerPercent) / 100;
                        gemOffer = ((SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount) * gemOfferPercent) / 100;
                        Param3.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer).ToString();
                        Param3.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + gemOffer).ToString();
                        break;
                    // Chinese Offers
                    case "coin_pack2_npu_picnic_offer":
                        // Event packs use fixed figures: 15000 base coins plus a 30000 bonus gives
                        // "45000", and no gems.
                        offerPercent = 200;
                        coinOffer = 30000;
                        gemOffer = 0;
                        Param3.sKUGCValue = (15000 + coinOffer).ToString();
                        Param3.sKUPCValue = "0";
                        break;
                    case "coin_pack3_npu_picnic_offer":
                        offerPercent = 200;
                        coinOffer = 70000;
                        gemOffer = 0;
                        Param3.sKUGCValue = (35000 + coinOffer).ToString();
                        Param3.sKUPCValue = "0";
                        break;
                    case "coin_pack4_pu_picnic_offer":
                        offerPercent = 200;
                        coinOffer = 200000;
                        gemOffer = 0;
                        Param3.sKUGCValue = (100000 + coinOffer).ToString();
                        Param3.sKUPCValue = "0";
                        break;
                    case "coin_pack6_pu_picnic_offer":
                        offerPercent = 300;
                        coinOffer = 3000000;
                        gemOffer = 0;
                        Param3.sKUGCValue = (1000000 + coinOffer).ToString();
                        Param3.sKUPCValue = "0";
                        break;
                    case "gem_pack3_npu_picnic_offer":
                        // Gem event packs grant only gems: here 60 base gems plus 120 bonus gives
                        // "180".
                        gemOfferPercent = 200;
                        gemOffer = 120;
                        coinOffer = 0;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = (60 + gemOffer).ToString();
                        break;
                    case "gem_pack4_pu_picnic_offer":
                        gemOfferPercent = 200;
                        gemOffer = 600;
                        coinOffer = 0;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = (300 + gemOffer).ToString();
                        break;
                    case "gem_pack5_npu_picnic_offer":
                        gemOfferPercent = 200;
                        gemOffer = 250;
                        coinOffer = 0;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = (125 + gemOffer).ToString();
                        break;
                    case "gem_pack6_pu_picnic_offer":
                        gemOfferPercent = 300;
                        gemOffer = 15000;
                        coinOffer = 0;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = (5000 + gemOffer).ToString();
                        break;
                    case "combo_pack_pu_picnic_offer":
                        // The event combo grants both: 100000 plus 300000 gives "400000" coins and
                        // 750 plus 2250 gives "3000" gems.
                        gemOfferPercent = 300;
                        gemOffer = 2250;
                        offerPercent = 300;
                        coinOffer = 300000;
                        Param3.sKUGCValue = (100000 + coinOffer).ToString();
                        Param3.sKUPCValue = (750 + gemOffer).ToString();
                        break;
                    // Other SKUs leave Param3 holding whatever values it had before.
                    default:
                        break;
                }
            }
            // Copied so PurchaseSuccess still has the SKU if it is later called with a null SKU.
            InAppPurchaseScript.tapItemSKU=InAppPurchaseScript.productSKU;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            // Hands the purchase to the purchaser and the coroutine ends; the result comes back
            // through PurchaseSuccess or, failing that, through the timeout in Update.
            Purchaser.instance.BuyConsumable(sku);
		}
		catch(Exception)
		{
		}
	}
    
    // Purchase successful.
    public void PurchaseSuccess(string sku,string receipt){

        // A null SKU keeps the tapItemSKU set by the purchase flow.
        if(sku != null)
            InAppPurchaseScript.tapItemSKU = sku;
        // Marks the purchase as completed, the counterpart of the false set in PurchaseOffer.
        PlayerPrefsX.SetBool("Added",true);
        Global.sourceType = "StoreIAPPurchase";
        // For example "SKU_combo_pack_pu_monthly_offer1".
        Global.sourceName = "SKU_" + InAppPurchaseScript.tapItemSKU;

        // With no SKU the reward calculation is skipped, but the analytics and cleanup below still
        // run.
        if (InAppPurchaseScript.tapItemSKU != null)
        {
        // Server combo SKUs are rewarded here from the server data; every other SKU is handled by
        // the list search below.
        switch (InAppPurchaseScript.tapItemSKU){
        case "combo_pack_npu_starter_offer":
        case "combo_pack_npu_fortnightly_offer":
        case "combo_pack_npu_monthly_offer":
		InAppPurchaseScript.instance.isInApp = true;
        // Same arithmetic as ItemPurchaseEventTriggered: amount plus amount times multiplier over
        // 100, stored both as a string and as a number.
        offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
	    int gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
	    int coinOffer=((SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount)*offerPercent)/100;
        int gemOffer=((SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount+gemOffer;
        // This count drives the spender segmentation switch near the end of the method.
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.npu_starter_offer;
        PitchSystem.IsPurchasedHigherThanStarterPack = true;
        Global.pitchResult = "null";

        // offerType chooses which currencies the reward animation flies, starting from the first
        // pack in the list.
        switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
        {
            case 1: // Gem Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, false,true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true, false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true,true);
                    break;
            }
        break;
	    // Payer offer 1 maps to payerData[0] and animates from offerStackList[0], which matches
	    // when SetOfferUI built the list in payerData order.
	    case "combo_pack_pu_monthly_offer1":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer1;
        PitchSystem.IsPurchasedHigherThanStarterPack=true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
        {
            case 1: // Gem Offer
                InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, false, true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true, false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true,true);
                    break;
            }
        break;
	    // Offer 2 uses payerData[1] and offerStackList[1].
	    case "combo_pack_pu_monthly_offer2":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer2;
        PitchSystem.IsPurchasedHigherThanStarterPack = true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
        {
            case 1: // Gem Offer
                InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, false, true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, true, false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, true,true);
                    break;
            }
        break;
                    // Offer 3 uses payerData[2] and offerStackList[2].
                    case "combo_pack_pu_monthly_offer3":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer3;
        PitchSystem.IsPurchasedHigherThanStarterPack = true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
        {
            case 1: // Gem Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, false,true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, true, false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, true, true);
                    break;
            }
        break;
	    // Fortnightly offers reuse the same payerData indices as the monthly ones; only
	    // packRequested differs.
	    case "combo_pack_pu_fortnightly_offer1":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer1;
        PitchSystem.IsPurchasedHigherThanStarterPack = true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
        {
            case 1: // Gem Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, false,true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true, false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[0].gameObject.transform.position, true, true);
                    break;
            }
        break;
	    // Fortnightly offer 2 uses payerData[1] and offerStackList[1].
	    case "combo_pack_pu_fortnightly_offer2":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer2;
        PitchSystem.IsPurchasedHigherThanStarterPack=true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
        {
            case 1: // Gem Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, false,true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, true,false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[1].gameObject.transform.position, true, true);
                    break;
            }
        break;
	    // Fortnightly offer 3 uses payerData[2] and offerStackList[2].
	    case "combo_pack_pu_fortnightly_offer3":
        InAppPurchaseScript.instance.isInApp = true;
        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
        coinOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount)*offerPercent)/100;
        gemOffer=((SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount)*gemOfferPercent)/100;
        Global.gcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer).ToString();
        Global.pcSourced=(SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount+gemOffer).ToString();
        Global.gcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinOffer;
        Global.pcSourcedDouble=SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount+gemOffer;
        Global.noOfPurchasesDone++;
        InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer3;
        PitchSystem.IsPurchasedHigherThanStarterPack = true;
        Global.pitchResult = "null";

        switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
        {
            case 1: // Gem Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, false,true);
                    break;
            case 0: // Coin Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, true,false);
                    break;
            case 2: // Combo Offer
                case 3: // Bonus Combo Offer
                    InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[2].gameObject.transform.position, true, true);
                    break;
            }
        break;
        }
        // Any other SKU is rewarded from the pack that shows it, by reading back the texts and
        // badges set when the grid was built.
        for (int i = 0; i < offerStackList.Count; i++)
        {
            // SKUs containing "starter", "fortnightly" or "monthly" are left to the switch above,
            // so a server combo is not rewarded a second time here.
            if (offerStackList[i].sku == sku &&
                !sku.Contains("starter") && !sku.Contains("fortnightly") && !sku.Contains("monthly"))
            {
                InAppPurchaseScript.instance.isInApp = true;
                int coinPercent = 100;
                int gemPercent = 100;
                int finalBonusCoin = 0;
                int finalBonusGem = 0;

                // The bonus percent is read back from the visible badge; [1] is checked before
                // [0], so if both were shown 300 would win.
                if (offerStackList[i].coinMultiplierObjects.Length > 0)
                {
                    // Coin Multiplier
                    if (offerStackList[i].coinMultiplierObjects[1].activeSelf)
                    {
                        coinPercent = 300;
                    }
                    else if (offerStackList[i].coinMultiplierObjects[0].activeSelf)
                    {
                        coinPercent = 200;
                    }
                    else
                    {
                        coinPercent = 100;
                    }

                }
                if (offerStackList[i].gemMultiplierObjects.Length > 0)
                {
                    // Gem Multiplier
                    if (offerStackList[i].gemMultiplierObjects[1].activeInHierarchy)
                    {
                        gemPercent = 300;
                    }
                    else if (offerStackList[i].gemMultiplierObjects[0].activeInHierarchy)
                    {
                        gemPercent = 200;
                    }
                    else
                    {
                        gemPercent = 100;
                    }
                }
                int coinAmount = 0;
                int gemAmount = 0;
                // Commas are stripped before parsing, so "15,000" becomes 15000; an empty text
                // leaves the amount at 0, while any other non-digit text makes int.Parse throw.
                if (offerStackList[i].coinAmountText && offerStackList[i].coinAmountText.text.Replace(",",string.Empty) != string.Empty)
                {
                    coinAmount = int.Parse(offerStackList[i].coinAmountText.text.Replace(",", string.Empty));
                }
                if (offerStackList[i].gemAmountText && offerStackList[i].gemAmountText.text.Replace(",", string.Empty)!=string.Empty)
                {
                    gemAmount = int.Parse(offerStackList[i].gemAmountText.text.Replace(",", string.Empty));
                }
                // Calculate bonus
                finalBonusCoin = (coinAmount * coinPercent) / 100;
                finalBonusGem = (gemAmount * gemPercent) / 100;
                Global.gcSourced = (coinAmount + finalBonusCoin).ToString();
                Global.pcSourced = (gemAmount + finalBonusGem).ToString();
                Global.gcSourcedDouble = coinAmount + finalBonusCoin;
                Global.pcSourcedDouble = gemAmount + finalBonusGem;
                Global.noOfPurchasesDone++;
                bool isCoin = false;
                bool isGem = false;
                // "coin" is checked before "gem", so a SKU containing both counts as coin only; a
                // SKU containing neither, such as a combo, animates both currencies.
                if (offerStackList[i].sku.Contains("coin"))
                {
                    isCoin = true;
                }
                else if (offerStackList[i].sku.Contains("gem"))
                {
                    isGem = true;
                }
                else
                {
                    isCoin = true;
                    isGem = true;
                }
                // The SKU must match a PackRequested member name exactly, or Enum.Parse throws.
                InAppPurchaseScript.instance.packRequested = (PackRequested)(Enum.Parse(typeof(PackRequested), offerStackList[i].sku));
                InAppPurchaseScript.instance.CoinLerpAnim(offerStackList[i].gameObject.transform.position, isCoin, isGem);
            }
        }
        }
        // Resets the offer and pitch markers once the purchase is handled.
        Global.offerID = "null";
        Global.pitchResult = "null";

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
		// Check for other marketplace and currency before sending to Adjust
		if(!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
		{
			// Exceptions from the price conversion or the verification call are caught and
			// ignored, so the cleanup below still runs.
			try
			{
				double revenue = InAppPurchaseScript.instance.CurrencyToDouble(Global.IAPPrice);
				Dictionary<string, string> revenueParams = new Dictionary<string, string>();
                revenueParams.Add("Sku", InAppPurchaseScript.purchasedSKU);
                revenueParams.Add("OrderID", InAppPurchaseScript.transaction_id);
                // Sends the stored SKU, purchase token and payload for verification; the outcome
                // is reported later through VerificationInfoDelegate.
                AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU,InAppPurchaseScript.purchaseToken,InAppPurchaseScript.payLoad,InAppPurchaseScript.instance.VerificationInfoDelegate,"AdjustPurchase"); // Receipt verification for Google Signature.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated); // Receipt verification for Google Signature.
			}
			catch(Exception)
			{
			}
		} 

		// The first, second and fifth purchases send a segment event; each flag is set when its
		// event is sent, so each segment fires at most once while the flag stays set, and other
		// counts send nothing.
		switch(Global.noOfPurchasesDone)
		{
		    case 1:
			{
				if(!Global.seg_container[15])
				{
					Global.seg_container[15] = true;
					Global.seg_temp_container[15] = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
					TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString(), null, true);
				}
				break;
			}
			case 2:
			{
				if(!Global.seg_container[16])
				{
					Global.seg_container[16] = true;
					Global.seg_temp_container[16] = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
					TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString(), null, true);
				}
				break;
			}
			case 5:
			{
				if(!Global.seg_container[17])
				{
					Global.seg_container[17] = true;
					Global.seg_temp_container[17] = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
					TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString(), null, true);
				}
				break;
			}			
		}
        
        // Hides the loading screen and disarms the timeout, so Update stops counting for this
        // purchase.
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        isOperationTimerStart = false;
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        // Refreshes the displayed balances after the reward.
        MainMenuState.instance.UpdateTreasury();
        // Cleared so a later call with a null SKU does not reuse this SKU.
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }
    
	/// <summary>
	/// Counts one second per frame at most while a purchase is pending and the application has
	/// focus, then times the purchase out.
	/// </summary>
	void Update(){
		// Update only when focussed
		if (Application.isFocused && isOperationTimerStart) {
			// Time spent unfocused is not counted: after returning, the old timestamp passes the
			// check once, adds one tick, and restarts from the current time.
			if(unscaleTime + 1 <= Time.unscaledTime)
			{
				unscaleTime = Time.unscaledTime;
				tick ++;
				// operationTimer minus operationStartTime always equals tick seconds, so with a
				// timeout of 60 the check below fires on the sixtieth counted second.
				operationTimer=operationStartTime.AddSeconds(tick); // Performing every second
				// Check whether process time out
				if((operationTimer- operationStartTime).TotalSeconds>=operationTimeOutValue)
				{
					// Resets the count and disarms the timer before showing the server-issue
					// pop-up.
					tick=0;
					isOperationTimerStart=false;
					InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
					MainMenuState.instance.ShowIAPServerIssuePopUp();
				}

			}
		}
	}
    // Set the grid position and the anchored width based on the number of offer packs
    public void SetGrid()
    {
        // Resizes and recentres the grid from the number of active slots, and turns on scrolling
        // when there are enough of them.
        int numEnabled = 0;
        // Width in units that each active slot adds; half of it is shifted left for each hidden
        // slot.
        int offset = 160;
        // Calculating how many active offerpacks in the grid
        int childCount = gridSpecialOfferPack.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            // activeSelf counts the slot's own flag, which Start, SetEventUI and the spawn loops
            // set.
            if (gridSpecialOfferPack.transform.GetChild(i).gameObject.activeSelf == true)
            {
                numEnabled++;
            }
        }
        // With 5 slots and 3 active, numDisabled is 2, so x becomes gridPos.x minus 2 * 80 =
        // gridPos.x - 160 and the width 3 * 160 = 480.
        int numDisabled = childCount - numEnabled;

        // Calculating the grid position and width
        float xPos = gridPos.x - ((numDisabled) * (offset / 2));
        float xWidth = numEnabled * offset;
        // Only the width follows the slot count; the height is fixed.
        gridSpecialOfferPack.sizeDelta = new Vector2(xWidth, 280.9f);
        gridSpecialOfferPack.localPosition = new Vector3(xPos, gridSpecialOfferPack.localPosition.y, gridSpecialOfferPack.localPosition.z);

        // Set the scroll to false if there are fewer than 4 offerpacks.
        if (numEnabled < 4)
        {
            // Fewer than four active slots fit without scrolling, so the scroll rect is turned off
            // and the grid cannot be dragged.
            specialOfferScrollRect.enabled = false;
        }
        else
        {
            specialOfferScrollRect.enabled = true;
        }
    }
}
