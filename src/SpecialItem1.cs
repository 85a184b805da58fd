/*
 * Keeps a static reference to the first instance that wakes and, for city 0 only, swaps every
 * listed renderer's sprite to the one for the current product upgrade level once special item 1 is
 * unlocked.
 */
using UnityEngine;

public class SpecialItem1 : MonoBehaviour  {

    public static SpecialItem1 instance;
    public Transform selectedPeace;
    public SpriteRenderer[] specialItem1SpriteRenderer;
    public Sprite[] specialItem1UpgradeSprites;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Only case 0 has behaviour; cities 1 to 5 and any other ID leave the sprites as they were
        // set in the scene.
        switch (Global.cityID)
        {
            case 0:
                {
                    // Any nonzero unlock value counts as unlocked.
                    if (Global.IsSpecialItem_1_Unlocked != 0)
                    {
                        for (int i = 0; i < specialItem1SpriteRenderer.Length; i++)
                        {
                            // Uses the upgrade level of the product at index 4 as the index into
                            // specialItem1UpgradeSprites, so that array needs an entry for every
                            // reachable level.
                            specialItem1SpriteRenderer[i].sprite = specialItem1UpgradeSprites[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
                        }
                    }
                    break;
                }

            case 1:
                {

                    break;
                }

            case 2:
                {

                    break;
                }

            case 3:
                {

                    break;
                }

            case 4:
                {

                    break;
                }

            case 5:
                {

                    break;
                }
        }
      

    }
	void Start () {
	
	}

    public void ResetAfterRightDelivery()
    {
    }

}
