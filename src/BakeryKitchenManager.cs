using UnityEngine;

public class BakeryKitchenManager : MonoBehaviour
{
    public static BakeryKitchenManager instance;

    // A collider, off while the item is out of stock so the empty tray takes no taps.
    public BoxCollider donutTray;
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
