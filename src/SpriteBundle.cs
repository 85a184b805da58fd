using UnityEngine;

// BundleScript swaps in the seasonal sprite named spriteName on this object's Image.
public class SpriteBundle : MonoBehaviour
{
	public string spriteName;
}
