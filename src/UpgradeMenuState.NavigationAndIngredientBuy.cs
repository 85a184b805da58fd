/*
 * Handles the upgrade menu's back navigation, exit and per-frame input, switches between the
 * equipment and ingredient tabs, and buys ingredient upgrades. A back press, from the Escape key
 * in Update or from elsewhere, closes at most one open popup per press, checked in a fixed
 * priority order, and only returns to level selection when nothing is open. Choosing a tab resizes
 * the matching grid from its active children. An ingredient purchase checks coins and then gems,
 * charges both, grants XP, saves the new level, refreshes achievements, analytics fields and
 * visuals, and finally redraws the upgrade items.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState 
{
	public override void OnBack ()
	{
		// During onboarding a back press only records a tap, so onboarding can treat it as input
		// and the menu does not navigate.
		if(OnBoarding.instance.onBoardingPlaying){
			Global.isTapped = true;
			return;
		}

		if(AdManager.instance != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf) {
			AdManager.instance.DisableCapTVAdPopup();
			return;
		}
		// The mini-store root is child 0 of its object; the notification popup is checked first so
		// it closes before the store behind it.
		if(MiniStoreScript.instance != null) {
			if(MainMenuState.instance.notificationPopUp.activeSelf){
				MainMenuState.instance.DisableNotificationPopUp();
				return;
			}
			if(MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf) {
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MiniStoreScript.instance.DisableMiniStore(false);
				return;
			}
		}
		// While the Chinese New Year offer is open, a notification over it closes first and the
		// offer closes on the next press.
		if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
		{
			if(MainMenuState.instance.notificationPopUp.activeSelf){
				MainMenuState.instance.DisableNotificationPopUp();
			} else {
				ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);

			}
		}
		else if (OnBoarding.instance.onBoardingPlaying == false)
		{
			// Everything below is one priority chain: the first open popup found is closed and the
			// method ends, so several popups need several presses.
			if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
			}
			else if(MainMenuState.instance.notificationPopUp.activeSelf){
				MainMenuState.instance.DisableNotificationPopUp();
			}
			else if (MainMenuState.instance.textPopUp.activeSelf)
			{
				MainMenuState.instance.DisableTextPopUp();
			}
			else if (Global.cityID == 0 && autoCookerUnlockInfoPopup.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopup();
			}
			else if (Global.cityID == 2 && autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupTexMex();
			}
			else if (Global.cityID == 5 && autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupAsian();
			}
			else if (Global.cityID == 6 && autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf)
			{
				DisableAutoOvenUnlockInfoPopupBBQ();
			}
			else if (Global.cityID == 7 && autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupBreakFast();
			}
			else if (Global.cityID == 9 && autoCookerIceCream.autoCookerUnlockInfoPopupIceCream.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupIceCream();
			}
			else if (Global.cityID == 10 && autoCookerBubbleTea.autoCookerUnlockInfoPopupBubbleTea.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupBubbleTea();
			}
			else if (Global.cityID == 12 && autoCookerAlpine.autoCookerUnlockInfoPopupAlpine.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupAlpine();
			}
			else if (Global.cityID == 13 && autoCookerTapas.autoCookerUnlockInfoPopupTapas.activeSelf)
			{
				DisableAutoCookerUnlockInfoPopupTapas();
			}

			else if (InAppPurchaseScript.instance.thanksGivingEvent.thanksGivingOfferPopUp.activeSelf) {
				InAppPurchaseScript.instance.thanksGivingEvent.DisableThanksGivingPopUp();
			}

			else if (InAppPurchaseScript.instance.thanksGivingEvent.cyberMondayOfferPopUp.activeSelf) {
				InAppPurchaseScript.instance.thanksGivingEvent.DisableCyberMondayPopUp();
			}

			else
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
			}
		}
	}

	public override void OnExit()
	{
		// Disabling the component stops Update, so Escape is not handled again after the state is
		// left.
		enabled = false;

		upgradeScreen.transform.parent.gameObject.SetActive(false);
		upgradeScreen.SetActive(false);
		isUpgradeAppliance = false;
		// Rebind resets the screen's Animator, so the next entry starts from its default pose.
		upgradeScreen.GetComponent<Animator>().Rebind();
		isUpgradeAppliance = false;
		isUpgradeProductOrIngredient = false;

		// isPlayButtonClicked chooses which level-selection screen comes back: the normal one when
		// set, the challenge one when not. A null reference skips its screen.
		if(NormalLevelselection != null && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(true);
			NormalLevelselection.SetActive(true);
		}
		if(ChallengeLevelSelection != null && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
			ChallengeLevelSelection.SetActive(true);
		}
	}

	void Update()
	{
		// The challenge timer text is copied only when non-empty, so a blank value leaves the last
		// shown time.
		if(!string.IsNullOrEmpty (LevelSelection.challengeTimeRemaining))
		{
			upgradeStateChallangerTimer.text = LevelSelection.challengeTimeRemaining;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack ();
		}
	}

	/// <summary>
	/// buttonIndex selects the tab: 0 is equipment and 1 is ingredients. For each index, the chosen
	/// category panel and its enabled button are shown and the disabled button is hidden, and the
	/// reverse for the others. The indexes must stay within upgradeCategory.buttons, and the enable
	/// and disable arrays must be at least as long.
	/// </summary>
	void SelectCategory(int buttonIndex)
	{
		categoryID = buttonIndex;
		for (int i = 0; i < upgradeCategory.buttons.Length; i++)
		{
			if (i == buttonIndex)
			{
				upgradeCategory.buttons[i].SetActive(true);
				enableButtons.buttons[i].SetActive(true);
				disableButtons.buttons[i].SetActive(false);
			}
			else
			{
				upgradeCategory.buttons[i].SetActive(false);
				enableButtons.buttons[i].SetActive(false);
				disableButtons.buttons[i].SetActive(true);
			}
		}
		// Any other index leaves Global.newScreenTab as it was, so the grid branch below follows
		// the previous tab.
		if (buttonIndex == 0)
		{
			Global.newScreenTab = "EquipmentsTab";
			isUpgradeProductOrIngredient = false;
		}
		else if (buttonIndex == 1)
		{
			Global.newScreenTab = "IngredientsTab";
			isUpgradeAppliance = false;
		}

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.upgrade_screen_shown);

		// After an ingredient purchase sets isUpgradeProductOrIngredient, the ingredient grid is
		// not recomputed. Index 1 has just cleared isUpgradeAppliance, so the appliance branch
		// runs instead.
		if (Global.newScreenTab.Equals("IngredientsTab") && isUpgradeProductOrIngredient == false)
		{
			int inActiveObjectCountIngredients = 0;
			int widthIngredients = 210;
			int childCountIngredients = ingredientsGrid.childCount;

			// The counter increases for each active child. The subtraction below therefore gives
			// the number of inactive children.
			for(int i=0;i<childCountIngredients;i++)
			{
				if(ingredientsGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					inActiveObjectCountIngredients++;
				}
			}

			int activeObjectCountIngredients = childCountIngredients - inActiveObjectCountIngredients;
			float xPosIngredients = ingredientsGrid.transform.localPosition.x - (activeObjectCountIngredients*widthIngredients/2);
			float width1 = inActiveObjectCountIngredients*widthIngredients;
			// Width is 210 per active child at a fixed height of 300: 4 active of 6 children gives
			// 840 by 300. The position is then reset to the stored ingredientsGridPos.
			ingredientsGrid.sizeDelta = new Vector2(width1,300);
			ingredientsGrid.localPosition = ingredientsGridPos;
		}
		else if (isUpgradeAppliance == false)
		{
			
			int inActiveObjectCount = 0;
			int width = 210;
			int childCount = appliancesGrid.transform.childCount;
			for(int j=0;j<childCount;j++)
			{
				if(appliancesGrid.transform.GetChild(j).gameObject.activeSelf)
				{
					inActiveObjectCount++;
				}
			}

			int activeObjectCount = childCount - inActiveObjectCount;
			// X moves left from appliancesGridPos.x by half the width of the inactive children.
			// With 6 children and 4 active, 2 are inactive and x becomes base minus 210. The width
			// is 4 × 210 = 840.
			float xPos = appliancesGridPos.x - (activeObjectCount*width/2);
			float width2 = inActiveObjectCount*width;
			appliancesGrid.sizeDelta = new Vector2(width2,300);
			appliancesGrid.localPosition = new Vector3(xPos,appliancesGrid.localPosition.y,appliancesGrid.localPosition.z);
		}
	}

	public void OnClickUpgradeType(int buttonIndex)
	{
		// Tab clicks are ignored during onboarding. While a level-up is pending, only the disabled
		// tap sound plays.
		if (OnBoarding.instance.onBoardingPlaying == false)
		{
			if (Global.isPlayerLevelUp) {
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}

			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			SelectCategory(buttonIndex);
		}
	}

	/// <summary>
	/// Re-evaluates the spend-based custom and Google Play achievements. It is called after the
	/// coin and gem spend totals are increased.
	/// </summary>
	void CheckAchievement()
	{
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend20Gems);
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend50Gems);
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend10000CoinsOnUpgrades);
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spent50000CoinsOnUpgrades);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend10000CoinsOnUpgrades);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend25000CoinsOnUpgrades);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spent50000CoinsOnUpgrades);
		CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Spend2000diamonds);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
	}

	public void OnIngredientsBuyClick(int id)
	{
		isUpgradeProductOrIngredient=true;
		
		// id indexes the current city's ingredient list. Cost and XP arrays are read at
		// upgradeLevel + 1, the next level's entry, so each array needs at least upgradeLevel + 2
		// entries.
		IngredientUpgrade selectedIngredient = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
		int upgradeLevel = selectedIngredient.upgradeLevel;
		int upgradeCostCoins = selectedIngredient.upgradeCostCoins[upgradeLevel + 1];
		int upgradeCostGems = selectedIngredient.upgradeCostGolds[upgradeLevel + 1];

		// Coins are checked before gems. A shortfall shows the popup and sets storeID to 0 for
		// coins or 1 for gems, and nothing is charged.
		if (GameManager.TC < upgradeCostCoins)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 0;
			Global.ctaSource = selectedIngredient.ingredientName+"_";

   		    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		if(GameManager.TG < upgradeCostGems)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = selectedIngredient.ingredientName+"_";

		    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		// Both currencies are charged only once both checks have passed.
		GameManager.TC -= upgradeCostCoins;
		GameManager.TG -= upgradeCostGems;

		if(Global.cityID == 3)
		{
			MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeBothCakeMouldsToLevel1);
			MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeGreenButterCreamToLevel1);
			MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeYourIngredients7Times);
		}

		Global.totalCoinsSpent += upgradeCostCoins;
		Global.totalGemsSpent += upgradeCostGems;
		CheckAchievement();
		// XP is added before CalculatePlayerExperience, so a level-up from this purchase is
		// visible to the check further down.
		PlayerExperience.PX += selectedIngredient.xpRewarded[upgradeLevel + 1];
		Global.totalXPEarned += selectedIngredient.xpRewarded[upgradeLevel + 1];
		PlayerExperience.CalculatePlayerExperience();

		// City 0 keeps levels in a 1D array. Other cities use a 2D array offset by one: cityID 3
		// with id 2 updates [2, 2]. The level is raised, then refreshed for the city, then saved.
		if (Global.cityID == 0)
		{
			UpgradeManager.ingredientUpgradeLevel[id]++;
			if(UpgradeManager.ingredientUpgradeLevel[id] > 2)
			{
				SoundManager.instance.purchasePitch = false;
			}
			else
			{
				SoundManager.instance.purchasePitch = false;
			}
		}
		else
		{
			UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID-1,id]++;
			if(UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID-1,id] > 2)
			{
				SoundManager.instance.purchasePitch = false;
			}
			else
			{
				SoundManager.instance.purchasePitch = false;
			}
		}
		UpgradeManager.UpdateUpgradeLevelIngredients(Global.cityID);

		UpgradeManager.SaveUpgradeLevel();

		CalculateTotalUpgradesNumber ();

		// The XP pickup flies from the item's xpObject to the HUD target. It uses the same
		// next-level XP amount that was just granted.
		GenerateCollectableCoins.instance.GenerateXP(selectedIngredient.xpRewarded[upgradeLevel + 1], ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].xpObject.position,xpHUDTargetPos.position);

		MainMenuState.instance.UpdateTreasury();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		//Analytics Parameters
		Global.sinkType = "IngredientUpgrade";
		Global.gcSunk = upgradeCostCoins.ToString();
		Global.pcSunk = upgradeCostGems.ToString();
		//Analytics Parameters
		Global.gcSunkDouble = upgradeCostCoins;
		Global.pcSunkDouble = upgradeCostGems;
		// Each city ID n gives the prefix L(n+1): cityID 4 gives "L5_IngredientUpgrade_" plus the
		// ingredient name. IDs outside 0 to 23 leave upgradeName unchanged.
		switch (Global.cityID)
		{
		case 0:	Global.upgradeName = "L1_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 1:	Global.upgradeName = "L2_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 2:	Global.upgradeName = "L3_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 3:	Global.upgradeName = "L4_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 4:	Global.upgradeName = "L5_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 5:	Global.upgradeName = "L6_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 6:	Global.upgradeName = "L7_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 7:	Global.upgradeName = "L8_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 8:	Global.upgradeName = "L9_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 9:	Global.upgradeName = "L10_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 10:Global.upgradeName = "L11_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 11:Global.upgradeName = "L12_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 12:Global.upgradeName = "L13_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 13:Global.upgradeName = "L14_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 14:Global.upgradeName = "L15_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 15:Global.upgradeName = "L16_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 16:Global.upgradeName = "L17_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 17:Global.upgradeName = "L18_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 18:Global.upgradeName = "L19_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 19:Global.upgradeName = "L20_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 20:Global.upgradeName = "L21_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 21:Global.upgradeName = "L22_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 22:Global.upgradeName = "L23_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		case 23:Global.upgradeName = "L24_IngredientUpgrade_"+selectedIngredient.ingredientName;
			break;
		}

		if(Global.isPlayerLevelUp){
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}

		// Hides the item's last info child, named as lastNewStarObj in city 1, once the level is
		// not 0. City 0 does this for ids from 2, and cities 7 and 8 for ids from 3. City 1 does
		// it for any id, and only if that child is active. Every city reads
		// ingredientUpgradeDetails[0].
		switch (Global.cityID)
		{
		case 0:
			if (id >= 2)
			{
				if(selectedIngredient.upgradeLevel != 0)
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount -1).gameObject.SetActive(false);
			}

			break;
		case 1:

			GameObject lastNewStarObj = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject;

			if (selectedIngredient.upgradeLevel != 0 && lastNewStarObj.activeSelf == true)
			{
				lastNewStarObj.SetActive(false);
			}
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 7:
			if (id >= 3)
			{
				if(selectedIngredient.upgradeLevel != 0)
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount -1).gameObject.SetActive(false);
			}
			break;
		case 8:
			if (id >= 3)
			{
				if(selectedIngredient.upgradeLevel != 0)
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount -1).gameObject.SetActive(false);
			}
			break;
		}
		// Stop before Play restarts the effect even if an earlier one is still running.
		ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Stop();
		ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Play();
		SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);

		// Runs last so the items are redrawn from the saved levels and the reduced currency.
		UpdateUpgradeItems();
	}
}
