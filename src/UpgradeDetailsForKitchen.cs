/*
 * Holds the scene references and per-level content for one upgrade tile: label and image, info and
 * description texts, coin, gold, gem, XP and unlock figures, lock, highlight and maxed-out
 * overlays, level indicators and the upgrade effect. It only stores these; other scripts fill and
 * show them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// One tile of the upgrade menu (appliance, ingredient or product).
[Serializable]
public class UpgradeDetailsForKitchen {

	public string name;
	public int id;
	public int priority;
	public Transform itemTransform;
	public Text itemLable;
	public Image itemImage;
	public Sprite[] itemSprite;
	public string[] itemSpriteName;
	public Animator itemAnimator;
	public GameObject itemInfo;
	public Text itemInfoText;
	public string[] itemInfoString;
	public Text itemDescriptionText;
	public string[] itemDescription;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Text gemForRefill;
	public Text gemForUnlock;
	public Text xpText;
	public Transform xpObject;
	public Text unlockLevelText;
	public GameObject highLight;
	public GameObject lockImgObj;
	public GameObject upgradeMaxedOut;
	public GameObject[] upgradeLevelIndicator;
	public ParticleSystem upgradeEffect;
}
