using UnityEngine;

public class BubbleTeaKitchenManager : MonoBehaviour
{
    public static BubbleTeaKitchenManager instance;

    // The drink of each blender, one sprite per upgrade level of the juice maker.
    public Sprite[] blueberry_BlackberryJuiceSprite;
    public Sprite[] coconut_VanilaSpriteJuiceSprite;
    public Sprite[] strawberry_RaspberrySpriteJuiceSprite;
    public Sprite[] taro_LavenderSpriteJuiceSprite;
    public Sprite[] lime_MatchaSpriteJuiceSprite;
    public Sprite[] mango_PassionFruitSpriteJuiceSprite;
    // The trash bin's collider: off while the refill popup is up, so a tap on the popup can't reach the bin.
    public BoxCollider dustBinCollider;

    void Awake()
    {
        instance = this;
    }

    public void EnableDustBinCollider()
    {
        dustBinCollider.enabled = true;
    }

    public void DisableDustBinCollider()
    {
        dustBinCollider.enabled = false;
    }
}
