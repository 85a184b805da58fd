using UnityEngine;

public class BBQKitchenManager : MonoBehaviour
{
    public static BBQKitchenManager instance;

    // A collider, off while the item is out of stock so the empty tray takes no taps.
    public BoxCollider KeyLimePieTray;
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
