using UnityEngine;

// The city's second special dish on the counter; its stock sits in Global (SI_2_Count, ChurrosCount, ...).
public class SpecialItem2 : MonoBehaviour
{
    public static SpecialItem2 instance;

    // One renderer per piece on the counter.
    public SpriteRenderer[] specialItem2SpriteRenderer;
    // specialItem2Upgrade[upgrade level].sprites[piece]
    public SpecialItem2UpgradeSprites specialItem2UpgradeSprites;

    // The dish's slot in productUpgrade, by city (Welcome to Tapas), as the refill prices read it.
    static readonly int[] productSlot = { 5, 2, 2, 2, 2, 2, 0, 0, 3, 3, 5, 2, 2, 4 };

    void Awake()
    {
        instance = this;
    }

    // Called once the stock is back at its maximum: every piece shows again, drawn for the dish's upgrade level.
    public void Fill()
    {
        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productSlot[Global.cityID]].upgradeLevel;
        Sprite[] sprites = specialItem2UpgradeSprites.specialItem2Upgrade[level].sprites;
        for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
        {
            specialItem2SpriteRenderer[i].sprite = sprites[i];
            specialItem2SpriteRenderer[i].gameObject.SetActive(true);
        }
    }
}
