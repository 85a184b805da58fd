/*
 * Gem-paid refills for special kitchen items, with one public method per item that all follow the
 * same sequence on UpgradeMenuState. Each method stops early during onboarding or when the item's
 * count is already at its maximum. It then finds the refill price in the item's cost array,
 * indexed by the upgrade level of one productUpgrade slot for the current city. If the TG balance
 * is below that price, it shows the not-enough-gems popup, sets store tab 1 and a call-to-action
 * source, and changes nothing else. Otherwise it sets the count to the maximum, deducts TG, fills
 * shared Global analytics fields, sends a currency_sunk event and refreshes the treasury,
 * achievements and upgrade UI. All results go into static state (Global, GameManager,
 * UpgradeManager) and scene singletons rather than return values.
 */
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Refills cookies to UpgradeManager.maxCountCookies for the price in refillCostCookies at the
	/// upgrade level of productUpgrade slot 2 of the current city. For example, if that level is 1,
	/// refillCostCookies[1] were 10 and TG were 25, TG would end at 15 and totalGemsSpent would
	/// rise by 10.
	/// </summary>
	public void RefillCookies()
	{
		// No refill while onboarding plays; the method returns with no charge, sound or popup.
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		// A full or over-full stock returns silently, so tapping a full item costs nothing and
		// gives no feedback.
		if (Global.CookiesCount >= UpgradeManager.maxCountCookies)
			return;

		// The price is found in two steps: the city's slot 2 upgradeLevel is the index into
		// refillCostCookies, so that array needs an entry for every level the slot can reach or
		// the lookup throws before any state changes. The check is strict less-than, so a TG
		// exactly equal to the price passes.
		if (GameManager.TG < UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				// Pausing happens only in the in-game state, which freezes play behind the popup;
				// nothing in this method sets timeScale back.
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			// The popup goes through the main menu singleton, whichever state the call comes from.
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			// Store tab 1 and a ctaSource of the slot's productName plus an underscore are left in
			// shared state for the store flow. Neither TG nor the count has changed at this point.
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		// The refill button is hidden only when this object also carries an InGameState component;
		// on a menu-only object GetComponent returns null and the step is skipped.
		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set straight to the maximum rather than raised by a fixed amount. A count
		// of 3 with a maximum of 10 becomes 10 and costs the same as refilling from 0.
		Global.CookiesCount = UpgradeManager.maxCountCookies;
		// Only the in-game view is redrawn; in menus the new count is just stored.
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		// Records that cookies have been paid for at least once; this method only ever moves the
		// flag from false to true.
		if (!refilledOnceCookies)
		{
			refilledOnceCookies = true;
		}

		// The deduction uses the same slot-2 lookup as the affordability check, so the amount
		// charged equals the amount checked. Any change to the slot index has to be made in both
		// places and in the analytics lines below.
		GameManager.TG -= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// The sink fields are written before the send, because the send call carries only the
		// event name and these shared fields otherwise still hold the previous sink's values. The
		// premium-currency fields carry the price, as text and as a number, and the other currency
		// is set to zero.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.gcSunkDouble = 0;
		// upgradeName holds the item-specific tag, and itemCurrentUpgradeLevel holds the slot
		// level that priced this refill.
		Global.upgradeName = "refill_special_item_Cookies";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		// The running gem total grows by the same price just taken from TG.
		Global.totalGemsSpent += UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// The popup is hidden through the InGameState singleton, guarded by the component check on
		// this object.
		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		CheckAchievement();
		// The sandwich kitchen's cookie tray is re-enabled only when that kitchen manager exists
		// in the loaded scene; elsewhere its instance is null and the step is skipped.
		if (SandwichKitchenManager.instance != null)
			SandwichKitchenManager.instance.cookiesTray.enabled = true;
		// The refresh runs last so that the treasury shows the reduced TG, and locked items and
		// upgrade entries are re-evaluated against the new balance.
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills Asian pudding to maxCountPudding for the price in refillCostAsianPudding at slot 2's
	/// upgrade level, following the same order as the cookie refill and ending with the Asian
	/// kitchen's pudding tray.
	/// </summary>
	public void RefillPudding()
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		// A full stock returns silently, with no sound and no charge.
		if (Global.AsianPuddingCount >= UpgradeManager.maxCountPudding)
			return;

		// The price comes from slot 2 like cookies, so with one shared level the two refills index
		// the same position in different cost arrays.
		if (GameManager.TG < UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				// The game is paused only when the refill is tried in-game; menu calls just show
				// the popup.
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		// The button reference is refillSpecialItem2, the same one the cookie refill hides.
		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The pudding count is set to the maximum, whatever its current value.
		Global.AsianPuddingCount = UpgradeManager.maxCountPudding;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceAsianPudding)
		{
			refilledOnceAsianPudding = true;
		}

		// The charge reuses the same level and array as the check above, so the balance can't go
		// below zero through this path.
		GameManager.TG -= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// These fields must be set before SendAnalyticsEvent, for the same reason as in the cookie
		// refill.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_AsianPudding";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		// The gem total and the TG deduction use one price, so both move by the same amount.
		Global.totalGemsSpent += UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		CheckAchievement();
		// The tray is enabled only when the Asian kitchen manager is present in the scene.
		if (AsianKitchenManager.instance != null)
			AsianKitchenManager.instance.puddingTray.enabled = true;
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}



	/// <summary>
	/// Refills donuts to maxCountDonuts for the price in refillCostDonuts at slot 2's upgrade
	/// level, in the same sequence as the refills above.
	/// </summary>
	public void RefillDonuts()
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.DonutCount >= UpgradeManager.maxCountDonuts)
			return;

		// Slot 2 again sets the price index, and the ctaSource below reads that same slot's
		// productName.
		if (GameManager.TG < UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The stock is set straight to maxCountDonuts, whatever the remaining count.
		Global.DonutCount = UpgradeManager.maxCountDonuts;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceChurros)
		{
			refilledOnceChurros = true;
		}

		// The TG deduction happens after the count has been filled, but within the same call, so
		// no early return lies between them.
		GameManager.TG -= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// The analytics sink is described before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_Donuts";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		// Here the bakery donut tray is enabled before CheckAchievement, the reverse of the cookie
		// and pudding order; the null check skips it outside the bakery kitchen.
		if (BakeryKitchenManager.instance != null)
			BakeryKitchenManager.instance.donutTray.enabled = true;
		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills BBQ key lime pie to maxCountKeyLime, priced in refillCostBBQ_KeyLime by the level of
	/// slot 0 rather than slot 2.
	/// </summary>
	public void RefillKeyLime()
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.BBQKeyLimePieCount >= UpgradeManager.maxCountKeyLime)
			return;

		// Slot 0 sets the price index here. The ctaSource and itemCurrentUpgradeLevel below read
		// the same slot, so popup source, price and analytics level all come from one product
		// entry.
		if (GameManager.TG < UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set to the maximum, not increased by a fixed amount.
		Global.BBQKeyLimePieCount = UpgradeManager.maxCountKeyLime;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceBBQ_KeyLime)
		{
			refilledOnceBBQ_KeyLime = true;
		}

		// The same slot-0 lookup as the check, so the charge matches the price that was checked.
		GameManager.TG -= UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_BBQKeyLimePie";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		// The gem total grows by the same slot-0 price.
		Global.totalGemsSpent += UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		CheckAchievement();
		// The BBQ kitchen's key lime pie tray is enabled only when that manager exists in the
		// scene.
		if (BBQKitchenManager.instance != null)
			BBQKitchenManager.instance.KeyLimePieTray.enabled = true;
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();

	}

	/// <summary>
	/// Refills breakfast Danish pastry to maxCountDanishPastry, priced in refillCostDanishPastry by
	/// slot 0's upgrade level. Unlike the four refills above it, no kitchen tray is enabled
	/// afterwards.
	/// </summary>
	public void RefillDanishPastry()
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.BreakfastDanishPastryCount >= UpgradeManager.maxCountDanishPastry)
			return;

		// Slot 0 prices this item, as it does key lime pie, so both read the same slot index in
		// their own city's product list.
		if (GameManager.TG < UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set straight to the maximum.
		Global.BreakfastDanishPastryCount = UpgradeManager.maxCountDanishPastry;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceDanishPastry)
		{
			refilledOnceDanishPastry = true;
		}

		// The deduction uses the same lookup as the check.
		GameManager.TG -= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_DanishPastry";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		// With no tray step, the refill ends with achievements, the treasury, sound and the
		// upgrade UI refresh.
		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills cupcakes to maxCountCupcake, priced in refillCostCupcake by the level of slot 3; no
	/// kitchen tray is touched.
	/// </summary>
	public void RefillCupCake()
	{

		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.CupCakeCount >= UpgradeManager.maxCountCupcake)
			return;


		// Slot 3 sets the index. For example, slot 3 at level 2 would price this refill at
		// refillCostCupcake[2].
		if (GameManager.TG < UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set to the maximum, whatever its current value.
		Global.CupCakeCount = UpgradeManager.maxCountCupcake;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceCupcake)
		{
			refilledOnceCupcake = true;
		}

		// The deduction matches the checked price, because it uses the same slot-3 lookup.
		GameManager.TG -= UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_Cupcake";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];

		// The refill popup is hidden through the singleton, guarded by the component check on this
		// object.
		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();

		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills cake pops to maxCountCakePop, priced in refillCostCakePop by slot 3, the same slot
	/// as cupcakes. With slot 3 at level 2, the two refills cost refillCostCupcake[2] and
	/// refillCostCakePop[2] respectively.
	/// </summary>
	public void RefillCakePop()
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.CakePopCount >= UpgradeManager.maxCountCakePop)
			return;

		// An unaffordable refill pauses the game only when in-game, then sets the store tab and
		// source and returns.
		if (GameManager.TG < UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The cake pop count is set to the maximum.
		Global.CakePopCount = UpgradeManager.maxCountCakePop;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceCakePop)
		{
			refilledOnceCakePop = true;
		}

		// The deduction uses the same slot-3 lookup as the check.
		GameManager.TG -= UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_CakePop";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);

		// CheckAchievement runs before EnableDustBinCollider here, and no tray is enabled.
		CheckAchievement();
		EnableDustBinCollider();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();

	}

	/// <summary>
	/// Refills bubble tea fortune cookies to maxCountFortuneCookie, priced in
	/// refillBubbleTeaFortuneCookies by the level of slot 5. The city's productUpgrade list
	/// therefore needs at least six entries, or the indexing throws before any state changes.
	/// </summary>
	public void RefillFortuneCookies()
	{

		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.BubbleTeaFortuneCookiesCount >= UpgradeManager.maxCountFortuneCookie)
			return;


		// Slot 5 sets both the price index and the ctaSource product name.
		if (GameManager.TG < UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set straight to the maximum.
		Global.BubbleTeaFortuneCookiesCount = UpgradeManager.maxCountFortuneCookie;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceFortuneCookies)
		{
			refilledOnceFortuneCookies = true;
		}

		// The deduction uses the same slot-5 lookup as the check.
		GameManager.TG -= UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_FortuneCookies";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);

		// No tray step; achievements and the UI refresh follow.
		CheckAchievement();
		EnableDustBinCollider();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills fish-and-chips cherry tarts to maxCountCherryTrat, priced in refillCostCherryTrat by
	/// slot 2's upgrade level; no tray is enabled.
	/// </summary>
	public void RefillCherryBakewellTarts()
	{

		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.FishAndChipsCherryTratCount >= UpgradeManager.maxCountCherryTrat)
			return;


		// Slot 2 sets the index, as it does for cookies, pudding and donuts.
		if (GameManager.TG < UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The count is set to the maximum.
		Global.FishAndChipsCherryTratCount = UpgradeManager.maxCountCherryTrat;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceFortuneCookies)
		{
			refilledOnceFortuneCookies = true;
		}

		// The deduction uses the same slot-2 lookup as the check.
		GameManager.TG -= UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_CherryTart";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);

		CheckAchievement();
		EnableDustBinCollider();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Refills Alpine Black Forest cake to maxBlackForestCake, priced in refillCostBlackForestCake
	/// by slot 2's upgrade level, with no kitchen tray step.
	/// </summary>
	public void RefillBlackForestCake()
	{

		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.AlpineBlackForestCakeCount >= UpgradeManager.maxBlackForestCake)
			return;


		// The strict less-than check lets a TG equal to the price through, leaving TG at zero
		// after the deduction.
		if (GameManager.TG < UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0F;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;

		}


		if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The cake count is set straight to the maximum.
		Global.AlpineBlackForestCakeCount = UpgradeManager.maxBlackForestCake;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}

		if (!refilledOnceBlackForestCake)
		{
			refilledOnceBlackForestCake = true;
		}

		// The same slot-2 lookup as the check, so the amount charged matches the amount checked.
		GameManager.TG -= UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		// The sink fields are written before the event is sent.
		Global.sinkType = "refill_special_item";
		Global.gcSunk = "0";
		Global.pcSunk = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();

		Global.pcSunkDouble = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.gcSunkDouble = 0;
		Global.upgradeName = "refill_special_item_BlackForestCake";
		Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;



		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.totalGemsSpent += UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];

		if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);

		// Achievements are checked, then the dust bin collider and the UI are refreshed against
		// the reduced balance.
		CheckAchievement();
		EnableDustBinCollider();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}
}
