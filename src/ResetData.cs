using UnityEngine;
using UnityEngine.UI;

// One side (device or cloud) of the cloud-save conflict popup.
public class ResetData : MonoBehaviour
{
	public Image parentBg;
	public Image xpImage;
	public Image coinsImage;
	public Image gemsImage;
	public Image xpProgressBar;
	public Image coinsProgressBar;
	public Image gemsProgressBar;
	public Text xp;
	public Text coins;
	public Text gems;
}
