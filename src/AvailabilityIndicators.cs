using UnityEngine;

// The "!" badges of the upgrade menu: 0 kitchen items (MenuStates.APPLIANCES), 1 ingredients.
[System.Serializable]
public class AvailabilityIndicators
{
    public GameObject[] indicators;
}
