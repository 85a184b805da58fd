/*
 * UI references of one quest row: its progress bar and claim button.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class QuestUIItems
{
	public Image achievementProgressBar;
	public GameObject claimButtonObject;
}
