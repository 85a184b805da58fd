/*
 * Serializable containers pairing a sprite array with a name, nested so the Inspector can edit
 * per-upgrade sprite sets.
 */
using UnityEngine;

[System.Serializable]
public class SpecialItem2Upgrade
{
    public Sprite[] sprites;
    public string spriteName;
}

[System.Serializable]
public class SpecialItem2UpgradeSprites
{
    public SpecialItem2Upgrade[] specialItem2Upgrade;
}
