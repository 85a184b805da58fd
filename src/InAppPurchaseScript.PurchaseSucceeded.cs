/*
 * Turns a finished store purchase into rewards and analytics state. It first settles which SKU was
 * bought and records where the purchase came from (source name and pitch screen). A large switch
 * then maps that SKU to one row of purchaseValueForCoinPack or purchaseValueForGemPack, copies its
 * coins and gems into Global, raises the purchase count and the PitchSystem flags, and starts the
 * coin animation from one slot of iAPMenuUIElements.coinStartPos. After the switch it sends the
 * transaction event, starts Android purchase verification through Adjust when a price is known,
 * and tags spender segments by purchase count. The closing steps hide the loading screen, stop the
 * operation timer, play the success sound, refresh the treasury and clear tapItemSKU. Because
 * tapItemSKU is shared with whatever code sets it before the purchase, and this method empties it
 * at the end, each purchase must supply its SKU again, either through that field or the sku
 * argument.
 */
using System;
using System.Collections.Generic;
using com.adjust.sdk.purchase;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class InAppPurchaseScript : MonoBehaviour
{
	/// <summary>
	/// A null sku is allowed and falls back to the SKU already held in tapItemSKU. What gets
	/// granted depends only on which case of the SKU switch matches. An SKU that matches no case
	/// grants nothing and leaves noOfPurchasesDone unchanged, yet the transaction event, the
	/// verification attempt and the closing UI steps still run.
	/// </summary>
	public void purchaseSucceededEvent(string sku, string receipt)
	{
		// The loading screen is switched off here and again at the end, so it is off no matter
		// which branch runs in between.
		thanksGivingEvent.loadingScreen.SetActive(false);
		// Only a non-null sku replaces tapItemSKU. After an earlier call, tapItemSKU holds
		// string.Empty rather than null. A later call with a null sku therefore still enters the
		// reward block, matches no pack and grants nothing.
		if (sku != null)
		{
			tapItemSKU = sku;
		}
		// This PlayerPrefsX flag is written before any branching, so it is set on every call,
		// including calls whose SKU matches no pack.
		PlayerPrefsX.SetBool("Added", true);
		Global.sourceType = "StoreIAPPurchase";
		// If tapItemSKU is null, C# string concatenation treats it as empty, so sourceName becomes
		// just "SKU_". For a SKU value of "x" it would be "SKU_x".
		Global.sourceName = "SKU_" + tapItemSKU;
		GenerateCollectableCoins.instance.isMenuHUD = true;
		// pitchID is chosen by the first condition that holds. While the holiday event trigger is
		// reached and its coin offer is showing, pitchID is left as it was. Otherwise it comes
		// from the enabled menu state (city selection first, then store), and failing both, from
		// the scene name.
		if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf)
		{
		}
		else if (CitySelectionState.instance.enabled)
		{
			Global.pitchID = "city_select";
		}
		else if (StoreMenuState.instance.enabled)
		{
			Global.pitchID = "store";
		}
		else
		{
			// Only the twelve city scenes set "level_select". Any other scene name falls through
			// the switch and leaves Global.pitchID unchanged from its earlier value.
			Scene activeScene = SceneManager.GetActiveScene();
			string name = activeScene.name;
			switch (name)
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
		// An empty string passes this check and runs the switch, matching no case. Everything
		// after the switch in this block, the analytics and the segmentation, then runs as well.
		if (tapItemSKU != null)
		{
			// Every matched case follows the same steps. It sets isInApp, then copies coins and
			// gems from one table row into Global, both as text (gcSourced/pcSourced) and as
			// numbers (the Double fields). It then increments noOfPurchasesDone, records
			// packRequested, updates PitchSystem flags and calls CoinLerpAnim. The table row and
			// the animation slot index are chosen separately in each case. Coin packs pass (true,
			// false) to CoinLerpAnim, gem packs (false, true) and the combo packs (true, true).
			switch (tapItemSKU)
			{
			// The starter coin pack reads coin row 1, the same row as coinpack2. It marks the
			// starter pack as bought and stores the SKU in skuOfProduct. It does not change
			// PurchasedIAP_ID.
			case SKU_starter_coin_pack:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
				// The count is incremented inside each case rather than once before the switch, so
				// only recognised SKUs add to it. The segment switch further down reads the
				// updated value.
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.starter_coin_pack;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_coinpack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[0].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[0].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack1;
				Global.offerID = "null";
				Global.pitchResult = "null";
				// PurchasedIAP_ID only ever rises. With a stored value of -1, buying coinpack1
				// makes it 0, but with a stored value of 3 it stays 3. The field therefore keeps
				// the highest ID among the plain packs bought, which for plain coin packs are 0 to
				// 4, plus 5 for coinpack6.
				if (PitchSystem.PurchasedIAP_ID < 0)
				{
					PitchSystem.PurchasedIAP_ID = 0;
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
				break;
			case SKU_coinpack2:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack2;
				if (PitchSystem.PurchasedIAP_ID < 1)
				{
					PitchSystem.PurchasedIAP_ID = 1;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
				break;
			case SKU_coinpack3:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack3;
				// IsPurchasedHigherThanStarterPack is set by coinpack3 and above, not by coinpack1
				// or coinpack2. It is a one-way flag that no case here clears.
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 2)
				{
					PitchSystem.PurchasedIAP_ID = 2;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
				break;
			case SKU_coinpack4:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack4;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 3)
				{
					PitchSystem.PurchasedIAP_ID = 3;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
				break;
			case SKU_coinpack5:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 4)
				{
					PitchSystem.PurchasedIAP_ID = 4;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
				break;
			case ChristmasOffer_SKU_coinpack2:
			{
				isInApp = true;
				// The bonus uses integer arithmetic, multiplying before dividing by 100, so it
				// truncates toward zero. For example, 1500 coins at offerPercent 20 gives 30000 /
				// 100 = 300 bonus, for 1800 in total, while 7 gems at 20 gives 140 / 100 = 1 bonus
				// gem. Dividing offerPercent by 100 first would yield 0 for any value below 100.
				int bonusCoins = purchaseValueForCoinPack[1].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[1].gems * offerPercent / 100;
				int totalCoins = purchaseValueForCoinPack[1].coins + bonusCoins;
				Global.gcSourced = totalCoins.ToString();
				Global.pcSourced = (purchaseValueForCoinPack[1].gems + bonusGems).ToString();
				// The numeric field repeats the same sum as the string above, so the text and
				// number forms stay equal.
				Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems + bonusGems;
				Global.noOfPurchasesDone++;
				// The seasonal offer cases reset pitchResult but not offerID, and they leave
				// PurchasedIAP_ID alone. offerID is still reset to "null" right after the switch.
				packRequested = PackRequested.christmasOffer_coinpack2;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
				break;
			}
			case ChineseOffer_SKU_coinpack2:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[1].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[1].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[1].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[1].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_coinPack2;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
				break;
			}
			case ChristmasOffer_SKU_coinpack3:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[2].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[2].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[2].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[2].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_coinpack3;
				// Among the holiday coin offers, only those based on rows 2 to 4 and row 6 set
				// IsPurchasedHigherThanStarterPack. The coinpack2-based offers do not.
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
				break;
			}
			case ChineseOffer_SKU_coinpack3:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[2].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[2].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[2].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[2].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_coinPack3;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
				break;
			}
			case ChristmasOffer_SKU_coinpack4:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[3].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[3].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[3].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[3].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_coinpack4;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
				break;
			}
			case ChineseOffer_SKU_coinpack4:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[3].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[3].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[3].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[3].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_coinPack4;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
				break;
			}
			case ChristmasOffer_SKU_coinpack5:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[4].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[4].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[4].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[4].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_coinpack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
				break;
			}
			case ChineseOffer_SKU_coinpack5:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForCoinPack[4].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[4].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[4].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[4].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_coinPack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
				break;
			}
			case ChineseOffer_SKU_coinpack6:
			{
				isInApp = true;
				// The coinpack6 offer reads coin row 6 and animates from slot 6, unlike the
				// smaller packs where slot and row follow the pack number minus one.
				int bonusCoins = purchaseValueForCoinPack[6].coins * offerPercent / 100;
				int bonusGems = purchaseValueForCoinPack[6].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForCoinPack[6].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForCoinPack[6].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[6].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[6].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_coinPack6;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
				break;
			}
			case SKU_coinpack6:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[6].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[6].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[6].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[6].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.coinpack6;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 5)
				{
					PitchSystem.PurchasedIAP_ID = 5;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
				break;
			// The starter gem pack reads gem row 2, the same row as gempack3. The pitch analytics
			// event is sent only while the starter pack timer has not ended. It is sent with
			// pitchResult "purchase_successful" and offerID "double", and both are set back to
			// "null" once the animation has started.
			case SKU_starter_gem_pack:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[2].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.starter_gem_pack;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				if (!PitchSystem.IsStarterPackTimerEnded)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					// This event is sent while offerID and pitchResult hold their pitch values.
					// The reset below runs after it, so the transaction event sent after the
					// switch sees "null".
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_gempack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[0].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[0].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[0].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack1;
				// The plain gem packs use PurchasedIAP_ID values 6 to 11, above the coin pack
				// values. Any gem pack purchase therefore raises the stored ID past every plain
				// coin pack.
				if (PitchSystem.PurchasedIAP_ID < 6)
				{
					PitchSystem.PurchasedIAP_ID = 6;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
				break;
			case SKU_gempack2:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[1].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[1].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[1].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack2;
				if (PitchSystem.PurchasedIAP_ID < 7)
				{
					PitchSystem.PurchasedIAP_ID = 7;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
				break;
			case SKU_gempack3:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[2].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack3;
				if (PitchSystem.PurchasedIAP_ID < 8)
				{
					PitchSystem.PurchasedIAP_ID = 8;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
				break;
			case SKU_gempack4:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[3].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[3].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[3].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack4;
				// Among the plain gem packs, only gempack4 and above mark a purchase higher than
				// the starter pack. gempack1 to gempack3 leave that flag untouched.
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 9)
				{
					PitchSystem.PurchasedIAP_ID = 9;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
				break;
			case SKU_gempack5:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[4].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[4].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[4].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 10)
				{
					PitchSystem.PurchasedIAP_ID = 10;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
				break;
			case ChristmasOffer_SKU_gempack2:
			{
				isInApp = true;
				// These bonuses use the same truncating percent calculation as the coin offers,
				// but they apply it to the gem table row that matches the base pack.
				int bonusCoins = purchaseValueForGemPack[1].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[1].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[1].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[1].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[1].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[1].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_gempack2;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
				break;
			}
			case ChristmasOffer_SKU_gempack3:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[2].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[2].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[2].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[2].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[2].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[2].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_gempack3;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
				break;
			}
			case ChristmasOffer_SKU_gempack4:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[3].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[3].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[3].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[3].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[3].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[3].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_gempack4;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
				break;
			}
			case ChristmasOffer_SKU_gempack5:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[4].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[4].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[4].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[4].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[4].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[4].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.christmasOffer_gempack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
				break;
			}
			case ChineseOffer_SKU_gempack2:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[1].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[1].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[1].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[1].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[1].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[1].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_gemPack2;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
				break;
			}
			case ChineseOffer_SKU_gempack3:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[2].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[2].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[2].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[2].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[2].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[2].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_gemPack3;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
				break;
			}
			case ChineseOffer_SKU_gempack4:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[3].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[3].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[3].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[3].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[3].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[3].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_gemPack4;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
				break;
			}
			case ChineseOffer_SKU_gempack5:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[4].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[4].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[4].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[4].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[4].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[4].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_gemPack5;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
				break;
			}
			case ChineseOffer_SKU_gempack6:
			{
				isInApp = true;
				int bonusCoins = purchaseValueForGemPack[6].coins * offerPercent / 100;
				int bonusGems = purchaseValueForGemPack[6].gems * offerPercent / 100;
				Global.gcSourced = (purchaseValueForGemPack[6].coins + bonusCoins).ToString();
				Global.pcSourced = (purchaseValueForGemPack[6].gems + bonusGems).ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[6].coins + bonusCoins;
				Global.pcSourcedDouble = purchaseValueForGemPack[6].gems + bonusGems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.chineseOffer_gemPack6;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
				break;
			}
			case SKU_gempack6:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[6].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[6].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[6].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[6].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.gempack6;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 11)
				{
					PitchSystem.PurchasedIAP_ID = 11;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
				break;
			// The combo pack reads coin row 5, a row no other plain coin SKU uses. It animates
			// from slot 4 with both currency flags true.
			case SKU_combo_pack:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.combopack1;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 12)
				{
					PitchSystem.PurchasedIAP_ID = 12;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
				break;
			// The Easter combo grants the same coin row 5 as the normal combo. It raises
			// PurchasedIAP_ID to at least 39, so after it any plain pack purchase leaves the ID at
			// 39 or higher.
			case Easter_SKU_combo_pack:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.easterOffer_comboPack;
				PitchSystem.IsPurchasedHigherThanStarterPack = true;
				if (PitchSystem.PurchasedIAP_ID < 39)
				{
					PitchSystem.PurchasedIAP_ID = 39;
				}
				Global.offerID = "null";
				Global.pitchResult = "null";
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
				break;
			// The later starter and offer packs use coin rows 7 to 9 and gem rows 7 to 9. Before
			// reading starterPack, the code checks that PitchSystem.instance exists, so a scene
			// without that instance skips only the pitch event and still grants the pack.
			case SKU_starter_coin_pack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[7].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[7].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[7].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[7].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.starter_coin_pack1;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				// The pitch event here depends on the starter pack object being active at the
				// moment of purchase, not on a timer as in the starter gem pack case.
				if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_offer_coin_pack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[8].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[8].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[8].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[8].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.offer_coin_pack1;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				// The offer packs report a pitch only while offerPopup is active. Otherwise
				// offerID and pitchResult are simply reset after the animation.
				if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_offer_coin_pack2:
				isInApp = true;
				Global.gcSourced = purchaseValueForCoinPack[9].coins.ToString();
				Global.pcSourced = purchaseValueForCoinPack[9].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForCoinPack[9].coins;
				Global.pcSourcedDouble = purchaseValueForCoinPack[9].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.offer_coin_pack2;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_offer_gem_pack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[8].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[8].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[8].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[8].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.offer_gem_pack1;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_offer_gem_pack2:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[9].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[9].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[9].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[9].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.offer_gem_pack2;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			case SKU_starter_gem_pack1:
				isInApp = true;
				Global.gcSourced = purchaseValueForGemPack[7].coins.ToString();
				Global.pcSourced = purchaseValueForGemPack[7].gems.ToString();
				Global.gcSourcedDouble = purchaseValueForGemPack[7].coins;
				Global.pcSourcedDouble = purchaseValueForGemPack[7].gems;
				Global.noOfPurchasesDone++;
				packRequested = PackRequested.starter_gem_pack1;
				PitchSystem.IsPurchasedStarterPack = true;
				Global.skuOfProduct = tapItemSKU;
				if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
				{
					Global.pitchResult = "purchase_successful";
					Global.offerID = "double";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
				}
				CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
				Global.offerID = "null";
				Global.pitchResult = "null";
				break;
			}
			// This reset runs after the switch for every SKU, matched or not. No pitch values can
			// therefore reach the transaction event sent next.
			Global.offerID = "null";
			Global.pitchResult = "null";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
			// Verification is attempted only when a price string exists and is not the literal
			// text "null". This code uses that text to mean "no value" in other Global fields as
			// well.
			if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
			{
				// Any exception inside this block, for example from CurrencyToDouble failing to
				// parse the price, skips the rest of the block silently. The verification call and
				// its event then do not happen, while the segment tagging below still runs.
				try
				{
					double tr = CurrencyToDouble(Global.IAPPrice);
					Dictionary<string, string> callbackParameters = new Dictionary<string, string>
					{
						{ "Sku", purchasedSKU },
						{ "OrderID", transaction_id }
					};
					// Verification uses the purchasedSKU, purchaseToken and payLoad fields of this
					// class, not the sku argument. The outcome arrives later through
					// VerificationInfoDelegate, so the event sent next marks only that
					// verification started, not that it passed.
					AdjustPurchase.VerifyPurchaseAndroid(purchasedSKU, purchaseToken, payLoad, VerificationInfoDelegate, "AdjustPurchase");
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
				}
				catch (Exception)
				{
				}
			}
			// The tier is chosen by exact purchase count after this call's increment: the 1st
			// purchase gives spender, the 2nd gives repeatSpender and the 5th gives bigSpender.
			// Any other count tags nothing.
			switch (Global.noOfPurchasesDone)
			{
			case 1:
				// Each seg_container slot gates its tag, so the analytics and the TiltingPoint
				// event fire once per slot even if the same count is reached again. Both
				// seg_container and seg_temp_container are set to true together.
				if (!Global.seg_container[15])
				{
					Global.seg_container[15] = true;
					Global.seg_temp_container[15] = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
					// The TiltingPoint event name is the enum member's ToString text, so renaming
					// the enum member changes the event name sent.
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
		}
		// The closing steps below run on every call, including when tapItemSKU was null and the
		// reward block was skipped.
		thanksGivingEvent.loadingScreen.SetActive(false);
		// Clearing this flag after every call leaves the operation timer stopped, whether or not a
		// pack was granted.
		isOperationTimerStart = false;
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		// The treasury is refreshed after the switch, so the menu picks up the balance after any
		// reward granted above.
		MainMenuState.instance.UpdateTreasury();
		// Setting string.Empty instead of null means a later call with a null sku enters the
		// reward block but matches no pack, so the same SKU is never granted twice by leftover
		// state.
		tapItemSKU = string.Empty;
	}
}
