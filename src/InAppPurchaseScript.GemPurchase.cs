/*
 * Turns a tap on one of the store's gem-pack slots into a purchase request. The coroutine first
 * makes sure the TiltingPoint SDK has been asked to start and waits for the current sound effect
 * to finish. It then maps the slot index to a product SKU, choosing between the regular pack, a
 * starter or follow-up pitch offer, and seasonal offer packs. That choice depends on PitchSystem
 * flags, the Christmas and Chinese New Year offer days and the player's payer type. It writes the
 * coins and gems the chosen pack grants into Param3, records the SKU and offer state in shared
 * fields, sends two analytics events and hands the SKU to Purchaser.instance.BuyConsumable, with
 * any exception in that stretch reduced to a failure string in Param2.ReturnStatus.
 */
using System.Collections;
using CompleteProject;
using TiltingPoint;
using UnityEngine;

public partial class InAppPurchaseScript : MonoBehaviour
{

    /// <summary>
    /// Runs as a coroutine and must be started through StartCoroutine; index is the tapped slot,
    /// handled for 0 to 6. The cases read purchaseValueForGemPack at positions up to 9, so a
    /// shorter array throws inside the try and ends the purchase with a failure status instead of a
    /// buy request.
    /// </summary>
    private IEnumerator GemItemPurchaseEventTriggered(int index)
    {
        // The SDK start is requested only when the global flag says it is not yet initialized;
        // nothing later checks the flag again, so the purchase flow carries on whatever the
        // outcome of this call.
        if (!Global.isTPInitialized)
        {
            TiltingPointSDK.Instance.Initialize();
        }
        // WaitUntil re-checks the lambda every frame and resumes only once the sfx source stops
        // playing. This yield sits outside the try because C# does not allow yield return inside a
        // try block that has a catch, so an exception here, such as a null SoundManager.instance,
        // is not turned into a ReturnStatus.
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);

        // Everything from SKU selection to BuyConsumable runs inside this try, so an exception
        // thrown during selection stops the method before any purchase is requested.
        try
        {
            // payerType indexes each offer day's payerType array: NonPayer selects 1 and Free
            // selects 0, while any other payer type keeps the default 0 and shares the Free
            // configuration.
            int payerType = 0;

            if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                payerType = 1;
            }
            else if (typeOfPayer.Equals(TypeOfPayer.Free))
            {
                payerType = 0;
            }

            // The branches below treat -1 as no active offer day; any other value indexes offerDay
            // directly, so a day beyond the configured days throws and is reported through
            // ReturnStatus.
            int christmasOfferDayIndex = ChristmasOffer.instance.GetOfferDay();   
            int chineseOfferDayIndex = -1;            

            // Each case sets productSKU and both Param3 values as strings: sKUGCValue receives the
            // pack's coin amount and sKUPCValue its gem amount. Regular gem packs report "0"
            // coins, while offer packs add a percentage bonus to both. An index outside 0 to 6
            // matches no case, so productSKU and Param3 keep whatever they held before this call.
            switch (index)
            {
                case 0:
                    // Slot 0 has no offer variant and always buys the first regular gem pack.
                    productSKU = SKU_gempack1;
                    Param3.sKUGCValue = "0";
                    Param3.sKUPCValue = purchaseValueForGemPack[0].gems.ToString();
                    break;
                case 1:
                    if (christmasOfferDayIndex == -1 && chineseOfferDayIndex == -1)
                    {
                        // Slot 1 falls back to the regular second pack whenever neither seasonal
                        // offer day is active.
                        productSKU = SKU_gempack2;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[1].gems.ToString();
                    }
                    else if (christmasOfferDayIndex >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // From Christmas offer day 10 on, a non-paying player gets the discounted
                        // SKU only when the pack configured in store-only slot 1 for that day and
                        // payer type is this gem pack; otherwise the regular pack below is bought.
                        if (PackRequested.christmasOffer_gempack2.Equals(ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[1];
                            // The bonus uses integer division, so fractions are dropped: with 55
                            // gems and an offerPercent of 10, offerGems is 550 / 100 = 5 and the
                            // reported total is 60. offerPercent is a class field, so it keeps
                            // this value after the method returns and is not reset on the
                            // regular-pack paths.
                            int offerCoins = (purchaseValueForGemPack[1].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[1].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_gempack2;
                            Param3.sKUGCValue = (purchaseValueForGemPack[1].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[1].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack2;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[1].gems.ToString();
                        }
                    }
                    else if (chineseOfferDayIndex >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // Chinese New Year counterpart of the branch above for slot 1: it starts
                        // at day 3, again applies only to non-paying players, and uses the same
                        // store-only slot 1 test and the same bonus arithmetic.
                        if (PackRequested.chineseOffer_gemPack2.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[1];
                            int offerCoins = (purchaseValueForGemPack[1].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[1].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_gempack2;
                            Param3.sKUGCValue = (purchaseValueForGemPack[1].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[1].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack2;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[1].gems.ToString();
                        }
                    }
                    else
                    {
                        // Covers paying players and early offer days, for whom slot 1 is sold as
                        // the regular pack.
                        productSKU = SKU_gempack2;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[1].gems.ToString();
                    }
                    break;
                case 2:
                    if (PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
                    {
                        // While the pitch offer is available and the starter-pack timer is still
                        // running, slot 2 sells the starter pack, whose gem count is stored at
                        // position 7 of purchaseValueForGemPack. This check comes before the
                        // seasonal ones, so the starter pack takes precedence over any Christmas
                        // or Chinese New Year offer.
                        productSKU = SKU_starter_gem_pack1;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[7].gems.ToString();
                    }
                    else if (christmasOfferDayIndex == -1 && chineseOfferDayIndex == -1)
                    {
                        productSKU = SKU_gempack3;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                    }
                    else if (!typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // Players who are not NonPayer use the store-only list here, and only from
                        // Christmas day 17; this slot reads that list at position 3, whereas packs
                        // 2 and 4 read position 1.
                        if (christmasOfferDayIndex >= 17)
                        {
                            if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPackInStoreOnly[3]))
                            {
                                offerPercent = ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[3];
                                int offerCoins = (purchaseValueForGemPack[2].coins * offerPercent) / 100;
                                int offerGems = (purchaseValueForGemPack[2].gems * offerPercent) / 100;

                                productSKU = ChristmasOffer_SKU_gempack3;
                                Param3.sKUGCValue = (purchaseValueForGemPack[2].coins + offerCoins).ToString();
                                Param3.sKUPCValue = (purchaseValueForGemPack[2].gems + offerGems).ToString();
                            }
                            else
                            {
                                productSKU = SKU_gempack3;
                                Param3.sKUGCValue = "0";
                                Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                            }
                        }
                        else
                        {
                            productSKU = SKU_gempack3;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                        }
                    }
                    else if (christmasOfferDayIndex != -1)
                    {
                        // Non-paying players reach this branch on any active Christmas day and are
                        // matched against the regular offerPack list at position 1, with the bonus
                        // taken from offerPercent[1].
                        if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPack[1]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPercent[1];
                            int offerCoins = (purchaseValueForGemPack[2].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[2].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_gempack3;
                            Param3.sKUGCValue = (purchaseValueForGemPack[2].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[2].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack3;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                        }
                    }
                    else if (chineseOfferDayIndex != -1)
                    {
                        // Here the pack is matched against the store-only list at position 1, but
                        // the bonus comes from offerPercent[1], so the match and the percentage
                        // are read from different lists of the same day.
                        if (PackRequested.chineseOffer_gemPack3.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPercent[1];
                            int offerCoins = (purchaseValueForGemPack[2].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[2].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_gempack3;
                            Param3.sKUGCValue = (purchaseValueForGemPack[2].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[2].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack3;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                        }
                    }
                    else
                    {
                        productSKU = SKU_gempack3;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                    }
                    break;
                case 3:
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        // Once the starter timer has ended but the pitch offer is still available,
                        // slot 3 sells the first follow-up offer pack from position 8; slot 4 uses
                        // position 9 under the same condition.
                        productSKU = SKU_offer_gem_pack1;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[8].gems.ToString();
                    }
                    else if (christmasOfferDayIndex == -1 && chineseOfferDayIndex == -1)
                    {
                        productSKU = SKU_gempack4;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[3].gems.ToString();
                    }
                    else if (christmasOfferDayIndex >= 10 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // From Christmas day 10, paying players get the offer SKU when the day's
                        // store-only position 1 holds pack 4, with the store-only percentage as
                        // the bonus; non-paying players and Chinese New Year days fall through to
                        // the regular pack 4.
                        if (PackRequested.christmasOffer_gempack4.Equals(ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[1];
                            int offerCoins = (purchaseValueForGemPack[3].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[3].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_gempack4;
                            Param3.sKUGCValue = (purchaseValueForGemPack[3].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[3].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack4;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[3].gems.ToString();
                        }
                    }
                    else
                    {
                        productSKU = SKU_gempack4;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[3].gems.ToString();
                    }
                    break;
                case 4:
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_gem_pack2;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[9].gems.ToString();
                    }
                    else if (christmasOfferDayIndex == -1 && chineseOfferDayIndex == -1)
                    {
                        productSKU = SKU_gempack5;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[4].gems.ToString();
                    }
                    else if (christmasOfferDayIndex != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        // Pack 5 uses the regular offerPack list at position 1 on any active
                        // Christmas day, but only for paying players; non-paying players move on
                        // to the Chinese New Year check below.
                        if (PackRequested.christmasOffer_gempack5.Equals(ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPack[1]))
                        {
                            offerPercent = ChristmasOffer.instance.offerDay[christmasOfferDayIndex].payerType[payerType].offerPercent[1];
                            int offerCoins = (purchaseValueForGemPack[4].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[4].gems * offerPercent) / 100;

                            productSKU = ChristmasOffer_SKU_gempack5;
                            Param3.sKUGCValue = (purchaseValueForGemPack[4].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[4].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack5;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[4].gems.ToString();
                        }
                    }
                    else if (chineseOfferDayIndex != -1)
                    {
                        // Any payer type can reach this Chinese New Year branch, which uses
                        // offerPack[1] and offerPercent[1] of that day.
                        if (PackRequested.chineseOffer_gemPack5.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPack[1]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPercent[1];
                            int offerCoins = (purchaseValueForGemPack[4].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[4].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_gempack5;
                            Param3.sKUGCValue = (purchaseValueForGemPack[4].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[4].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack5;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[4].gems.ToString();
                        }
                    }
                    else
                    {
                        productSKU = SKU_gempack5;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[4].gems.ToString();
                    }
                    break;
                case 5:
                    if (chineseOfferDayIndex == -1)
                    {
                        // Slot 5 is the combo pack, whose values come from
                        // purchaseValueForCoinPack rather than the gem table; its regular version
                        // reports only coins, with "0" gems.
                        productSKU = SKU_combo_pack;
                        Param3.sKUGCValue = purchaseValueForCoinPack[5].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else if (chineseOfferDayIndex != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer) && chineseOfferDayIndex >= 7)
                    {
                        // From Chinese New Year day 7, paying players buy the Easter combo SKU
                        // when store-only position 3 matches easterOffer_comboPack; that version
                        // reports both coins and gems, each with the store-only bonus added.
                        if (PackRequested.easterOffer_comboPack.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPackInStoreOnly[3]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[3];
                            int offerCoins = (purchaseValueForCoinPack[5].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForCoinPack[5].gems * offerPercent) / 100;

                            productSKU = Easter_SKU_combo_pack;
                            Param3.sKUGCValue = (purchaseValueForCoinPack[5].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForCoinPack[5].gems + offerGems).ToString();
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
                case 6:
                    if (chineseOfferDayIndex == -1)
                    {
                        // Slot 6 is the sixth regular gem pack, whose only variant is a Chinese
                        // New Year store-only offer for paying players.
                        productSKU = SKU_gempack6;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[6].gems.ToString();
                    }
                    else if (chineseOfferDayIndex != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_gemPack6.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            offerPercent = ChineseNewYearEvent.instance.offerDay[chineseOfferDayIndex].payerType[payerType].storeOnlyOfferPercent[1];
                            int offerCoins = (purchaseValueForGemPack[6].coins * offerPercent) / 100;
                            int offerGems = (purchaseValueForGemPack[6].gems * offerPercent) / 100;

                            productSKU = ChineseOffer_SKU_gempack6;
                            Param3.sKUGCValue = (purchaseValueForGemPack[6].coins + offerCoins).ToString();
                            Param3.sKUPCValue = (purchaseValueForGemPack[6].gems + offerGems).ToString();
                        }
                        else
                        {
                            productSKU = SKU_gempack6;
                            Param3.sKUGCValue = "0";
                            Param3.sKUPCValue = purchaseValueForGemPack[6].gems.ToString();
                        }
                    }
                    else
                    {
                        productSKU = SKU_gempack6;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[6].gems.ToString();
                    }
                    break;
            }
            // tapItemSKU keeps a copy of the chosen SKU in a class field of its own, apart from
            // productSKU.
            tapItemSKU = productSKU;

            // Both events are sent in this order before the purchase request, so they are recorded
            // whatever the outcome of BuyConsumable.
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);

            // The flag records whether the pitch offer was available at the moment of this tap,
            // overwriting the value left by any earlier tap.
            if (PitchSystem.IsOfferAvailable)
            {
                iAPClickedWhenOfferAvailable = true;
            }
            else
            {
                iAPClickedWhenOfferAvailable = false;
            }

            // Only the SKU is passed on; the coin and gem amounts chosen for it are not passed
            // here and stay in Param3.
            Purchaser.instance.BuyConsumable(productSKU);

        }
        catch (System.Exception e)
        {
            // The failure status is a fixed prefix followed by the exception message; nothing else
            // is reset, so productSKU, Param3 and offerPercent may hold values from a partly
            // finished selection.
            Param2.ReturnStatus = "StoreScreenIAPProcess_Failed_" + e.Message;
        }
    }
}
