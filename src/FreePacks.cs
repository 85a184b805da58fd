using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Free packs.
/// </summary>
[System.Serializable]
public class FreePacks 
{
	/// <summary>
	/// Free pack task tick.
	/// </summary>
	public GameObject freePackTaskTick;
	
	/// <summary>
	/// Free pack button.
	/// </summary>
	public GameObject freePackButton;
	
	/// <summary>
	/// Reward info.
	/// </summary>
	public GameObject rewardInfo;
	
	/// <summary>
	/// The inactive button.
	/// </summary>
	public GameObject inactiveButton;
	
	/// <summary>
	/// Free pack reward text.
	/// </summary>
	public Text freePackCoinRewardText;
	
	/// <summary>
	/// Free pack reward text.
	/// </summary>
	public Text freePackGemRewardText;
	
	/// <summary>
	/// Button text.
	/// </summary>
	public Text buttonText;
	
	/// <summary>
	/// Inactive free pack coin reward text.
	/// </summary>
	public Text inactiveFreePackCoinRewardText;
	
	/// <summary>
	/// Inactive counterparts of the reward texts, shown on the inactive button instead of the
	/// active pack rewards.
	/// </summary>
	public Text inactiveFreePackGemRewardText;
}
