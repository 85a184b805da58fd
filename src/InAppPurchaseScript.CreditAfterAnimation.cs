/*
 * Credits the coins and gems of a finished store purchase, picked by its PackRequested value, and
 * shows the confirmation popup that goes with it. Each case first adds a base amount from
 * purchaseValueForCoinPack, purchaseValueForGemPack, server offer data or fixed numbers to
 * GameManager.TC, GameManager.TG and the lifetime totals in Global. Some cases then add an event
 * bonus when the Christmas, Chinese New Year, Thanksgiving or Cyber Monday state matches. After
 * the switch the store UI is rebuilt, Thanksgiving and Cyber Monday state is updated, and the
 * payer type is recomputed. The per-purchase flags are cleared last, because every popup decision
 * reads isTransactionPending before that reset.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class InAppPurchaseScript : MonoBehaviour
{
	#region MultiLingual_Changes
	/// <summary>
	/// Runs once per completed purchase and uses the instance state set up before the call:
	/// typeOfPayer still holds the payer type from before this purchase, and isTransactionPending
	/// chooses between the "purchaseRestored" and "awesome" popups. Each case credits its amounts
	/// independently, so the value tables must have enough entries for every index used below, up
	/// to index 9. A PackRequested value with no case credits nothing, but the UI refresh and flag
	/// reset after the switch still run.
	/// </summary>
	public void UpdateCoinsAndGoldAfterAnim(PackRequested requestID)
	{
		// Index into the payerType arrays of the Christmas and Chinese offer days: 1 for a
		// non-payer, 0 otherwise. The same index is used on payer and non-payer paths, so each
		// offerDay entry needs both slots filled.
		var payerType = 0;
		// Both offer days are read before the switch for every pack, even ones unrelated to either
		// event, so ChristmasOffer.instance and ChineseNewYearEvent.instance must exist whenever
		// this method runs. Later guards treat -1 as "no offer day" and use values of 0 and up as
		// indexes into offerDay.
		int christmasOfferDay = ChristmasOffer.instance.GetOfferDay();
		int chineseOfferDay = ChineseNewYearEvent.instance.GetOfferDay();
		// These locals are only used by the server-driven and fixed-amount cases near the end;
		// each case assigns what it reads, so C# definite assignment holds without initial values.
		int gemPercent;
		int secondOfferPercent;
		int currentCoins;
		int currentGems;
		int message;
		int coinAmount;
		int gemAMount;

		// The else branch writes the 0 that the declaration already set, so payerType is 0 for
		// every type other than NonPayer.
		if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
		{
			payerType = 1; //1=Non-Payer
		}
		else
		{
			payerType = 0;
		}

		switch (requestID)
		{
		// The Christmas coin pack 2 is always credited with entry 1 of the coin table first; any
		// bonus below is added on top of that base.
		case PackRequested.christmasOffer_coinpack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
			GameManager.TC += purchaseValueForCoinPack[1].coins;
			GameManager.TG += purchaseValueForCoinPack[1].gems;
			
			// The bonus applies only to a non-payer from offer day 10 onward. The >= 10 test also
			// keeps the array access below from using a negative day index.
			if (christmasOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				// The bonus is paid only when this pack is the first store-only pack set up for
				// the current day and payer type; if a different pack is set there, only the base
				// credit remains and no popup appears unless the purchase is being restored.
				if (PackRequested.christmasOffer_coinpack2.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
				{
					// The Christmas purchase counter goes up only when the bonus is actually
					// granted, not for every purchase of this pack.
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					// The percent comes from slot 0 of storeOnlyOfferPercent, the same slot that
					// was matched in offerPackInStoreOnly, so the two arrays must stay aligned by
					// position.
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
					Global.offerID = "nonpayer_3usd_double_payout_offer";

					// Bonus = base * percent / 100 with integer division, so fractions are
					// dropped. For example, a base of 1500 coins at 33 percent gives 49500 / 100 =
					// 495. The product is computed before dividing and must fit in an int.
					int coin = (purchaseValueForCoinPack[1].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[1].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					// A restored purchase reports the base coin amount from the table, while a
					// fresh purchase reports only the bonus value held in coin, not base plus
					// bonus.
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				// With no bonus, a fresh purchase shows no popup here; only a restored purchase
				// gets a message.
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
				}
			}

			break;

		// Same flow as the Christmas coin pack 2 but driven by the Chinese New Year offer day and
		// counter, with a lower day threshold of 3.
		case PackRequested.chineseOffer_coinPack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
			GameManager.TC += purchaseValueForCoinPack[1].coins;
			GameManager.TG += purchaseValueForCoinPack[1].gems;

			// A Chinese offer day of 3 or more also rules out -1 before offerDay is indexed.
			if (chineseOfferDay >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.chineseOffer_coinPack2.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
				{
					// The Chinese event keeps its own purchase counter, separate from the
					// Christmas one, and it too counts only purchases that earned the bonus.
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
					Global.offerID = "nonpayer_3usd_double_payout_offer";

					int coin = (purchaseValueForCoinPack[1].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[1].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
				}
			}
			break;

		// Coin pack 3 with Christmas pricing. Payers and non-payers read different arrays: payers
		// use store-only slot 2 from day 17 on, and non-payers use the regular offerPack slot 0 on
		// any valid day.
		case PackRequested.christmasOffer_coinpack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].gems;
			GameManager.TC += purchaseValueForCoinPack[2].coins;
			GameManager.TG += purchaseValueForCoinPack[2].gems;

			// The payer branch is checked first; a payer before day 17 only gets a restored popup,
			// if any.
			if (!typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (christmasOfferDay >= 17)
				{
					// Slot 2 of offerPackInStoreOnly is matched here, not slot 0 as for coin pack
					// 2, so each pack has its own position in the day's store-only list.
					if (PackRequested.christmasOffer_coinpack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[2]))
					{
						ChristmasOffer.OfferBuyCounterDuringChristmas++;
						var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[2];
						// Global.offerID is set only when the bonus is granted, so other paths
						// keep whatever value was there before.
						Global.offerID = "payer_5usd_double_payout_offer";

						int coin = (purchaseValueForCoinPack[2].coins * percentOffer) / 100;
						int gem = (purchaseValueForCoinPack[2].gems * percentOffer) / 100;

						GameManager.TC += coin;
						GameManager.TG += gem;

						Global.totalCoinsEarnedThroughoutTheGame += coin;
						Global.totalGemsEarnedThroughoutTheGame += gem;

						if (isTransactionPending)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
						}
						else
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
						}
					}
				}
				else
				{
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
					}
				}
			}
			else if (christmasOfferDay != -1)
			{
				// This is the non-payer path. It needs only a valid day, not a minimum day, and
				// uses the regular offerPack and offerPercent arrays instead of the store-only
				// ones.
				if (PackRequested.christmasOffer_coinpack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPack[0]))
				{
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPercent[0];
					Global.offerID = "nonpayer_5usd_double_payout_offer";

					int coin = (purchaseValueForCoinPack[2].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[2].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				// Reached by a non-payer with no Christmas offer day; the base credit stands
				// alone.
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
				}
			}

			break;

		// Chinese coin pack 3. Only non-payers get any extra handling; a payer gets the base
		// credit and no popup at all, even for a restored purchase.
		case PackRequested.chineseOffer_coinPack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].gems;
			GameManager.TC += purchaseValueForCoinPack[2].coins;
			GameManager.TG += purchaseValueForCoinPack[2].gems;

			if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				// The -1 check guards the offerDay index because this branch has no minimum-day
				// test.
				if (chineseOfferDay != -1)
				{
					// The pack is matched against store-only slot 0, but the percent comes from
					// offerPercent slot 0, so those two separate arrays must both be filled for
					// the day.
					if (PackRequested.chineseOffer_coinPack3.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
					{
						ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
						var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPercent[0];
						Global.offerID = "nonpayer_5usd_double_payout_offer";

						int coin = (purchaseValueForCoinPack[2].coins * percentOffer) / 100;
						int gem = (purchaseValueForCoinPack[2].gems * percentOffer) / 100;

						GameManager.TC += coin;
						GameManager.TG += gem;

						Global.totalCoinsEarnedThroughoutTheGame += coin;
						Global.totalGemsEarnedThroughoutTheGame += gem;

						if (isTransactionPending)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
						}
						else
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
						}
					}
				}
				else
				{
					// A non-payer outside the Chinese event only gets a message when the purchase
					// is being restored.
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
					}
				}
			}

			break;

		// Christmas coin pack 4 uses coin table entry 3 and gives a bonus only to payers from day
		// 10, matched on store-only slot 0 of the payer row.
		case PackRequested.christmasOffer_coinpack4:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
			GameManager.TC += purchaseValueForCoinPack[3].coins;
			GameManager.TG += purchaseValueForCoinPack[3].gems;

			if (christmasOfferDay >= 10 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				// The payer row (payerType 0) has its own slot 0, so this shares a slot number
				// with the non-payer coin pack 2 check without conflict.
				if (PackRequested.christmasOffer_coinpack4.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
				{
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
					Global.offerID = "payer_10usd_double_payout_offer";

					int coin = (purchaseValueForCoinPack[3].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[3].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
				}
			}

			break;

		// Chinese coin pack 4 mirrors the Christmas version but matches store-only slot 2 of the
		// payer row from Chinese day 3 onward.
		case PackRequested.chineseOffer_coinPack4:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
			GameManager.TC += purchaseValueForCoinPack[3].coins;
			GameManager.TG += purchaseValueForCoinPack[3].gems;

			// A non-payer, or any buyer before day 3, falls to the else branch and gets only the
			// base credit.
			if (chineseOfferDay >= 3 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.chineseOffer_coinPack4.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[2]))
				{
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].storeOnlyOfferPercent[2];
					Global.offerID = "payer_10usd_double_payout_offer";

					int coin = (purchaseValueForCoinPack[3].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[3].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
				}
			}

			break;

		// Christmas coin pack 5 (coin table entry 4) gives a payer bonus on any valid day, matched
		// against regular offerPack slot 0 instead of a store-only slot.
		case PackRequested.christmasOffer_coinpack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
			GameManager.TC += purchaseValueForCoinPack[4].coins;
			GameManager.TG += purchaseValueForCoinPack[4].gems;

			if (christmasOfferDay != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.christmasOffer_coinpack5.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPack[0]))
				{
					// In this case the analytics offer id comes from
					// SetOfferIDForThanksgivingAnalytics instead of a fixed string, and it is set
					// before the counter and credits change.
					SetOfferIDForThanksgivingAnalytics();
					ChristmasOffer.OfferBuyCounterDuringChristmas++;

					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPercent[0];

					int coin = (purchaseValueForCoinPack[4].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[4].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
				}
			}
			break;

		// Chinese coin pack 5 has no payer-type test, so both payers and non-payers can get the
		// bonus; payerType decides which row of the day is checked.
		case PackRequested.chineseOffer_coinPack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
			GameManager.TC += purchaseValueForCoinPack[4].coins;
			GameManager.TG += purchaseValueForCoinPack[4].gems;

			// A day of -1 skips the bonus for everyone; any other value is used directly as the
			// offerDay index.
			if (chineseOfferDay != -1)
			{
				if (PackRequested.chineseOffer_coinPack5.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPack[0]))
				{
					SetOfferIDForThanksgivingAnalytics();
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;

					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPercent[0];

					int coin = (purchaseValueForCoinPack[4].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[4].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
				}
			}

			break;

		// Chinese coin pack 6 reads coin table entry 6, not 5; entry 5 is used by the combo packs
		// below.
		case PackRequested.chineseOffer_coinPack6:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].gems;
			GameManager.TC += purchaseValueForCoinPack[6].coins;
			GameManager.TG += purchaseValueForCoinPack[6].gems;

			if (chineseOfferDay != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				// Payer-only bonus matched on store-only slot 0 of the payer row; the percent
				// comes from the matching storeOnlyOfferPercent slot.
				if (PackRequested.chineseOffer_coinPack6.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
				{
					SetOfferIDForThanksgivingAnalytics();
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;

					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].storeOnlyOfferPercent[0];

					int coin = (purchaseValueForCoinPack[6].coins * percentOffer) / 100;
					int gem = (purchaseValueForCoinPack[6].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coin + " " + Localization.Get("coins"));
					}

				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
				}
			}
			break;

		// Christmas gem pack 2 mirrors coin pack 2 but reads gem table entry 1 and store-only slot
		// 1, so a non-payer day can list one coin pack and one gem pack side by side.
		case PackRequested.christmasOffer_gempack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
			GameManager.TC += purchaseValueForGemPack[1].coins;
			GameManager.TG += purchaseValueForGemPack[1].gems;

			if (christmasOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.christmasOffer_gempack2.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
				{
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
					Global.offerID = "nonpayer_3usd_double_payout_offer";

					int coin = (purchaseValueForGemPack[1].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[1].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						// Gem packs report gems in their popups, while the coins from the same
						// table entry are still credited above.
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
					}
					else
					{
						// A fresh purchase again reports only the gem bonus held in gem, not the
						// total credited.
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
				}
			}

			break;

		// Chinese gem pack 2: non-payer bonus from Chinese day 3, using store-only slot 1 for both
		// the pack match and the percent.
		case PackRequested.chineseOffer_gemPack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
			GameManager.TC += purchaseValueForGemPack[1].coins;
			GameManager.TG += purchaseValueForGemPack[1].gems;

			if (chineseOfferDay >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.chineseOffer_gemPack2.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
				{
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
					Global.offerID = "nonpayer_3usd_double_payout_offer";

					int coin = (purchaseValueForGemPack[1].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[1].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
				}
			}
			break;

		// Christmas gem pack 3 follows the coin pack 3 split: payers use store-only slot 3 from
		// day 17, and non-payers use regular slot 1 on any valid day.
		case PackRequested.christmasOffer_gempack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
			GameManager.TC += purchaseValueForGemPack[2].coins;
			GameManager.TG += purchaseValueForGemPack[2].gems;

			if (!typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (christmasOfferDay >= 17)
				{
					// Slot 3 is the payer-row position of this gem pack, next to coin pack 3 in
					// slot 2.
					if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[3]))
					{
						ChristmasOffer.OfferBuyCounterDuringChristmas++;
						var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[3];
						Global.offerID = "payer_5usd_double_payout_offer";

						int coin = (purchaseValueForGemPack[2].coins * percentOffer) / 100;
						int gem = (purchaseValueForGemPack[2].gems * percentOffer) / 100;

						GameManager.TC += coin;
						GameManager.TG += gem;

						Global.totalCoinsEarnedThroughoutTheGame += coin;
						Global.totalGemsEarnedThroughoutTheGame += gem;

						if (isTransactionPending)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
						}
						else
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
						}
					}
				}
				else
				{
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
					}
				}
			}
			else if (christmasOfferDay != -1)
			{
				// Non-payer path for gem pack 3, using offerPack and offerPercent slot 1, the gem
				// counterpart of coin pack 3's slot 0.
				if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPack[1]))
				{
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPercent[1];
					Global.offerID = "nonpayer_5usd_double_payout_offer";

					int coin = (purchaseValueForGemPack[2].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[2].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
				}
			}

			break;

		// Chinese gem pack 3: non-payers only, matched on store-only slot 1 but paid with regular
		// offerPercent slot 1; payers get the base credit with no popup.
		case PackRequested.chineseOffer_gemPack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
			GameManager.TC += purchaseValueForGemPack[2].coins;
			GameManager.TG += purchaseValueForGemPack[2].gems;

			if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (chineseOfferDay != -1)
				{
					if (PackRequested.chineseOffer_gemPack3.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
					{
						ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
						var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPercent[1];
						Global.offerID = "nonpayer_5usd_double_payout_offer";

						int coin = (purchaseValueForGemPack[2].coins * percentOffer) / 100;
						int gem = (purchaseValueForGemPack[2].gems * percentOffer) / 100;

						GameManager.TC += coin;
						GameManager.TG += gem;

						Global.totalCoinsEarnedThroughoutTheGame += coin;
						Global.totalGemsEarnedThroughoutTheGame += gem;

						if (isTransactionPending)
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
						}
						else
						{
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
						}
					}
				}
				else
				{
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
					}
				}
			}
			break;

		// Christmas gem pack 4: payer bonus from day 10, matched on store-only slot 1 of the payer
		// row, next to coin pack 4 in slot 0.
		case PackRequested.christmasOffer_gempack4:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[3].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[3].gems;
			GameManager.TC += purchaseValueForGemPack[3].coins;
			GameManager.TG += purchaseValueForGemPack[3].gems;

			if (christmasOfferDay >= 10 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.christmasOffer_gempack4.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
				{
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
					Global.offerID = "payer_10usd_double_payout_offer";

					int coin = (purchaseValueForGemPack[3].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[3].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}

				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
				}
			}
			break;

		// Christmas gem pack 5: payer bonus on any valid day, regular offerPack slot 1, with the
		// offer id set through SetOfferIDForThanksgivingAnalytics.
		case PackRequested.christmasOffer_gempack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;
			GameManager.TC += purchaseValueForGemPack[4].coins;
			GameManager.TG += purchaseValueForGemPack[4].gems;

			if (christmasOfferDay != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.christmasOffer_gempack5.Equals(ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPack[1]))
				{
					SetOfferIDForThanksgivingAnalytics();
					ChristmasOffer.OfferBuyCounterDuringChristmas++;
					var percentOffer = ChristmasOffer.instance.offerDay[christmasOfferDay].payerType[payerType].offerPercent[1];

					int coin = (purchaseValueForGemPack[4].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[4].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
				}
			}
			break;

		// Chinese gem pack 5 has no payer-type test, like Chinese coin pack 5, so either row of
		// the day can grant the bonus.
		case PackRequested.chineseOffer_gemPack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;
			GameManager.TC += purchaseValueForGemPack[4].coins;
			GameManager.TG += purchaseValueForGemPack[4].gems;

			if (chineseOfferDay != -1)
			{
				if (PackRequested.chineseOffer_gemPack5.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPack[1]))
				{
					SetOfferIDForThanksgivingAnalytics();
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPercent[1];

					int coin = (purchaseValueForGemPack[4].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[4].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
				}
			}

			break;

		// Chinese gem pack 6 reads gem table entry 6 and gives a payer-only bonus matched on
		// store-only slot 1.
		case PackRequested.chineseOffer_gemPack6:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[6].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[6].gems;
			GameManager.TC += purchaseValueForGemPack[6].coins;
			GameManager.TG += purchaseValueForGemPack[6].gems;

			if (chineseOfferDay != -1 && !typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (PackRequested.chineseOffer_gemPack6.Equals(ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
				{
					SetOfferIDForThanksgivingAnalytics();
					ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
					var percentOffer = ChineseNewYearEvent.instance.offerDay[chineseOfferDay].payerType[payerType].storeOnlyOfferPercent[1];

					int coin = (purchaseValueForGemPack[6].coins * percentOffer) / 100;
					int gem = (purchaseValueForGemPack[6].gems * percentOffer) / 100;

					GameManager.TC += coin;
					GameManager.TG += gem;

					Global.totalCoinsEarnedThroughoutTheGame += coin;
					Global.totalGemsEarnedThroughoutTheGame += gem;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gem + " " + Localization.Get("gems"));
					}
				}
			}
			else
			{
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
				}
			}

			break;

		// The starter coin pack shares coin table entry 1 with coin pack 2 and has no bonus logic;
		// a fresh purchase shows no popup from this method.
		case PackRequested.starter_coin_pack:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
			GameManager.TC += purchaseValueForCoinPack[1].coins;
			GameManager.TG += purchaseValueForCoinPack[1].gems;

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 1 can be doubled by the Thanksgiving offer when that offer is active with id
		// 0.
		case PackRequested.coinpack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].gems;
			GameManager.TC += purchaseValueForCoinPack[0].coins;
			GameManager.TG += purchaseValueForCoinPack[0].gems;

			// All four conditions must hold: the event trigger is reached, the active offer id is
			// 0, the offer popup has been auto-shown, and no cooldown is running. If any fails,
			// control drops to the restored-only popup after the nested ifs.
			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(0))
				{
					if(thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
					{
						if (!Global.IsThanksGivingOfferCooldownPeriodOn)
						{
							// The doubling is done by adding the same table entry a second time.
							// For example, a 1000-coin entry credits 2000 in total, and the
							// lifetime totals rise by the same 2000.
							Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].coins;
							Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].gems;
							GameManager.TC += purchaseValueForCoinPack[0].coins;
							GameManager.TG += purchaseValueForCoinPack[0].gems;

							Global.offerID = "nonpayer_1usd_double_payout_offer";

							if (isTransactionPending)
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
							}
							else
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
							}
							// This break leaves the whole switch, so the restored popup below is
							// not shown a second time for a doubled purchase.
							break;
						}
					}
				}
			}

			// Reached when the Thanksgiving doubling did not apply.
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 2 doubles under Thanksgiving offer id 1, with the same nested conditions and
		// the same early break as coin pack 1.
		case PackRequested.coinpack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
			GameManager.TC += purchaseValueForCoinPack[1].coins;
			GameManager.TG += purchaseValueForCoinPack[1].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(1))
				{
					if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
					{
						if (!Global.IsThanksGivingOfferCooldownPeriodOn)
						{
							// Here the offer id is set before the second credit; the order makes
							// no difference because none of these lines read Global.offerID.
							Global.offerID = "nonpayer_3usd_double_payout_offer";
							Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
							Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
							GameManager.TC += purchaseValueForCoinPack[1].coins;
							GameManager.TG += purchaseValueForCoinPack[1].gems;

							if (isTransactionPending)
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
							}
							else
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
							}
							break;
						}
					}
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 3 has no Thanksgiving or Cyber Monday offer, so only the base credit and the
		// restored popup apply.
		case PackRequested.coinpack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].gems;
			GameManager.TC += purchaseValueForCoinPack[2].coins;
			GameManager.TG += purchaseValueForCoinPack[2].gems;

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 4 (coin table entry 3) doubles under Thanksgiving offer id 2.
		case PackRequested.coinpack4:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
			GameManager.TC += purchaseValueForCoinPack[3].coins;
			GameManager.TG += purchaseValueForCoinPack[3].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(2))
				{
					if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
					{
						if (!Global.IsThanksGivingOfferCooldownPeriodOn)
						{
							Global.offerID = "nonpayer_10usd_double_payout_offer";
							Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
							Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
							GameManager.TC += purchaseValueForCoinPack[3].coins;
							GameManager.TG += purchaseValueForCoinPack[3].gems;

							if (isTransactionPending)
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
							}
							else
							{
								MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
							}
							break;
						}
					}
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 5 (coin table entry 4) doubles under Thanksgiving offer id 3, which also has a
		// purchase limit.
		case PackRequested.coinpack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
			GameManager.TC += purchaseValueForCoinPack[4].coins;
			GameManager.TG += purchaseValueForCoinPack[4].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				// Besides the usual Thanksgiving checks, LimitFor20DollarIAPPurchase must still be
				// above zero, so once the limit is used up this pack goes back to the single base
				// credit.
				if (Global.ActiveOfferID.Equals(3) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && !Global.IsThanksGivingOfferCooldownPeriodOn && ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
				{
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
					// The analytics offer id is set between the second lifetime-total credit and
					// the second GameManager credit; these calls can be reordered as long as all
					// of them stay inside this branch.
					SetOfferIDForThanksgivingAnalytics();
					GameManager.TC += purchaseValueForCoinPack[4].coins;
					GameManager.TG += purchaseValueForCoinPack[4].gems;

					//reduce 20dollar iap purchase limit by 1
					ThanksGivingEvent.LimitFor20DollarIAPPurchase--;

					//set boolean true for "at least once purchase" in 20 dollar iap
					if (!Global.Is20DollarIapPurchasedOnce)
					{
						// The flag is only ever raised here, so once set it stays true no matter
						// how many more purchases follow.
						Global.Is20DollarIapPurchasedOnce = true;
					}

					// When the limit reaches zero, for example going from 1 to 0 on this purchase,
					// every Thanksgiving offer element and the extra labels on all coin and gem
					// pack cells are hidden, so the offer is no longer shown in the store or on
					// the menu HUD.
					if (ThanksGivingEvent.LimitFor20DollarIAPPurchase <= 0)
					{
						thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
						thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
						thanksGivingEvent.thanksGivingOfferButton.SetActive(false);
						thanksGivingEvent.thanksGivingBG.SetActive(false);
						// The loops cover every label in both arrays, so an empty array just skips
						// its loop.
						for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
						{
							iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
						}

						for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
						{
							iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
						}

						thanksGivingEvent.menuHUDCoinOffer.SetActive(false);
						thanksGivingEvent.menuHUDGemOffer.SetActive(false);
					}
					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
					}
					// Leaves the switch after the doubled credit and popup, skipping the
					// restored-only popup below.
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
			}
			break;

		// Coin pack 6 (coin table entry 6) doubles under the Cyber Monday offer, id 4, which only
		// requires the Cyber Monday trigger and its auto-shown flag, with no cooldown or limit.
		case PackRequested.coinpack6:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].gems;
			GameManager.TC += purchaseValueForCoinPack[6].coins;
			GameManager.TG += purchaseValueForCoinPack[6].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
			{
				if (Global.ActiveOfferID.Equals(4) && Global.IsCyberMondayOfferAutoShownOnce)
				{
					Global.offerID = "cybermonday_100usd_double_payout_offer";
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].gems;
					GameManager.TC += purchaseValueForCoinPack[6].coins;
					GameManager.TG += purchaseValueForCoinPack[6].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
					}
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
			}
			break;

		// The starter gem pack reuses gem table entry 2, the same entry as gem pack 3, and has no
		// bonus.
		case PackRequested.starter_gem_pack:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
			GameManager.TC += purchaseValueForGemPack[2].coins;
			GameManager.TG += purchaseValueForGemPack[2].gems;

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 1 doubles under Thanksgiving offer id 0, with the conditions joined in one if
		// instead of nested; the behavior matches coin pack 1.
		case PackRequested.gempack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[0].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[0].gems;
			GameManager.TC += purchaseValueForGemPack[0].coins;
			GameManager.TG += purchaseValueForGemPack[0].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(0) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && !Global.IsThanksGivingOfferCooldownPeriodOn)
				{
					Global.offerID = "nonpayer_1usd_double_payout_offer";
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[0].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[0].gems;
					GameManager.TC += purchaseValueForGemPack[0].coins;
					GameManager.TG += purchaseValueForGemPack[0].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
					}
					// The break inside the if leaves the switch, so the fallback popup after it
					// runs only when the doubling was skipped.
					break;

				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 2 doubles under Thanksgiving offer id 1, the gem counterpart of coin pack 2.
		case PackRequested.gempack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
			GameManager.TC += purchaseValueForGemPack[1].coins;
			GameManager.TG += purchaseValueForGemPack[1].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(1) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && !Global.IsThanksGivingOfferCooldownPeriodOn)
				{
					Global.offerID = "nonpayer_3usd_double_payout_offer";
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
					GameManager.TC += purchaseValueForGemPack[1].coins;
					GameManager.TG += purchaseValueForGemPack[1].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
					}
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 3 has no event offer, like coin pack 3.
		case PackRequested.gempack3:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
			GameManager.TC += purchaseValueForGemPack[2].coins;
			GameManager.TG += purchaseValueForGemPack[2].gems;

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 4 (gem table entry 3) doubles under Thanksgiving offer id 2.
		case PackRequested.gempack4:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[3].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[3].gems;
			GameManager.TC += purchaseValueForGemPack[3].coins;
			GameManager.TG += purchaseValueForGemPack[3].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(2) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && !Global.IsThanksGivingOfferCooldownPeriodOn)
				{
					Global.offerID = "nonpayer_10usd_double_payout_offer";
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[3].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[3].gems;
					GameManager.TC += purchaseValueForGemPack[3].coins;
					GameManager.TG += purchaseValueForGemPack[3].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
					}
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 5 (gem table entry 4) is the gem counterpart of coin pack 5: it doubles under
		// offer id 3 while LimitFor20DollarIAPPurchase is above zero.
		case PackRequested.gempack5:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;
			GameManager.TC += purchaseValueForGemPack[4].coins;
			GameManager.TG += purchaseValueForGemPack[4].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
			{
				if (Global.ActiveOfferID.Equals(3) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && !Global.IsThanksGivingOfferCooldownPeriodOn && ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
				{
					// Here the offer id is set first and the second GameManager credit waits until
					// after the limit and UI handling, but the final totals match coin pack 5.
					SetOfferIDForThanksgivingAnalytics();
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;

					//reduce 20dollar iap purchase limit by 1
					ThanksGivingEvent.LimitFor20DollarIAPPurchase--;

					//set boolean true for "at least once purchase" in 20 dollar iap
					if (!Global.Is20DollarIapPurchasedOnce)
					{
						Global.Is20DollarIapPurchasedOnce = true;
					}

					// Reaching zero hides the same Thanksgiving elements as in the coin pack 5
					// case, so buying the last allowed unit of either pack ends the offer display.
					if (ThanksGivingEvent.LimitFor20DollarIAPPurchase <= 0)
					{
						thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
						thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
						thanksGivingEvent.thanksGivingOfferButton.SetActive(false);
						thanksGivingEvent.thanksGivingBG.SetActive(false);
						for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
						{
							iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
						}

						for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
						{
							iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
						}

						thanksGivingEvent.menuHUDCoinOffer.SetActive(false);
						thanksGivingEvent.menuHUDGemOffer.SetActive(false);
					}
					
					// The second GameManager credit that completes the doubling, added after the
					// UI handling above.
					GameManager.TC += purchaseValueForGemPack[4].coins;
					GameManager.TG += purchaseValueForGemPack[4].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
					}

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
					}
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
			}
			break;

		// Gem pack 6 (gem table entry 6) doubles under the Cyber Monday offer id 4, matching coin
		// pack 6.
		case PackRequested.gempack6:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[6].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[6].gems;
			GameManager.TC += purchaseValueForGemPack[6].coins;
			GameManager.TG += purchaseValueForGemPack[6].gems;

			if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
			{
				if (Global.ActiveOfferID.Equals(4) && Global.IsCyberMondayOfferAutoShownOnce)
				{
					Global.offerID = "cybermonday_100usd_double_payout_offer";
					Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[6].coins;
					Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[6].gems;
					GameManager.TC += purchaseValueForGemPack[6].coins;
					GameManager.TG += purchaseValueForGemPack[6].gems;

					if (isTransactionPending)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
					}
					break;
				}
			}

			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
			}
			break;

		// Combo pack 1 reads coin table entry 5 for both coins and gems and credits that entry
		// twice. For example, an entry of 500 coins and 20 gems adds 1000 coins and 40 gems.
		case PackRequested.combopack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
			GameManager.TC += purchaseValueForCoinPack[5].coins;
			GameManager.TG += purchaseValueForCoinPack[5].gems;
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
			GameManager.TC += purchaseValueForCoinPack[5].coins;
			GameManager.TG += purchaseValueForCoinPack[5].gems;

			if (isTransactionPending)
			{
				// The restored message multiplies the entry by 2 to report the full credited
				// amount.
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[5].coins + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems + " " + Localization.Get("gems"));
			}
			break;

		// The Easter combo pack reads the same coin table entry 5 as combo pack 1 and adds it
		// repeatedly to GameManager and the lifetime totals.
		case PackRequested.easterOffer_comboPack:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
			GameManager.TC += purchaseValueForCoinPack[5].coins;
			GameManager.TG += purchaseValueForCoinPack[5].gems;
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
			GameManager.TC += purchaseValueForCoinPack[5].coins;
			GameManager.TG += purchaseValueForCoinPack[5].gems;
			GameManager.TC += purchaseValueForCoinPack[5].coins;
			GameManager.TG += purchaseValueForCoinPack[5].gems;

			if (isTransactionPending)
			{
				// Both popups for this pack report twice the entry's coins and gems.
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
			}
			break;
			
		// The starter coin pack 1 (coin table entry 7) credits the full entry but reports half of
		// it. Integer division truncates, so an entry of 5001 is reported as 2500.
		case PackRequested.starter_coin_pack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[7].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[7].gems;
			GameManager.TC += purchaseValueForCoinPack[7].coins;
			GameManager.TG += purchaseValueForCoinPack[7].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[7].coins / 2 + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[7].coins / 2 + " " + Localization.Get("coins"));
			}
			break;
			
		// The starter gem pack 1 (gem table entry 7) follows the same rule: full credit, half
		// reported.
		case PackRequested.starter_gem_pack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[7].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[7].gems;
			GameManager.TC += purchaseValueForGemPack[7].coins;
			GameManager.TG += purchaseValueForGemPack[7].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[7].gems / 2 + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[7].gems / 2 + " " + Localization.Get("gems"));
			}
			break;
			
		// Offer coin pack 1 (coin table entry 8): full credit, with half of the coins shown in
		// either popup.
		case PackRequested.offer_coin_pack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[8].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[8].gems;
			GameManager.TC += purchaseValueForCoinPack[8].coins;
			GameManager.TG += purchaseValueForCoinPack[8].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[8].coins / 2 + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[8].coins / 2 + " " + Localization.Get("coins"));
			}
			break;

		// Offer coin pack 2 (coin table entry 9), the last coin table index this method reads, so
		// the coin table needs at least 10 entries.
		case PackRequested.offer_coin_pack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[9].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[9].gems;
			GameManager.TC += purchaseValueForCoinPack[9].coins;
			GameManager.TG += purchaseValueForCoinPack[9].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[9].coins / 2 + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[9].coins / 2 + " " + Localization.Get("coins"));
			}
			break;

		// Offer gem pack 1 (gem table entry 8): full credit, half of the gems shown.
		case PackRequested.offer_gem_pack1:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[8].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[8].gems;
			GameManager.TC += purchaseValueForGemPack[8].coins;
			GameManager.TG += purchaseValueForGemPack[8].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[8].gems / 2 + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[8].gems / 2 + " " + Localization.Get("gems"));
			}
			break;
			
		// Offer gem pack 2 (gem table entry 9), so the gem table also needs at least 10 entries.
		case PackRequested.offer_gem_pack2:
			Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[9].coins;
			Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[9].gems;
			GameManager.TC += purchaseValueForGemPack[9].coins;
			GameManager.TG += purchaseValueForGemPack[9].gems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[9].gems / 2 + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[9].gems / 2 + " " + Localization.Get("gems"));
			}
			break;

		// The non-payer starter offer takes its amounts and multipliers from the first entry of
		// the server's non-payer offer data instead of the local tables.
		case PackRequested.npu_starter_offer:
			// The terminated event is sent at most once while IsPeriodicOfferTerminatedEventSent
			// stays true. Clearing the started flag allows a later start event to be sent again.
			if (!Global.IsPeriodicOfferTerminatedEventSent)
			{
				Global.IsPeriodicOfferTerminatedEventSent = true;
				
				//for analytics
				Global.IsPeriodicOfferStartedEventSent = false;
				Global.offerNameForSpecialOffer = "install_starter_pack";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.periodic_offer_terminated);
			}
			// offerPercent is not declared in this method, so the multiplier written here stays on
			// the instance after the call returns.
			offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;

			// The multipliers are percentages: a coin_Amount of 1000 with a coin_multiplier of 200
			// credits 1000 * 200 / 100 = 2000 coins. The product is computed before dividing and
			// must fit in an int.
			currentCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			// For non-payer offers the coin message is the full credited amount, while the gem
			// message below is only the part above the base gem_Amount. A gem_Amount of 50 at 200
			// percent credits 100 gems and reports 50.
			message = currentCoins;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount;
			
			// The server offerType only picks the wording; the coins and gems above are credited
			// whatever the type. An offerType matching none of these cases credits silently with
			// no popup.
			switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;

			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;

			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			// Bundle and combo offers share one message that lists both the coin and the gem
			// figures.
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;

		// The fortnightly and monthly non-payer offers share one case. Apart from the analytics
		// step they repeat the starter offer, reading the same nonPayerData[0] entry.
		case PackRequested.npu_fortnightly_offer:
		case PackRequested.npu_monthly_offer:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
			currentCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins;
			// As in the starter offer, gems are reported as the extra over gem_Amount while coins
			// are reported in full.
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;
			
		// Payer monthly offers map to payerData entries 0, 1 and 2 for offers 1, 2 and 3, and the
		// fortnightly payer offers reuse the same three entries.
		case PackRequested.pu_monthly_offer1:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			// For payer offers both messages show only the extra over the base amounts. A
			// coin_Amount of 1000 at 150 percent credits 1500 and reports 500; a multiplier of 100
			// would report 0.
			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;

		// Same calculation as monthly offer 1, reading payerData[1].
		case PackRequested.pu_monthly_offer2:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;

		// Same calculation, reading payerData[2]; the payer data array needs at least three
		// entries for these cases.
		case PackRequested.pu_monthly_offer3:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;

		// Fortnightly payer offer 1 reads payerData[0], the same entry as monthly offer 1, so both
		// pay identical amounts.
		case PackRequested.pu_fortnightly_offer1:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;
			
		// Fortnightly payer offer 2 reads payerData[1], shared with monthly offer 2.
		case PackRequested.pu_fortnightly_offer2:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;
			
		// Fortnightly payer offer 3 reads payerData[2], shared with monthly offer 3.
		case PackRequested.pu_fortnightly_offer3:
			offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
			gemPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;

			currentCoins = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent / 100;
			currentGems = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * gemPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;

			message = currentCoins - SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount;
			gemAMount = currentGems - SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount;
			
			switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
			{
			case (int)ServerDataConfigHandler.OfferType.CoinOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.GemOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			
			case (int)ServerDataConfigHandler.OfferType.BundleOffer:
			case (int)ServerDataConfigHandler.OfferType.ComboOffer:
				if (isTransactionPending)
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + message + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
				}
				break;
			}
			break;

		// Picnic offers use fixed amounts in code instead of table or server data. The coin
		// multiplier is offerPercent and the gem multiplier is secondOfferPercent, and both are
		// applied with the same times-percent-over-100 rule.
		case PackRequested.coin_pack2_npu_picnic_offer:
			offerPercent = 200;
			secondOfferPercent = 100;
			// 15000 * 200 / 100 = 30000 coins are credited; the gem line always gives 0 because
			// its base is 0.
			currentCoins = 15000 * offerPercent / 100;
			currentGems = 0 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			// OfferBuyCount is a member, not a local, so every picnic purchase adds to a count
			// that lasts beyond this call.
			OfferBuyCount++;
			// The popup reports only the extra: 30000 - 15000 = 15000 coins.
			coinAmount = currentCoins - 15000;
			gemAMount = currentGems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			break;

		// 35000 * 200 / 100 = 70000 coins credited, reported as the extra 35000.
		case PackRequested.coin_pack3_npu_picnic_offer:
			offerPercent = 200;
			secondOfferPercent = 100;
			currentCoins = 35000 * offerPercent / 100;
			currentGems = 0 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins - 35000;
			gemAMount = currentGems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			break;
			
		// 100000 * 200 / 100 = 200000 coins credited, reported as 100000.
		case PackRequested.coin_pack4_pu_picnic_offer:
			offerPercent = 200;
			secondOfferPercent = 100;
			currentCoins = 100000 * offerPercent / 100;
			currentGems = 0 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins - 100000;
			gemAMount = currentGems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			break;
			
		// At 300 percent, 1000000 * 300 = 300000000 still fits in an int before dividing, giving
		// 3000000 coins credited and 2000000 reported.
		case PackRequested.coin_pack6_pu_picnic_offer:
			offerPercent = 300;
			secondOfferPercent = 100;
			currentCoins = 1000000 * offerPercent / 100;
			currentGems = 0 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins - 1000000;
			gemAMount = currentGems;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coinAmount + " " + Localization.Get("coins"));
			}
			break;

		// Gem-only picnic offer: the multiplier moves to secondOfferPercent, so 60 * 200 / 100 =
		// 120 gems are credited and 60 reported, with no coins.
		case PackRequested.gem_pack3_npu_picnic_offer:
			offerPercent = 100;
			secondOfferPercent = 200;
			currentCoins = 0 * offerPercent / 100;
			currentGems = 60 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins;
			gemAMount = currentGems - 60;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			break;
			
		// 300 * 200 / 100 = 600 gems credited, 300 reported.
		case PackRequested.gem_pack4_pu_picnic_offer:
			offerPercent = 100;
			secondOfferPercent = 200;
			currentCoins = 0 * offerPercent / 100;
			currentGems = 300 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins;
			gemAMount = currentGems - 300;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			break;
			
		// 125 * 200 / 100 = 250 gems credited, 125 reported.
		case PackRequested.gem_pack5_npu_picnic_offer:
			offerPercent = 100;
			secondOfferPercent = 200;
			currentCoins = 0 * offerPercent / 100;
			currentGems = 125 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins;
			gemAMount = currentGems - 125;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			break;
			
		// At 300 percent, 5000 * 300 / 100 = 15000 gems credited, 10000 reported.
		case PackRequested.gem_pack6_pu_picnic_offer:
			offerPercent = 100;
			secondOfferPercent = 300;
			currentCoins = 0 * offerPercent / 100;
			currentGems = 5000 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins;
			gemAMount = currentGems - 5000;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + gemAMount + " " + Localization.Get("gems"));
			}
			break;
			
		// The combo picnic offer triples both: 300000 coins and 2250 gems credited, with 200000
		// coins and 1500 gems reported.
		case PackRequested.combo_pack_pu_picnic_offer:
			offerPercent = 300;
			secondOfferPercent = 300;
			currentCoins = 100000 * offerPercent / 100;
			currentGems = 750 * secondOfferPercent / 100;
			GameManager.TC += currentCoins;
			GameManager.TG += currentGems;
			Global.totalCoinsEarnedThroughoutTheGame += currentCoins;
			Global.totalGemsEarnedThroughoutTheGame += currentGems;
			OfferBuyCount++;
			coinAmount = currentCoins - 100000;
			gemAMount = currentGems - 750;
			
			if (isTransactionPending)
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + coinAmount + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
			}
			else
			{
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + coinAmount + " " + Localization.Get("coins") + " & " + gemAMount + " " + Localization.Get("gems"));
			}
			break;

		// These combo packs credit fixed amounts and show no popup here;
		// MiniStoreScript.instance.ProcessComplete is called after the credit, and that instance
		// must exist for these packs.
		case PackRequested.combo_pack_cms_5:
			GameManager.TC += 7500;
			GameManager.TG += 30;
			Global.totalCoinsEarnedThroughoutTheGame += 7500;
			Global.totalGemsEarnedThroughoutTheGame += 30;
			MiniStoreScript.instance.ProcessComplete();
			break;

		// Same as the smaller pack with 20000 coins and 70 gems.
		case PackRequested.combo_pack_cms_10:
			GameManager.TC += 20000;
			GameManager.TG += 70;
			Global.totalCoinsEarnedThroughoutTheGame += 20000;
			Global.totalGemsEarnedThroughoutTheGame += 70;
			MiniStoreScript.instance.ProcessComplete();
			break;
		}
		
		// The store UI is rebuilt after every purchase, so labels and the grid reflect any offer
		// state changed in the switch, such as a used-up Thanksgiving limit.
		iAPMenuUIElements.SetEventUI();
		iAPMenuUIElements.SetGrid();

		// typeOfPayer still holds the pre-purchase value here, so this block runs only for a buyer
		// who was a non-payer before this purchase. Any pack counts, not only Thanksgiving offer
		// packs, once the trigger is reached and the popup has been auto-shown.
		if(typeOfPayer.Equals(TypeOfPayer.NonPayer) && thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
		{
			Global.IsThanksGivingOfferConvertedPayer= true;
			Global.IsThanksGivingOfferCooldownPeriodOn = true;
			// The cooldown start is stored as the server time converted to a string, so any code
			// reading it back has to parse that text form.
			Global.ThanksGivingOfferCoolDownStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
			// The popup and its background are hidden only if the popup is open; otherwise they
			// are left as they are.
			if (thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
			{
				thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
				thanksGivingEvent.thanksGivingBG.SetActive(false);
			}
			thanksGivingEvent.SetThanksGivingOfferButton();
		}
		else if(typeOfPayer.Equals(TypeOfPayer.NonPayer) && thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent() && Global.IsCyberMondayOfferAutoShownOnce)
		{
			// The Cyber Monday path is tried only when the Thanksgiving one did not match. It
			// marks the buyer as converted but starts no cooldown.
			Global.IsThanksGivingOfferConvertedPayer= true;
			thanksGivingEvent.SetCyberMondayOfferButton();
		}
		
		// The payer type is recomputed only after both event checks, because those checks must see
		// the pre-purchase value; moving this call earlier would keep them from firing for
		// first-time buyers.
		SetTypeOfPayer();
		
		// previousTypeOfPayer is read after SetTypeOfPayer and decides whether the special offer
		// grid is cut back for a buyer who had been a non-payer.
		if(iAPMenuUIElements.previousTypeOfPayer.Equals(TypeOfPayer.NonPayer))
		{
			// The loop starts at 1, so the first child of the special offer grid stays visible and
			// all later children are hidden.
			for(int i=1;i<iAPMenuUIElements.gridSpecialOfferPack.childCount;i++)
			{
				iAPMenuUIElements.gridSpecialOfferPack.GetChild(i).gameObject.SetActive(false);
			}
			// The starter pack is marked expired together with the grid change, so a converted
			// buyer no longer sees it.
			ServerDataConfigHandler.IsStarterPackExpired = true;
			
			// The UI is rebuilt a second time so the grid reflects the hidden children and the
			// expired starter pack.
			iAPMenuUIElements.SetEventUI();
			iAPMenuUIElements.SetGrid();
		}
		
		// The pending flag is cleared only after every popup choice in the switch has read it;
		// clearing it earlier would turn restored-purchase messages into fresh-purchase ones.
		isTransactionPending = false;
		
		// The treasury display is refreshed after all credits, including any doubling and bonus
		// amounts.
		MainMenuState.instance.UpdateTreasury ();	
		isInApp = false;

		// Resetting the requested pack to Default, together with isInApp and the HUD animation
		// flags, ends this purchase's state before the next request.
		packRequested = PackRequested.Default;
		isGoldHUDAnim = false;
		isCoinHUDAnim = false;
		
		// Param2.ReturnStatus is set to the success string on every path through this method,
		// including packs with no matching case.
		Param2.ReturnStatus = "StoreScreenIAPProcess_Success";
		
		// The Christmas offer label in the store is refreshed last, after the payer type and offer
		// state have been updated.
		StoreMenuState.instance.SetChristmasOfferLabel();
	}

	#endregion
}
