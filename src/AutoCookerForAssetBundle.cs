using UnityEngine;
using UnityEngine.UI;

// An auto-cooker image in the upgrade menu whose sprite comes from the city's bundle by name.
[System.Serializable]
public class AutoCookerForAssetBundle
{
    public string autoCookerSpriteName;
    public Image autoCookerUI_Image;
}
