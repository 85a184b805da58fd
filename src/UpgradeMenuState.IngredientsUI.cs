/*
 * Refreshes the ingredient upgrade panel for the current city. For each ingredient slot it reads
 * the upgrade state stored in UpgradeManager for Global.cityID. It then shows the localized name,
 * the next level's coin and gold cost, the sprite, the info text and the XP reward, or a maxed-out
 * state. It checks the costs against GameManager.TC and TG to toggle per-item highlights and the
 * shared availability indicator, counting affordable slots in availableIngredients. Per-city
 * blocks at the end hide an extra info child on slots already upgraded, and for city ID 9 they
 * scale some images by level.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public partial class UpgradeMenuState : MenuState {

	public void UpdateIngredientsUI () {
		// Slot count comes from the UI array, and the same index i is used into the city's upgrade
		// list, so that list must have at least as many entries.
		for (int i =0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++) {
			ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemTransform.gameObject.SetActive(true);
			// Arabic text goes through ArabicFixer.Fix, and left-aligned labels are flipped to
			// right-aligned; nothing here flips them back for other languages.
			if(Global.oldLanguageSelected == "Arabic") {
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemLable.text = ArabicFixer.Fix(Localization.Get(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].name));
				if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemLable.alignment == TextAnchor.MiddleLeft)
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemLable.alignment = TextAnchor.MiddleRight;
			} else 
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemLable.text = Localization.Get(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].name);

			IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];	
			string name = ingredientUpgrade.ingredientName;
			int level = ingredientUpgrade.upgradeLevel;
			int maxLevel = ingredientUpgrade.maxUpgradeLevel;
			// Below max level the panel shows data for the next level at index level+1. Cost,
			// sprite and XP arrays therefore need maxLevel+1 entries; for example, level 2 of max
			// 3 reads index 3.
			if(level < maxLevel) {
				Vector2 goldPos;
				Vector2 coinPos;
				// A zero cost hides that currency's badge instead of showing "0".
				if(ingredientUpgrade.upgradeCostCoins[level +1] != 0) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.text = ingredientUpgrade.upgradeCostCoins[level+1].ToString();
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.gameObject.SetActive(true);
					coinPos = new Vector2(43.2f,-90f);
				} else {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.gameObject.SetActive(false);
					coinPos = new Vector2(0,-90f);
				}
				if(ingredientUpgrade.upgradeCostGolds[level +1] !=0) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.text = ingredientUpgrade.upgradeCostGolds[level+1].ToString();
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.gameObject.SetActive(true);
					goldPos = new Vector2(-35,-90f);
				}
				else {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.gameObject.SetActive(false);
					goldPos = new Vector2(0,-90f);
				}

				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemImage.sprite = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[level+1];
				// Coin badge gets goldPos and gold badge gets coinPos, which centers the one
				// visible badge. With coin 0 and gold 50, the gold badge gets (0,-90) and the
				// hidden coin badge gets (-35,-90). With both nonzero, coin sits at (-35,-90) and
				// gold at (43.2,-90).
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPos;
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPos;
				//availability indicator 
				if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.activeSelf) {
					// Affordable only when both next-level costs fit within the player's coin
					// total TC and gold total TG.
					if(ingredientUpgrade.upgradeCostCoins[level + 1] <= GameManager.TC && ingredientUpgrade.upgradeCostGolds[level + 1] <= GameManager.TG) {
						if(!availabilityIndicators.indicators[1].activeSelf)	
							availabilityIndicators.indicators[1].SetActive(true);
						// The child second from last under itemInfo acts as this slot's "can
						// upgrade" marker.
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 2).gameObject.SetActive(true);
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(true);

						if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null) {
							ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = true;
						}
						// Incremented once per affordable slot; this method never resets it.
						availableIngredients++;
						// The shared indicator's last child shows "!" whenever at least one slot
						// is affordable.
						availabilityIndicators.indicators[1].transform.GetChild(availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";

					} else {
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 2).gameObject.SetActive(false);
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);

						if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null) {
							// Rebind resets the animator to its default pose before disabling it,
							// so the item is not left frozen mid-animation.
							ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.Rebind();
							ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = false;
						}
					}
				}

				// Cities below totalCitiesImplemented+1 get localized info text; others show the
				// raw string. Info text is indexed by the current level, unlike sprite and XP,
				// which use level+1.
				if(Global.cityID < Global.totalCitiesImplemented+1) {
					if(Global.oldLanguageSelected == "Arabic") {
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.text = ArabicFixer.Fix(Localization.LocalizeAndReplaceVal(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoString[level]));
						if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.alignment == TextAnchor.MiddleLeft)
							ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.alignment = TextAnchor.MiddleRight;
					} else
						ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoString[level]);
				}
				else
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.text = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoString[level];
				// XP shown is what the next level awards, prefixed with "+".
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].xpText.text = "+"+ingredientUpgrade.xpRewarded[level+1].ToString();
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeMaxedOut.SetActive(false);

			} else {
				// At max level the current-level sprite is shown, the info and highlight are
				// hidden, and the maxed-out marker replaces them.
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemImage.sprite = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[level];
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.SetActive(false);
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeMaxedOut.SetActive(true);
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);

				if(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.Rebind();
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = false;
				}
			}

			// Makes the containers for maxLevel level pips visible, then fills the first `level`
			// pips. Neither loop deactivates pips, so a pip already lit stays lit here.
			for(int j=0; j< maxLevel; j++){
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
			}
			for ( int j =0; j < level; j++) {
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].SetActive(true);
			}
			
		}

		// For the listed cities, a fixed range of slots hides the last child of itemInfo once that
		// ingredient's level is above 0; slots outside the range keep it.
		if(Global.cityID == 7) { //city 8
			for(int i=3; i <=5; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) { 
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}	
		}
		else if(Global.cityID == 8) { //city 9
			for(int i=3; i <=8; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}	
		}

		// Uses a plain if rather than else if, which makes no difference because cityID can match
		// only one branch.
		if(Global.cityID == 9) {  // city 10
			for(int i=4; i <=9; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
			for(int i = 1; i <= 7; i++) {
				// Slots 1, 3, 5 and 7 grow with their level: 0→0.7, 1→0.8, 2→0.9, 3→1.0. Any other
				// level falls back to the 0.7 default.
				if(i== 1 || i == 5 || i==7 || i == 3) {					
					IngredientUpgrade tempIngredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
					float shrinkFac = 0.7f;
					switch(tempIngredientUpgrade.upgradeLevel) {
					case 0: shrinkFac = 0.7f;break;
					case 1: shrinkFac = 0.8f;break;
					case 2: shrinkFac = 0.9f;break;
					case 3: shrinkFac = 1.0f;break;
					}
					// Only x and y are scaled; z stays 1.
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemImage.rectTransform.localScale = new Vector3(shrinkFac,shrinkFac,1);
				}
			}
		}
		else if(Global.cityID == 10) {
			// City ID 10 applies the same rule to slots 3 through 7.
			for(int i=3; i <=7; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}	
		}
		else if(Global.cityID == 11) {
			// City ID 11 applies it to slots 1 through 4.
			for(int i=1; i <=4; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}	
		}
		else if(Global.cityID == 12) {
			// City ID 12 applies it to slots 4 through 8.
			for(int i=4; i <=8; i++) {
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if(ingredientUpgrade.upgradeLevel != 0 ) {
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}	
		}
	}
}
