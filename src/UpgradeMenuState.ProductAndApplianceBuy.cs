/*
 * Handles the Buy buttons on the upgrade menu for products and for kitchen appliances in the
 * current city (Global.cityID). Each click looks up the next tier's coin and gem cost. When the
 * player is short, it shows a not-enough popup, turns on the store button and records which store
 * (0 coins, 1 gems) and which item the shortfall came from. When both currencies suffice, it
 * deducts them, adds to the spend and XP totals, increments the city's level counter and saves. It
 * then reports the spend through a set of Global fields followed by a currency_sunk analytics
 * event, adjusts per-city UI rows and plays the upgrade effect. The appliance path also drives the
 * upgrade-screen onboarding step, whose taps UpgradeOnBoarding reports while that step is
 * unfinished.
 */
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{    

	#region Product Upgrade
	//callback when Product's Buy button is pressed
	public void OnProductsBuyClick(int id)
	{
		// In city 1 the button with id 5 is treated as product slot 2. The remap happens before
		// every lookup below, so the costs, level counter, name, UI row and effect all come from
		// slot 2. Other cities use id unchanged as the index into productUpgrade and
		// productUpgradeDetails.
		if (Global.cityID == 1 && id == 5)
		{
			id = 2;
		}
		// Set on every click, including clicks that end in a shortfall popup below.
		isUpgradeProductOrIngredient = true;
		
		//give popup alert if player doesn't have enough coins or gems
		if (GameManager.TC < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeCostCoins[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel+1]) 
		{
			// Coins are tested before gems, so when both are short only the coin popup appears.
			// Example: TC 500 against a next-tier coin cost of 800 shows notEnoughCoins and sets
			// storeID 0, even if gems are also short. The cost index is upgradeLevel + 1, the tier
			// being bought, so upgradeCostCoins must have an entry past the current level.
			MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughCoins"),true,0);
			storeOkButton.SetActive(true);			
			// 0 selects the coin store for the store OK button; the gem branch below uses 1.
			CitySelectionState.instance.storeID = 0;
			// Recorded as the product name followed by an underscore.
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade [id].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else if(GameManager.TG < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeCostGolds[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel+1]) 
		{
			// Reached only when coins suffice but gems do not.
			MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
			storeOkButton.SetActive(true);			
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade [id].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{
				//update GC and PC
				ProductUpgrade currentProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id];

				// Level, costs and reward are captured from the level before the purchase. Every
				// later use of these locals therefore refers to the tier just bought, even after
				// the level counters are incremented.
				int currentUpgradeLevel = currentProductUpgrade.upgradeLevel;
				int upgradeCoinsCost = currentProductUpgrade.upgradeCostCoins[currentUpgradeLevel+1];
				int upgradeGemsCost = currentProductUpgrade.upgradeCostGolds[currentUpgradeLevel+1];
				// The checks above ensure TC and TG each cover their cost, so neither goes
				// negative here.
				GameManager.TC -= upgradeCoinsCost;
				GameManager.TG -= upgradeGemsCost;

                //count GC & PC spent on upgrades separately
                Global.totalCoinsSpent += upgradeCoinsCost; 
                Global.totalGemsSpent += upgradeGemsCost; 

                // Runs after the spend totals already include this purchase.
                CheckAchievement();



                // The XP for the bought tier is added both to the lifetime total and to PX.
                // CalculatePlayerExperience runs after PX changes, and the Global.isPlayerLevelUp
                // check further down is read only after that call.
                Global.totalXPEarned += currentProductUpgrade.xpRewarded[currentUpgradeLevel+1];
			 	
				PlayerExperience.PX += currentProductUpgrade.xpRewarded[currentUpgradeLevel+1];
				PlayerExperience.CalculatePlayerExperience();

	        //increment product upgrade level
	        if(Global.cityID == 0)
	        {
				// City 0 keeps its levels in a one-dimensional array indexed by id. Other cities
				// share a two-dimensional array whose first index is cityID - 1. Example: cityID 3
				// with id 2 increments newCitiesProductUpgradeLevel[2, 2].
				UpgradeManager.productUpgradeLevel[id] = UpgradeManager.productUpgradeLevel[id] + 1;
				if(UpgradeManager.productUpgradeLevel[id] <= 2)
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
				UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID-1,id] = UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID-1,id] + 1;

				if(UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID-1,id] <= 2)
				{
						SoundManager.instance.purchasePitch = false; 
				}
				else
				{
						SoundManager.instance.purchasePitch = false; 
				}
	        }

			// Runs between the counter increment and the save. Later reads of
			// currentProductUpgrade.upgradeLevel in this method happen after this call.
			UpgradeManager.UpdateUpgradeLevelProduct (Global.cityID);
	        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	        //player upgrade successfully - save level now
			UpgradeManager.SaveUpgradeLevel();

	        //update UI
			CalculateTotalUpgradesNumber();

			//reward xp on upgrade
			GenerateCollectableCoins.instance.GenerateXP(currentProductUpgrade.xpRewarded[currentUpgradeLevel+1],productUpgradeDetails[0].upgradeDetailsForProduct[id].xpObject.position,xpHUDTargetPos.position);
			// Refreshes the currency display after the deduction made above.
			MainMenuState.instance.UpdateTreasury();

			// These Global fields are the payload for the currency_sunk event sent below, so all
			// of them must be assigned before SendAnalyticsEvent. The sunk amounts are stored both
			// as strings and as numbers.
			Global.sinkType = "product_upgrade";
			Global.gcSunk = upgradeCoinsCost.ToString();
			Global.pcSunk = upgradeGemsCost.ToString();

            Global.gcSunkDouble = upgradeCoinsCost;
            Global.pcSunkDouble = upgradeGemsCost;

            // The prefix is L followed by cityID + 1. For example, cityID 4 with productName
            // Cookies gives L5_ProductUpgrade_Cookies. A cityID outside 0 to 23 leaves
            // Global.upgradeName as whatever an earlier event set.
            switch(Global.cityID)
			{
			case 0:
				Global.upgradeName = "L1_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 1:
				Global.upgradeName = "L2_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 2:
				Global.upgradeName = "L3_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 3:
				Global.upgradeName = "L4_ProductUpgrade_" + currentProductUpgrade.productName;
                    break;
			case 4:
				Global.upgradeName = "L5_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 5:
				Global.upgradeName = "L6_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 6:
				Global.upgradeName = "L7_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 7:
				Global.upgradeName = "L8_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 8:
				Global.upgradeName = "L9_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 9:
				Global.upgradeName = "L10_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 10:
				Global.upgradeName = "L11_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 11:
				Global.upgradeName = "L12_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 12:
				Global.upgradeName = "L13_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 13:
				Global.upgradeName = "L14_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 14:
				Global.upgradeName = "L15_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 15:
				Global.upgradeName = "L16_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 16:
				Global.upgradeName = "L17_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 17:
				Global.upgradeName = "L18_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 18:
				Global.upgradeName = "L19_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 19:
				Global.upgradeName = "L20_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 20:
				Global.upgradeName = "L21_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 21:
				Global.upgradeName = "L22_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 22:
				Global.upgradeName = "L23_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			case 23:
				Global.upgradeName = "L24_ProductUpgrade_" + currentProductUpgrade.productName;
				break;
			default:
				break;
			}

			// Read after UpdateUpgradeLevelProduct. The currentUpgradeLevel local, by contrast,
			// still holds the level from before the purchase.
			Global.itemCurrentUpgradeLevel = currentProductUpgrade.upgradeLevel;
			// Sent only after every payload field above has been assigned.
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

			// Checked after CalculatePlayerExperience above. The level-up display runs as a
			// coroutine on this component while the rest of the method continues.
			if(Global.isPlayerLevelUp)
			{
                StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}

			// Per-city UI changes for the product row just upgraded, all in
			// productUpgradeDetails[0]. Two kinds recur. One hides the last child of the row's
			// itemInfo once the product has a non-zero level. The other rewrites gemForRefill with
			// a refill cost from a city-specific table, indexed by the product's upgradeLevel as
			// read here. Cities 14 and above make no change.
			switch(Global.cityID)
			{
			case 0:
				// In city 0 the last child is hidden for every product except id 0, once its level
				// is non-zero. GetChild(childCount - 1) requires itemInfo to have at least one
				// child.
				if(id >= 1 && currentProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
					GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
				}
				// Matched by product name rather than by id. The refill table is indexed by
				// upgradeLevel as it reads at this point, so a level of 2 reads entry 2.
				if(currentProductUpgrade.productName == "Cheese Cake")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();

				}
				break;
			case 1:
				// In city 1, both the refill text and the last-child hiding apply only to the
				// product named Chocolate Truffle.
				if(currentProductUpgrade.productName == "Chocolate Truffle")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				if(currentProductUpgrade.upgradeLevel != 0)
				{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
				}

				}
				break;
			case 2:
				if(currentProductUpgrade.productName == "Churros")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 3:
				if(currentProductUpgrade.productName == "Donuts")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 4:
				if(currentProductUpgrade.productName == "Cookies")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 5:
				if(currentProductUpgrade.productName == "AsianPudding")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 6:
				if(currentProductUpgrade.productName == "Key Lime Pie")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 7:
				// City 7 hides the last child for id 1 at any non-zero level. For id 0 it does so
				// only when Global.BreakfastDanishPastryUnlock is also non-zero.
				if(id == 1 && currentProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
					GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
				}
				if(id == 0 && currentProductUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0)
				{
					productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
					GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
				}
				if(currentProductUpgrade.productName == "Danish Pastry")
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				}
				break;
			case 8:
				// In city 8, ids 1 and 2 hide the last child at any non-zero level.
				if((id == 1) || (id == 2))
				{
					if(currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				// Id 3 always gets its refill text updated. Its last child is hidden only when all
				// three hold: CupCakeUnlocked is non-zero, latestLevelUnlocked[8] is below the
				// product's unlockLevel, and the product level is non-zero.
				if(id == 3)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[3].gemForRefill.text = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
					if(Global.CupCakeUnlocked != 0 && Global.latestLevelUnlocked[8] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 9:
				// Cities 9 to 13 follow the same pattern as city 8's id 3. Each has its own slot,
				// unlock flag and refill table, and uses a latestLevelUnlocked index equal to the
				// cityID. The slots are 3 in city 9, 5 in city 10, 2 in cities 11 and 12, and 4 in
				// city 13.
				if(id == 3)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[3].gemForRefill.text = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel].ToString();
					if(Global.CakePopUnlock != 0 && Global.latestLevelUnlocked[9] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 10:
				if(id == 5)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[5].gemForRefill.text = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();

					if(Global.BubbleTeaFortuneCookiesUnlock != 0 && Global.latestLevelUnlocked[10] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 11:
				if(id == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[2].gemForRefill.text = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
					if(Global.FishAndChipsCherryTratUnlock != 0 && Global.latestLevelUnlocked[11] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 12:
				if(id == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[2].gemForRefill.text = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
					if(Global.AlpineBlackForestCakeUnlocked != 0 && Global.latestLevelUnlocked[12] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 13:
				if(id == 4)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[4].gemForRefill.text = UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel].ToString();
					if(Global.IsTapasTresLechesCakeUnlock != 0 && Global.latestLevelUnlocked[13] < currentProductUpgrade.unlockLevel && currentProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.
						GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				break;
			case 14:
				break;
			default:
				break;
			}

			// Calling Stop before Play restarts the row's upgrade effect from the beginning, so a
			// purchase made while it is still playing replays it.
			productUpgradeDetails [0].upgradeDetailsForProduct [id].upgradeEffect.Stop ();
			productUpgradeDetails [0].upgradeDetailsForProduct [id].upgradeEffect.Play ();
			SoundManager.instance.PlaySFX (SoundState.SFX_TRUCK_POOF);
			// Runs last, after all the level, currency and row changes above.
			UpdateUpgradeItems ();

			}
	}

	public void UpgradeOnBoarding()
	{
		// A tap sets Global.isTapped only while the upgrade-screen onboarding is unfinished. Once
		// Global.isUpgradeScreenOnBoardingDone is true (OnApplianceBuyClick sets it after a
		// purchase), this method does nothing.
		if(Global.isUpgradeScreenOnBoardingDone == false)
		{
			Global.isTapped = true;
		}
	}
	#endregion
	#region Appliance Upgrade
	//callback when Appliance's Buy button is pressed
	public void OnApplianceBuyClick(int id)
	{	
        // While onboarding is playing, only the appliance with id 2 can be bought. Clicks on other
        // ids are ignored with no popup or sound. With no onboarding playing, every id proceeds.
        if((id == 2 && OnBoarding.instance.onBoardingPlaying) || (!OnBoarding.instance.onBoardingPlaying))
		{   
            isUpgradeAppliance = true;
			// Unlike the product path, the costs are read before the affordability checks. The
			// upgradeLevel + 1 lookup therefore runs even when the click ends in a popup, and it
			// needs an entry past the current level.
			ApplianceUpgrade currentApplianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[id];

            int currentUpgradeLevel = currentApplianceUpgrade.upgradeLevel;
            int upgradeCoinsCost = currentApplianceUpgrade.upgradeCostCoins[currentUpgradeLevel + 1];
            int upgradeGemsCost =  currentApplianceUpgrade.upgradeCostGolds[currentUpgradeLevel + 1];



			//give popup alert if player doesn't have enough coins or gems
			if(GameManager.TC < upgradeCoinsCost)
			{
                // Coins are checked first, as in OnProductsBuyClick. storeID is 0 here and 1 in
                // the gem branch, which picks the store the OK button leads to. ctaSource gets the
                // appliance name plus an underscore.
                MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughCoins"), true, 0);
				storeOkButton.SetActive(true);				
				CitySelectionState.instance.storeID = 0;
				Global.ctaSource = currentApplianceUpgrade.applianceName + "_"; 
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			}
			else if(GameManager.TG < upgradeGemsCost)
			{
                MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
				storeOkButton.SetActive(true);				
				CitySelectionState.instance.storeID = 1;
				Global.ctaSource = currentApplianceUpgrade.applianceName + "_"; 
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			}
			else
			{                
					GameManager.TC -= upgradeCoinsCost;
					GameManager.TG -= upgradeGemsCost;

					// Here the treasury display updates right after the deduction, before the
					// spend totals and XP are recorded.
					MainMenuState.instance.UpdateTreasury ();
                    
                    //count GC & PC spent on upgrades separately
                    Global.totalCoinsSpent += upgradeCoinsCost; 
                    Global.totalGemsSpent += upgradeGemsCost;

                    CheckAchievement();


					// XP for the bought tier, indexed by the pre-purchase level plus one, goes to
					// the lifetime total and to PX before CalculatePlayerExperience runs.
					Global.totalXPEarned += currentApplianceUpgrade.xpRewarded [currentUpgradeLevel + 1];
					PlayerExperience.PX += currentApplianceUpgrade.xpRewarded [currentUpgradeLevel + 1];
					PlayerExperience.CalculatePlayerExperience ();

					//increment product and appliance upgrade level
					if (Global.cityID == 0) {
						// Same storage split as products: city 0 uses applianceUpgradeLevel[id],
						// and other cities use newCitiesApplianceUpgradeLevel[cityID - 1, id].
						UpgradeManager.applianceUpgradeLevel [id] = UpgradeManager.applianceUpgradeLevel [id] + 1; 
						if (UpgradeManager.applianceUpgradeLevel [id] <= 2) {
							SoundManager.instance.purchasePitch = false;
						} else {
							SoundManager.instance.purchasePitch = false;
						}
					} else {
						UpgradeManager.newCitiesApplianceUpgradeLevel [Global.cityID - 1, id] = UpgradeManager.newCitiesApplianceUpgradeLevel [Global.cityID - 1, id] + 1;

						if (UpgradeManager.newCitiesApplianceUpgradeLevel [Global.cityID - 1, id] <= 2) {
							SoundManager.instance.purchasePitch = false;
						} else {
							SoundManager.instance.purchasePitch = false;
						}
					}

					UpgradeManager.UpdateUpgradeLevelAppliance (Global.cityID);
					SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PURCHASE_SUCCESS);
					//player upgrade successfully - save level now
					UpgradeManager.SaveUpgradeLevel ();

					//update UI
					CalculateTotalUpgradesNumber ();

					//reward xp on upgrade
                    GenerateCollectableCoins.instance.GenerateXP (currentApplianceUpgrade.xpRewarded [currentUpgradeLevel + 1], kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].xpObject.position, xpHUDTargetPos.position);

					// Analytics payload, assigned before the currency_sunk event below. Only
					// sinkType and the name prefix differ from the product path.
					Global.sinkType = "equipment_upgrade";
					Global.gcSunk = upgradeCoinsCost.ToString ();
					Global.pcSunk = upgradeGemsCost.ToString ();
                    
                    Global.gcSunkDouble = upgradeCoinsCost;
                    Global.pcSunkDouble = upgradeGemsCost;

                    // Same L followed by cityID + 1 naming as products; for example, cityID 2
                    // gives the prefix L3_EquipmentUpgrade_. A cityID outside 0 to 23 leaves the
                    // previous name in place.
                    switch (Global.cityID) {
					case 0:
						Global.upgradeName = "L1_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 1:
						Global.upgradeName = "L2_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 2:
						Global.upgradeName = "L3_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 3:
						// In city 3, every successful appliance upgrade triggers this mission
						// check before the name is set.
						MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.UpgradeEveryApplianceToLevel1);
						Global.upgradeName = "L4_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 4:
						Global.upgradeName = "L5_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 5:
						Global.upgradeName = "L6_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 6:
						Global.upgradeName = "L7_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 7:
						Global.upgradeName = "L8_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 8:
						Global.upgradeName = "L9_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 9:
						Global.upgradeName = "L10_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 10:
						Global.upgradeName = "L11_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 11:
						Global.upgradeName = "L12_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 12:
						Global.upgradeName = "L13_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 13:
						Global.upgradeName = "L14_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 14:
						Global.upgradeName = "L15_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 15:
						Global.upgradeName = "L16_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 16:
						Global.upgradeName = "L17_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 17:
						Global.upgradeName = "L18_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 18:
						Global.upgradeName = "L19_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 19:
						Global.upgradeName = "L20_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 20:
						Global.upgradeName = "L21_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 21:
						Global.upgradeName = "L22_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 22:
						Global.upgradeName = "L23_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					case 23:
						Global.upgradeName = "L24_EquipmentUpgrade_" + currentApplianceUpgrade.applianceName;
						break;
					default:
						break;
					}

					// Read after UpdateUpgradeLevelAppliance has run, while currentUpgradeLevel
					// still holds the pre-purchase level.
					Global.itemCurrentUpgradeLevel = currentApplianceUpgrade.upgradeLevel;
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sunk);

					if (Global.isPlayerLevelUp) {
						StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
					}
                    // Any successful appliance purchase marks the upgrade-screen onboarding done,
                    // which also turns UpgradeOnBoarding into a no-op.
                    Global.isUpgradeScreenOnBoardingDone = true;

					// Per-city changes to the appliance row in kitchenUpgradeDetails[0]. Cities
					// without a case, including 1 to 5, 9, 13 and 14 upward, make no change.
					switch (Global.cityID) {
					case 0:
						// City 0 hides the last child of itemInfo for ids 3 and above once the
						// level is non-zero. The row needs at least one child for
						// GetChild(childCount - 1).
						if ((id >= 3) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						break;
					case 6:
						//Bush Dog's Window Add Minutes Text
						if (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].id == 5) {
                            if (currentApplianceUpgrade.upgradeLevel == 1)
                            {
                                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);

                            }
                            else
                            {
                                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);

                            }
                        }
                        break;
					case 7:
						// City 7 applies the last-child hiding to ids 5 and above.
						if ((id >= 5) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						break;
					case 8:
						// City 8 hides the last child for slot 4. Separately, it toggles Faster
						// Text on the entry whose id field is 1, with the same level-1 rule as
						// city 6.
						if ((id == 4) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						if (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].id == 1) {
                            if (currentApplianceUpgrade.upgradeLevel == 1)
                            {
                                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);

                            }
                            else
                            {
                                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);

                            }
                        }
                        break;
					case 10:
						// City 10 applies the last-child hiding only to slot 4.
						if ((id == 4) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						break;
					case 11:
						// City 11 hides the last child for slots 7 and 6; city 12 does so for slot
						// 5 only.
						if ((id == 7) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						if ((id == 6) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
							GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						break;
					case 12:
						if ((id == 5) && (currentApplianceUpgrade.upgradeLevel != 0)) {
							kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.
					GetChild (kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
						}
						break;
					case 13:
						break;
					default:
						break;
					}

					// In city 1, appliance slot 3 at level 2 or more reports the 4000-coin upgrade
					// mission, with Global.upgradeCostForMission assigned before the call. The
					// level is read after the update, so every purchase of that slot at that level
					// or above calls the check again.
					if ((Global.cityID == 1) && (id == 3) && (currentApplianceUpgrade.upgradeLevel >= 2)) {
						Global.upgradeCostForMission = 4000;
						MissionSystemManager.instance.CheckMissionForPurchaseUpgradeWortthAtleat4000CoinsPizza (Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins);
					}

					// Restarts the row's effect, as in the product path.
					kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].upgradeEffect.Stop ();
					kitchenUpgradeDetails [0].upgradeDetailsForKitchen [id].upgradeEffect.Play ();
					SoundManager.instance.PlaySFX (SoundState.SFX_TRUCK_POOF);
					UpdateUpgradeItems ();

                    // Global.isUpgradeScreenOnBoardingDone was set true a few lines up, so this
                    // block runs when the onboarding's current step is tapOnTheUpgradeBtn. It
                    // hides that step and clears onBoardingPlaying, which lifts the id 2
                    // restriction at the top of this method for later clicks.
                    if (!Global.isUpgradeScreenOnBoardingDone || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnTheUpgradeBtn)
                    {
                        OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapOnTheUpgradeBtn);
                        OnBoarding.instance.onBoardingPlaying = false;
                        Global.isUpgradeScreenOnBoardingDone = true;
                    }
			}
		}
	}
	#endregion
}
