/*
 * Switches one product or kitchen appliance slot in the upgrade menu between a locked look and an
 * available look, and fills in the text that goes with each state. Both methods take the current
 * city from Global.cityID and its per-city upgrade data from UpgradeManager, and they write only
 * to the first entry of productUpgradeDetails or kitchenUpgradeDetails. A locked slot shows a lock
 * image and an unlock-level label. For some city and product pairs it also shows the first gold
 * upgrade cost. An available slot clears that label; for one product per city it shows a refill
 * price and moves the info panel depending on whether a Global stock counter is zero, and in city
 * 0 it toggles the last child of itemInfo according to the upgrade level.
 */
using ArabicSupport;
using UnityEngine;

public partial class UpgradeMenuState :MenuState {

	/// <summary>
	/// productID indexes both upgradeDetailsForProduct on the UI side and productUpgrade for the
	/// current city, so the two arrays must line up slot for slot. Passing true shows the item's
	/// info and image; passing false shows the lock and the unlock-level label instead.
	/// </summary>
	private void SetProductAvailabilty(int productID,bool availability)
	{
		// Info and image are only changed while upgradeLevel is at most maxUpgradeLevel. For
		// example, with max 3 and level 4 both keep whatever active state they already had, while
		// the lock and label below still follow availability.
		if(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel<=UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].maxUpgradeLevel)
		{
			productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.SetActive(availability);
			productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemImage.gameObject.SetActive(availability);
		}
		
		// Lock image and label are always set to the opposite of availability, whatever the
		// upgrade level.
		productUpgradeDetails[0].upgradeDetailsForProduct[productID].lockImgObj.SetActive(!availability);		
		productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.gameObject.SetActive(!availability);
		
		// Locked branch: the label text is built first, then the city switch may add an unlock
		// cost.
		if(!availability)
		{
			// Exact string match on the old language setting; any other value, including null,
			// takes the plain branch.
			if(Global.oldLanguageSelected == "Arabic")
			{
				// The label is the localized "itemUnlockLvl" text, a space, then the product's
				// unlockLevel; with unlockLevel 7 it ends in " 7". ArabicFixer.Fix reshapes the
				// joined string for display, so the number is reshaped with the words.
				productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.text = ArabicFixer.Fix(Localization.Get ("itemUnlockLvl")+" "+UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].unlockLevel,false,false);
				// Only MiddleLeft is flipped to MiddleRight; other anchors stay as they are. The
				// non-Arabic branch never flips it back, so a label turned right-aligned stays
				// that way after a language change.
				if(productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.alignment == TextAnchor.MiddleLeft)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				// Same label text without reshaping; the alignment is left untouched here.
				productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.text = Localization.Get ("itemUnlockLvl")+" "+UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].unlockLevel;
			}

			// Picks the slot, if any, whose gemForUnlock gets upgradeCostGolds[0]; that array must
			// have at least one entry for the chosen slot. Other slots keep their previous text. A
			// cityID outside 0–23 matches no case, so nothing extra is written.
			switch(Global.cityID)
			{
			case 0:
				// City 0 is the only city with two such slots, 4 and 5.
				if(productID == 4 || productID == 5)
				{
                    // The label receives the gold cost of the first entry, not a gem amount, and
                    // is formatted with the default ToString.
                    productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 1:
				// Cities 1 through 5 all use slot 2 for this cost.
				if(productID == 2)
				{
                    productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();

				}
				break;
			case 2:
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 3:
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 4:
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 5:
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 6:
				// Cities 6 and 7 use slot 0 instead.
				if(productID == 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 7:
				if(productID == 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			// City 8 writes no unlock cost, though its slot 3 does get refill pricing in the
			// available branch below.
			case 8:
				break;
			case 9:
				// City 9 uses slot 3.
				if(productID == 3)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 10:
				// City 10 uses slot 5.
				if(productID == 5)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 11:
				// Cities 11 and 12 go back to slot 2.
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 12:
				if(productID == 2)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			case 13:
				// City 13 uses slot 4.
				if(productID == 4)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [productID].upgradeCostGolds [0].ToString();
				}
				break;
			// Cities 14 through 23 are empty cases here and in the available branch, so only the
			// lock, label and level-guarded info and image change for them.
			case 14:
				break;
			case 15:
				break;
			case 16:
				break;
			case 17:
				break;
			case 18:
				break;
			case 19:
				break;
			case 20:
				break;
			case 21:
				break;
			case 22:
				break;
			case 23:

				break;

			}
		}
		else
		{
			// Clearing the label keeps stale unlock text from showing if the slot is locked again
			// later and the label is re-enabled before being rewritten.
			productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.text = string.Empty;

			// Each listed city has one refill slot, and each pairs its own Global stock counter
			// with its own UpgradeManager refill-cost table.
			switch(Global.cityID)
			{
			case 0:
				if(productID == 5)
				{
					// Stays zero only until one of the two branches below sets it; both branches
					// always assign it.
					Vector2 posVec = Vector2.zero;
					// When the SI_2 counter is zero, the parent of gemForRefill (the refill price
					// panel) is shown, and its text comes from refillCostSI2 indexed by the
					// product's current upgradeLevel. At level 2 it shows refillCostSI2[2], so the
					// table needs an entry for every level the product can reach.
					if(Global.SI_2_Count == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
                        productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						// With the refill panel visible, the info-text panel sits higher at y −37;
						// when hidden it drops to y −55, with x −42 in both cases.
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					// The position goes on the RectTransform of itemInfoText's parent, not on the
					// text itself, so the whole info group moves together.
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;

				}
				
				
				// In city 0 every product except slot 0 toggles the last child of itemInfo. This
				// depends on the child order in the hierarchy; adding a child after that object
				// would make the code toggle the new child instead.
				if(productID >= 1)
				{
					if(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel == 0)  //Show refill button only when the product is at level 0
					{
						if(productID == 5)
						{
							// Slot 5 has an extra rule: after the refilledOnceSI1 field is set,
							// its button stays hidden even at level 0.
							if(!refilledOnceSI1)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount-1).gameObject.SetActive(true);
							}
							else
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount-1).gameObject.SetActive(false);
							}
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount-1).gameObject.SetActive(true);
						}
					}
					else
					{
						// Any level above 0 hides the last child for every product in slots 1 and
						// up.
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount-1).gameObject.SetActive(false);
					}
				}
				
				break;
			case 1:

				// City 1 follows the same refill pattern as city 0's slot 5, using
				// ChocolateTruffleCount and refillCostChoclateTruffle.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.ChocolateTruffleCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 2:
				
				// City 2 uses ChurrosCount and refillCostChurros for slot 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.ChurrosCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();;
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 3:
				
				// City 3 uses DonutCount and refillCostDonuts for slot 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.DonutCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 4:
				
				// City 4 uses CookiesCount and refillCostCookies for slot 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.CookiesCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 5:
				
				// City 5 uses AsianPuddingCount and refillCostAsianPudding for slot 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.AsianPuddingCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 6:
				
				// Cities 6 and 7 put the refill price on slot 0, matching the slot used for their
				// unlock cost above.
				if(productID == 0)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.BBQKeyLimePieCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 7:
				
				if(productID == 0)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.BreakfastDanishPastryCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 8:
				
				// City 8 puts refill pricing on slot 3 even though its locked case writes nothing.
				if(productID == 3)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.CupCakeCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 9:
				
				// City 9 uses CakePopCount and refillCostCakePop for slot 3.
				if(productID == 3)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.CakePopCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 10:
				// City 10 uses BubbleTeaFortuneCookiesCount and refillBubbleTeaFortuneCookies for
				// slot 5.
				if(productID == 5)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.BubbleTeaFortuneCookiesCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 11:
				// City 11 uses FishAndChipsCherryTratCount and refillCostCherryTrat for slot 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.FishAndChipsCherryTratCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 12:
				// City 12 uses AlpineBlackForestCakeCount and refillCostBlackForestCake for slot
				// 2.
				if(productID == 2)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.AlpineBlackForestCakeCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			case 13:
				// City 13 uses TapasTresLechesCakeCount and refillCostTresLechesCake for slot 4.
				if(productID == 4)
				{
					Vector2 posVec = Vector2.zero;
					if(Global.TapasTresLechesCakeCount == 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						
						posVec = new Vector2(-42f,-37f);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						posVec = new Vector2(-42f,-55f);
					}
					productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = posVec;
				}
				break;
			// Cities 14 through 23 leave the refill panel and the info position as they were.
			case 14:
				break;
			case 15:
				break;
			case 16:
				break;
			case 17:
				break;
			case 18:
				break;
			case 19:
				break;
			case 20:
				break;
			case 21:
				break;
			case 22:
				break;
			case 23:
				break;
			}
		}
	}

	/// <summary>
	/// Kitchen counterpart of SetProductAvailabilty, indexed into upgradeDetailsForKitchen and the
	/// current city's applianceUpgrade. Unlike products, it has no max-level guard, so info and
	/// image always follow availability, and it writes no unlock cost and no refill price.
	/// </summary>
	void SetKitchenApplianceAvailabilty(int applianceID, bool availability) {
		
		// Info and image are set to availability, and lock and label to its opposite, so exactly
		// one of the two groups is active afterward.
		kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.SetActive(availability);
		kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemImage.gameObject.SetActive(availability);
		kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].lockImgObj.SetActive(!availability);
		kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.gameObject.SetActive(!availability);
		
		if(!availability) {
			// Same label building and Arabic handling as for products, but unlockLevel is read
			// from applianceUpgradePerCity.
			if(Global.oldLanguageSelected == "Arabic") {
				kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.text = ArabicFixer.Fix(Localization.Get ("itemUnlockLvl")+" "+UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID].unlockLevel,false,false);
				if(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.alignment == TextAnchor.MiddleLeft) {
					kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.alignment = TextAnchor.MiddleRight;
				}
			}
			else {
				kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.text = Localization.Get ("itemUnlockLvl")+" "+UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID].unlockLevel;
			}
		}
		else {
			// The label is cleared for the same reason as for products.
			kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.text = string.Empty;
			
			// Only city 0 has a case; in every other city, making an appliance available just
			// clears the label.
			switch(Global.cityID) {
			case 0:
				// Appliances in slots 3 and up toggle the last child of itemInfo; lower slots are
				// not touched. There is no once-refilled flag here, so at level 0 the child is
				// always shown.
				if(applianceID >= 3) {
					if(UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID].upgradeLevel == 0) {  //Show refill button only when the appliance is at level 0
						kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.childCount-1).gameObject.SetActive(true);
					} else {
						kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.childCount-1).gameObject.SetActive(false);
					}
					
				}
				break;
				
			}
		}
	}
}
