/*
 * Serializable references to one mission row's UI: its object, its title, description, progress,
 * status, reward and XP texts, its progress bar, its claim button and claim info, and its tick
 * mark.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MissionsUIItems
{
	public GameObject missionUIObject;
	public Text titleText;
	public Text descriptionText;
	public Text currentProgressText;
	public Text statusText;
	public Text rewardText;
	public Text xpText;
	public Image achievementProgressBar;
	public GameObject claimButtonObject;
	public GameObject claimInfoObject;
	public GameObject tickObject;
}
