/*
 * Buys and switches on or off the per-city auto cooker (or, for city 6, auto oven) from the
 * upgrade menu. ToggleAutoCooker flips the enabled flag in Global for the current Global.cityID,
 * but only once that city's purchased flag is set. Each Unlock method checks GameManager.TG
 * against a fixed gem price, then deducts the gems, fills the analytics sink fields, sets the
 * purchased and enabled flags, saves to the cloud, awards XP and refreshes the menu. ResetGrid
 * hides the highlights, level indicators and grid children of the upgrade lists. The toggle and
 * the unlocks share availableKitchenItems and isOnceAutocookerCloseSoundPlayed.
 */
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Toggles the current city's cooker. Each handled case follows the same steps: hide
	/// appliancesGrid, apply the new flag through SetUIForAutoCooker, move the panel to the front
	/// of its siblings if it is showing, then show the grid again.
	/// </summary>
	public void ToggleAutoCooker (){
		// Set before the switch, so it is true even when the city has no case below or its cooker
		// is not bought.
		isToggleClicked = true;

		// Reset on every toggle. UnlockAutoCookerForAsian compares this counter with zero, and
		// UnlockAutoOvenForBBQ decrements it.
		availableKitchenItems = 0;

		// The tap sound plays even when the branch below does nothing.
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		// Only city ids 0, 2, 5, 6, 7, 9, 10, 12 and 13 have a case. Any other id falls straight
		// through to UpdateApplianceUI.
		switch (Global.cityID) {
		case 0:

			// Without a purchase the enabled flag is left alone, so tapping an unbought cooker
			// changes no state.
			if (Global.isAutoCookerPurchased) {
				// A plain inversion, so two taps in a row restore the original value: true, then
				// false, then true.
				Global.isAutoCookerEnabledForPasta = !Global.isAutoCookerEnabledForPasta;

				// The grid stays inactive while the UI is switched and the panel is reordered. It
				// is reactivated only after the new sibling order is in place.
				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForPasta);
				// SetAsFirstSibling moves the panel to child index 0 of its parent. It runs only
				// when SetUIForAutoCooker has left the panel active.
				if (autoCookerPanel.activeSelf) {
					autoCookerPanel.transform.SetAsFirstSibling ();
				}

				appliancesGrid.gameObject.SetActive (true);
			}
			break;	
		// City 2 uses the Maxicon flags together with the TexMex panel object.
		// UnlockAutoCookerForTexMex sets these same Maxicon flags.
		case 2:

			if (Global.isAutoCookerPurchasedForMaxicon) {
				Global.isAutoCookerEnabledForMaxicon = !Global.isAutoCookerEnabledForMaxicon;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForMaxicon);

				if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf) {
					autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling ();
				}

				appliancesGrid.gameObject.SetActive (true);
			}
			break;	
		// City 5 reads the Asian flags and the panel held by autoCookerAsian.
		case 5:

			if (Global.isAutoCookerPurchasedForAsian) {
				Global.isAutoCookerEnabledForAsian = !Global.isAutoCookerEnabledForAsian;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForAsian);

				if (autoCookerAsian.autoCookerPanelAsian.activeSelf) {
					autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling ();
				}

				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// City 6 uses the oven flags and panel rather than cooker ones, matching
		// UnlockAutoOvenForBBQ.
		case 6:

			if (Global.isAutoOvenPurchasedForBBQ) {
				Global.isAutoOvenEnabledForBBQ = !Global.isAutoOvenEnabledForBBQ;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoOvenEnabledForBBQ);

				if (autoOvenBBQ.autoOvenPanel.activeSelf) {
					autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// The purchased flag is spelled BreakFast and the enabled flag Breakfast. Both are written
		// by UnlockAutoCookerForBreakFast.
		case 7:

			if (Global.isAutoCookerPurchasedForBreakFast) {
				Global.isAutoCookerEnabledForBreakfast = !Global.isAutoCookerEnabledForBreakfast;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForBreakfast);

				if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf) {
					autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// City 9 uses the IceCream flags, which are set by UnlockAutoCookerForIceCream.
		case 9:

			if (Global.isAutoCookerPurchasedForIceCream) {
				Global.isAutoCookerEnabledForIceCream = !Global.isAutoCookerEnabledForIceCream;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForIceCream);

				if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf) {
					autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// City 10 uses the BubbleTea flags, which are set by UnlockAutoCookerForBubbleTea.
		case 10:

			if (Global.isAutoCookerPurchasedForBubbleTea) {
				Global.isAutoCookerEnabledForBubbleTea = !Global.isAutoCookerEnabledForBubbleTea;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForBubbleTea);

				if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf) {
					autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// City 12 uses the Alpine flags, which are set by UnlockAutoCookerForAlpine.
		case 12:

			if (Global.isAutoCookerPurchasedForAlpine) {
				Global.isAutoCookerEnabledForAlpine = !Global.isAutoCookerEnabledForAlpine;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForAlpine);

				if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf) {
					autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;

		// City 13 only toggles here. It reads Global.isAutoCookerPurchasedForTapas like the other
		// cases.
		case 13:

			if (Global.isAutoCookerPurchasedForTapas) {
				Global.isAutoCookerEnabledForTapas = !Global.isAutoCookerEnabledForTapas;

				appliancesGrid.gameObject.SetActive (false);

				SetUIForAutoCooker (Global.isAutoCookerEnabledForTapas);

				if (autoCookerTapas.autoCookerPanelTapas.activeSelf) {
					autoCookerTapas.autoCookerPanelTapas.transform.SetAsFirstSibling ();
				}
				appliancesGrid.gameObject.SetActive (true);
			}
			break;
		}
		// Runs after every switch outcome, including unmatched city ids and unbought cookers, so
		// the appliance UI is refreshed on each tap.
		UpdateApplianceUI ();
	}

	/// <summary>
	/// Only element 0 of ingredientUpgradeDetails, productUpgradeDetails and kitchenUpgradeDetails
	/// is cleared. If any of those arrays is empty, indexing [0] throws.
	/// </summary>
	void ResetGrid ()
	{
		// Each entry loses its highlight, and every one of its level indicators is hidden.
		for (int i = 0; i < ingredientUpgradeDetails [0].upgradeDetailsForIngredients.Length; i++) {
			ingredientUpgradeDetails [0].upgradeDetailsForIngredients [i].highLight.SetActive (false);
			for (int j = 0; j < ingredientUpgradeDetails [0].upgradeDetailsForIngredients [i].upgradeLevelIndicator.Length; j++) {
				// The indicator's parent object is hidden as well as the indicator, so both levels
				// must be reactivated for an indicator to show again.
				ingredientUpgradeDetails [0].upgradeDetailsForIngredients [i].upgradeLevelIndicator [j].transform.parent.gameObject.SetActive (false);
				ingredientUpgradeDetails [0].upgradeDetailsForIngredients [i].upgradeLevelIndicator [j].SetActive (false);	
			}
		}

		// Same clearing pass for the product list as for the ingredients above.
		for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++) {
			productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive (false);
			for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator.Length; j++) {
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator [j].transform.parent.gameObject.SetActive (false);
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator [j].SetActive (false);	
			}
		}

		// Same clearing pass for the kitchen list.
		for (int i = 0; i < kitchenUpgradeDetails [0].upgradeDetailsForKitchen.Length; i++) {
			kitchenUpgradeDetails [0].upgradeDetailsForKitchen [i].highLight.SetActive (false);
			for (int j = 0; j < kitchenUpgradeDetails [0].upgradeDetailsForKitchen [i].upgradeLevelIndicator.Length; j++) {
				kitchenUpgradeDetails [0].upgradeDetailsForKitchen [i].upgradeLevelIndicator [j].transform.parent.gameObject.SetActive (false);
				kitchenUpgradeDetails [0].upgradeDetailsForKitchen [i].upgradeLevelIndicator [j].SetActive (false);	
			}
		}

		// Every direct child of appliancesGrid is deactivated. SetActive does not change
		// childCount, so the loop visits each child once.
		for (int i = 0; i < appliancesGrid.childCount; i++) {
			appliancesGrid.GetChild (i).gameObject.SetActive (false);
		}

		// The same for ingredientsGrid. Grandchildren keep their own active state, but they are
		// hidden along with their parents.
		for (int i = 0; i < ingredientsGrid.childCount; i++) {
			ingredientsGrid.GetChild (i).gameObject.SetActive (false);
		}
	}

	#region AUTO COOKER_PASTA
	/// <summary>
	/// Buys the pasta cooker for 15 gems and awards 100 XP. Every unlock below follows this order,
	/// differing only in price, XP, flags, object references and analytics strings.
	/// </summary>
	public void UnlockAutoCookerForPasta ()
	{
		int gems = 15;
		int totalXP = 100;

		// With too few gems, for example TG 10 against a price of 15, nothing is deducted or
		// saved. The not-enough-gems popup and its store button are shown instead.
		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive (true);

			// storeID 1 and ctaSource are set only on the failure path. They are left for the
			// store flow opened from the popup to read.
			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCooker_";

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		} else {			
			// Gems are taken before the treasury display is refreshed, so UpdateTreasury shows the
			// new balance. At TG 40 with a price of 15, the balance becomes 25.
			GameManager.TG -= gems;
			MainMenuState.instance.UpdateTreasury ();

			// These Global fields are filled before SendAnalyticsEvent so the currency_sunk event
			// carries this purchase. The gem price goes in both the string and the double field,
			// and the coin fields are zeroed.
			Global.sinkType = "equipment_upgrade";
			Global.pcSunk = gems.ToString ();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = gems;
		
			Global.upgradeName = "L1_EquipmentUpgrade_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

			// Purchasing also switches the cooker on. ToggleAutoCooker later flips the enabled
			// flag only because the purchased flag is now true.
			Global.isAutoCookerPurchased = true;
			Global.isAutoCookerEnabledForPasta = true;

			// The save runs after both flags are set, so the saved data includes the purchase.
			GoogleCloudSave.instance.OnClickSaveDataButton ();

			// The unlock timer and gem price are hidden because the item is now owned.
			timerObject.SetActive (false);
			autoCookerGemCost.SetActive (false);

			SetUIForAutoCooker (Global.isAutoCookerEnabledForPasta);

			if (autoCookerPanel.activeSelf) {
				autoCookerPanel.transform.SetAsFirstSibling ();
			}

			// The running gem total is raised before CheckAchievement so the check sees this
			// spend.
			Global.totalGemsSpent += gems;
			CheckAchievement ();

			Global.totalXPEarned += totalXP;

			// PX is raised before CalculatePlayerExperience. Global.isPlayerLevelUp is read only
			// at the end, after this recalculation.
			PlayerExperience.PX += totalXP;
			PlayerExperience.CalculatePlayerExperience ();


			SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			// When the unlock info popup is open, its timer is hidden and the popup is closed
			// after a 0.5 second delay. XP particles then start at the popup's XP object.
			// Otherwise they start at the panel's XP object.
			if (autoCookerUnlockInfoPopup.activeSelf) {

				timerObjectUnlockInfoPopup.SetActive (false);
					
				// Set before the delayed close so the close sound is treated as already played.
				isOnceAutocookerCloseSoundPlayed = true;

				// Invoke finds the method by its string name, so renaming
				// DisableAutoCookerUnlockInfoPopup without updating this string would stop the
				// popup from closing.
				Invoke ("DisableAutoCookerUnlockInfoPopup", 0.5f);

				// The GenerateXP count is the literal 20 in every unlock, not the totalXP value
				// being awarded.
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerUnlockInfoPopupXPObj.position, xpHUDTargetPos.position);
			} else {
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerXPObj.position, xpHUDTargetPos.position);
			}

			// Refreshes the upgrade items after the purchase so the owned state shows in the list.
			UpdateUpgradeItems ();


			// StartCoroutine is called on this object, so the level-up coroutine runs on this menu
			// state even though MainMenuState supplies it.
			if (Global.isPlayerLevelUp) {
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}
	}
	#endregion

	#region AUTOCOOKER_TEXMEX
	/// <summary>
	/// Buys the TexMex cooker for 30 gems and 200 XP. It sets the Maxicon flags that case 2 of
	/// ToggleAutoCooker reads.
	/// </summary>
	public void UnlockAutoCookerForTexMex ()
	{
		int gems = 30;
		int totalXP = 200;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive (true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerTexMex_";

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		} else {			
			GameManager.TG -= gems;
			MainMenuState.instance.UpdateTreasury ();

			Global.sinkType = "equipment_upgrade";
			Global.pcSunk = gems.ToString ();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = gems;

			// The upgrade name sent with the analytics event differs per city. Here it is tagged
			// L3.
			Global.upgradeName = "L3_EquipmentUpgrade_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

			Global.isAutoCookerPurchasedForMaxicon = true;
			Global.isAutoCookerEnabledForMaxicon = true;

			GoogleCloudSave.instance.OnClickSaveDataButton ();

			// Timer, price, panel and popup objects for this city all come from the
			// autoCookerTexMex holder, not from fields of this class.
			autoCookerTexMex.timerObjectTexMex.SetActive (false);
			autoCookerTexMex.autoCookerGemCostTexMex.SetActive (false);

			SetUIForAutoCooker (Global.isAutoCookerEnabledForMaxicon);

			if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf) {
				autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling ();
			}

			Global.totalGemsSpent += gems;
			CheckAchievement ();

			Global.totalXPEarned += totalXP;

			PlayerExperience.PX += totalXP;
			PlayerExperience.CalculatePlayerExperience ();


			SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf) {

				autoCookerTexMex.timerObjectUnlockInfoPopupTexMex.SetActive (false);

				isOnceAutocookerCloseSoundPlayed = true;

				// Closes the TexMex popup by string name after 0.5 seconds, as in the pasta
				// unlock.
				Invoke ("DisableAutoCookerUnlockInfoPopupTexMex", 0.5f);

				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerTexMex.autoCookerUnlockInfoPopupXPObjTexMex.position, xpHUDTargetPos.position);
			} else {
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerTexMex.autoCookerXPObjTexMex.position, xpHUDTargetPos.position);
			}

			UpdateUpgradeItems ();

			if (Global.isPlayerLevelUp) {
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}
	}
	#endregion

	#region AUTOCOOKER_ASIAN
	/// <summary>
	/// Buys the Asian cooker for 30 gems and 200 XP, in the same sequence as the pasta unlock.
	/// </summary>
	public void UnlockAutoCookerForAsian ()
	{
		int gems = 30;
		int totalXP = 200;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive (true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerAsian_";

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		} else {			
			GameManager.TG -= gems;
			MainMenuState.instance.UpdateTreasury ();

			Global.sinkType = "equipment_upgrade";
			Global.pcSunk = gems.ToString ();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = gems;

			Global.upgradeName = "L6_EquipmentUpgrade_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

			Global.isAutoCookerPurchasedForAsian = true;
			Global.isAutoCookerEnabledForAsian = true;

			GoogleCloudSave.instance.OnClickSaveDataButton ();

			autoCookerAsian.timerObjectAsian.SetActive (false);
			autoCookerAsian.autoCookerGemCostAsian.SetActive (false);

			// Only this unlock also hides the asianAutoCookerNotifyIcon.
			asianAutoCookerNotifyIcon.SetActive (false);

			SetUIForAutoCooker (Global.isAutoCookerEnabledForAsian);

			if (autoCookerAsian.autoCookerPanelAsian.activeSelf) {
				autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling ();
			}

			Global.totalGemsSpent += gems;
			CheckAchievement ();

			Global.totalXPEarned += totalXP;

			PlayerExperience.PX += totalXP;
			PlayerExperience.CalculatePlayerExperience ();


			SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf) {

				autoCookerAsian.timerObjectUnlockInfoPopupAsian.SetActive (false);


				// Indicator 0 is hidden only on the popup path, and only while the counter is
				// zero. ToggleAutoCooker resets it to zero on every tap.
				if(availableKitchenItems == 0){
					availabilityIndicators.indicators [0].SetActive (false);
				}

				isOnceAutocookerCloseSoundPlayed = true;

				// Closes the Asian popup by string name after the same 0.5 second delay.
				Invoke ("DisableAutoCookerUnlockInfoPopupAsian", 0.5f);
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerAsian.autoCookerUnlockInfoPopupXPObjAsian.position, xpHUDTargetPos.position);
			} else {
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerAsian.autoCookerXPObjAsian.position, xpHUDTargetPos.position);
			}

			UpdateUpgradeItems ();


			if (Global.isPlayerLevelUp) {
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}
	}
	#endregion


	#region AUTOOVEN_BBQ
	/// <summary>
	/// Buys the BBQ auto oven for 15 gems and 125 XP. It uses an early return instead of an else
	/// block, so the rest of the method runs only after the gem check passes.
	/// </summary>
	public void UnlockAutoOvenForBBQ ()
	{
		int gems = 15;
		int totalXP = 125;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoOvenBBQ_";

			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			// Returning here skips everything below, so no gems, flags or save change on failure.
			return;
		}

		GameManager.TG -= gems;
		MainMenuState.instance.UpdateTreasury ();

		Global.sinkType = "equipment_upgrade";
		Global.pcSunk = gems.ToString ();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0;
		Global.pcSunkDouble = gems;

		// The analytics upgrade name here says AutoOven and is tagged L7.
		Global.upgradeName = "L7_EquipmentUpgrade_AutoOven";
		Global.itemCurrentUpgradeLevel = 0;

		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.isAutoOvenPurchasedForBBQ = true;
		Global.isAutoOvenEnabledForBBQ = true;

		GoogleCloudSave.instance.OnClickSaveDataButton ();

		// The counter is lowered after the save. ToggleAutoCooker later resets it to zero.
		availableKitchenItems--;

		// This city's timer, price, panel and popup objects come from autoOvenBBQ.
		autoOvenBBQ.timerObjectBBQ.SetActive (false);
		autoOvenBBQ.autoOvenGemCostBBQ.SetActive (false);

		SetUIForAutoCooker (Global.isAutoOvenEnabledForBBQ);

		if (autoOvenBBQ.autoOvenPanel.activeSelf) {
			autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling ();
		}

		Global.totalGemsSpent += gems;
		CheckAchievement ();

		Global.totalXPEarned += totalXP;

		PlayerExperience.PX += totalXP;
		PlayerExperience.CalculatePlayerExperience ();


		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		if (autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf) {

			autoOvenBBQ.timerObjectUnlockInfoPopupBBQ.SetActive (false);

			isOnceAutocookerCloseSoundPlayed = true;

			// Closes the BBQ popup by string name after 0.5 seconds.
			Invoke ("DisableAutoOvenUnlockInfoPopupBBQ", 0.5f);

			GenerateCollectableCoins.instance.GenerateXP (20,autoOvenBBQ.autoOvenUnlockInfoPopupXPObjBBQ.position, xpHUDTargetPos.position);
		} else {
			GenerateCollectableCoins.instance.GenerateXP (20,autoOvenBBQ.autoOvenXPObjBBQ.position, xpHUDTargetPos.position);
		}

		// Unlike the other unlocks, this one checks for a level-up before its refresh. It
		// refreshes with UpdateApplianceUI rather than UpdateUpgradeItems.
		if (Global.isPlayerLevelUp) {
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
		}

		UpdateApplianceUI ();
	}

	#endregion

	#region AUTOCOOKER_BREAKFAST
	/// <summary>
	/// Buys the breakfast cooker for 50 gems, the highest price here, and awards 400 XP.
	/// </summary>
	public void UnlockAutoCookerForBreakFast()
	{
		int gems = 50;
		int totalXP = 400;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerBreakfast_";

			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		GameManager.TG -= gems;
		MainMenuState.instance.UpdateTreasury ();

		Global.sinkType = "equipment_upgrade";
		Global.pcSunk = gems.ToString ();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0;
		Global.pcSunkDouble = gems;

		// Analytics tags this purchase as L8.
		Global.upgradeName = "L8_EquipmentUpgrade_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;

		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

		// The purchased flag uses the BreakFast spelling and the enabled flag the Breakfast
		// spelling. ToggleAutoCooker case 7 reads both.
		Global.isAutoCookerPurchasedForBreakFast = true;
		Global.isAutoCookerEnabledForBreakfast = true;

		GoogleCloudSave.instance.OnClickSaveDataButton ();

		autoCookerBreakFast.timerObjectBreakFast.SetActive (false);
		autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive (false);

		SetUIForAutoCooker (Global.isAutoCookerEnabledForBreakfast);

		if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf) {
			autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling ();
		}

		Global.totalGemsSpent += gems;
		CheckAchievement ();

		Global.totalXPEarned += totalXP;

		PlayerExperience.PX += totalXP;
		PlayerExperience.CalculatePlayerExperience ();


		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		if (autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf) {

			autoCookerBreakFast.timerObjectUnlockInfoPopupBreakFast.SetActive (false);

			isOnceAutocookerCloseSoundPlayed = true;

			// Closes the breakfast popup by string name after 0.5 seconds.
			Invoke ("DisableAutoCookerUnlockInfoPopupBreakFast", 0.5f);

			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerBreakFast.autoCookerUnlockInfoPopupXPObjBreakFast.position, xpHUDTargetPos.position);
		} else {
			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerBreakFast.autoCookerXPObjBreakFast.position, xpHUDTargetPos.position);
		}

		UpdateUpgradeItems ();


		if (Global.isPlayerLevelUp) {
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
		}
	}
	#endregion

	#region AUTOCOOKER_ICECREAM
	/// <summary>
	/// Buys the ice cream cooker for 30 gems and 600 XP.
	/// </summary>
	public void UnlockAutoCookerForIceCream()
	{
		int gems = 30;
		int totalXP = 600;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerIceCream_";

			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		GameManager.TG -= gems;
		MainMenuState.instance.UpdateTreasury ();

		Global.sinkType = "equipment_upgrade";
		Global.pcSunk = gems.ToString ();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0;
		Global.pcSunkDouble = gems;

		// Analytics tags this purchase as L10.
		Global.upgradeName = "L10_EquipmentUpgrade_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;

		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.isAutoCookerPurchasedForIceCream = true;
		Global.isAutoCookerEnabledForIceCream = true;

		GoogleCloudSave.instance.OnClickSaveDataButton ();

		autoCookerIceCream.timerObjectIceCream.SetActive (false);
		autoCookerIceCream.autoCookerGemCostIceCream.SetActive (false);

		SetUIForAutoCooker (Global.isAutoCookerEnabledForIceCream);

		if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf) {
			autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsFirstSibling ();
		}

		Global.totalGemsSpent += gems;
		CheckAchievement ();

		Global.totalXPEarned += totalXP;

		PlayerExperience.PX += totalXP;
		PlayerExperience.CalculatePlayerExperience ();


		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		if (autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.activeSelf) {

			autoCookerIceCream.timerObjectUnlockInfoPopupIceCream.SetActive (false);

			isOnceAutocookerCloseSoundPlayed = true;

			// Closes the ice cream popup by string name after 0.5 seconds.
			Invoke ("DisableAutoCookerUnlockInfoPopupIceCream", 0.5f);

			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerIceCream.autoCookerUnlockInfoPopupXPObjIceCream.position, xpHUDTargetPos.position);
		} else {
			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerIceCream.autoCookerXPObjIceCream.position, xpHUDTargetPos.position);
		}

		UpdateUpgradeItems ();


		if (Global.isPlayerLevelUp) {
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
		}
	}
	#endregion

	#region AUTOCOOKER_BUBBLETEA
	/// <summary>
	/// Buys the bubble tea cooker for 40 gems and 600 XP.
	/// </summary>
	public void UnlockAutoCookerForBubbleTea()
	{
		int gems = 40;
		int totalXP = 600;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerBubbleTea_";

			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		GameManager.TG -= gems;
		MainMenuState.instance.UpdateTreasury ();

		Global.sinkType = "equipment_upgrade";
		Global.pcSunk = gems.ToString ();
		Global.gcSunk = "0";
		Global.gcSunkDouble = 0;
		Global.pcSunkDouble = gems;

		// Analytics tags this purchase as L11.
		Global.upgradeName = "L11_EquipmentUpgrade_AutoCooker";
		Global.itemCurrentUpgradeLevel = 0;

		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

		Global.isAutoCookerPurchasedForBubbleTea = true;
		Global.isAutoCookerEnabledForBubbleTea = true;

		GoogleCloudSave.instance.OnClickSaveDataButton ();

		autoCookerBubbleTea.timerObjectBubbleTea.SetActive (false);
		autoCookerBubbleTea.autoCookerGemCostBubbleTea.SetActive (false);

		SetUIForAutoCooker(Global.isAutoCookerEnabledForBubbleTea );

		if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf) {
			autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsFirstSibling ();
		}

		Global.totalGemsSpent += gems;
		CheckAchievement ();

		Global.totalXPEarned += totalXP;

		PlayerExperience.PX += totalXP;
		PlayerExperience.CalculatePlayerExperience ();


		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		if (autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.activeSelf) {

			autoCookerBubbleTea.timerObjectUnlockInfoPopupBubbleTea.SetActive (false);

			isOnceAutocookerCloseSoundPlayed = true;

			// Closes the bubble tea popup by string name after 0.5 seconds.
			Invoke ("DisableAutoCookerUnlockInfoPopupBubbleTea", 0.5f);

			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerBubbleTea.autoCookerUnlockInfoPopupXPObjBubbleTea.position, xpHUDTargetPos.position);
		} else {
			GenerateCollectableCoins.instance.GenerateXP (20,autoCookerBubbleTea.autoCookerXPObjBubbleTea.position, xpHUDTargetPos.position);
		}

		UpdateUpgradeItems ();


		if (Global.isPlayerLevelUp) {
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
		}
	}
	#endregion

	#region AUTOCOOKER_ALPINE
	/// <summary>
	/// Buys the Alpine cooker for 30 gems and 600 XP, using the else-block form like the pasta
	/// unlock.
	/// </summary>
	public void UnlockAutoCookerForAlpine ()
	{
		int gems = 30;
		int totalXP = 600;

		if (GameManager.TG < gems) {
			MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
			storeOkButton.SetActive (true);

			CitySelectionState.instance.storeID = 1;

			Global.ctaSource = "AutoCookerAlpine_";

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		} else {			
			GameManager.TG -= gems;
			MainMenuState.instance.UpdateTreasury ();

			Global.sinkType = "equipment_upgrade";
			Global.pcSunk = gems.ToString ();
			Global.gcSunk = "0";
			Global.gcSunkDouble = 0;
			Global.pcSunkDouble = gems;

			// Analytics tags this purchase as L13.
			Global.upgradeName = "L13_EquipmentUpgrade_AutoCooker";
			Global.itemCurrentUpgradeLevel = 0;

			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

			Global.isAutoCookerPurchasedForAlpine = true;
			Global.isAutoCookerEnabledForAlpine = true;

			GoogleCloudSave.instance.OnClickSaveDataButton ();

			autoCookerAlpine.timerObjectAlpine.SetActive (false);
			autoCookerAlpine.autoCookerGemCostAlpine.SetActive (false);

			SetUIForAutoCooker (Global.isAutoCookerEnabledForAlpine);

			if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf) {
				autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsFirstSibling ();
			}

			Global.totalGemsSpent += gems;
			CheckAchievement ();

			Global.totalXPEarned += totalXP;

			PlayerExperience.PX += totalXP;
			PlayerExperience.CalculatePlayerExperience ();


			SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);

			if (autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.activeSelf) {

				autoCookerAlpine.timerObjectUnlockInfoPopupAlpine.SetActive (false);

				isOnceAutocookerCloseSoundPlayed = true;

				// Closes the Alpine popup by string name after 0.5 seconds.
				Invoke ("DisableAutoCookerUnlockInfoPopupAlpine", 0.5f);

				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerAlpine.autoCookerUnlockInfoPopupXPObjAlpine.position, xpHUDTargetPos.position);
			} else {
				GenerateCollectableCoins.instance.GenerateXP (20,autoCookerAlpine.autoCookerXPObjAlpine.position, xpHUDTargetPos.position);
			}

			// Refreshes the upgrade items before the level-up check, as in every cooker unlock
			// except BBQ.
			UpdateUpgradeItems ();


			if (Global.isPlayerLevelUp) {
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}
	}
	#endregion

}
