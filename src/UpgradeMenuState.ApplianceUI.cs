/*
 * Refreshes the appliance tab of the upgrade menu for the current city. It reads each appliance's
 * level, caps, costs and XP from UpgradeManager.applianceUpgradePerCity[Global.cityID] and writes
 * them into the rows held in kitchenUpgradeDetails[0]. UpdateApplianceUI walks every row and shows
 * either the next-level offer or a maxed-out state. For each appliance the player can afford,
 * checked against GameManager.TC and GameManager.TG, it adds to the shared availableKitchenItems
 * counter. A second per-city pass adds auto-cooker offers to that counter, hides an extra info
 * child on upgraded rows and calls SetUIForAutoCooker, and the APPLIANCES availability indicator
 * is then shown or hidden from the counter.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Upgrade menu UI implementation
/// </summary>
public partial class UpgradeMenuState : MenuState
{
    /// <summary>
    /// Moves the NOTES item image of the first product panel sideways depending on whether that
    /// upgrade has been bought in the current city. Only the x coordinate changes; y is read back
    /// from the same RectTransform and kept.
    /// </summary>
    private void SetSideBeverage2UIPosition(int productID)
    {
        // Level 0 means the NOTES upgrade has not been taken yet. In that case the image sits 18
        // units to the right; from level 1 up it is placed at x = 0.
        if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[(int)UpgradeManager.ProductUpgradeableItem.NOTES].upgradeLevel == 0)
        {
            productUpgradeDetails[0].upgradeDetailsForProduct[(int)UpgradeManager.ProductUpgradeableItem.NOTES].itemImage.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(18, productUpgradeDetails[0].upgradeDetailsForProduct[(int)UpgradeManager.ProductUpgradeableItem.NOTES].itemImage.gameObject.GetComponent<RectTransform>().localPosition.y);
        }
        else
        {
            productUpgradeDetails[0].upgradeDetailsForProduct[(int)UpgradeManager.ProductUpgradeableItem.NOTES].itemImage.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, productUpgradeDetails[0].upgradeDetailsForProduct[(int)UpgradeManager.ProductUpgradeableItem.NOTES].itemImage.gameObject.GetComponent<RectTransform>().localPosition.y);
        }
    }

    //This method updates the Upgrade menu
    public void UpdateApplianceUI()
    {
        // One pass per kitchen row. Row i is paired with appliance i of the current city, so
        // applianceUpgrade must have at least as many entries as upgradeDetailsForKitchen, or the
        // lookup below throws.
        for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
        {
            // Arabic text goes through ArabicFixer.Fix with both flags false before display. The
            // label is flipped to right alignment only if it is currently MiddleLeft; any other
            // anchor is left untouched.
            if (Global.oldLanguageSelected == "Arabic") {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemLable.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].name), false, false);
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemLable.alignment == TextAnchor.MiddleLeft) {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemLable.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemLable.text = Localization.Get(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].name);
            }
            // Every row is switched on here, including rows that turn out maxed out below. Those
            // rows stay visible with their maxed-out marker.
            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemTransform.gameObject.SetActive(true);

            ApplianceUpgrade applianceUpgradePerCities = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];

            // upgradeLevel is the number of upgrades already bought. It indexes both the
            // current-level texts and, plus one, the next-level cost, sprite and XP arrays.
            int applianceUpggradeLevel = applianceUpgradePerCities.upgradeLevel;
            // maxUpgradeLevel only decides how many level pips are shown at the bottom of the
            // loop. Whether the row counts as maxed out is decided by naturalMaxUpggradels
            // instead.
            int maxUpggradeLevel = applianceUpgradePerCities.maxUpgradeLevel;


            // Works out the level at which this row stops offering upgrades, per city and row
            // index. Example: in city 0, rows 0 and 4 stop at 2, so at level 2 the row shows as
            // maxed out even if maxUpgradeLevel is 3.
            int naturalMaxUpggradels = 0;
            // Only city 0 enters this branch; its rows 0 and 4 cap at 2 and every other row caps
            // at 3.
            if(Global.cityID == 0 && Global.cityID != 3)
            {
                if(i == 0 || i == 4)
                {
                    naturalMaxUpggradels = 2;
                }
                else
                {
                    naturalMaxUpggradels = 3;
                }
            }
            else if (Global.cityID == 3)
            {
                if(i == 0 || i == 1)
                {
                    naturalMaxUpggradels = 2;
                }
                else
                {
                    naturalMaxUpggradels = 3;
                }
            }
            else if (Global.cityID == 9)
            {
                if (i == 2)
                {
                    naturalMaxUpggradels = 2;
                }
                else
                {
                    naturalMaxUpggradels = 3;
                }
            }
            else if (Global.cityID == 10)
            {
                if (i == 5)
                {
                    naturalMaxUpggradels = 2;
                }
                else
                {
                    naturalMaxUpggradels = 3;
                }
            }
            else if (Global.cityID == 11)
            {
                naturalMaxUpggradels = 3;//homemade sweets
            }
            else if (Global.cityID == 12)
            {
                naturalMaxUpggradels = 3;//alpine diner
            }
            else if (Global.cityID == 13)
            {
                naturalMaxUpggradels = 3;//tapas city
            }
            else
            {
                naturalMaxUpggradels = 3;
            }


            // Below the cap the row advertises the next level (level + 1). Example: level 1 with a
            // cap of 3 reads upgradeCostCoins[2], upgradeCostGolds[2], itemSprite[2] and
            // xpRewarded[2]. Each of those arrays therefore needs at least cap + 1 entries.
            if (applianceUpggradeLevel < naturalMaxUpggradels)
            {
                // Each badge's position depends on whether the other currency is shown. goldPos is
                // set in the coin test and coinPos in the gold test.
                Vector2 goldPos, coinPos;
                // A zero coin cost hides the coin badge. The gold badge is then centred at x = 0;
                // otherwise it moves right to x = 43.2 so both badges fit side by side.
                if (applianceUpgradePerCities.upgradeCostCoins[applianceUpggradeLevel + 1] != 0)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.text = applianceUpgradePerCities.upgradeCostCoins[applianceUpggradeLevel + 1].ToString();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.gameObject.SetActive(true);
                    goldPos = new Vector2(43.2f, -90);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.gameObject.SetActive(false);
                    goldPos = new Vector2(0, -90);
                }
                // A zero gold cost hides the gold badge and centres the coin badge at x = 0. With
                // both costs non-zero the coin badge sits at x = -35 and the gold badge at x =
                // 43.2.
                if (applianceUpgradePerCities.upgradeCostGolds[applianceUpggradeLevel + 1] != 0)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.text = applianceUpgradePerCities.upgradeCostGolds[applianceUpggradeLevel + 1].ToString();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.gameObject.SetActive(true);
                    coinPos = new Vector2(-35, -90);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.gameObject.SetActive(false);
                    coinPos = new Vector2(0, -90);
                }
                // The row previews the sprite of the level the player would buy, not the level
                // already owned.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[applianceUpggradeLevel + 1];
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPos;
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPos;

                // Affordability and the counter are only handled while the row's itemInfo object
                // is active. Rows whose info panel is hidden neither light up nor count.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.activeSelf)
                {
                    // Both prices must be covered at once: coins against GameManager.TC and gold
                    // against GameManager.TG. A zero price always passes its half of the test.
                    if (applianceUpgradePerCities.upgradeCostCoins[applianceUpggradeLevel + 1] <= GameManager.TC && applianceUpgradePerCities.upgradeCostGolds[applianceUpggradeLevel + 1] <= GameManager.TG)
                    {
                        // The APPLIANCES indicator is switched on as soon as any affordable row is
                        // found. It can be switched off again below if the counter is still zero.
                        if (!availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].activeSelf)
                        {
                            availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].SetActive(true);
                        }
                        // The second-to-last child of itemInfo is the affordability marker. It
                        // relies on the info panel's child order, so adding or reordering children
                        // there changes which object is toggled.
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 2).gameObject.SetActive(true);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(true);

                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator != null)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = true;
                        }
                        // Decides per city whether this affordable row adds to
                        // availableKitchenItems. The id field of the row is compared here, not the
                        // loop index i.
                        switch (Global.cityID)
                        {
                            // When the pasta auto cooker is unlocked and enabled, rows with id 1
                            // or 5 are not counted. In every other state this city counts the row.
                            case CityID.KOB:
                                if (Global.isAutoCookerUnlockedForPasta)
                                {
                                    if (Global.isAutoCookerEnabledForPasta)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            case CityID.GRILLSVILLE:
                                availableKitchenItems++;
                                break;

                            // With the Maxicon auto cooker unlocked and enabled, ids 1, 5 and 6
                            // are left out of the count.
                            case CityID.MAXICON:
                                if (Global.isAutoCookerUnlockedForMaxicon)
                                {
                                    if (Global.isAutoCookerEnabledForMaxicon)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 6)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            case CityID.MOONSHINER:
                                availableKitchenItems++;
                                break;

                            case CityID.FRIDAYS:
                                availableKitchenItems++;
                                break;

                            // Same pattern as Maxicon: an enabled Asian auto cooker excludes ids
                            // 1, 5 and 6.
                            case CityID.ASIAN:
                                if (Global.isAutoCookerUnlockedForAsian)
                                {
                                    if (Global.isAutoCookerEnabledForAsian)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 6)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            // For the BBQ row with id 5, the child named "Faster Text" is hidden
                            // at level 1 and shown at any other level. Find returns null if the
                            // child name changes, and the SetActive call would then throw.
                            case CityID.BBQ:
                                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id == 5)
                                {
                                    if (applianceUpgradePerCities.upgradeLevel == 1)
                                    {
                                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.Find("Faster Text").gameObject.SetActive(false);
                                    }
                                    else
                                    {
                                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.Find("Faster Text").gameObject.SetActive(true);
                                    }
                                }
                                // An enabled BBQ auto oven removes only id 5 from the count.
                                // Unlike the other cities, this does not depend on an unlock flag.
                                if (Global.isAutoOvenEnabledForBBQ)
                                {
                                    if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5)
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            // The Breakfast auto cooker, when unlocked and enabled, excludes ids
                            // 1, 5 and 7.
                            case CityID.BREAKFAST:
                                if (Global.isAutoCookerUnlockedForBreakFast)
                                {
                                    if (Global.isAutoCookerEnabledForBreakfast)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 7)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            case CityID.MGB:
                                availableKitchenItems++;
                                break;

                            // The ice cream auto cooker, when unlocked and enabled, also excludes
                            // ids 1, 5 and 7.
                            case CityID.ICECREAM:
                                if (Global.isAutoCookerUnlockedForIceCream)
                                {
                                    if (Global.isAutoCookerEnabledForIceCream)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5 && kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 7)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            // The bubble tea auto cooker, when unlocked and enabled, excludes only
                            // id 3.
                            case CityID.BUBBLETEA:
                                if (Global.isAutoCookerUnlockedForBubbleTea)
                                {
                                    if (Global.isAutoCookerEnabledForBubbleTea)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 3)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;

                            case CityID.HOMEMADESWEETS:
                                availableKitchenItems++;
                                break;

                            // The alpine auto cooker, when unlocked and enabled, excludes only id
                            // 1.
                            case CityID.ALPINEDINER:
                                if (Global.isAutoCookerUnlockedForAlpine)
                                {
                                    if (Global.isAutoCookerEnabledForAlpine)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }
                                break;
                            // The tapas auto cooker, when unlocked and enabled, excludes only id
                            // 1.
                            case CityID.TAPASCITY:
                                if (Global.isAutoCookerUnlockedForTapas)
                                {
                                    if (Global.isAutoCookerEnabledForTapas)
                                    {
                                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1)
                                        {
                                            availableKitchenItems++;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems++;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems++;
                                }

                                break;
                            // ID 14 adds nothing to the counter.
                            case 14:
                                //DONUT
                                break;
                        }
                        // If every affordable row so far was excluded, the indicator lit a few
                        // lines up is hidden again. The counter is never reset in this method; its
                        // starting value is whatever the class field holds when the call begins.
                        if (availableKitchenItems == 0)
                        {
                            availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].SetActive(false);
                        }

                        // Writes the running count into the indicator's last child. The final step
                        // of the method overwrites this label with "!".
                        availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].transform.GetChild(availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].transform.childCount - 1).GetComponent<Text>().text = availableKitchenItems.ToString();
                    }
                    else
                    {
                        // When the next level is not affordable, the marker and highlight are
                        // turned off. Rebind returns the Animator to its default state before it
                        // is disabled, so the item is not left mid-animation.
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 2).gameObject.SetActive(false);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator != null)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.Rebind();
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = false;
                        }
                    }
                }

                // The condition is equivalent to cityID <= totalCitiesImplemented. Those cities
                // pass their texts through Localization.LocalizeAndReplaceVal; higher IDs show the
                // stored strings as written.
                if (Global.cityID < Global.totalCitiesImplemented+1)
                {
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        // The info and description texts use the current level, not level + 1, so
                        // they describe what the owned level provides.
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text = ArabicSupport.ArabicFixer.Fix(Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoString[applianceUpggradeLevel]), false, false);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescription[applianceUpggradeLevel]), false, false);
                        // As with the row label, only a MiddleLeft anchor is switched to
                        // MiddleRight for Arabic.
                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.alignment == TextAnchor.MiddleLeft)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.alignment = TextAnchor.MiddleRight;
                        }
                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.alignment == TextAnchor.MiddleLeft)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoString[applianceUpggradeLevel]);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text = Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescription[applianceUpggradeLevel]);
                    }
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoString[applianceUpggradeLevel];
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescription[applianceUpggradeLevel];
                }
                // An empty description hides its parent container, so no blank box is shown. The
                // check runs on the final text after localization.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text == string.Empty)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.transform.parent.gameObject.SetActive(true);
                }
                // The same empty-text rule applies to the info text's container.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text == string.Empty)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.transform.parent.gameObject.SetActive(true);
                }
                // Shows the XP granted by the next level with a leading plus sign, e.g. "+25" when
                // xpRewarded[level + 1] is 25.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].xpText.text = "+" + applianceUpgradePerCities.xpRewarded[applianceUpggradeLevel + 1].ToString();

                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeMaxedOut.SetActive(false);
            }
            else
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[applianceUpggradeLevel];
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.SetActive(false);
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeMaxedOut.SetActive(true);
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
                // The Unity object check treats both a missing and a destroyed Animator as false.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.Rebind();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = false;
                }
            }

            // Shows one pip slot per possible level, using maxUpgradeLevel. Example: max 3 at
            // level 1 shows three slots with the first pip lit.
            for (int j = 0; j < maxUpggradeLevel; j++)
            {
                // upgradeLevelIndicator must hold at least maxUpgradeLevel entries. These loops
                // only switch objects on; none are switched off here.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
            }
            // Fills one pip for each level already bought.
            for (int k = 0; k < applianceUpggradeLevel; k++)
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[k].SetActive(true);
            }
        }

        // Unless the menu is in the appliance-upgrade mode flagged by isUpgradeAppliance, the grid
        // is resized and re-centred around the rows that are active.
        if (!isUpgradeAppliance)
        {

            int activeSelfCount = 0;
            // deltaX is the width in units given to each active cell. deltaX / 2 is integer
            // division and yields 105.
            int deltaX = 210;

            int totalProducts = appliancesGrid.transform.childCount;
            for (int i = 0; i < totalProducts; i++)
            {
                if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
                {
                    activeSelfCount++;
                }
            }

            int inActiveSelfCount = totalProducts - activeSelfCount;
            // The grid shifts left by half a cell for each inactive child. Example: 6 children
            // with 4 active gives 2 inactive, so x becomes appliancesGridPos.x - 210.
            float startxPos = appliancesGridPos.x - (inActiveSelfCount * (deltaX / 2));

            float gridwidth;
            // The width covers only the active cells. For the 4-cell example that is 4 * 210 =
            // 840, with the height fixed at 300.
            gridwidth = (activeSelfCount) * deltaX;
            appliancesGrid.sizeDelta = new Vector2(gridwidth, 300);

            appliancesGrid.localPosition = new Vector3(startxPos, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
        }

        // Second per-city pass for auto-cooker offers and info children. It runs after the row
        // loop and adds to the same availableKitchenItems counter.
        switch (Global.cityID)
        {
            case CityID.KOB:
                // loc is the gold price used for the affordability test. If the cooker is not
                // bought yet and GameManager.TG is at least 15, the notify icon shows and the
                // counter rises by one. Once it is bought, the icon is hidden.
                if (Global.isAutoCookerUnlockedForPasta)
                {
                    int loc = 15;
                    if (!Global.isAutoCookerPurchased)
                    {
                        if (loc <= GameManager.TG)
                        {
                            pastaAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems++;
                        }
                    }
                    else
                    {
                        pastaAutoCookerNotifyIcon.SetActive(false);
                    }
                    // Called whenever the cooker is unlocked, bought or not, passing whether it is
                    // currently enabled.
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
                }
                break;
            case CityID.MAXICON:
                if (Global.isAutoCookerUnlockedForMaxicon)
                {
                    // Same flow as pasta with a threshold of 30 gold and the Tex-Mex notify icon.
                    int loc = 30;
                    if (!Global.isAutoCookerPurchasedForMaxicon)
                    {
                        if (loc <= GameManager.TG)
                        {
                            texMexAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems++;
                        }
                    }
                    else
                    {
                        texMexAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
                }
                break;


            case CityID.ASIAN:
                if (Global.isAutoCookerUnlockedForAsian)
                {
                    // Same flow with 30 gold and the Asian notify icon.
                    int loc = 30;
                    if (!Global.isAutoCookerPurchasedForAsian)
                    {
                        if (loc <= GameManager.TG)
                        {
                            asianAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems++;
                        }
                    }
                    else
                    {
                        asianAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
                }
                break;


            case CityID.BBQ:
                if (Global.isAutoOvenUnlockedForBBQ)
                {
                    // The BBQ oven uses its own unlock, purchase and enabled flags and a threshold
                    // of 15 gold.
                    int loc = 15;
                    if (!Global.isAutoOvenPurchasedForBBQ)
                    {
                        if (loc <= GameManager.TG)
                        {
                            bbqAutoOvenNotifyIcon.SetActive(true);
                            availableKitchenItems++;
                        }
                    }
                    else
                    {
                        bbqAutoOvenNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
                }
                break;
            case CityID.BREAKFAST:

                // Rows 5 to 7 lose the last child of their itemInfo once any level is owned. The
                // indexes are fixed, so this city needs at least 8 rows and appliances.
                for (int i = 5; i <= 7; i++)
                {
                    ApplianceUpgrade applianceUpgradePerCity = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];

                    int applianceUpggradeLevel = applianceUpgradePerCity.upgradeLevel;

                    if (applianceUpggradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);

                    }
                }

                if (Global.isAutoCookerUnlockedForBreakFast)
                {
                    // The Breakfast cooker threshold is 27 gold.
                    int loc = 27;
                    if (!Global.isAutoCookerPurchasedForBreakFast)
                    {
                        if (loc <= GameManager.TG)
                        {
                            breakFastAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems++;
                        }
                    }
                    else
                    {
                        breakFastAutoCookerNotifyIcon.SetActive(false);


                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
                }
                break;

            case CityID.MGB:
                // For this city only row 4 hides its last info child once upgraded.
                int i1 = 4;
                ApplianceUpgrade applianceUpgradePerCity1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i1];

                int applianceUpggradeLevel1 = applianceUpgradePerCity1.upgradeLevel;

                if (applianceUpggradeLevel1 != 0)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i1].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i1].itemInfo.transform.childCount - 1).gameObject.SetActive(false);

                }
                break;

            case CityID.ICECREAM:

                // For ice cream, rows 2 and 3 hide their last info child once upgraded.
                for (int i = 2; i <= 3; i++)
                {
                    ApplianceUpgrade applianceUpgradePerCity = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];

                    int applianceUpggradeLevel = applianceUpgradePerCity.upgradeLevel;

                    if (applianceUpggradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }

                // For ice cream, bubble tea, alpine and tapas, an affordable unbought cooker only
                // raises the counter. No notify icon is toggled, and a purchased cooker changes
                // nothing here.
                if (Global.isAutoCookerUnlockedForIceCream)
                {
                    int loc = 28;
                    if (!Global.isAutoCookerPurchasedForIceCream)
                    {
                        if (loc <= GameManager.TG)
                        {
                            availableKitchenItems++;
                        }
                    }
                    else
                    {

                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForIceCream);
                }

                break;
            case CityID.BUBBLETEA:

                // For bubble tea, rows 0 to 4 hide their last info child once upgraded. The
                // threshold below is 28 gold.
                for (int i = 0; i <= 4; i++)
                {
                    ApplianceUpgrade applianceUpgradePerCity = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];

                    int applianceUpggradeLevel = applianceUpgradePerCity.upgradeLevel;

                    if (applianceUpggradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }

                if (Global.isAutoCookerUnlockedForBubbleTea)
                {
                    int loc = 28;
                    if (!Global.isAutoCookerPurchasedForBubbleTea)
                    {
                        if (loc <= GameManager.TG)
                        {
                            availableKitchenItems++;
                        }
                    }
                    else
                    {

                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForBubbleTea);
                }
                break;

            case CityID.ALPINEDINER:

                // For alpine, rows 0 to 5 are checked, and the cooker threshold below is 30 gold.
                for (int i = 0; i <= 5; i++)
                {
                    ApplianceUpgrade applianceUpgradePerCity = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];

                    int applianceUpggradeLevel = applianceUpgradePerCity.upgradeLevel;

                    if (applianceUpggradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }

                if (Global.isAutoCookerUnlockedForAlpine)
                {
                    int loc = 30;
                    if (!Global.isAutoCookerPurchasedForAlpine)
                    {
                        if (loc <= GameManager.TG)
                        {
                            availableKitchenItems++;
                        }
                    }
                    else
                    {

                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForAlpine);
                }
                break;
            case CityID.TAPASCITY:

                // For tapas, rows 0 to 11 are checked, so both the appliance list and the kitchen
                // rows need at least 12 entries for this city.
                for (int tapas = 0; tapas <= 11; tapas++)
                {
                    ApplianceUpgrade applianceUpgradePerCity = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[tapas];

                    int applianceUpggradeLevel = applianceUpgradePerCity.upgradeLevel;

                    if (applianceUpggradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[tapas].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[tapas].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }

                if (Global.isAutoCookerUnlockedForTapas)
                {
                    int loc = 30;
                    if (!Global.isAutoCookerPurchasedForTapas)
                    {
                        if (loc <= GameManager.TG)
                        {
                            availableKitchenItems++;
                        }
                    }
                    else
                    {

                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForTapas);
                }
                break;
            case 14:
                break;
        }
        // If neither pass found anything to offer, the indicator is hidden. It stays in whatever
        // state it was in otherwise, since this pass never switches it on.
        if (availableKitchenItems == 0)
        {
            availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].SetActive(false);
        }
        // Replaces the count written in the row loop with a fixed "!", so the badge never shows a
        // number once this method finishes.
        availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].transform.GetChild(availabilityIndicators.indicators[(int)MenuStates.APPLIANCES].transform.childCount - 1).GetComponent<Text>().text = "!";

        // An open auto-cooker panel is moved to the front of its parent's child list. Unity UI
        // draws siblings in order, so the panel then renders behind the siblings that follow it.
        if (Global.cityID == CityID.KOB)
        {
            if (autoCookerPanel.activeSelf)
                autoCookerPanel.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.MAXICON)
        {
            if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
                autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.ASIAN)
        {
            if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
                autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.BBQ)
        {
            if (autoOvenBBQ.autoOvenPanel.activeSelf)
                autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.BREAKFAST)
        {
            if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
                autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.ICECREAM)
        {
            if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf)
                autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.BUBBLETEA)
        {
            if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf)
                autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.ALPINEDINER)
        {
            if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf)
                autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.TAPASCITY)
        {
            if (autoCookerTapas.autoCookerPanelTapas.activeSelf)
                autoCookerTapas.autoCookerPanelTapas.transform.SetAsFirstSibling();
        }
        if (Global.cityID == CityID.DONUTCITE)
        {
        }

    }
}
