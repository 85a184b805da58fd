/*
 * Credits a finished in-app purchase and plays the coin and gem reward animation. AddCoinOrGems
 * reads the static product_id and picks an amount from one of several sources: the coin or gem
 * pack tables, those tables plus an offerPercent bonus, server-configured payer or non-payer
 * entries, or fixed numbers. It adds the amount to Global.monetizedGCCollection and
 * Global.monetizedPCCollection, sends a currency_sourced analytics event, and then reports the
 * sale with transaction_id when a usable price string is present. The offerPercent field is shared
 * state: the server-offer cases overwrite it, and the event cases read whatever value it holds at
 * that moment. SetOfferIDForThanksgivingAnalytics and CoinLerpAnim both check which seasonal event
 * is active, in the same priority order, to choose an analytics offer ID and an animation start
 * point.
 */
using System;
using UnityEngine;

public partial class InAppPurchaseScript : MonoBehaviour
{
    /// <summary>
    /// Key that AddCoinOrGems switches on, so it must be set before that call. It is static, so
    /// every instance of this class sees the same value. A null or unknown value matches no case
    /// and falls to the default branch, which only logs; the analytics and monetization reporting
    /// still run afterwards.
    /// </summary>
    public static string product_id { get; set; }
    /// <summary>
    /// Read here only as an argument to AmazonMonitizationEvent, so it should hold the current
    /// purchase's id before AddCoinOrGems runs.
    /// </summary>
    public static string transaction_id { get; set; }

    /// <summary>
    /// Writes Global.offerID for analytics, checking events in priority order: Thanksgiving, then
    /// Christmas, then Chinese New Year, then none. Only the final else writes a value for every
    /// caller. In the three event branches, a typeOfPayer that matches none of the listed cases
    /// leaves whatever offerID was already stored.
    /// </summary>
    private void SetOfferIDForThanksgivingAnalytics()
    {
        // Both tests must pass: the Thanksgiving trigger condition must be reached and its popup
        // must have been auto-shown once. If either fails, control moves on to the Christmas and
        // Chinese New Year checks even while Thanksgiving is running.
        if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
        {
            // Only the two payer kinds get an ID here, and each gets a different string.
            switch (typeOfPayer)
            {
                case TypeOfPayer.OfferConvertedPayer:
                    Global.offerID = "offerconvertedpayer_20usd_double_payout_offer";
                    break;
                case TypeOfPayer.Payer:
                    Global.offerID = "payer_20usd_double_payout_offer";
                    break;
            }
        }
        else if (ChristmasOffer.instance.GetOfferDay() != -1)
        {
            // Any offer day other than -1 counts as an active Christmas offer.
            switch (typeOfPayer)
            {
                // The fall-through label makes both payer kinds share one ID in this branch,
                // unlike the Thanksgiving branch where each kind has its own.
                case TypeOfPayer.OfferConvertedPayer:
                case TypeOfPayer.Payer:
                    Global.offerID = "payer_20usd_double_payout_offer";
                    break;
            }
        }
        else if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
        {
            // Same rule as the Christmas branch, and reached only when the Christmas offer day is
            // -1.
            switch (typeOfPayer)
            {
                case TypeOfPayer.OfferConvertedPayer:
                case TypeOfPayer.Payer:
                    Global.offerID = "payer_20usd_double_payout_offer";
                    break;
            }
        }
        else
        {
            // Stores the four-character text "null", not a null reference, so code that reads
            // offerID later receives a non-null string.
            Global.offerID = "null";
        }
    }

    /// <summary>
    /// Credits the purchase named by product_id into the monetized coin (GC) and gem (PC) totals,
    /// then reports analytics. Cases that set Global.offerID do so before crediting. The other
    /// cases keep whatever offerID was set before, for example by
    /// SetOfferIDForThanksgivingAnalytics. An exception thrown inside the switch, such as a table
    /// index past the end, stops the method before the analytics event is sent.
    /// </summary>
    public void AddCoinOrGems()
    {
        // Every label is either a constant or a string literal, and no two labels can be equal, so
        // each product_id runs exactly one section.
        switch (product_id)
        {
            //Normal Offeres
            case SKU_starter_coin_pack:
                // The starter coin pack reads entry 1 of the coin table, the same entry
                // SKU_coinpack2 uses. In this file, coin entry 5 is read only by the combo pack,
                // and entries 7 to 9 only by the starter and offer packs.
                Global.monetizedGCCollection += purchaseValueForCoinPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[1].gems;
                break;
            case SKU_coinpack1:
                Global.monetizedGCCollection += purchaseValueForCoinPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[0].gems;
                break;
            case SKU_coinpack2:
                Global.monetizedGCCollection += purchaseValueForCoinPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[1].gems;
                break;
            case SKU_coinpack3:
                Global.monetizedGCCollection += purchaseValueForCoinPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[2].gems;
                break;
            case SKU_coinpack4:
                Global.monetizedGCCollection += purchaseValueForCoinPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[3].gems;
                break;
            case SKU_coinpack5:
                Global.monetizedGCCollection += purchaseValueForCoinPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[4].gems;
                break;
            case SKU_coinpack6:
                // coinpack6 skips entry 5 and reads entry 6, so the table needs at least 7 entries
                // for this case and at least 10 for the offer packs below.
                Global.monetizedGCCollection += purchaseValueForCoinPack[6].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[6].gems;
                break;
            case SKU_starter_gem_pack:
                    // The starter gem pack reads gem entry 2, the same entry SKU_gempack3 uses.
                    // Gem entry 5 is never read in this file.
                    Global.monetizedGCCollection += purchaseValueForGemPack[2].coins;
                    Global.monetizedPCCollection += purchaseValueForGemPack[2].gems;
                break;
            case SKU_gempack1:
                Global.monetizedGCCollection += purchaseValueForGemPack[0].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[0].gems;
                break;
            case SKU_gempack2:
                Global.monetizedGCCollection += purchaseValueForGemPack[1].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[1].gems;
                break;
            case SKU_gempack3:
                Global.monetizedGCCollection += purchaseValueForGemPack[2].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[2].gems;
                break;
            case SKU_gempack4:
                Global.monetizedGCCollection += purchaseValueForGemPack[3].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[3].gems;
                break;
            case SKU_gempack5:
                Global.monetizedGCCollection += purchaseValueForGemPack[4].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[4].gems;
                break;
            case SKU_gempack6:
                Global.monetizedGCCollection += purchaseValueForGemPack[6].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[6].gems;
                break;
            case SKU_combo_pack:
                // The combo pack credits double the coin-table entry 5 in both currencies. For
                // example, if the entry holds 1000 coins and 10 gems, the totals rise by 2000 and
                // 20.
                Global.monetizedGCCollection += purchaseValueForCoinPack[5].coins * 2;
                Global.monetizedPCCollection += purchaseValueForCoinPack[5].gems * 2;
                break;
            case SKU_starter_coin_pack1:
                Global.monetizedGCCollection += purchaseValueForCoinPack[7].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[7].gems;
                break;
            case SKU_starter_gem_pack1:
                Global.monetizedGCCollection += purchaseValueForGemPack[7].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[7].gems;
                break;
            case SKU_offer_coin_pack1:
                Global.monetizedGCCollection += purchaseValueForCoinPack[8].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[8].gems;
                break;
            case SKU_offer_coin_pack2:
                Global.monetizedGCCollection += purchaseValueForCoinPack[9].coins;
                Global.monetizedPCCollection += purchaseValueForCoinPack[9].gems;
                break;
            case SKU_offer_gem_pack1:
                Global.monetizedGCCollection += purchaseValueForGemPack[8].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[8].gems;
                break;
            case SKU_offer_gem_pack2:
                Global.monetizedGCCollection += purchaseValueForGemPack[9].coins;
                Global.monetizedPCCollection += purchaseValueForGemPack[9].gems;
                break;
            //Christmas Offers
            case ChristmasOffer_SKU_coinpack2:
                // Adds an offerPercent bonus on top of the base pack using integer arithmetic.
                // With 15000 coins and offerPercent 50, the bonus is 750000/100 = 7500, so 22500
                // is credited. With 333 coins the bonus is 16650/100 = 166, because the division
                // truncates. The product must fit in an int before it is divided. These locals are
                // scoped to the whole switch block, so later cases reassign them rather than
                // declaring them again.
                int tempCoinCoinAmount = (purchaseValueForCoinPack[1].coins * offerPercent) / 100;
                int tempCoinGemAmount = (purchaseValueForCoinPack[1].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[1].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[1].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_coinpack3:
                // The Christmas cases cover coin and gem packs 2 to 5 (table entries 1 to 4). Each
                // repeats the same base-plus-percent formula on its own entry.
                tempCoinCoinAmount = (purchaseValueForCoinPack[2].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[2].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[2].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[2].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_coinpack4:
                tempCoinCoinAmount = (purchaseValueForCoinPack[3].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[3].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[3].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[3].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_coinpack5:
                tempCoinCoinAmount = (purchaseValueForCoinPack[4].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[4].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[4].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[4].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_gempack2:
                // Gem-pack variant of the same formula. Coins are credited too, because the gem
                // table entries also hold a coins value.
                tempCoinCoinAmount = (purchaseValueForGemPack[1].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[1].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[1].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[1].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_gempack3:
                tempCoinCoinAmount = (purchaseValueForGemPack[2].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[2].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[2].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[2].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_gempack4:
                tempCoinCoinAmount = (purchaseValueForGemPack[3].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[3].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[3].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[3].gems + tempCoinGemAmount);
                break;
            case ChristmasOffer_SKU_gempack5:
                tempCoinCoinAmount = (purchaseValueForGemPack[4].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[4].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[4].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[4].gems + tempCoinGemAmount);
                break;
            //Chinese Offers
            case ChineseOffer_SKU_coinpack2:
                // The Chinese New Year cases use the same formula and the same shared offerPercent
                // as the Christmas cases. They also cover pack 6 (entry 6) for both coins and
                // gems.
                tempCoinCoinAmount = (purchaseValueForCoinPack[1].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[1].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[1].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[1].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_coinpack3:
                tempCoinCoinAmount = (purchaseValueForCoinPack[2].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[2].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[2].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[2].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_coinpack4:
                tempCoinCoinAmount = (purchaseValueForCoinPack[3].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[3].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[3].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[3].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_coinpack5:
                tempCoinCoinAmount = (purchaseValueForCoinPack[4].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[4].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[4].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[4].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_coinpack6:
                // Entry 6 here matches the index the plain coinpack6 case uses.
                tempCoinCoinAmount = (purchaseValueForCoinPack[6].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForCoinPack[6].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForCoinPack[6].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForCoinPack[6].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_gempack2:
                tempCoinCoinAmount = (purchaseValueForGemPack[1].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[1].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[1].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[1].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_gempack3:
                tempCoinCoinAmount = (purchaseValueForGemPack[2].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[2].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[2].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[2].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_gempack4:
                tempCoinCoinAmount = (purchaseValueForGemPack[3].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[3].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[3].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[3].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_gempack5:
                tempCoinCoinAmount = (purchaseValueForGemPack[4].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[4].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[4].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[4].gems + tempCoinGemAmount);
                break;
            case ChineseOffer_SKU_gempack6:
                tempCoinCoinAmount = (purchaseValueForGemPack[6].coins * offerPercent) / 100;
                tempCoinGemAmount = (purchaseValueForGemPack[6].gems * offerPercent) / 100;
                Global.monetizedGCCollection += (purchaseValueForGemPack[6].coins + tempCoinCoinAmount);
                Global.monetizedPCCollection += (purchaseValueForGemPack[6].gems + tempCoinGemAmount);
                break;
            case Combo_Pack_NPU_Starter_Offer:
                // Sets the offerID itself, so it does not rely on an earlier analytics call.
                Global.offerID = "starter_pack_v1_npu";
                // This assigns the offerPercent field, not a local, so the coin multiplier stays
                // in place after the call. A later Christmas or Chinese case will use it unless
                // offerPercent is set again elsewhere first.
                offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                // Gems get their own multiplier, so coin and gem bonuses can differ. For example,
                // coin_Amount 10000 with multiplier 100 credits 20000 coins, while gem_Amount 50
                // with multiplier 20 credits 50 + 10 = 60 gems.
                int tempGemPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_NPU_FortNightly_Offer:
                // All three non-payer combo offers read nonPayerData[0] and differ only in the
                // offerID they record. The list or array must therefore hold at least one entry.
                Global.offerID = "periodic_offer_v1_fortnight_npu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_NPU_Monthly_Offer:
                // Same credit as the starter and fortnightly non-payer offers; only the analytics
                // ID changes.
                Global.offerID = "periodic_offer_v1_monthly_npu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + tempCoinGemAmount);
                break;

            //  PU OFFERS
            case Combo_Pack_PU_Monthly_Offer1:
                // Payer monthly offers 1, 2 and 3 map to payerData entries 0, 1 and 2, so
                // payerData needs at least three entries. The bonus math matches the non-payer
                // cases, and it also overwrites the shared offerPercent field.
                Global.offerID = "periodic_offer_v1_monthly_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_PU_Monthly_Offer2:
                // Uses the same offerID as Monthly_Offer1. Analytics can tell the tiers apart only
                // through product_id, which is passed separately to the monetization event.
                Global.offerID = "periodic_offer_v1_monthly_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_PU_Monthly_Offer3:
                Global.offerID = "periodic_offer_v1_monthly_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_PU_FortNightly_Offer1:
                // The fortnightly payer tiers read the same payerData entries 0 to 2 as the
                // monthly tiers, so a monthly tier and the fortnightly tier with the same number
                // credit identical amounts.
                Global.offerID = "periodic_offer_v1_fortnight_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_PU_FortNightly_Offer2:
                Global.offerID = "periodic_offer_v1_fortnight_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + tempCoinGemAmount);
                break;
            case Combo_Pack_PU_FortNightly_Offer3:
                Global.offerID = "periodic_offer_v1_fortnight_pu";
                offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                tempGemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                tempCoinCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent) / 100;
                tempCoinGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * tempGemPercent) / 100;
                Global.monetizedGCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + tempCoinCoinAmount);
                Global.monetizedPCCollection += (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + tempCoinGemAmount);
                break;
            case "combo_pack_cms_5":
                // Fixed amounts that do not depend on any table or server data. Global.offerID is
                // not written, so the previous value stays.
                Global.monetizedGCCollection += 7500;
                Global.monetizedPCCollection += 30;
                break;
            case "combo_pack_cms_10":
                Global.monetizedGCCollection += 20000;
                Global.monetizedPCCollection += 70;
                break;
            #region Picnic Event 2020
            // Picnic offers hard-code both a base amount and a bonus. Here 15000 + 30000 = 45000
            // coins. The gem total is assigned to itself, so it does not change. The gem temp is
            // set to 0 but this case does not read it.
            case "coin_pack2_npu_picnic_offer":
                Global.offerID = "coin_pack2_npu_picnic_offer";
                tempCoinCoinAmount = 30000;
                tempCoinGemAmount = 0;
                Global.monetizedGCCollection += (15000 + tempCoinCoinAmount);
                Global.monetizedPCCollection = Global.monetizedPCCollection;
                break;
            case "coin_pack3_npu_picnic_offer":
                Global.offerID = "coin_pack3_npu_picnic_offer";
                // 35000 base plus 70000 bonus adds 105000 coins; the gem total stays as it was.
                tempCoinCoinAmount = 70000;
                tempCoinGemAmount = 0;
                Global.monetizedGCCollection += (35000 + tempCoinCoinAmount);
                Global.monetizedPCCollection = Global.monetizedPCCollection;
                break;
            case "coin_pack4_pu_picnic_offer":
                Global.offerID = "coin_pack4_pu_picnic_offer";
                tempCoinCoinAmount = 200000;
                tempCoinGemAmount = 0;
                Global.monetizedGCCollection += (100000 + tempCoinCoinAmount);
                Global.monetizedPCCollection = Global.monetizedPCCollection;
                break;
            case "coin_pack6_pu_picnic_offer":
                Global.offerID = "coin_pack6_pu_picnic_offer";
                // 1000000 + 3000000 = 4000000 coins. This is well below int's limit, but the
                // running total can still grow toward it.
                tempCoinCoinAmount = 3000000;
                tempCoinGemAmount = 0;
                Global.monetizedGCCollection += (1000000 + tempCoinCoinAmount);
                Global.monetizedPCCollection = Global.monetizedPCCollection;
                break;
            case "gem_pack3_npu_picnic_offer":
                // Gem-only picnic offer: 60 + 120 = 180 gems, with the coin total left as it was.
                Global.offerID = "gem_pack3_npu_picnic_offer";
                tempCoinGemAmount = 120;
                tempCoinCoinAmount = 0;
                Global.monetizedGCCollection = Global.monetizedGCCollection;
                Global.monetizedPCCollection += (60 + tempCoinGemAmount);
                break;
            case "gem_pack4_pu_picnic_offer":
                Global.offerID = "gem_pack4_pu_picnic_offer";
                // 300 base plus 600 bonus adds 900 gems.
                tempCoinGemAmount = 600;
                tempCoinCoinAmount = 0;
                Global.monetizedGCCollection = Global.monetizedGCCollection;
                Global.monetizedPCCollection += (300 + tempCoinGemAmount);
                break;
            case "gem_pack5_npu_picnic_offer":
                Global.offerID = "gem_pack5_npu_picnic_offer";
                // 125 + 250 = 375 gems.
                tempCoinGemAmount = 250;
                tempCoinCoinAmount = 0;
                Global.monetizedGCCollection = Global.monetizedGCCollection;
                Global.monetizedPCCollection += (125 + tempCoinGemAmount);
                break;
            case "gem_pack6_pu_picnic_offer":
                Global.offerID = "gem_pack6_pu_picnic_offer";
                // 5000 + 15000 = 20000 gems.
                tempCoinGemAmount = 15000;
                tempCoinCoinAmount = 0;
                Global.monetizedGCCollection = Global.monetizedGCCollection;
                Global.monetizedPCCollection += (5000 + tempCoinGemAmount);
                break;
            case "combo_pack_pu_picnic_offer":
                // The only picnic case that credits both currencies: 100000 + 300000 = 400000
                // coins and 750 + 2250 = 3000 gems.
                Global.offerID = "combo_pack_pu_picnic_offer";
                tempCoinGemAmount = 2250;
                tempCoinCoinAmount = 300000;
                Global.monetizedGCCollection += (100000 + tempCoinCoinAmount);
                Global.monetizedPCCollection += (750 + tempCoinGemAmount);
                break;
            #endregion
            default:
                // An unmatched product_id credits nothing and only logs the id. The analytics
                // event and price reporting below still run for it.
                Debug.Log("Coming In Default Product ID:\t" + product_id);
                break;
        }

        // Sent once for every call, after the totals have been updated, whatever product_id was.
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        // Skips the monetization report when the price string is null, empty or the literal
        // "null". Currency has already been credited by this point either way.
        if (!String.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            // A failure while parsing the price or sending the event is caught and logged. The
            // credit and the currency_sourced event above stay in effect, and nothing is retried.
            try
            {
                // CurrencyToDouble turns the store's formatted price string into a number. Its
                // parsing rules are defined outside this file, and any exception it throws lands
                // in the catch below.
                double costPrice = CurrencyToDouble(Global.IAPPrice);
                // The raw price string and the currency code are sent next to the parsed value,
                // together with product_id, the store name and transaction_id. The success logs
                // below print only if this call returns without throwing.
                AmazonMonitizationEvent(1, costPrice, product_id, Global.IAPPrice, storeName, transaction_id, Global.IAPCurrencyCode);
                Debug.Log("iap_gp_double_verification_succesful");
                Debug.Log("monetization event recorded");
            }
            catch (Exception e)
            {
                Debug.Log("Catched MOnetization:\t" + e.Message);
            }
        }
    }

    public void AppsFlyerRecieptValidatedSuccessfully(string response)
    {

    }

    public void AppsFlyerRecieptValidationFailed(string error)
    {
    }

    /// <summary>
    /// Launches 10 coins and/or 10 golds flying toward the HUD targets, choosing the start point
    /// from the UI that is currently showing. The startPos argument is used only in the final
    /// fallback branch; every other branch starts from a fixed UI element.
    /// </summary>
    public void CoinLerpAnim(Vector3 startPos, bool isCoin, bool isGold)
    {
        // The pitch-offer path needs all three conditions: an offer is available, the active scene
        // is MainMenu, and the store's IAP screen is hidden. Otherwise the event popups are
        // checked.
        if (PitchSystem.IsOfferAvailable && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("MainMenu") && !MenuSystem.instance.GetComponent<StoreMenuState>().iapScreen.activeSelf)
        {
            // While the starter-pack timer is running, animations start from the starter pack's
            // value labels. After it ends, they start from the offer pack chosen by packRequested.
            if (!PitchSystem.IsStarterPackTimerEnded)
            {
                if (isCoin)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.starterCoinPackValue.transform.position, coinTargetPos.position);
                }
                if (isGold)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.starterGemPackValue.transform.position, goldTargetPos.position);
                }
            }
            else
            {
                // Only the offer pack that matches packRequested animates. If packRequested holds
                // any other value, nothing spawns in this branch, but the HUD flags are still set
                // at the end.
                if (isCoin && packRequested == PackRequested.offer_coin_pack1)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.offerPackCoinValue[0].transform.position, coinTargetPos.position);
                }
                if (isCoin && packRequested == PackRequested.offer_coin_pack2)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.offerPackCoinValue[1].transform.position, coinTargetPos.position);
                }
                if (isGold && packRequested == PackRequested.offer_gem_pack1)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.offerPackGemValue[0].transform.position, goldTargetPos.position);
                }
                if (isGold && packRequested == PackRequested.offer_gem_pack2)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.offerPackGemValue[1].transform.position, goldTargetPos.position);
                }
            }
        }
        else
        {
            // A visible popup is required, not just an active event. Thanksgiving wins over Cyber
            // Monday, and both win over Christmas and Chinese New Year.
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
            {
                if (isCoin)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, thanksGivingEvent.thanksGivingOfferPackCoinValue.transform.position, coinTargetPos.position);
                }

                if (isGold)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, thanksGivingEvent.thanksGivingOfferPackGemValue.transform.position, goldTargetPos.position);
                }
            }
            else if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent() && thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
            {
                if (isCoin)
                {
                    // Cyber Monday uses fields on the same thanksGivingEvent object, but with its
                    // own popup and value labels.
                    GenerateCollectableCoins.instance.GenerateCoins(10, thanksGivingEvent.cyberMondayOfferPackCoinValue.transform.position, coinTargetPos.position);
                }

                if (isGold)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, thanksGivingEvent.cyberMondayOfferPackGemValue.transform.position, goldTargetPos.position);
                }
            }
            else if (ChristmasOffer.instance.GetOfferDay() != -1 && MenuSystem.instance.CurrentStateID != StateID.StoreMenuState)
            {
                // Reached when the Christmas offer day is not -1 and the menu is not in the store
                // state. Purchases made inside the store during the event fall through to the
                // generic branch instead.
                if (isCoin)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, ChristmasOffer.instance.christmasOfferPackCoinValue.transform.position, coinTargetPos.position);
                }

                if (isGold)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, ChristmasOffer.instance.christmasOfferPackGemValue.transform.position, goldTargetPos.position);
                }
            }
            else if (ChineseNewYearEvent.instance.GetOfferDay() != -1 && MenuSystem.instance.CurrentStateID != StateID.StoreMenuState)
            {
                if (isCoin)
                {
                    // Same store-state exclusion as Christmas, checked only after the Christmas
                    // offer day is -1.
                    GenerateCollectableCoins.instance.GenerateCoins(10, ChineseNewYearEvent.instance.chineseOfferPackCoinValue.transform.position, coinTargetPos.position);
                }

                if (isGold)
                {
                    GenerateCollectableCoins.instance.GenerateGolds(10, ChineseNewYearEvent.instance.chineseOfferPackGemValue.transform.position, goldTargetPos.position);
                }
            }
            else
            {
                // When both currencies are awarded, both streams start from coinStartPoswithGold
                // and startPos is ignored.
                if (isCoin && isGold)
                {
                    GenerateCollectableCoins.instance.GenerateCoins(10, iAPMenuUIElements.coinStartPoswithGold.position, coinTargetPos.position);
                    GenerateCollectableCoins.instance.GenerateGolds(10, iAPMenuUIElements.coinStartPoswithGold.position, goldTargetPos.position);
                }
                else
                {
                    if (isCoin)
                    {
                        // When only one currency is awarded, it starts from the caller-supplied
                        // startPos. If both flags are false, nothing spawns.
                        GenerateCollectableCoins.instance.GenerateCoins(10, startPos, coinTargetPos.position);
                    }
                    if (isGold)
                    {
                        GenerateCollectableCoins.instance.GenerateGolds(10, startPos, goldTargetPos.position);
                    }
                }
            }
        }
        // Both HUD flags are set on every call, even when no branch spawned anything.
        isGoldHUDAnim = isGold;
        isCoinHUDAnim = isCoin;
    }
}
