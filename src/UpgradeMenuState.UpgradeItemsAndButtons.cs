/*
 * Handles the upgrade menu's buttons and shared views: a gem-paid refill of the Tres Leches Cake
 * special item, the availability badges on the menu tabs, back, next and store navigation, and the
 * per-city auto cooker panel in the appliances grid. RefillTresLechesCake ends by calling
 * UpdateUpgradeItems, and a failed refill sets CitySelectionState.instance.storeID, which
 * OnStoreClick later passes to the store. UpdateUpgradeItems zeroes the static counters
 * availableIngredients and availableKitchenItems before the three UI update calls and reads them
 * afterwards to drive the badges. ResetScrollArea restores the grids, reorders items by priority
 * and then lays out the auto cooker panel through SetUIForAutoCooker, which reads and clears the
 * isToggleClicked flag.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Refills the special item stored in product slot 4 of the current city, paid in gems
	/// (GameManager.TG). It does nothing while onboarding plays or when the count is already at
	/// UpgradeManager.maxTresLechesCake. Otherwise it either shows the not-enough-gems popup or
	/// charges the player, fills the item, sends analytics and refreshes the menu.
	/// </summary>
	public void RefillTresLechesCake()
	{
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			if (Global.TapasTresLechesCakeCount < UpgradeManager.maxTresLechesCake)
			{
				// The price is looked up by the slot's upgrade level, cast to int and used as an
				// index. For example, upgrade level 2 costs refillCostTresLechesCake[2]. The test
				// is strict, so a balance equal to the price is enough to buy.
				if (GameManager.TG < UpgradeManager.refillCostTresLechesCake[(int)UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel])
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						// Only during gameplay is time frozen and sound effects muted, so the
						// kitchen does not keep running behind the popup. In menus the popup is
						// shown without pausing.
						Time.timeScale = 0f;
						SoundManager.instance.MuteAllSFXFromList(true);
					}
					MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
					// Store page 1 is the one OnStoreClick opens if the player goes to the store
					// from this popup.
					CitySelectionState.instance.storeID = 1;
					// Records the product name plus a trailing underscore as the call-to-action
					// source for the store visit.
					Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].productName + "_";
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				}
				else
				{
					// GetComponent looks only on this GameObject, so the refill prompt is hidden
					// only when an InGameState sits next to this component and the prompt is
					// showing.
					if (base.GetComponent<InGameState>() != null && base.GetComponent<InGameState>().refillSpecialItem2.activeSelf)
					{
						base.GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
					}
					// The count is set to the maximum rather than increased. A refill at 1 of 3
					// and a refill at 0 of 3 cost the same price.
					Global.TapasTresLechesCakeCount = UpgradeManager.maxTresLechesCake;
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						// The in-game special item visual exists only during gameplay, so it is
						// refilled only when that state is current.
						SpecialItem2.instance.Fill();
					}
					if (!UpgradeMenuState.refilledOnceTresLechesCake)
					{
						UpgradeMenuState.refilledOnceTresLechesCake = true;
					}
					// The same level-indexed price is read again here. The upgrade level has not
					// changed since the check above, so the amount deducted is the amount that was
					// checked.
					GameManager.TG -= UpgradeManager.refillCostTresLechesCake[(int)UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
					// These Global fields are filled in just before the currency_sunk event is
					// sent. Only gems are spent on this path, so the gold fields are zero and the
					// gem amount is given both as a string and as a double.
					Global.sinkType = "refill_special_item";
					Global.gcSunk = "0";
					Global.pcSunk = UpgradeManager.refillCostTresLechesCake[(int)UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel].ToString();
					Global.pcSunkDouble = UpgradeManager.refillCostTresLechesCake[(int)UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
					Global.gcSunkDouble = 0.0;
					Global.upgradeName = "refill_special_item_TresLechesCake";
					Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
					// Running total of gems spent, kept alongside the analytics values.
					Global.totalGemsSpent += UpgradeManager.refillCostTresLechesCake[(int)UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
					// Unlike the check above, this branch uses the InGameState singleton once a
					// sibling InGameState component is found.
					if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
					// Refresh order: achievements and the dust bin collider first, then the
					// treasury display and the purchase sound. Locked items are checked before
					// UpdateUpgradeItems, so the badges are computed against the new gem balance.
					CheckAchievement();
					EnableDustBinCollider();
					MainMenuState.instance.UpdateTreasury();
					SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
					CheckLockedItems();
					UpdateUpgradeItems();
				}
			}
		}
	}

	/// <summary>
	/// Recomputes the tab availability badges. Both counters are zeroed, the appliance, ingredient
	/// and product UIs are updated, upgrade effects are recalculated, and then the counters decide
	/// which indicators are shown.
	/// </summary>
	public void UpdateUpgradeItems()
	{
		// Chained assignment: both static counters become 0. Without this reset, badges from an
		// earlier refresh would carry over.
		UpgradeMenuState.availableIngredients = (UpgradeMenuState.availableKitchenItems = 0);
		UpdateApplianceUI();
		UpdateIngredientsUI();
		UpdateProductsUI();
		UpgradeManager.CalculateUpgradeAffected();
		if (UpgradeMenuState.availableIngredients == 0)
		{
			// Indicator 1 belongs to ingredients and indicator 0 to kitchen items. Each is visible
			// only when its counter is non-zero after the updates above.
			this.availabilityIndicators.indicators[1].SetActive(false);
		}
		else
		{
			this.availabilityIndicators.indicators[1].SetActive(true);
		}
		if (UpgradeMenuState.availableKitchenItems == 0)
		{
			this.availabilityIndicators.indicators[0].SetActive(false);
		}
		else
		{
			this.availabilityIndicators.indicators[0].SetActive(true);
		}
		// Indicators from index 2 up are summary badges that combine both counters. They are
		// touched only when the upgrade menu itself is not the current state and the array has
		// more than two entries.
		if (MenuSystem.instance.CurrentStateID != StateID.UpgradeMenuState && this.availabilityIndicators.indicators.Length > 2)
		{
			int totalAvailable = UpgradeMenuState.availableKitchenItems + UpgradeMenuState.availableIngredients;
			// Example: 1 kitchen item and 0 ingredients gives a total of 1, so every summary badge
			// is shown with "!". A total of 0 hides them all.
			for (int i = 2; i < this.availabilityIndicators.indicators.Length; i++)
			{
				if (totalAvailable == 0)
				{
					this.availabilityIndicators.indicators[i].SetActive(false);
				}
				else
				{
					this.availabilityIndicators.indicators[i].SetActive(true);
					// The badge's last child must carry a Text component, or GetComponent returns
					// null and setting the text throws.
					this.availabilityIndicators.indicators[i].transform.GetChild(this.availabilityIndicators.indicators[i].transform.childCount - 1).GetComponent<Text>().text = "!";
				}
			}
		}
	}

	/// <summary>
	/// Returns to the state stored in backID. Onboarding blocks the button completely. A pending
	/// level-up makes it play the disabled sound and stop. Any open notification or text popup is
	/// closed and its text cleared, so it does not reappear in the next state.
	/// </summary>
	public void OnClickBackButton()
	{
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			if (Global.isPlayerLevelUp)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
			{
				MainMenuState.instance.notificationPopUp.SetActive(false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}
			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive(false);
				MainMenuState.instance.popupText.text = string.Empty;
			}
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.changeState(this.backID, false);
		}
	}

	/// <summary>
	/// Goes to level selection. It has the same onboarding and level-up guards and the same popup
	/// cleanup as OnClickBackButton, and it places the teleport effect over a truck before
	/// switching states.
	/// </summary>
	public void OnClickNextButton()
	{
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			if (Global.isPlayerLevelUp)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
			{
				MainMenuState.instance.notificationPopUp.SetActive(false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}
			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive(false);
				MainMenuState.instance.popupText.text = string.Empty;
			}
			if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
			{
				// When the city's challenge is both enabled and unlocked, the effect goes 26 units
				// above the truck of the current challenge level, found in challengeLevelDetails.
				this.levelSelectionScript.teleportEffect.transform.localPosition = new Vector2(this.levelSelectionScript.challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, this.levelSelectionScript.challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
			}
			else if (CitySelectionState.levelCompleted != (int)Global.totalLevelsPerCity[Global.cityID])
			{
				// Otherwise the effect goes 26 units above the current normal level's truck, but
				// only while the completed count differs from the city's total levels. Once every
				// level is done, the effect keeps its previous position.
				this.levelSelectionScript.teleportEffect.transform.localPosition = new Vector2(this.levelSelectionScript.levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, this.levelSelectionScript.levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
			}
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
		}
	}

	/// <summary>
	/// Opens the store on the page given by CitySelectionState.instance.storeID, for example page 1
	/// after a failed Tres Leches Cake refill, and flags that the store was reached from a
	/// not-enough-currency prompt. Unlike the other buttons, it has no onboarding check, only the
	/// level-up guard.
	/// </summary>
	public void OnStoreClick()
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{
			MenuSystem.instance.GetComponent<StoreMenuState>().OnClickStoreState();
			MainMenuState.instance.isNotEnoughCurrencyPitch = true;
			MenuSystem.instance.GetComponent<StoreMenuState>().OnClickChooseInApp(CitySelectionState.instance.storeID);
			this.storeOkButton.SetActive(false);
		}
	}

	/// <summary>
	/// Restores both grids to their saved positions and reorders items by priority before the auto
	/// cooker layout runs. SetUIForAutoCooker comes last, so its SetAsLastSibling call and any grid
	/// shift from a toggle are applied on top of the reset rather than being undone by it.
	/// </summary>
	private void ResetScrollArea()
	{
		this.appliancesGrid.localPosition = this.appliancesGridPos;
		this.ingredientsGrid.localPosition = this.ingredientsGridPos;
		ResetGrid();
		SetSequence();
		switch (Global.cityID)
		{
		// Each city id with an auto cooker passes its own enabled flag. City 6 uses the auto oven
		// flag. Any city id not listed skips the auto cooker layout entirely.
		case 0:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
			break;
		case 2:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
			break;
		case 5:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
			break;
		case 6:
			SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
			break;
		case 7:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
			break;
		case 9:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForIceCream);
			break;
		case 10:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForBubbleTea);
			break;
		case 12:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForAlpine);
			break;
		case 13:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForTapas);
			break;
		}
	}

	/// <summary>
	/// Only element 0 of each details array is used. Each item transform gets the sibling index
	/// equal to its priority, in array order. Because every SetSiblingIndex call shifts its
	/// neighbours, a later call can move items that were placed earlier.
	/// </summary>
	private void SetSequence()
	{
		for (int i = 0; i < this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
		{
			this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemTransform.SetSiblingIndex(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].priority);
		}
		for (int j = 0; j < this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; j++)
		{
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[j].itemTransform.SetSiblingIndex(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[j].priority);
		}
		for (int k = 0; k < this.productUpgradeDetails[0].upgradeDetailsForProduct.Length; k++)
		{
			this.productUpgradeDetails[0].upgradeDetailsForProduct[k].itemTransform.SetSiblingIndex(this.productUpgradeDetails[0].upgradeDetailsForProduct[k].priority);
		}
	}

	/// <summary>
	/// Counts every upgrade across the game. The one-time second-upgrade tutorial event fires when
	/// the count reaches exactly 2 and its flag is still unset. Going from 1 to 2 fires it;
	/// reaching 3 or more never does.
	/// </summary>
	private void CalculateTotalUpgradesNumber()
	{
		Global.NumberOfUpgardesDoneThroughoutTheGame += 1;
		if (Global.NumberOfUpgardesDoneThroughoutTheGame == 2 && !Global.IsFTUE026_SecondUpgradeDone)
		{
			Global.IsFTUE026_SecondUpgradeDone = true;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_upgrade_done);
		}
	}

	/// <summary>
	/// Lays out the auto cooker controls for the current city. Every city branch follows the same
	/// pattern: show the panel if unlocked, choose the unlock button or the on/off toggle, hide the
	/// manual cooking panels the auto cooker replaces, then resize the appliances grid from its
	/// active children. City ids without a branch change nothing.
	/// </summary>
	public void SetUIForAutoCooker(bool isAutoCookerEnabled)
	{
		if (Global.cityID == 0)
		{
			// For city 0, the purchase flag is the plain Global.isAutoCookerPurchased, not a
			// city-suffixed one.
			bool isAutoCookerUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
			this.autoCookerPanel.SetActive(isAutoCookerUnlockedForPasta);
			// activeSelf is read straight after SetActive, so it mirrors the unlock flag. The
			// button state below is set only for an unlocked panel.
			if (this.autoCookerPanel.activeSelf)
			{
				if (Global.isAutoCookerPurchased)
				{
					this.autoCookerUnlockButton.SetActive(false);
					this.autoCookerToggleButton.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerOffButton.SetActive(false);
						this.autoCookerOnButton.SetActive(true);
					}
					else
					{
						this.autoCookerOffButton.SetActive(true);
						this.autoCookerOnButton.SetActive(false);
					}
				}
				else
				{
					this.autoCookerUnlockButton.SetActive(true);
					this.autoCookerToggleButton.SetActive(false);
				}
			}
			// The manual pan panels follow isAutoCookerEnabled alone, whether or not the auto
			// cooker is unlocked or purchased.
			if (isAutoCookerEnabled)
			{
				this.redSaucePanPanel.SetActive(false);
				this.whiteSaucePanPanel.SetActive(false);
			}
			else
			{
				this.redSaucePanPanel.SetActive(true);
				this.whiteSaucePanPanel.SetActive(true);
			}
			// Counts active children after the pan panels were toggled, so hidden pans shrink the
			// grid. Each slot is 210 wide and the grid height is fixed at 300.
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			// Moving the panel to the end makes the auto cooker show as the last appliance in the
			// grid.
			this.autoCookerPanel.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			// Example: 8 children with 6 active leaves 2 inactive. Then targetX =
			// appliancesGridPos.x - 2 × 105 = base - 210, and the grid width is 6 × 210 = 1260.
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			// The grid is shifted only once per toggle click. The flag is cleared so later
			// refreshes keep the scroll position set by ResetScrollArea or by the player.
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 2)
		{
			// City 2 uses the same steps with the TexMex controls and the Maxicon unlock and
			// purchase flags.
			bool isAutoCookerUnlockedForMaxicon = Global.isAutoCookerUnlockedForMaxicon;
			this.autoCookerTexMex.autoCookerPanelTexMex.SetActive(isAutoCookerUnlockedForMaxicon);
			if (this.autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForMaxicon)
				{
					this.autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive(false);
					this.autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerTexMex.autoCookerOffButtonTexMex.SetActive(false);
						this.autoCookerTexMex.autoCookerOnButtonTexMex.SetActive(true);
					}
					else
					{
						this.autoCookerTexMex.autoCookerOffButtonTexMex.SetActive(true);
						this.autoCookerTexMex.autoCookerOnButtonTexMex.SetActive(false);
					}
				}
				else
				{
					this.autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive(true);
					this.autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// An enabled auto cooker hides the quesadilla, chicken steak and chimichanga pans.
				this.autoCookerTexMex.quesadillaPanPanel.SetActive(false);
				this.autoCookerTexMex.chickenSteakPanPanel.SetActive(false);
				this.autoCookerTexMex.chimichangaPanPanel.SetActive(false);
			}
			else
			{
				this.autoCookerTexMex.quesadillaPanPanel.SetActive(true);
				this.autoCookerTexMex.chickenSteakPanPanel.SetActive(true);
				this.autoCookerTexMex.chimichangaPanPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			// The same width and offset arithmetic as in city 0. Only the panel moved to the end
			// differs.
			this.autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 5)
		{
			// City 5 uses the same steps with the Asian controls and flags.
			bool isAutoCookerUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
			this.autoCookerAsian.autoCookerPanelAsian.SetActive(isAutoCookerUnlockedForAsian);
			if (this.autoCookerAsian.autoCookerPanelAsian.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForAsian)
				{
					this.autoCookerAsian.autoCookerUnlockButtonAsian.SetActive(false);
					this.autoCookerAsian.autoCookerToggleButtonAsian.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerAsian.autoCookerOffButtonAsian.SetActive(false);
						this.autoCookerAsian.autoCookerOnButtonAsian.SetActive(true);
					}
					else
					{
						this.autoCookerAsian.autoCookerOffButtonAsian.SetActive(true);
						this.autoCookerAsian.autoCookerOnButtonAsian.SetActive(false);
					}
				}
				else
				{
					this.autoCookerAsian.autoCookerUnlockButtonAsian.SetActive(true);
					this.autoCookerAsian.autoCookerToggleButtonAsian.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// An enabled auto cooker hides the tofu, fish and steak pans.
				this.autoCookerAsian.tofuPanPanel.SetActive(false);
				this.autoCookerAsian.fishPanPanel.SetActive(false);
				this.autoCookerAsian.steakPanPanel.SetActive(false);
			}
			else
			{
				this.autoCookerAsian.tofuPanPanel.SetActive(true);
				this.autoCookerAsian.fishPanPanel.SetActive(true);
				this.autoCookerAsian.steakPanPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoCookerAsian.autoCookerPanelAsian.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 6)
		{
			// City 6 has an auto oven instead of an auto cooker. Its controls come from
			// autoOvenBBQ, and isAutoCookerEnabled carries the oven's enabled flag passed in by
			// ResetScrollArea.
			bool isAutoOvenUnlockedForBBQ = Global.isAutoOvenUnlockedForBBQ;
			this.autoOvenBBQ.autoOvenPanel.SetActive(isAutoOvenUnlockedForBBQ);
			if (this.autoOvenBBQ.autoOvenPanel.activeSelf)
			{
				if (Global.isAutoOvenPurchasedForBBQ)
				{
					this.autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive(false);
					this.autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoOvenBBQ.autoOvenOffButtonBBQ.SetActive(false);
						this.autoOvenBBQ.autoOvenOnButtonBBQ.SetActive(true);
					}
					else
					{
						this.autoOvenBBQ.autoOvenOffButtonBBQ.SetActive(true);
						this.autoOvenBBQ.autoOvenOnButtonBBQ.SetActive(false);
					}
				}
				else
				{
					this.autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive(true);
					this.autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// Only the mac and cheese oven panel is hidden here, so at most one slot leaves
				// the grid.
				this.autoOvenBBQ.macNCheeseOvenPanel.SetActive(false);
			}
			else
			{
				this.autoOvenBBQ.macNCheeseOvenPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoOvenBBQ.autoOvenPanel.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 7)
		{
			// City 7 uses the same steps with the BreakFast controls and flags.
			bool isAutoCookerUnlockedForBreakFast = Global.isAutoCookerUnlockedForBreakFast;
			this.autoCookerBreakFast.autoCookerPanelBreakFast.SetActive(isAutoCookerUnlockedForBreakFast);
			if (this.autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForBreakFast)
				{
					this.autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive(false);
					this.autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive(false);
						this.autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive(true);
					}
					else
					{
						this.autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive(true);
						this.autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive(false);
					}
				}
				else
				{
					this.autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive(true);
					this.autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// An enabled auto cooker hides the egg, bacon and sausage pans, removing up to
				// three slots from the grid width.
				this.autoCookerBreakFast.eggPanPanel.SetActive(false);
				this.autoCookerBreakFast.baconPanPanel.SetActive(false);
				this.autoCookerBreakFast.sausagePanPanel.SetActive(false);
			}
			else
			{
				this.autoCookerBreakFast.eggPanPanel.SetActive(true);
				this.autoCookerBreakFast.baconPanPanel.SetActive(true);
				this.autoCookerBreakFast.sausagePanPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 9)
		{
			// City 9 uses the same steps with the IceCream controls and flags.
			bool isAutoCookerUnlockedForIceCream = Global.isAutoCookerUnlockedForIceCream;
			this.autoCookerIceCream.autoCookerPanelIceCream.SetActive(isAutoCookerUnlockedForIceCream);
			if (this.autoCookerIceCream.autoCookerPanelIceCream.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForIceCream)
				{
					this.autoCookerIceCream.autoCookerUnlockButtonIceCream.SetActive(false);
					this.autoCookerIceCream.autoCookerToggleButtonIceCream.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerIceCream.autoCookerOffButtonIceCream.SetActive(false);
						this.autoCookerIceCream.autoCookerOnButtonIceCream.SetActive(true);
					}
					else
					{
						this.autoCookerIceCream.autoCookerOffButtonIceCream.SetActive(true);
						this.autoCookerIceCream.autoCookerOnButtonIceCream.SetActive(false);
					}
				}
				else
				{
					this.autoCookerIceCream.autoCookerUnlockButtonIceCream.SetActive(true);
					this.autoCookerIceCream.autoCookerToggleButtonIceCream.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// Only the ice cream panel is hidden when the auto cooker is enabled.
				this.autoCookerIceCream.iceCreamPanel.SetActive(false);
			}
			else
			{
				this.autoCookerIceCream.iceCreamPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 10)
		{
			// City 10 uses the same steps with the BubbleTea controls and flags.
			bool isAutoCookerUnlockedForBubbleTea = Global.isAutoCookerUnlockedForBubbleTea;
			this.autoCookerBubbleTea.autoCookerPanelBubbleTea.SetActive(isAutoCookerUnlockedForBubbleTea);
			if (this.autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForBubbleTea)
				{
					this.autoCookerBubbleTea.autoCookerUnlockButtonBubbleTea.SetActive(false);
					this.autoCookerBubbleTea.autoCookerToggleButtonBubbleTea.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerBubbleTea.autoCookerOffButtonBubbleTea.SetActive(false);
						this.autoCookerBubbleTea.autoCookerOnButtonBubbleTea.SetActive(true);
					}
					else
					{
						this.autoCookerBubbleTea.autoCookerOffButtonBubbleTea.SetActive(true);
						this.autoCookerBubbleTea.autoCookerOnButtonBubbleTea.SetActive(false);
					}
				}
				else
				{
					this.autoCookerBubbleTea.autoCookerUnlockButtonBubbleTea.SetActive(true);
					this.autoCookerBubbleTea.autoCookerToggleButtonBubbleTea.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// Only the boba steamer panel is hidden when the auto cooker is enabled.
				this.autoCookerBubbleTea.bobaSteamerPanel.SetActive(false);
			}
			else
			{
				this.autoCookerBubbleTea.bobaSteamerPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 12)
		{
			// City 12 uses the same steps with the Alpine controls and flags.
			bool isAutoCookerUnlockedForAlpine = Global.isAutoCookerUnlockedForAlpine;
			this.autoCookerAlpine.autoCookerPanelAlpine.SetActive(isAutoCookerUnlockedForAlpine);
			if (this.autoCookerAlpine.autoCookerPanelAlpine.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForAlpine)
				{
					this.autoCookerAlpine.autoCookerUnlockButtonAlpine.SetActive(false);
					this.autoCookerAlpine.autoCookerToggleButtonAlpine.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerAlpine.autoCookerOffButtonAlpine.SetActive(false);
						this.autoCookerAlpine.autoCookerOnButtonAlpine.SetActive(true);
					}
					else
					{
						this.autoCookerAlpine.autoCookerOffButtonAlpine.SetActive(true);
						this.autoCookerAlpine.autoCookerOnButtonAlpine.SetActive(false);
					}
				}
				else
				{
					this.autoCookerAlpine.autoCookerUnlockButtonAlpine.SetActive(true);
					this.autoCookerAlpine.autoCookerToggleButtonAlpine.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// Only the sausage maker panel is hidden when the auto cooker is enabled.
				this.autoCookerAlpine.sausageMakerPanel.SetActive(false);
			}
			else
			{
				this.autoCookerAlpine.sausageMakerPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			this.autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
		else if (Global.cityID == 13)
		{
			// City 13 uses the same steps with the Tapas controls and flags.
			bool isAutoCookerUnlockedForTapas = Global.isAutoCookerUnlockedForTapas;
			this.autoCookerTapas.autoCookerPanelTapas.SetActive(isAutoCookerUnlockedForTapas);
			if (this.autoCookerTapas.autoCookerPanelTapas.activeSelf)
			{
				if (Global.isAutoCookerPurchasedForTapas)
				{
					this.autoCookerTapas.autoCookerUnlockButtonTapas.SetActive(false);
					this.autoCookerTapas.autoCookerToggleButtonTapas.SetActive(true);
					if (isAutoCookerEnabled)
					{
						this.autoCookerTapas.autoCookerOffButtonTapas.SetActive(false);
						this.autoCookerTapas.autoCookerOnButtonTapas.SetActive(true);
					}
					else
					{
						this.autoCookerTapas.autoCookerOffButtonTapas.SetActive(true);
						this.autoCookerTapas.autoCookerOnButtonTapas.SetActive(false);
					}
				}
				else
				{
					this.autoCookerTapas.autoCookerUnlockButtonTapas.SetActive(true);
					this.autoCookerTapas.autoCookerToggleButtonTapas.SetActive(false);
				}
			}
			if (isAutoCookerEnabled)
			{
				// Only the croquette maker panel is hidden when the auto cooker is enabled.
				this.autoCookerTapas.croquetteMakerPanel.SetActive(false);
			}
			else
			{
				this.autoCookerTapas.croquetteMakerPanel.SetActive(true);
			}
			int activeCount = 0;
			int itemWidth = 210;
			int childCount = this.appliancesGrid.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				if (this.appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					activeCount++;
				}
			}
			// The Tapas panel moves last. The grid then gets 210 per active child, and the offset
			// is half a slot per inactive child.
			this.autoCookerTapas.autoCookerPanelTapas.transform.SetAsLastSibling();
			int inactiveCount = childCount - activeCount;
			float targetX = this.appliancesGridPos.x - (float)inactiveCount * ((float)itemWidth / 2f);
			float gridWidth = (float)activeCount * 210f;
			this.appliancesGrid.sizeDelta = new Vector2(gridWidth, 300f);
			// As in the other branches, the grid is moved to targetX only right after a toggle
			// click, and the flag is reset.
			if (this.isToggleClicked)
			{
				this.appliancesGrid.localPosition = new Vector3(targetX, this.appliancesGrid.localPosition.y, this.appliancesGrid.localPosition.z);
				this.isToggleClicked = false;
			}
		}
	}
}
