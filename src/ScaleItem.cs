/*
 * Makes the parent object grow while a trigger from the matching cooked ingredient overlaps it,
 * and snaps it back to its starting size when a trigger leaves. Only city 0 has behaviour; the
 * other city cases do nothing.
 */
using UnityEngine;

public class ScaleItem : MonoBehaviour
{
    float OrignalScaleX;
    float OrignalScaleY;
    float scaleFactor;
    float scaleX;
    float scaleY;

    GameObject parent;

    /// <summary>
    /// Caches the parent's starting x and y scale, which serve as the lower clamp bound and the
    /// reset target. It requires this object to have a parent.
    /// </summary>
    void Start()
    {
        parent = transform.parent.gameObject;
        OrignalScaleX = parent.transform.localScale.x;
        OrignalScaleY = parent.transform.localScale.y;
        scaleFactor = 1.2f;
    }

    void OnTriggerEnter(Collider obj)
    {
        switch (Global.cityID)
        {
            case 0:
                // The expected name is the prefix plus the ingredient upgrade level at index 1, so
                // level 2 matches an object named Ingredient1_Cooked2.
                if (obj.gameObject.name.Equals("Ingredient1_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel))
                {
                    // Each matching entry multiplies by 1.2 and clamps between the starting scale
                    // and 1.5. From an x of 1.0, successive entries give 1.2, then 1.44, then 1.5,
                    // which is capped.
                    scaleX = Mathf.Clamp((parent.transform.localScale.x * scaleFactor), OrignalScaleX, 1.5f);
                    scaleY = Mathf.Clamp((parent.transform.localScale.x * scaleFactor), OrignalScaleX, 1.5f);
                    parent.transform.localScale = new Vector3(scaleX, scaleY, parent.transform.localScale.z);
                }
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;
        }



    }
    void OnTriggerExit(Collider obj)
    {
        switch (Global.cityID)
        {
            case 0:
                // Resets only when both x and y differ from their cached starting values; any
                // exiting collider triggers the check, not only the matching ingredient.
                if (parent.transform.localScale.x != OrignalScaleX)
                {
                    if (parent.transform.localScale.y != OrignalScaleY)
                    {
                        parent.transform.localScale = new Vector3(OrignalScaleX, OrignalScaleY, parent.transform.localScale.z);
                    }
                }
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;
        }

    }
}
