/*
 * Runs the kitchen's juice makers. When the scene starts, each machine's base, empty and fill
 * sprites and its light positions are set from the current city's first appliance upgrade level.
 * After that, StartJuicemaker starts one timed coroutine per request. The coroutine shows
 * particles and the red light and waits the upgrade's preparation time plus a short pause. It then
 * reveals the juice child, marks the grandparent JuiceDetails ready, and fills the parent
 * IngredientDetails with an ID, price and XP chosen by machine index. The serializable classes at
 * the top are inspector data holders.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Pairs a customer transform with the default x and y scale it returns to after tweening.
/// </summary>
[Serializable]
public class ScaleCustomers
{
	public float originalScaleX, originalScaleY; //For Tweening Purpose, so that we know our default scale to tween back;
	public Transform customerobj;
}

[Serializable]
public class ScaledDeliveryItems
{
	public Transform objTransform;
	public float originalScale;
	public bool isScaleCustomer; //Check, hence avoid scaling and tweening on scale those customers who are not at ready position, or, staying position;
}

[Serializable]
public class FryingPanIngredients
{
	public FryingPanIngredientsCombinations[] fryingPanIngredientsCombinations;
}

[Serializable]
public class FryingPanIngredientsCombinations
{
	public Sprite[] sprite;
	public string[] spriteName;
}

[Serializable]
public class SandwichCheeseChunk
{
	public GameObject[] obj;
}

[Serializable]
public class SandwichLettuceChunk
{
	public GameObject[] obj;
}

[Serializable]
public class PastaBasilChunk
{
	public GameObject[] obj;
}

[Serializable]
public class ProductSprite
{
	public ProductSpriteCombination[] productSpriteCombination;
}

[Serializable]
public class ProductSpriteCombination
{
	public Sprite[] sprite;
}

[Serializable]
public class MainDishDeliverySprite
{
	public MainDishDeliveryDishCombinations[] mainDishDeliveryDishCombinations;
}

[Serializable]
public class MainDishDeliveryDishCombinations
{
	public Sprite[] sprite;
}

[Serializable]
public class FryingPanUpgradesPos
{
	public FryingPanPos[] fryingPanPos;
}

[Serializable]
public class FryingPanPos
{
	public float[] pos;
}

public class JuiceMaker : MonoBehaviour {
		
		/// <summary>
		/// These indices 0 to 5 match the id cases handled in PrepareJuice, for example
		/// coconutAndVanilla (1) gives ingredient ID 79.
		/// </summary>
		public const int blackberryAndBlueberry = 0;
		public const int coconutAndVanilla = 1;
		public const int strawberryAndRaspberry = 2;
		public const int taroLavender = 3;
		public const int lime_Matcha = 4;
		public const int mangoAndPassionFruit = 5;	
		
		/// <summary>
		/// One flag per machine, six entries to match the six indices. PrepareJuice clears a
		/// machine's flag when it starts.
		/// </summary>
		public bool[] isjuiceMakersReady = new bool[] { true, true, true, true, true, true };
		/// <summary>
		/// Each of these sprite arrays is indexed by the upgrade level of appliance 0, so it needs
		/// an entry for every level that upgrade can reach.
		/// </summary>
		public Sprite[] juicemakerbaseSprite;
		public string[] juicemakerbaseSpriteName;
		public Sprite[] juicemakerEmptySprite;
		public string[] juicemakerEmptySpriteName;
		public Sprite[] juicemakerFillSprite;
		public string[] juicemakerFillSpriteName;

		/// <summary>
		/// Indexed by the id passed to StartJuicemaker and PrepareJuice.
		/// </summary>
		public JuiceMakerClass[] juiceMakers;
		
		private static JuiceMaker _instance;

		/// <summary>
		/// If this is read before any Awake has run, it falls back to a scene search so callers
		/// still get an instance.
		/// </summary>
		public static JuiceMaker instance
		{
				get
				{
						if (_instance == null)
						{
								_instance = FindObjectOfType<JuiceMaker>();
						}

						return _instance;
				}
		}
		
		/// <summary>
		/// Start runs after every Awake, so the singleton is set before the sprites are applied
		/// once at scene start.
		/// </summary>
		void Start()
		{
				ChangeSpriteAccordingToUpgrade();
		}
		
		/// <summary>
		/// Only the first JuiceMaker to wake becomes the singleton. A later one does not replace
		/// it.
		/// </summary>
		void Awake()
		{
				if (_instance == null)
				{
						_instance = this;
				}
		}
		
		/// <summary>
		/// Reads applianceUpgrade[0] for Global.cityID and uses its level to index the three sprite
		/// arrays and each machine's greenLightPos and redLightPos lists. For example, level 2
		/// picks the third sprite in each array and greenLightPos[2]. Every machine is reset to the
		/// idle state: green light on, red light off.
		/// </summary>
		public void ChangeSpriteAccordingToUpgrade()
		{
				for (int i = 0; i < juiceMakers.Length; i++)
				{
						juiceMakers[i].juiceMaker.GetComponent<SpriteRenderer>().sprite = juicemakerbaseSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel];
						juiceMakers[i].juiceMakerJuiceEmpty.GetComponent<SpriteRenderer>().sprite = juicemakerEmptySprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel];
						juiceMakers[i].juiceMakerJuice.GetComponent<SpriteRenderer>().sprite = juicemakerFillSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel];
						juiceMakers[i].redLight.SetActive(false);
						juiceMakers[i].greenLight.SetActive(true);
						juiceMakers[i].greenLight.transform.localPosition = juiceMakers[i].greenLightPos[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel].transform.localPosition;
						juiceMakers[i].redLight.transform.localPosition = juiceMakers[i].redLightPos[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel].transform.localPosition;
				}
		}
		
		/// <summary>
		/// Each call starts its own coroutine for the machine at index id.
		/// </summary>
		public void StartJuicemaker(int id)
		{
				StartCoroutine(PrepareJuice (id));
		}
		
		/// <summary>
		/// The steps run in this order: show the busy state, wait, restore the idle light, then
		/// expose the finished juice so it can be picked up.
		/// </summary>
		IEnumerator PrepareJuice(int id)
		{
				juiceMakers[id].paritclemaking.gameObject.SetActive (true);
				juiceMakers[id].paritclemaking.Play();
				isjuiceMakersReady [id] = false;
				SetBlenderOnLight(id);
				juiceMakers [id].juiceMakerJuiceEmpty.SetActive (false);
				juiceMakers [id].juiceMakerJuice.SetActive (true);
				// Both the renderer and the collider are enabled here so the filled juice object
				// shows and can receive taps while the drink is being made.
				juiceMakers [id].juiceMakerJuice.GetComponent<SpriteRenderer> ().enabled = true;
				juiceMakers [id].juiceMakerJuice.GetComponent<BoxCollider> ().enabled = true;
				ApplianceUpgrade au = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
				int capacity = au.capacity[au.upgradeLevel];
				// Sounds play only while the menu system reports the in-game state.
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
						SoundManager.instance.PlaySFX(SoundState.SFX_BREAKFAST_JUICE_ON);
				// The wait comes from the current appliance level's preparationTime entry. For
				// example, a value of 5 makes the juice appear after 5 + 0.35 seconds.
				float makingTime = au.preprationTime[au.upgradeLevel];
				yield return new WaitForSeconds (makingTime);
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
						SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_READY);
				yield return new WaitForSeconds(0.35f);
				isjuiceMakersReady [id] = false;
				juiceMakers[id].paritclemaking.Stop();
				juiceMakers[id].paritclemaking.gameObject.SetActive (false);	
				SetBlenderOffLight(id);
				// This relies on a fixed hierarchy. The juice sprite is child 0 of
				// juiceMakerJuice, that parent carries the SpriteRenderer and IngredientDetails,
				// and the grandparent carries JuiceDetails.
				Transform ingredeentObj = juiceMakers [id].juiceMakerJuice.transform.GetChild (0).transform;
				ingredeentObj.gameObject.SetActive (true);
				ingredeentObj.GetComponent<SpriteRenderer> ().enabled = true;
				ingredeentObj.parent.parent.GetComponent<JuiceDetails> ().isItemReady = true;
				// This default is replaced in every case below. An id outside 0 to 5 leaves
				// IngredientDetails untouched.
				IngredientUpgrade iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
				ingredeentObj.parent.GetComponent<SpriteRenderer> ().sprite = juicemakerFillSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel];
				// Each id maps to an ingredient upgrade slot and an ID: 0 to slot 6, ID 82; 1 to
				// slot 3, ID 79; 2 to slot 7, ID 83; 3 to slot 2, ID 78; 4 to slot 1, ID 77; 5 to
				// slot 4, ID 80.
				switch (id) //Sprite according to upgradation;
				{
						case 0:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 82;
								// The price follows the ingredient's own upgrade level, while the
								// sprite below follows the appliance level. If
								// ingredientUpgrade[6] is at level 1, price[1] is used.
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[82];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.blueberry_BlackberryJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;
						case 2:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 83;
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[83];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.strawberry_RaspberrySpriteJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;
						case 4:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 77;
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[77];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.lime_MatchaSpriteJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;
						case 5:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 80;
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[80];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.mango_PassionFruitSpriteJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;
						case 3:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 78;
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[78];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.taro_LavenderSpriteJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;
						case 1:
								iu = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								ingredeentObj.parent.GetComponent<IngredientDetails>().ID = 79;
								ingredeentObj.parent.GetComponent<IngredientDetails>().price = iu.price[iu.upgradeLevel];
				ingredeentObj.parent.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[79];
								ingredeentObj.GetComponent<SpriteRenderer>().sprite = BubbleTeaKitchenManager.instance.coconut_VanilaSpriteJuiceSprite[UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel] as Sprite;
								break;				
				}
				//-- If our juice maker onboarding not done then perform some extra codes
				if(!Global.Islevel_1_BubbleteaOnboardingDone && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.WaitForLimeJuice)
				{
						// This moves level 1 onboarding from waiting for lime juice to tapping the
						// glass. The condition does not check id, so any machine finishing during
						// that step advances it.
						OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.WaitForLimeJuice);
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.TapOnglass);
				}
		}

		/// <summary>
		/// The red light is moved to its position for the current upgrade level before it is shown,
		/// so it sits correctly on the upgraded sprite.
		/// </summary>
		void SetBlenderOnLight(int id)
		{
				juiceMakers[id].greenLight.SetActive(false);
				juiceMakers [id].redLight.transform.localPosition = juiceMakers [id].redLightPos [UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0].upgradeLevel].transform.localPosition;
				juiceMakers [id].redLight.SetActive (true);
		}

		/// <summary>
		/// This mirrors SetBlenderOnLight: the red light is hidden and the green light is placed
		/// for the current upgrade level, then shown.
		/// </summary>
		void SetBlenderOffLight(int id)
		{
				juiceMakers[id].redLight.SetActive(false);
				juiceMakers [id].greenLight.transform.localPosition = juiceMakers [id].greenLightPos [UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0].upgradeLevel].transform.localPosition;
				juiceMakers[id].greenLight.SetActive(true);
		}
}
