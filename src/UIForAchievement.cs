using UnityEngine;

public class UIForAchievement : MonoBehaviour {

	public AchievementUI achievementUI;

	// The row's claim button: rows under the mission grid claim a mission of the current city, the others an achievement.
	public void OnClickClaimButton () {
		// a hidden claim button cannot be tapped
		if (!achievementUI.claimButtonObject.activeInHierarchy) {
			return;
		}
		AchievementsState achievementsState = MenuSystem.instance.GetComponent<AchievementsState> ();
		if (transform.IsChildOf (achievementsState.missionGrid)) {
			MissionSystemManager.instance.ClaimMissionReward (achievementUI.id, achievementUI.rewardText.transform, achievementUI.xpText.transform);
		} else {
			CustomAchievementsManager.instance.ClaimAchievementReward (achievementUI.id, achievementUI.rewardText.transform, achievementUI.xpText.transform);
		}
	}
}
