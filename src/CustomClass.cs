/*
 * Groups Unity scene references and assets into plain serializable containers, so a screen script
 * can expose one Inspector field per city card, stats panel or unlock popup instead of dozens of
 * loose ones. None of the classes hold logic. Every field is filled in the Inspector or by other
 * code, and nothing here checks that a reference is assigned. The Sprite fields paired with string
 * name fields are stored independently, so swapping one in the Inspector does not update the
 * other.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The Serializable attribute lets Unity save the public fields and show them as a foldout when an
/// instance is a field of a MonoBehaviour, such as one element per city in an array or list.
/// </summary>
[System.Serializable]
public class Cities
{
	/// <summary>
	/// A const is implicitly static, so Unity does not serialize it and it never shows per element
	/// in the Inspector; callers read it as Cities.Store.
	/// </summary>
	public const int Store = 1;	// the store's diamonds tab, as CitySelectionState.storeID
	public string name; 
	public GameObject itemLocked;
	public GameObject itemUnlocked;
	public GameObject cityHighlight;
	public Text nameText;
	public Text lockedNameText;
	public Text totalLevelsText;
	public Text allStarsAchievedText;
	public Image lockImage;
	public Text truckForSaleText;
	public Image lockedCityBG;
	public GameObject greyShadow;
	public GameObject challangeModepopup;
	public GameObject challangeModepopupProducts;
	public GameObject challangeModeParticipateButtonEnabled;
	public GameObject challangeModeParticipateButtonDisabled;
	public Text challangeModeParticipateButtonDisabledText;
	public GameObject challangeButton;
	public GameObject challangeImage;
    public Text coincost;
    public Text gemcost;
    public Text coinreward;
    public Text gemreward;
	public Text TimeText;
	public Text complete15LevelText;
	public GameObject glowButton; 
	public Animator glowButtonAnimator; 
	public GameObject forsaleText;
	/// <summary>
	/// Each name in this declaration becomes its own serialized field, exactly as if declared on
	/// separate lines.
	/// </summary>
	public Text carnivalChallangeText1, carnivalChallangeText2, challengeText, carnivalText;
	//language localization
	public UiLocalize lockedCityName;
	public UiLocalize lockedStreetName;
	public UiLocalize unlockedCityName;
	public UiLocalize unlockedStreetName;

	//for City screen Innerpopup
	public Transform playButton;
	public Text carnivalChallengeButtonText;
}
[System.Serializable]
public class Stat
{
	//for Carnival Stats Header
	public Image CarnivalHeaderImage;


	//for carnival header
	public Sprite CarnivalSprite;
	/// <summary>
	/// This string is a separate field from CarnivalSprite above, so the two can disagree if only
	/// one is edited.
	/// </summary>
	public string CarnivalSpriteName;
	//for Seasonal event header
	public Sprite SeasonalEventSprite;
	public string SeasonalEventSpriteName;
	public Text CarnivalHeadingText;
	public Text CarnivalSubText;
	//for carnival header End


	public Text statsScreenHeading;




	public GameObject statScreen;
	public GameObject levelRewardPopUp;
	public GameObject challangestatScreen;
	public Image statsScreenIngredientImage1;
	public Image statsScreenIngredientImage2;
	public Image statScreenFoodPriceIncreaseIngredientImage;
	public Text infoText;
	public Image foodUpgradeBar;
	public Text foodUpgradeText;
	public Image priceIncreasedBar;
	public Text priceIncreasedText;
	public Image timeDecreasedBar;
	public Text timeDecreasedText;
	public Image exteriorUpgradeBar;
	public Text exteriorUpgradeText;
	public Image extraCustomerProgressBar;
	public Text extraCustomerProgressText;
	public Image waitTimeProgressBar;
	public Text waitTimeProgressText;
	public Image tipTimeProgressBar;
	public Text tipTimeProgressText;
	public Image tipAmountProgressBar;
	public Text tipAmountProgressText;
	public Image missionProgressBar;
	public Text missionProgressText;
	public Image achievementProgressBar;
	public Text achievementProgressText;
	public Image levelCompletedWith3StarsBar;
	public Text levelCompletedWith3StarsText;
	public Image levelCompletedWith2StarsBar;
	public Text levelCompletedWith2StarsText;
	public Image levelCompletedWith1StarBar;
	public Text levelCompletedWith1StarText;
	public Image levelWithoutAnyStarBar;
	public Text levelWithoutAnyStarText;
	public Text levelCompletedText;
	public Text dailyBonusAmountText;
	public GameObject dailyBonusClaimButton;
	public Text dailyBonusTimer;
	public Image dailyBonusTimerProgressBar;
	public Image dailyBonusTimerProgressBarBG;
	public Text challangeTimer;
	public Image challangeTimerProgressBar;
	public Image challangeTimerProgressBarBG;

	//for challangeModePopUp
	public Sprite seasonalEventStarImg;
	public string seasonalEventStarImgName;
	public Sprite seasonalEventStarImgGrey;
	public string seasonalEventStarImgGreyName;
	public Sprite challangeStarImg;
	public Sprite challangeStarImgGrey;
	/// <summary>
	/// The array length is set in the Inspector, so code indexing it must stay below that length,
	/// since nothing here fixes a count.
	/// </summary>
	public Image[] challangeStatRoadImg;
    public Text coinReward;
    public Text gemReward;
    
    public Text completeLevelstext;

	public GameObject exteriorUpgradeIndicator;
	public GameObject foodUpgradeIndicator;
	public Animator exteriorUpgradeButtonAnimator;
	public Animator foodUpgradeButtonAnimator;

	public Text chalangeText, carnivalText;


}
[System.Serializable]
public class CityUnlockInfoObjects
{
	public GameObject cityLockedPopUp;
	public GameObject unlockGreen;
	public GameObject unlockGray;
	public Text cityName;
	public Text cityInfo1;
	public Text unlockInfoText;
	public Text coinsForUnlock;
	public Text gemsForUnlock;
	/// <summary>
	/// These two arrays have no length tie to each other or to the three dish sprites in
	/// CityUnlockPopUpDishesImage.
	/// </summary>
	public GameObject[] bGIngredientImages;
	public GameObject[] dishImages;
	public Text downloadingText;
	/// <summary>
	/// The entries have no link to downloadingText, so code that picks one must keep its index
	/// below the array length.
	/// </summary>
	public string[] downloadingTextString;
}
[System.Serializable]
public class StatScreenIngredientImage
{
	public Sprite ingredient1;
	public Sprite ingredient2;
}
[System.Serializable]
public class CityUnlockPopUpDishesImage
{
	public Sprite dish1;
	public Sprite dish2;
	public Sprite dish3;
}
[System.Serializable]
public class NewChallengeCities
{
	/// <summary>
	/// The field initializer gives every newly constructed instance an empty list, so callers can
	/// call Add without a null check; Unity's serializer then replaces it with any saved entries.
	/// </summary>
	public List<int> newChallengeCityList = new List<int>();
}
