/*
 * Holds public methods that run game and menu actions at points in animation clips, such as
 * restoring the menu HUD, re-enabling the back button, showing onboarding, toggling the loading
 * screen, playing sounds and loading the City1 scene. They share state through the static
 * MenuSystem.isBackDisabled flag and the Global flags, and most of them act only when the menu is
 * not in the city selection state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AnimationEvents : MonoBehaviour {

	public SoundManagerForSplash soundManagerForSplashObj;
	public AudioClip cloudWoosh;

	public GameObject loadingObject;
	public GameObject tipsObject;

	public GameObject[] stars;

	public void LevelResultAnimationEnd(){
		MenuSystem.isBackDisabled = false;
		if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState) {
			// In city 0, when the rate-us popup is showing, the method returns early and leaves
			// the HUD hidden.
			if(Global.cityID == 0 && MenuSystem.instance.GetComponent<LevelResultState> ().RateUspopup.activeSelf)
				return;
			CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive (true);
			CitySelectionState.instance.menuHUD.SetActive (true);
		}
	}

	public void ShowOnBoardingOfHand(){
	}


	public void ShowPlayerLevelUp() {
		if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState && Global.isPlayerLevelUp) {
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp());
		}
	}
	
	public void ShowMissionOrAchievementOnBoarding(){


		if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState) {

			// The next button is enabled only when a LevelResultState component is present.
			if(MenuSystem.instance.GetComponent<LevelResultState> ())
				MenuSystem.instance.GetComponent<LevelResultState> ().resultScreenNextButton.enabled = true;
			
			// Onboarding is skipped after a level-up. Achievement onboarding comes first and needs
			// customAchievements to hold at least one entry; mission onboarding follows only when
			// achievement onboarding does not run.
			if (!Global.isPlayerLevelUp) {
				
				if (!Global.isAchievementOnBoardingDone && (CustomAchievementsManager.customAchievements [0].isUnlocked)) {
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.achievementTapOnMissionBtn);
				} else if (!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions) {
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.missionTapHereMsg1);
				}
			}
		}
		if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState && MenuSystem.instance.GetComponent<LevelResultState> ()) {
			MenuSystem.instance.GetComponent<LevelResultState> ().missionButton.interactable = true;
		}
	}

	public void PlayHUDCoinAddSound() {
		SoundManager.instance.PlaySFX (SoundState.SFX_COIN_ADD_HUD);
	}

	public void PlayHUDGemAddSound() {
		SoundManager.instance.PlaySFX (SoundState.SFX_GEM_ADD_HUD);

	}

	public void PlayHUDXPAddSound() {
		SoundManager.instance.PlaySFX (SoundState.SFX_XP_ADD_HUD);
	}

	public void StartStateTransition() {
		MenuSystem.instance.StartStateTransition();
	}

	public void DisableCloudObject() {
		MenuSystem.isBackDisabled = false;
		MenuSystem.instance.cloudObject.transform.parent.gameObject.SetActive(false);
		MenuSystem.instance.cloudObject.SetActive(false);
	}

	public void HideHourGlass(){
		OnBoarding.instance.hourGlassObject.SetActive(false);
	}

	/// <summary>
	/// Tips are shown only when the language is English, but DisableLoading hides them in every
	/// case.
	/// </summary>
	public void EnableLoading() {
		if (Global.oldLanguageSelected.Equals ("English")) {
			MenuSystem.instance.tipsObj.SetActive (true);
		}
		MenuSystem.instance.loadingObj.SetActive(true);
	}

	public void DisableLoading() {
		MenuSystem.instance.tipsObj.SetActive (false);
		MenuSystem.instance.loadingObj.SetActive(false);
	}

	public void FewSecondsBeforeDisableCloud() {
		MenuSystem.isBackDisabled = false;
	}

	public void PlaySoundStar1(){
		// The length check only guards against an empty array: the second and third star methods
		// index 1 and 2, so they need at least two or three entries. Mute follows Global.isSfxOn
		// at the moment each sound is played.
		if (stars.Length > 0 && stars[0] != null && stars[0].activeSelf) {
			stars [0].GetComponent<AudioSource> ().mute = !Global.isSfxOn;
			stars [0].GetComponent<AudioSource> ().Play ();
		}
	}

	public void PlaySoundStar2(){
		if (stars.Length > 0 && stars[1] != null && stars[1].activeSelf) {
			stars [1].GetComponent<AudioSource> ().mute = !Global.isSfxOn;
			stars [1].GetComponent<AudioSource> ().Play ();
		}
	}

	public void QuestAnimationOver(){
		Global.dailyQuestAnimationOver = true;
	}

	public void PlaySoundStar3(){
		if (stars.Length > 0 && stars[2] != null && stars[2].activeSelf) {
			stars [2].GetComponent<AudioSource> ().mute = !Global.isSfxOn;
			stars [2].GetComponent<AudioSource> ().Play ();
		}
	}

	public void LoadCityForDemoLevel() {
		// The flags are set before LoadScene, which replaces the current scene with City1.
		Global.isGamePlayState = true;
		MenuSystem.isBackDisabled = true;
		SceneManager.LoadScene ("City1");
	}

	public void PlayCloudSound(){
		// Plays only when both the splash sound manager and the clip are assigned.
		if (null != soundManagerForSplashObj
			&& null != cloudWoosh ) {
			soundManagerForSplashObj.sfxSource.PlayOneShot (cloudWoosh);
		}
	}
}
