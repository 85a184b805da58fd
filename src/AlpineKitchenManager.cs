using UnityEngine;

public class AlpineKitchenManager : MonoBehaviour
{
    public static AlpineKitchenManager instance;

    // One body sprite per upgrade level; SausageMaker copies them all.
    public Sprite[] sausageMakerSprite;
    // One sprite per upgrade level of the sausage ingredient.
    public Sprite[] sausageSprite;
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
