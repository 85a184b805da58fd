/*
 * Refreshes every product card in the upgrade menu for the current city, using the per-city
 * upgrade data in UpgradeManager and the values GameManager.TC and GameManager.TG.
 * UpdateProductsUI walks the card array and the city's ProductUpgrade array together by index. For
 * each card it sets the localized name, then either shows the next level's costs, sprite, info
 * text and XP reward, or switches the card to its maxed-out look. Along the way it decides whether
 * each card can be acted on now; if so it lights the card's highlight and animator, adds to
 * availableIngredients and sets the shared indicator's text to "!". After the loop, some cities
 * get extra layout and marker changes that build on the states the loop left behind.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{


	/// <summary>
	/// Rebuilds all cards in one pass from Global.cityID, GameManager.TC, GameManager.TG and the
	/// stored upgrade levels as they are at call time. Call it again after any of those change, or
	/// the cards go stale. The method only ever turns the shared indicators[1] object on and only
	/// ever adds to availableIngredients. It never turns the indicator off or resets the counter,
	/// so any clearing has to happen before the call.
	/// </summary>
	public void UpdateProductsUI()
	{
		// The loop bound comes from the card array, but the same i also indexes
		// UpgradeManager.productUpgradePerCity[cityID].productUpgrade. The city's upgrade array
		// must therefore be at least as long as the card array and in the same order. If it is
		// shorter, an IndexOutOfRangeException is thrown partway through, leaving earlier cards
		// updated and later ones untouched.
		for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
		{
            // City 0 activates cards selectively; every other city activates each card
            // unconditionally before anything else is decided about it.
            if (Global.cityID == 0)
            {
                // The card's configured id is read only here, for the city 0 filter below; later
                // steps identify cards purely by their position i.
                int productID = productUpgradeDetails[0].upgradeDetailsForProduct[i].id;
                // Cards with id 10, 8 or 9 are not activated in city 0. This branch only ever
                // activates cards, so such a card keeps whatever active state it already had
                // instead of being hidden here.
                if(productID!=10 && productID != 8 && productID != 9)
                {
                    productUpgradeDetails[0].upgradeDetailsForProduct[i].itemTransform.gameObject.SetActive(true);
                }
            }
            else
            {
                productUpgradeDetails[0].upgradeDetailsForProduct[i].itemTransform.gameObject.SetActive(true);
            }
            // This is an exact string comparison on the stored language name. Any other value,
            // including null, takes the plain localized path in the else.
            if(Global.oldLanguageSelected == "Arabic")
            {
                // The localized name goes through the ArabicSupport shaping call before being
                // assigned, because Unity's UI Text does not join or reorder Arabic letters by
                // itself.
                productUpgradeDetails[0].upgradeDetailsForProduct[i].itemLable.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(productUpgradeDetails[0].upgradeDetailsForProduct[i].name), false, false);
                // Only a MiddleLeft label is mirrored to MiddleRight; any other alignment is left
                // as it is. The non-Arabic branch below never sets alignment, so after a switch
                // from Arabic the label stays right-aligned.
                if(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemLable.alignment == TextAnchor.MiddleLeft)
                {
                    productUpgradeDetails[0].upgradeDetailsForProduct[i].itemLable.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                // Other languages use the localized string directly, looked up by the card's name
                // field.
                productUpgradeDetails[0].upgradeDetailsForProduct[i].itemLable.text = Localization.Get(productUpgradeDetails[0].upgradeDetailsForProduct[i].name);
            }

			// curProductUpgrade is the data model behind this card. Its upgradeLevel counts
			// upgrades already bought and drives every array index and pip count below.
			ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];
			// A level of 0 means nothing bought yet. The next-level arrays are read at
			// curUpgradeLevel + 1, while the info string and the maxed sprite are read at
			// curUpgradeLevel itself.
			int curUpgradeLevel = curProductUpgrade.upgradeLevel;
			// maxUpgradeLevel from the data only decides how many level-pip slots are shown at the
			// end of the iteration. Whether the card counts as upgradable or maxed is decided by
			// productMaxLevel instead.
			int maxUpgradeLevel = curProductUpgrade.maxUpgradeLevel;
			// productMaxLevel is the cap this screen applies, picked per city and card index: one
			// card per city gets 2 and the rest get 3. For example, in city 8 the card at i == 3
			// gets 2, so a level-2 card there is treated as maxed, while the card at i == 1 at
			// level 2 can still upgrade to 3.
			int productMaxLevel = 0;

			// Cities 1 to 5, 11 and 12 cap index 2; cities 6 and 7 cap index 0; cities 8 and 9 cap
			// index 3; city 10 caps index 5; city 13 caps index 4. For cities 1 to 13, the capped
			// index is the same card the requirement and refill switches below single out. City 0
			// and any city above 13 fall through to the final else.
			if(Global.cityID == 1)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 2)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 3)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 4)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 5)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 6)
			{
				// Cities 6 and 7 cap their first card rather than the third.
				if(i == 0)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 7)
			{
				if(i == 0)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 8)
			{
				// Cities 8 and 9 cap the fourth card, index 3.
				if(i == 3)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 9)
			{
				if(i == 3)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 10)
			{
				// City 10 caps index 5, so the cap of 2 only applies if its card array has at
				// least six entries.
				if(i == 5)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 11)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 12)
			{
				if(i == 2)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else if(Global.cityID == 13)
			{
				// City 13 caps index 4, its fifth card.
				if(i == 4)
				{
					productMaxLevel = 2;
				}
				else
				{
					productMaxLevel = 3;
				}
			}
			else
			{
				// City 0 and all cities above 13 end up here, so none of their cards is capped at
				// 2. City 0's special card at index 5 still gets a cap of 3.
				productMaxLevel = 3;
			}

			//Churrios Place The XP text Background
			if(Global.cityID == 2)
			{
				// This runs on every loop iteration, not only when i == 2, but it always reads and
				// writes the card at index 2. Each pass gives the same result, and city 2 must
				// have at least three cards. Whether the fifth child (GetChild(4)) of that card's
				// transform is active selects the y offset of the second child of its itemInfo:
				// -36 when active, -64 when not.
				if(productUpgradeDetails[0].upgradeDetailsForProduct[2].itemTransform.transform.GetChild(4).gameObject.activeSelf)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[2].itemInfo.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector3(-42, -36, 0);
				}
				else
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[2].itemInfo.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector3(-42, -64, 0);
				}
			}

			// This is the upgradable branch. Everything inside reads index curUpgradeLevel + 1,
			// the level that would be bought next. So upgradeCostCoins, upgradeCostGolds,
			// itemSprite and xpRewarded each need at least productMaxLevel + 1 entries. For
			// example, at level 1 with a cap of 3, the card shows the cost, sprite and XP stored
			// at index 2.
			if (curUpgradeLevel < productMaxLevel)
			{
				// Each button's position is set by the other currency's check. This lets a lone
				// button sit centered at x 0, while a pair sits side by side at -35 and 43.2.
				Vector2 curGoldButtonPosInUpgradeMenu,  curCoinButtonPosInUpgradeMenu;
				// A zero coin cost hides the coin button. For example, with 500 coins and 0 gold
				// at the next level, only the coin button is shown, and because the gold check
				// assigns the coin position (0, -90) it lands centered. With both costs nonzero,
				// the coin button sits at (-35, -90) and the gold button at (43.2, -90).
				if (curProductUpgrade.upgradeCostCoins[curUpgradeLevel + 1] != 0)
				{
					// The cost is turned into text by plain string concatenation with no
					// formatting applied.
					productUpgradeDetails[0].upgradeDetailsForProduct[i].coinForUpgrade.text = curProductUpgrade.upgradeCostCoins[curUpgradeLevel + 1] + "";
					// The label's parent is the object that is shown or hidden here and also
					// repositioned below, so it acts as the whole coin button.
					productUpgradeDetails[0].upgradeDetailsForProduct[i].coinForUpgrade.transform.parent.gameObject.SetActive(true);
					curGoldButtonPosInUpgradeMenu = new Vector2(43.2f, -90);
				}
				else
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].coinForUpgrade.transform.parent.gameObject.SetActive(false);
					curGoldButtonPosInUpgradeMenu = new Vector2(0, -90);
				}

				// This mirrors the coin check for gold. When both next-level costs are zero, both
				// buttons are hidden and each is still given the centered position.
				if (curProductUpgrade.upgradeCostGolds[curUpgradeLevel + 1] != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].goldForUpgrade.text = curProductUpgrade.upgradeCostGolds[curUpgradeLevel + 1] + "";
					productUpgradeDetails[0].upgradeDetailsForProduct[i].goldForUpgrade.transform.parent.gameObject.SetActive(true);
					curCoinButtonPosInUpgradeMenu = new Vector2(-35f, -90);
				}
				else
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].goldForUpgrade.transform.parent.gameObject.SetActive(false);
					curCoinButtonPosInUpgradeMenu = new Vector2(0, -90);
				}

				// The card image previews the next level's sprite. Once the card is maxed, the
				// else branch shows the sprite at the current level instead.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemImage.sprite = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[curUpgradeLevel + 1];
				// Positions are assigned only after both cost checks have run, because each
				// button's position depends on the other currency's cost.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = curCoinButtonPosInUpgradeMenu;
				productUpgradeDetails[0].upgradeDetailsForProduct[i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = curGoldButtonPosInUpgradeMenu;
				// An active itemInfo selects the plain affordability path; an inactive one selects
				// the per-city requirement path in the else. The maxed branch below deactivates
				// itemInfo, and this method never reactivates it.
				if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.activeSelf)
				{
					//Code to handle item available for upgrade
					if (curProductUpgrade.upgradeCostCoins[curUpgradeLevel + 1] <= GameManager.TC &&
					    curProductUpgrade.upgradeCostGolds[curUpgradeLevel + 1] <= GameManager.TG)
					{
						// To qualify, the next coin cost must be at most GameManager.TC and the
						// next gold cost at most GameManager.TG; a zero cost always passes its
						// half. For example, with TC 300 and TG 5, a level costing 250 coins and 0
						// gold qualifies, but one costing 250 coins and 10 gold does not. The
						// activeInHierarchy check only skips a redundant SetActive.
						if (!availabilityIndicators.indicators[1].activeInHierarchy)
						{
							availabilityIndicators.indicators[1].SetActive(true);
						}
						// The marker toggled alongside the highlight is the second-to-last child
						// of itemInfo. Its index comes from childCount, so adding or reordering
						// children under itemInfo changes which object gets toggled.
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 2).gameObject.SetActive(true);
						productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
						// A card may have no animator; each use of itemAnimator in this method is
						// guarded by a null check.
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
						}

						// Counts the cards that can be acted on right now, across all three
						// qualifying paths in this method. Because it is only ever increased, a
						// caller wanting a count for this refresh must zero it before calling.
						availableIngredients += 1;
						// The last child of indicators[1] must carry a Text component. It is set
						// to "!" on each qualifying card, and nothing in this method clears it
						// when no card qualifies.
						availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
					}
					else
					{
						// The card does not qualify, so the marker and highlight are switched off
						// on every refresh. This keeps a card that was affordable on an earlier
						// call from staying lit.
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 2).gameObject.SetActive(false);
						productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
                        if(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator!= null)
                        {
                            // Rebind returns the Animator to its initial state before it is
                            // disabled. Without it, the card would freeze at whatever frame the
                            // highlight animation had reached.
                            productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
                            productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
                        }
					}
				}
				else
				{
					//Code to Handle Item that has Requirement
					switch (Global.cityID)
					{
						// This is the requirement path. In each city only one card, chosen by
						// index, is evaluated; any other card reaching this branch is left
						// unchanged. The test is the same in every case: upgradeCostGolds[0] is at
						// most TG, or the product's stock counter is 0 and TG reaches that
						// product's refill cost at the card's current level.
						case 0:
							// City 0 evaluates index 5 here, even though none of its cards was
							// capped at 2 above.
							if(i == 5)
							{
								// For example, TG 40 with upgradeCostGolds[0] of 50, SI_2_Count 0
								// and refillCostSI2[level] of 30 qualifies through the refill
								// half; with SI_2_Count 2 it does not. The refill table is indexed
								// by upgradeLevel, so it needs an entry for every level the card
								// can hold.
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.SI_2_Count == 0 && GameManager.TG >= UpgradeManager.refillCostSI2[curProductUpgrade.upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									// On this path the marker toggled is the last child of
									// unlockLevelText, not the itemInfo child used on the
									// affordable path.
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									// The card does not qualify: the unlockLevelText marker and
									// the highlight are turned off, and the animator is reset and
									// stopped.
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						// Cities 1 to 5 repeat the city 0 test on index 2, each with its own
						// counter and refill table. The refill index reads productUpgrade[2]
						// again; because i == 2, that is the same object as curProductUpgrade.
						case 1:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.ChocolateTruffleUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// City 2 uses ChurrosUnlocked as its counter and refillCostChurros as its
						// table.
						case 2:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.ChurrosUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// City 3 uses DonutUnlocked and refillCostDonuts.
						case 3:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.DonutUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// City 4 uses CookiesUnlocked and refillCostCookies.
						case 4:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.CookiesUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}

									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// City 5 uses AsianPuddingCount and refillCostAsianPudding.
						case 5:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.AsianPuddingCount == 0 && GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// City 6 moves its requirement card to index 0, the same card it caps, and
						// tests BBQKeyLimePieCount against refillCostBBQ_KeyLime.
						case 6:
							if(i == 0)
							{
								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.BBQKeyLimePieCount == 0 && GameManager.TG >= UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						// For card index 1, city 7 hides the last child of itemInfo once the card
						// has been upgraded, with no requirement test. itemInfo itself is inactive
						// on this path. The same hides are applied again for city 7 after the main
						// loop.
						case 7:
							if(i == 1)
							{
								if(curProductUpgrade.upgradeLevel != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}
							}

							// For card index 0, the last itemInfo child is hidden only when the
							// card has been upgraded and BreakfastDanishPastryUnlock is nonzero.
							// The usual requirement test follows, using BreakfastDanishPastryCount
							// and refillCostDanishPastry.
							if(i == 0)
							{
								if(curProductUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.BreakfastDanishPastryCount == 0 && GameManager.TG >= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						
						// Cities 8 to 13 follow the same shape as city 7's index 0 on their capped
						// card. First the last itemInfo child is hidden when the card has been
						// upgraded and the product's unlock flag is nonzero, then the standard
						// requirement test runs.
						case 8:
							if(i == 3)
							{
								if(curProductUpgrade.upgradeLevel != 0 && Global.CupCakeUnlocked != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.CupCakeCount == 0 && GameManager.TG >= UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						case 9:
							if(i == 3)
							{
								if(curProductUpgrade.upgradeLevel != 0 && Global.CakePopUnlock != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.CakePopCount == 0 && GameManager.TG >= UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;
						
						case 10:
							if(i == 5)
							{
								// City 10 evaluates index 5 with BubbleTeaFortuneCookiesUnlock and
								// BubbleTeaFortuneCookiesCount, and its refill table is
								// refillBubbleTeaFortuneCookies.
								if(curProductUpgrade.upgradeLevel != 0 && Global.BubbleTeaFortuneCookiesUnlock != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.BubbleTeaFortuneCookiesCount == 0 && GameManager.TG >= UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						case 11:
							if(i == 2)
							{
								// City 11's hide check reads BubbleTeaFortuneCookiesUnlock, while
								// its requirement test below reads FishAndChipsCherryTratCount and
								// refillCostCherryTrat.
								if(curProductUpgrade.upgradeLevel != 0 && Global.BubbleTeaFortuneCookiesUnlock != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.FishAndChipsCherryTratCount == 0 && GameManager.TG >= UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						case 12:
							if(i == 2)
							{
								if(curProductUpgrade.upgradeLevel != 0 && Global.AlpineBlackForestCakeUnlocked != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.AlpineBlackForestCakeCount == 0 && GameManager.TG >= UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						case 13:
							if(i == 4)
							{
								if(curProductUpgrade.upgradeLevel != 0 && Global.IsTapasTresLechesCakeUnlock != 0)
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
								}

								if(curProductUpgrade.upgradeCostGolds[0] <= GameManager.TG ||
									(Global.TapasTresLechesCakeCount == 0 && GameManager.TG >= UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel]))
								{
									if(!availabilityIndicators.indicators[1].activeInHierarchy)
									{
										availabilityIndicators.indicators[1].SetActive(true);
									}
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(true);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
									}

									availableIngredients += 1;
									availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
								}
								else
								{
									productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].unlockLevelText.transform.childCount - 1).gameObject.SetActive(false);
									productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
									if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
									{
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
										productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
									}
								}
							}
							break;

						// Cities 14 to 23, and any other value, have no requirement card, so on
						// this path their cards keep their previous marker and highlight state.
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
						default:
							break;
					}
				}

				// When the city index is at most totalCitiesImplemented, the info string is
				// treated as a key and resolved through Localization.LocalizeAndReplaceVal;
				// otherwise the raw string is shown. For example, with totalCitiesImplemented at
				// 13, city 13 is localized and city 14 is not.
				if(Global.cityID<Global.totalCitiesImplemented+1)
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        // The info string is indexed by the current level, while costs, sprite and
                        // XP use the next one. Since this branch only runs below the cap,
                        // itemInfoString needs entries 0 through productMaxLevel - 1.
                        productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.text = ArabicSupport.ArabicFixer.Fix(Localization.LocalizeAndReplaceVal(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoString[curUpgradeLevel]), false, false);
                        if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.alignment == TextAnchor.MiddleLeft)
                        {
                            productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoString[curUpgradeLevel]);
                    }
                }
                else
                {
                    // This fallback shows the stored string exactly as it is, with no localization
                    // and no Arabic shaping.
                    productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.text = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoString[curUpgradeLevel];
                }

				// The XP shown is the reward for the next level, prefixed with a plus sign.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].xpText.text = "+" + curProductUpgrade.xpRewarded[curUpgradeLevel + 1].ToString();
				// Hides the maxed overlay on upgradable cards; itemInfo is not touched here.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeMaxedOut.SetActive(false);
			}
			else
			{
				//Max Upgrade Level Reached
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemImage.sprite = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[curUpgradeLevel];
				// This is the maxed path. A card lands here whenever its level is at or above
				// productMaxLevel, and it shows itemSprite[curUpgradeLevel]. For example, level 3
				// on a card capped at 2 reads itemSprite[3], so the sprite array must reach every
				// level the data can hold.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.SetActive(false);
				// The maxed overlay is shown and the highlight and animator are shut off before
				// the refill check below. A refillable card can then be lit again in the same
				// pass.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeMaxedOut.SetActive(true);
				productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
                if(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator!=null)
                {
                    productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
                    productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
                }
				// For a maxed card, the one card per city that has a refill is checked. Its refill
				// button, the parent of gemForRefill, must already be active, and TG must reach
				// the refill cost at the current level. The button's active state is only read
				// here, never set.
				switch (Global.cityID)
				{
				case 0:
					if(i == 5)
					{
						// For example, with the refill button visible, TG 20 and
						// refillCostSI2[level] of 15, the card is lit. With the button hidden, the
						// card stays unlit however large TG is.
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}

							// The marker on this path is the last child of the refill button.
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							// Turned off whenever the button is hidden or TG falls short, so the
							// state is recomputed on every refresh.
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 1:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 2:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 3:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 4:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 5:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				// City 6 checks index 0 and reads refillCostAsianPudding at that card's current
				// level.
				case 6:
					if(i == 0)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 7:
					if(i == 0)
					{
						// City 7 checks index 0 against refillCostDanishPastry, matching its
						// requirement card.
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 8:
					if(i == 3)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostCupcake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}

							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;

				case 9:
					if(i == 3)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 10:
					
					if(i == 5)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillBubbleTeaFortuneCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;

				case 11:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostCherryTrat[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;

				case 12:
					if(i == 2)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostBlackForestCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;

				case 13:
					if(i == 4)
					{
						if (productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.gameObject.activeSelf &&
							GameManager.TG >= UpgradeManager.refillCostTresLechesCake[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel])
						{
							if(!availabilityIndicators.indicators[1].activeInHierarchy)
							{
								availabilityIndicators.indicators[1].SetActive(true);
							}
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(true);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = true;
							}

							availableIngredients += 1;
							availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
						}
						else
						{
							productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive(false);

							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator != null)
							{
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.Rebind();
								productUpgradeDetails[0].upgradeDetailsForProduct[i].itemAnimator.enabled = false;
							}
						}
					}
					break;

				// Cities 14 and above have no refill card, so their maxed cards only get the maxed
				// overlay set up before the switch.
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
				default:

					break;
				}
			}

			// Shows one pip slot, the parent of each indicator, for each level in the data's
			// maxUpgradeLevel, so upgradeLevelIndicator needs at least that many entries. This
			// happens after both branches, so maxed and upgradable cards alike get their slots.
			for (int j = 0; j < maxUpgradeLevel; j++)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
				}

				// Fills the first curUpgradeLevel pips. For example, maxUpgradeLevel 3 at level 1
				// shows three slots with one filled. This loop only turns pips on.
				for (int j = 0; j < curUpgradeLevel; j++)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].SetActive(true);
				}
		}

		// City 9's card at index 3 is adjusted after the loop, so the city needs at least four
		// cards. Transform.Find returns null if there is no child named "Refill Button", and the
		// calls below would then throw, so that child must exist.
		if(Global.cityID == 9)
		{
			// The refill button is forced visible when CakePopCount is zero or less and
			// CakePopUnlock is nonzero. It is never hidden here, so in every other case it keeps
			// its current state.
			if(Global.CakePopCount <= 0 && Global.CakePopUnlock != 0)
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[3].itemTransform.Find("Refill Button").gameObject.SetActive(true);
			}

			// The info block's parent sits at y -32 while the refill button is visible and at y
			// -55 otherwise; x stays at -55 in both cases.
			if(productUpgradeDetails[0].upgradeDetailsForProduct[3].itemTransform.Find("Refill Button").gameObject.activeSelf)
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[3].itemInfoText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-55, -32f);
			}
			else
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[3].itemInfoText.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-55, -55f);
			}

			// The refill price label shows refillCostCakePop at the card's current level. It is
			// refreshed on every call, whether or not the button is visible.
			productUpgradeDetails[0].upgradeDetailsForProduct[3].gemForRefill.text = UpgradeManager.refillCostCakePop[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel] + "";
		}

		// This post-pass runs for cities 7 to 13 and hides the last child of itemInfo on early
		// cards that have been upgraded at least once. It applies whichever branch each card took
		// above. These loops index productUpgrade directly with fixed bounds, so each city's
		// arrays must reach those indices.
		if(Global.cityID == 7)
		{
			// These are the same two conditions as city 7's requirement case, now applied to
			// indices 0 and 1 whether or not the card was maxed.
			for (int i = 0; i < 2; i++)		// Only first 2 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(i == 1)
				{
					if(curProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
						
				}

				if(i == 0)
				{
					if(curProductUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}

			}
		}

		else if(Global.cityID == 8)
		{
			// The loop visits indices 0 through 3, so city 8's arrays need at least four entries.
			// Indices 1 and 2 hide the child once upgraded.
			for (int i = 0; i <= 3; i++)		// Only first 3 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(i == 1 || i == 2)
				{
					if(curProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}

				if(i == 3)
				{
					// Index 3 is the only card in this pass whose child can be shown again. The
					// child is hidden when the card has been upgraded, or when CupCakeUnlocked is
					// nonzero and latestLevelUnlocked[8] is still below the card's unlockLevel;
					// otherwise it is shown. For example, unlocked with latest level 4,
					// unlockLevel 6 and upgradeLevel 0 gives hidden, while latest level 7 gives
					// shown.
					if((Global.CupCakeUnlocked != 0 && Global.latestLevelUnlocked[8] < curProductUpgrade.unlockLevel) || curProductUpgrade.upgradeLevel != 0)
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
					else
					{
						productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
					}
				}
			}
		}

		else if(Global.cityID == 9)
		{
			// City 9 hides the child on indices 0 through 3 once each is upgraded, with no unlock
			// flag involved.
			for (int i = 0; i <= 3; i++)		// Only first 3 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(curProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}

		else if(Global.cityID == 10)
		{
			// City 10 covers indices 0 through 5, so its arrays need at least six entries.
			for (int i = 0; i <= 5; i++)		// Only first 5 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(curProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}

		else if(Global.cityID == 11)
		{
			// City 11 covers indices 0 through 2 with the same upgraded-only rule.
			for (int i = 0; i <= 2; i++)		// Only first 2 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(curProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}

		else if(Global.cityID == 12)
		{
			// City 12 covers indices 0 through 2 with the same upgraded-only rule.
			for (int i = 0; i <= 2; i++)		// Only first 2 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(curProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}

		else if(Global.cityID == 13)
		{
			// City 13 covers indices 0 through 4, so its arrays need at least five entries.
			for (int i = 0; i <= 4; i++)		// Only first 4 products has different items as Upgrades
			{
				ProductUpgrade curProductUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];

				if(curProductUpgrade.upgradeLevel != 0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}

	}
}
