using UnityEngine;

public class FishAndChipsKitchenManager : MonoBehaviour
{
    public static FishAndChipsKitchenManager instance;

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
