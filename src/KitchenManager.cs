using UnityEngine;

public class KitchenManager : MonoBehaviour
{
    public static KitchenManager instance;

    public GameObject refillSpecialItem2;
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
