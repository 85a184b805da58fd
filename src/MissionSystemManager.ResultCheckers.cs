/*
 * Restores saved mission state for fourteen city mission arrays from PlayerPrefs, and decides when
 * a single mission counts as cleared. Each checker reads a flag or counter on Global or a fixed
 * condition, marks one mission entry unlocked, raises its progress to its target and usually sends
 * a mission_cleared analytics event through ReportMissionCleared. It then passes that entry's
 * index to SaveMissions. The checkers and LoadAllCityMissions share the static missionSetN arrays,
 * and loading overwrites their fields in place. The counter-based checkers zero their Global
 * counter whenever they do not clear, so a short run never carries into the next timing window.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour {

	/// <summary>
	/// Static, so it can be called without an instance. Only isUnlocked, isClaimed and
	/// currentProgress are overwritten on each entry; targetProgress and title keep whatever the
	/// arrays already hold. Loop bounds come from each array's Length, so a longer array just reads
	/// more keys.
	/// </summary>
	public static void LoadAllCityMissions(){
		// One counter is shared by all fourteen loops; each loop sets it back to 0 before use.
		int i;

		#region City 1 - Mission Initialisation

		// Keys join a field prefix, the city number and the entry index with no separator, so city
		// 1 entry 3 reads MissionIsUnlocked13, MissionIsClaimed13 and MissionCurrentProgress13.
		// With false and 0 passed as fallbacks, a key never written loads as locked, unclaimed and
		// at zero progress.
		for (i = 0; i < missionSet1.Length; i++) {
			missionSet1 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked1" + i, false);
			missionSet1 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed1" + i, false);
			missionSet1 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress1" + i,0);
		}

		#endregion


		#region City 2 - Mission Initialisation

		// Same pattern for city 2, so entry 4 reads MissionIsUnlocked24, MissionIsClaimed24 and
		// MissionCurrentProgress24.
		for (i = 0; i < missionSet2.Length; i++) {
			missionSet2 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked2" + i, false);
			missionSet2 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed2" + i, false);
			missionSet2 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress2" + i,0);
		}

		#endregion


		#region City 3 - Mission Initialisation

		for (i = 0; i < missionSet3.Length; i++) {
			missionSet3[i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked3" + i, false);
			missionSet3[i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed3" + i, false);
			missionSet3[i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress3" + i,0);
		}

		#endregion



		#region City 4 - Mission Initialisation

		for (i = 0; i < missionSet4.Length; i++) {
			missionSet4 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked4" + i, false);
			missionSet4 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed4" + i, false);
			missionSet4[i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress4" + i,0);
		}

		#endregion

		#region City 5 - Mission Initialisation

		for (i = 0; i < missionSet5.Length; i++) {
			missionSet5 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked5" + i, false);
			missionSet5 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed5" + i, false);
			missionSet5 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress5" + i,0);
		}

		#endregion

		#region City 6 - Mission Initialisation

		for (i = 0; i < missionSet6.Length; i++) {
			missionSet6 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked6" + i, false);
			missionSet6 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed6" + i, false);
			missionSet6 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress6" + i,0);
		}

		#endregion

		#region City 7 - Mission Initialisation

		for (i = 0; i < missionSet7.Length; i++) {
			missionSet7 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked7" + i, false);
			missionSet7 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed7" + i, false);
			missionSet7 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress7" + i,0);
		}

		#endregion

		#region City 8 - Mission Initialisation

		for (i = 0; i < missionSet8.Length; i++) {
			missionSet8 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked8" + i, false);
			missionSet8 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed8" + i, false);
			missionSet8 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress8" + i,0);
		}

		#endregion

		#region City 9 - Mission Initialisation

		for (i = 0; i < missionSet9.Length; i++) {
			missionSet9 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked9" + i, false);
			missionSet9 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed9" + i, false);
			missionSet9 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress9" + i,0);
		}

		#endregion

		#region City 10 - Mission Initialisation

		for (i = 0; i < missionSet10.Length; i++) {
			missionSet10 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked10" + i, false);
			missionSet10 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed10" + i, false);
			missionSet10 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress10" + i,0);
		}

		#endregion

		#region City 11 - Mission Initialisation

		for (i = 0; i < missionSet11.Length; i++) {
			// City 11 keys put an underscore before the city number, so entry 2 reads
			// MissionIsUnlocked_112. Changing this prefix would stop values already stored under
			// it from loading.
			missionSet11 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked_11" + i, false);
			missionSet11 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed_11" + i, false);
			missionSet11 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress_11" + i,0);
		}

		#endregion

		#region City 12 - Mission Initialisation

		for (i = 0; i < missionSet12.Length; i++) {
			missionSet12 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked12" + i, false);
			missionSet12 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed12" + i, false);
			missionSet12 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress12" + i,0);
		}

		#endregion

		#region City 13 - Mission Initialisation

		for (i = 0; i < missionSet13.Length; i++) {
			missionSet13 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked13" + i, false);
			missionSet13 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed13" + i, false);
			missionSet13 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress13" + i,0);
		}

		#endregion

		#region City 14 - Mission Initialisation

		for (i = 0; i < missionSet14.Length; i++) {
			// City 14 keys put the underscore after the city number, so entry 5 reads
			// MissionIsUnlocked14_5. These keys have to match the ones used when the values are
			// written, or saved progress will read back as the fallbacks.
			missionSet14 [i].isUnlocked = PlayerPrefsX.GetBool ("MissionIsUnlocked14_" + i, false);
			missionSet14 [i].isClaimed = PlayerPrefsX.GetBool ("MissionIsClaimed14_" + i, false);
			missionSet14 [i].currentProgress = PlayerPrefs.GetInt ("MissionCurrentProgress14_" + i,0);
		}

		#endregion
	}

	/// <summary>
	/// Builds an identifier L&lt;cityID+1&gt;_M&lt;index as three digits&gt;_&lt;name&gt;, stores
	/// it on Param2 and sends a mission_cleared event. Callers pass a 1-based mission number, the
	/// entry index plus one. Example: cityID 3, index 5, name "Serve Fast" gives "L4_M005_Serve
	/// Fast", and after the space replacement "L4_M005_Serve_Fast".
	/// </summary>
	void ReportMissionCleared(int index, string name){
		// Only cityID 0 to 23 assign str. Any other value leaves str at whatever it held from the
		// previous call, because str is a field and not a local.
		switch (Global.cityID) {
		case 0:	
			// {0:000} pads to at least three digits: 7 becomes 007, 23 becomes 023 and 1234 prints
			// in full.
			str = string.Format ("L1_M{0:000}_{1}", index, name);
			break;
		case 1:
			str = string.Format ("L2_M{0:000}_{1}", index, name);
			break;
		case 2:
			str = string.Format ("L3_M{0:000}_{1}", index, name);
			break;
		case 3:
			str = string.Format ("L4_M{0:000}_{1}", index, name);
			break;
		case 4:
			str = string.Format ("L5_M{0:000}_{1}", index, name);
			break;
		case 5:
			str = string.Format ("L6_M{0:000}_{1}", index, name);
			break;
		case 6:
			str = string.Format ("L7_M{0:000}_{1}", index, name);
			break;
		case 7:
			str = string.Format ("L8_M{0:000}_{1}", index, name);
			break;
		case 8:
			str = string.Format ("L9_M{0:000}_{1}", index, name);
			break;
		case 9:
			str = string.Format ("L10_M{0:000}_{1}", index, name);
			break;
		case 10:
			str = string.Format ("L11_M{0:000}_{1}", index, name);
			break;
		case 11:
			str = string.Format ("L12_M{0:000}_{1}", index, name);
			break;
		case 12:
			str = string.Format ("L13_M{0:000}_{1}", index, name);
			break;
		case 13:
			str = string.Format ("L14_M{0:000}_{1}", index, name);
			break;
		case 14:
			str = string.Format ("L15_M{0:000}_{1}", index, name);
			break;
		case 15:
			str = string.Format ("L16_M{0:000}_{1}", index, name);
			break;
		case 16:
			str = string.Format ("L17_M{0:000}_{1}", index, name);
			break;
		case 17:
			str = string.Format ("L18_M{0:000}_{1}", index, name);
			break;
		case 18:
			str = string.Format ("L19_M{0:000}_{1}", index, name);
			break;
		case 19:
			str = string.Format ("L20_M{0:000}_{1}", index, name);
			break;
		case 20:
			str = string.Format ("L21_M{0:000}_{1}", index, name);
			break;
		case 21:
			str = string.Format ("L22_M{0:000}_{1}", index, name);
			break;
		case 22:
			str = string.Format ("L23_M{0:000}_{1}", index, name);
			break;
		case 23:
			str = string.Format ("L24_M{0:000}_{1}", index, name);
			break;
		}

		// Only spaces become underscores; other characters in the title pass through unchanged.
		// The identifier is set before SendAnalyticsEvent, which receives only the event name.
		Param2.missionIdentifier = str.Replace(' ','_');
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.mission_cleared);
	}

	#region City2 Mission Result Checkers
	/// <summary>
	/// Whenever missionSet2 entry 8 is still locked, it is unlocked and its progress set to target.
	/// That step does not depend on missionID or on any Global value, and it sends no analytics
	/// report. The save runs in every case.
	/// </summary>
	public void CheckMissionForPurchaseUpgradeWortthAtleat4000CoinsPizza(Mission2Ids missionID){
		if (!missionSet2 [8].isUnlocked) {
			missionSet2 [8].isUnlocked = true;
			missionSet2 [8].currentProgress = missionSet2 [8].targetProgress;
		}

		if (!missionSet2 [8].isUnlocked && missionSet2 [8].currentProgress < missionSet2 [8].targetProgress) {
			missionSet2 [8].isUnlocked = false;
			missionSet2 [8].currentProgress = 0;
		}
		// SaveMissions receives only the entry index, not which city array changed.
		SaveMissions (8);
	}
	#endregion

	#region City4 Mission Result Checkers
	/// <summary>
	/// Acts only for the no-sad-customer mission; for any other id it just saves entry 4. Entry 4
	/// clears when Global.isCustomerWentSad is false at the time of the call and the entry is still
	/// locked. The report number is missionID + 1.
	/// </summary>
	public void CheckMissionForSadCustomer(Mission4Ids missionID){
		if (missionID == Mission4Ids.DontMakeASingleCustomerSadThroughOutTheLevel) {
			if (!Global.isCustomerWentSad && !missionSet4[4].isUnlocked) {
				missionSet4 [4].isUnlocked = true;
				missionSet4 [4].currentProgress = missionSet4 [4].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet4 [(int)missionID].title);
			}
			// This runs after the clear attempt, so it only matches an entry that stayed locked.
			// Such an entry is pinned to 0, so a failed level leaves no partial progress.
			if (missionSet4[4].currentProgress < missionSet4[4].targetProgress && !missionSet4[4].isUnlocked) {
				missionSet4 [4].isUnlocked = false;
				missionSet4 [4].currentProgress = 0;
			}
		}

		SaveMissions (4);
	}
	#endregion

	#region City5 Mission Result Checkers

	/// <summary>
	/// Same sad-customer rule applied to missionSet5 entry 10. The entry is cleared and reported
	/// once, and while locked it is held at 0.
	/// </summary>
	public void CheckMissionForSadCustomerForCity5(Mission5Ids missionID){
		if (missionID == Mission5Ids.DontLeaveASingleCustomerSadDuringALevel) {
			if (!Global.isCustomerWentSad && !missionSet5[10].isUnlocked) {
				missionSet5 [10].isUnlocked = true;
				missionSet5 [10].currentProgress = missionSet5 [10].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet5 [(int)missionID].title);
			}
			if (missionSet5[10].currentProgress < missionSet5[10].targetProgress && !missionSet5[10].isUnlocked) {
				missionSet5 [10].isUnlocked = false;
				missionSet5 [10].currentProgress = 0;
			}
		}

		SaveMissions (10);
	}


	/// <summary>
	/// Counts Alpine levels from Global.LevelsPlayedAlpine, a '|'-separated string, taking one less
	/// than the number of pieces. For example, "a|b|c|" splits into 4 pieces, which counts as 3
	/// levels. The mission clears at more than 5 pieces: "1|2|3|4|5|" (6 pieces, 5 levels) clears
	/// it, while "1|2|3|4|" does not. missionID only sets the reported number and title.
	/// </summary>
	public void CheckMissionForCustomerForAlpine(Mission13Ids missionID){
		bool isMissionAccomplished = false;
		int levelsPlayed = 0;
		// A null or empty string leaves levelsPlayed at 0 and the mission not accomplished.
		if (!string.IsNullOrEmpty (Global.LevelsPlayedAlpine)) {
			string[] levels = Global.LevelsPlayedAlpine.Split ('|');
			levelsPlayed = levels.Length - 1;
			if (levels.Length > 5) {
				isMissionAccomplished = true;
			}
		}
		if (isMissionAccomplished && !missionSet13 [6].isUnlocked) {
			missionSet13 [6].isUnlocked = true;
			missionSet13 [6].currentProgress = missionSet13 [6].targetProgress;
			ReportMissionCleared ((int)missionID + 1, missionSet13 [(int)missionID].title);
		}
		// Unlike the sad-customer checkers, a locked entry below target keeps partial progress.
		// Here currentProgress becomes levelsPlayed, for example 3 for "a|b|c|".
		if (missionSet13 [6].currentProgress < missionSet13 [6].targetProgress && !missionSet13 [6].isUnlocked) {
			missionSet13 [6].isUnlocked = false;
			missionSet13 [6].currentProgress = levelsPlayed;
		}
		SaveMissions (6);

	}

	/// <summary>
	/// Same sad-customer rule, this time for missionSet7 entry 0, saved under index 0.
	/// </summary>
	public void CheckMissionForSadCustomerForCity7(Mission7Ids missionID){
		if (missionID == Mission7Ids.DontLeaveASingleCustomerSadDuringALevel) {
			if (!Global.isCustomerWentSad && !missionSet7[0].isUnlocked) {
				missionSet7 [0].isUnlocked = true;
				missionSet7 [0].currentProgress = missionSet7 [0].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet7 [(int)missionID].title);
			}
			if (missionSet7[0].currentProgress < missionSet7[0].targetProgress && !missionSet7[0].isUnlocked) {
				missionSet7 [0].isUnlocked = false;
				missionSet7 [0].currentProgress = 0;
			}
		}

		SaveMissions (0);
	}



	/// <summary>
	/// Clears missionSet5 entry 1 only when Global.isGrillEmptyFor5Sec is false at the time of the
	/// call. Otherwise a locked entry is held at 0 progress.
	/// </summary>
	public void CheckMissionForEmptyGrill(Mission5Ids missionID){
		if (missionID == Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel) {
			if (!Global.isGrillEmptyFor5Sec && !missionSet5 [1].isUnlocked) {
				missionSet5 [1].isUnlocked = true;
				missionSet5 [1].currentProgress = missionSet5 [1].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet5 [(int)missionID].title);
			}
			if (missionSet5[1].currentProgress < missionSet5[1].targetProgress && !missionSet5[1].isUnlocked) {
				missionSet5 [1].isUnlocked = false;
				missionSet5 [1].currentProgress = 0;
			}
		}

		SaveMissions (1);
	}
	/// <summary>
	/// Compares the Global counter with missionSet13 entry 15's targetProgress. Reaching the target
	/// clears the entry, with no analytics report. Every call that does not clear, whether the
	/// counter is short or the entry is already unlocked, sets the counter back to 0. Example: with
	/// target 4, a counter of 3 is reset to 0, while a counter of 4 on a locked entry unlocks it.
	/// </summary>
	public void Serve4ClientsIn7SecondsInAlpine(){
		if (Global.NoOfCustomersServedIn7SecondsAlpine >= missionSet13 [15].targetProgress && !missionSet13 [15].isUnlocked) {
			missionSet13 [15].isUnlocked = true;
			missionSet13 [15].currentProgress = missionSet13 [15].targetProgress;
		}else{
			Global.NoOfCustomersServedIn7SecondsAlpine = 0;
		}

		if (missionSet13[15].currentProgress < missionSet13[15].targetProgress && !missionSet13[15].isUnlocked) {
			missionSet13 [15].isUnlocked = false;
			missionSet13 [15].currentProgress = 0;
		}
		SaveMissions (15);
	}

	/// <summary>
	/// Same counter pattern for missionSet5 entry 18, also without an analytics report. The counter
	/// is reset on every call that does not clear.
	/// </summary>
	public void Serve4ClientsIn3SecondsInSandwich(){
		if (Global.totalNoOfClientsServedIn3SecondsInSandwich >= missionSet5 [18].targetProgress && !missionSet5 [18].isUnlocked) {
			missionSet5 [18].isUnlocked = true;
			missionSet5 [18].currentProgress = missionSet5 [18].targetProgress;
		}else{
			Global.totalNoOfClientsServedIn3SecondsInSandwich = 0;
		}

		if (missionSet5[18].currentProgress < missionSet5[18].targetProgress && !missionSet5[18].isUnlocked) {
			missionSet5 [18].isUnlocked = false;
			missionSet5 [18].currentProgress = 0;
		}
		SaveMissions (18);
	}
	#endregion

	#region City6 Mission Result Checkers
	/// <summary>
	/// Clears missionSet6 entry 1 once the counter reaches the target, and reports it as mission 2.
	/// The report number is hard-coded and has to stay one above the entry index. The else branch
	/// also runs after the entry is unlocked, so the counter is zeroed on every later call too.
	/// </summary>
	public void CheckNoOfGreenTeaServedIn8Seconds(){
		if (Global.noOfGreenTeaServedIn8Seconds >= missionSet6[1].targetProgress && !missionSet6[1].isUnlocked) {
			missionSet6 [1].isUnlocked = true;
			missionSet6 [1].currentProgress = missionSet6 [1].targetProgress;
			ReportMissionCleared (2, missionSet6 [1].title);
		}else{
			Global.noOfGreenTeaServedIn8Seconds = 0;
		}

		// In this branch isUnlocked is already false, so only currentProgress needs resetting.
		if (!missionSet6[1].isUnlocked && missionSet6[1].currentProgress < missionSet6[1].targetProgress) {
			missionSet6 [1].currentProgress = 0;
		}
		SaveMissions (1);
	}


	/// <summary>
	/// Same counter pattern for missionSet6 entry 5, reported as mission 6.
	/// </summary>
	public void CheckNoOfTofuServedIn7Seconds(){
		if (Global.noOfTofuServedIn7Seconds >= missionSet6[5].targetProgress && !missionSet6[5].isUnlocked) {
			missionSet6 [5].isUnlocked = true;
			missionSet6 [5].currentProgress = missionSet6 [5].targetProgress;
			ReportMissionCleared (6, missionSet6 [5].title);
		}else{
			Global.noOfTofuServedIn7Seconds = 0;
		}

		if (!missionSet6[5].isUnlocked && missionSet6[5].currentProgress < missionSet6[5].targetProgress) {
			missionSet6 [5].currentProgress = 0;
		}
		SaveMissions (5);
	}

	/// <summary>
	/// Same counter pattern for missionSet6 entry 8, reported as mission 9. A count below target,
	/// for example 1 against a target of 2, zeroes both the counter and the stored progress.
	/// </summary>
	public void CheckNoOfPuddingServedIn2Seconds(){
		if (Global.noOfPuddingServedIn2Seconds >= missionSet6[8].targetProgress && !missionSet6[8].isUnlocked) {
			missionSet6 [8].isUnlocked = true;
			missionSet6 [8].currentProgress = missionSet6 [8].targetProgress;
			ReportMissionCleared (9, missionSet6 [8].title);
		}else{
			Global.noOfPuddingServedIn2Seconds = 0;
		}

		if (!missionSet6[8].isUnlocked && missionSet6[8].currentProgress < missionSet6[8].targetProgress) {
			missionSet6 [8].currentProgress = 0;
		}
		SaveMissions (8);
	}
	#endregion

	#region City7 Mission Result Checkers
	/// <summary>
	/// Same counter pattern for missionSet7 entry 6, reported as mission 7 and saved under index 6.
	/// </summary>
	public void CheckNoOfBBQPork_N_ZucchiniServedIn10Seconds(){
		if (Global.noOfBBQPork_N_ZucchiniServedIn10Seconds >= missionSet7[6].targetProgress && !missionSet7[6].isUnlocked) {
			missionSet7 [6].isUnlocked = true;
			missionSet7 [6].currentProgress = missionSet7 [6].targetProgress;
			ReportMissionCleared (7, missionSet7 [6].title);
		}else{
			Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
		}

		if (!missionSet7[6].isUnlocked && missionSet7[6].currentProgress < missionSet7[6].targetProgress) {
			missionSet7 [6].currentProgress = 0;
		}
		SaveMissions (6);
	}
	/// <summary>
	/// Same counter pattern for missionSet7 entry 11, reported as mission 12.
	/// </summary>
	public void CheckNoOfBBQRootBeersServe3In6Seconds(){
		if (Global.noOfBBQRootBeersServe3In6Seconds >= missionSet7[11].targetProgress && !missionSet7[11].isUnlocked) {
			missionSet7 [11].isUnlocked = true;
			missionSet7 [11].currentProgress = missionSet7 [11].targetProgress;
			ReportMissionCleared (12, missionSet7 [11].title);
		}else{
			Global.noOfBBQRootBeersServe3In6Seconds = 0;
		}

		if (!missionSet7[11].isUnlocked && missionSet7[11].currentProgress < missionSet7[11].targetProgress) {
			missionSet7 [11].currentProgress = 0;
		}
		SaveMissions (11);
	}
	/// <summary>
	/// Same counter pattern for missionSet7 entry 16, reported as mission 17.
	/// </summary>
	public void CheckNoOfBBQCornDogsServe3In6Seconds(){
		if (Global.noOfBBQCornDogsServe3In6Seconds >= missionSet7[16].targetProgress && !missionSet7[16].isUnlocked) {
			missionSet7 [16].isUnlocked = true;
			missionSet7 [16].currentProgress = missionSet7 [16].targetProgress;
			ReportMissionCleared (17, missionSet7 [16].title);
		}else{
			Global.noOfBBQCornDogsServe3In6Seconds = 0;
		}

		if (!missionSet7[16].isUnlocked && missionSet7[16].currentProgress < missionSet7[16].targetProgress) {
			missionSet7 [16].currentProgress = 0;
		}
		SaveMissions (16);
	}
	/// <summary>
	/// Same counter pattern for missionSet7 entry 17, reported as mission 18.
	/// </summary>
	public void CheckNoOfBBQMac_N_CheeseServe3In6Seconds(){
		if (Global.noOfBBQMac_N_CheeseServe3In6Seconds >= missionSet7[17].targetProgress && !missionSet7[17].isUnlocked) {
			missionSet7 [17].isUnlocked = true;
			missionSet7 [17].currentProgress = missionSet7 [17].targetProgress;
			ReportMissionCleared (18, missionSet7 [17].title);
		}else{
			Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;
		}

		if (!missionSet7[17].isUnlocked && missionSet7[17].currentProgress < missionSet7[17].targetProgress) {
			missionSet7 [17].currentProgress = 0;
		}
		SaveMissions (17);
	}
	#endregion

	#region City8 Mission Result Checkers
	/// <summary>
	/// Sad-customer rule for missionSet8 entry 13. A non-matching missionID only triggers the save.
	/// </summary>
	public void CheckMissionForSadCustomerForCity8(Mission8Ids missionID){
		if (missionID == Mission8Ids.DontLeaveASingleCustomerSadDuringALevel) {
			if (!Global.isCustomerWentSad && !missionSet8[13].isUnlocked) {
				missionSet8 [13].isUnlocked = true;
				missionSet8 [13].currentProgress = missionSet8 [13].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet8 [(int)missionID].title);
			}
			if (missionSet8[13].currentProgress < missionSet8[13].targetProgress && !missionSet8[13].isUnlocked) {
				missionSet8 [13].isUnlocked = false;
				missionSet8 [13].currentProgress = 0;
			}
		}

		SaveMissions (13);
	}

	/// <summary>
	/// Clears missionSet8 entry 2 when Global.isCustomerLost is false at the time of the call. The
	/// report number and title come from missionID.
	/// </summary>
	public void CheckMissionForServeAllCustomerForCity8(Mission8Ids missionID){
		if (missionID == Mission8Ids.DontLoseASingleCustomerDuringALevel) {
			if (!Global.isCustomerLost && !missionSet8[2].isUnlocked) {
				missionSet8 [2].isUnlocked = true;
				missionSet8 [2].currentProgress = missionSet8 [2].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet8 [(int)missionID].title);
			}
			if (missionSet8[2].currentProgress < missionSet8[2].targetProgress && !missionSet8[2].isUnlocked) {
				missionSet8 [2].isUnlocked = false;
				missionSet8 [2].currentProgress = 0;
			}
		}

		SaveMissions (2);
	}

	/// <summary>
	/// Counter pattern for missionSet8 entry 1, reported as mission 2.
	/// </summary>
	public void CheckNoOfBreakfastCustomerServeIn1Seconds(){
		if (Global.noOfBreakfastCustomerServeIn1Seconds >= missionSet8[1].targetProgress && !missionSet8[1].isUnlocked) {
			missionSet8 [1].isUnlocked = true;
			missionSet8 [1].currentProgress = missionSet8 [1].targetProgress;
			ReportMissionCleared (2, missionSet8 [1].title);
		}else{
			Global.noOfBreakfastCustomerServeIn1Seconds = 0;
		}

		if (!missionSet8[1].isUnlocked && missionSet8[1].currentProgress < missionSet8[1].targetProgress) {
			missionSet8 [1].currentProgress = 0;
		}
		SaveMissions (1);
	}

	/// <summary>
	/// Counter pattern for missionSet8 entry 6, reported as mission 7.
	/// </summary>
	public void CheckNoOfBreakfastServe2EggIn3Seconds(){
		if (Global.noOfBreakfast2EggsServeIn3Seconds >= missionSet8[6].targetProgress && !missionSet8[6].isUnlocked) {
			missionSet8 [6].isUnlocked = true;
			missionSet8 [6].currentProgress = missionSet8 [6].targetProgress;
			ReportMissionCleared (7, missionSet8 [6].title);
		}else{
			Global.noOfBreakfast2EggsServeIn3Seconds = 0;
		}

		if (!missionSet8[6].isUnlocked && missionSet8[6].currentProgress < missionSet8[6].targetProgress) {
			missionSet8 [6].currentProgress = 0;
		}
		SaveMissions (6);
	}

	/// <summary>
	/// Counter pattern for missionSet8 entry 8, reported as mission 9.
	/// </summary>
	public void CheckNoOfBreakfastServe2PancakeIn7Seconds(){
		if (Global.noOfBreakfast2PancakeServeIn7Seconds >= missionSet8[8].targetProgress && !missionSet8[8].isUnlocked) {
			missionSet8 [8].isUnlocked = true;
			missionSet8 [8].currentProgress = missionSet8 [8].targetProgress;
			ReportMissionCleared (9, missionSet8 [8].title);
		}else{
			Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
		}

		if (!missionSet8[8].isUnlocked && missionSet8[8].currentProgress < missionSet8[8].targetProgress) {
			missionSet8 [8].currentProgress = 0;
		}
		SaveMissions (8);
	}

	/// <summary>
	/// Counter pattern for missionSet8 entry 9, reported as mission 10.
	/// </summary>
	public void CheckNoOfBreakfastServe2JuiceIn2Seconds(){
		if (Global.noOfBreakfast2JuiceServeIn2Seconds >= missionSet8[9].targetProgress && !missionSet8[9].isUnlocked) {
			missionSet8 [9].isUnlocked = true;
			missionSet8 [9].currentProgress = missionSet8 [9].targetProgress;
			ReportMissionCleared (10, missionSet8 [9].title);
		}else{
			Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
		}

		if (!missionSet8[9].isUnlocked && missionSet8[9].currentProgress < missionSet8[9].targetProgress) {
			missionSet8 [9].currentProgress = 0;
		}
		SaveMissions (9);
	}

	/// <summary>
	/// Counter pattern for missionSet8 entry 18, reported as mission 19.
	/// </summary>
	public void CheckNoOfBreakfastServe4SausageIn6Seconds(){
		if (Global.noOfBreakfast4SausageServeIn6Seconds >= missionSet8[18].targetProgress && !missionSet8[18].isUnlocked) {
			missionSet8 [18].isUnlocked = true;
			missionSet8 [18].currentProgress = missionSet8 [18].targetProgress;
			ReportMissionCleared (19, missionSet8 [18].title);
		}else{
			Global.noOfBreakfast4SausageServeIn6Seconds = 0;
		}

		if (!missionSet8[18].isUnlocked && missionSet8[18].currentProgress < missionSet8[18].targetProgress) {
			missionSet8 [18].currentProgress = 0;
		}
		SaveMissions (18);
	}
	/// <summary>
	/// The threshold is the literal 5, independent of targetProgress, but a clear still sets
	/// progress to targetProgress. Example: a counter of 4 resets to 0, while 5 on a locked entry
	/// clears missionSet8 entry 22 as mission 23.
	/// </summary>
	public void CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds(){
		if (Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds >= 5 && !missionSet8[22].isUnlocked) {
			missionSet8 [22].isUnlocked = true;
			missionSet8 [22].currentProgress = missionSet8 [22].targetProgress;
			ReportMissionCleared (23, missionSet8 [22].title);
		}else{
			Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
		}

		if (!missionSet8[22].isUnlocked && missionSet8[22].currentProgress < missionSet8[22].targetProgress) {
			missionSet8 [22].currentProgress = 0;
		}
		SaveMissions (22);
	}

	/// <summary>
	/// Clears missionSet8 entry 10 when Global.isBreakfastEggPanEmptyFor6Sec is false at the time
	/// of the call. A locked entry otherwise stays at 0.
	/// </summary>
	public void CheckMissionForEmptyEggPan(Mission8Ids missionID){
		if (missionID == Mission8Ids.DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel) {
			if (!Global.isBreakfastEggPanEmptyFor6Sec && !missionSet8 [10].isUnlocked) {
				missionSet8 [10].isUnlocked = true;
				missionSet8 [10].currentProgress = missionSet8 [10].targetProgress;
				ReportMissionCleared ((int)missionID + 1, missionSet8 [(int)missionID].title);
			}
			if (missionSet8[10].currentProgress < missionSet8[10].targetProgress && !missionSet8[10].isUnlocked) {
				missionSet8 [10].isUnlocked = false;
				missionSet8 [10].currentProgress = 0;
			}
		}

		SaveMissions (10);
	}
	#endregion

	#region City9 Mission Result Checkers
	/// <summary>
	/// Counter pattern for missionSet9 entry 5, reported as mission 6.
	/// </summary>
	public void Serve3WafflesIn3Seconds(){
		if (Global.noOfWaffleStreetWaffleServe3In3Seconds >= missionSet9[5].targetProgress && !missionSet9[5].isUnlocked) {
			missionSet9 [5].isUnlocked = true;
			missionSet9 [5].currentProgress = missionSet9 [5].targetProgress;
			ReportMissionCleared (6, missionSet9 [5].title);
		}else{
			Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
		}

		if (!missionSet9[5].isUnlocked && missionSet9[5].currentProgress < missionSet9[5].targetProgress) {
			missionSet9 [5].currentProgress = 0;
		}
		SaveMissions (5);
	}

	/// <summary>
	/// There is no counter check here: the first call clears missionSet13 entry 10 and reports it
	/// as mission 11, so the caller decides when the condition was met. Later calls take the else
	/// branch, which sets currentProgress to 0 while isUnlocked stays true.
	/// </summary>
	public void Serve3PotSIn5Seconds(){
		if (!missionSet13 [10].isUnlocked) {
			missionSet13 [10].isUnlocked = true;
			missionSet13 [10].currentProgress = missionSet13 [10].targetProgress;
			ReportMissionCleared (11, missionSet13 [10].title);
		}else{
			missionSet13 [10].currentProgress = 0;
		}
		SaveMissions (10);
	}

	/// <summary>
	/// Also unconditional: the first call clears missionSet12 entry 11 and reports it as mission
	/// 12. Later calls set currentProgress to 1 while the entry stays unlocked.
	/// </summary>
	public void Serve3CodIn5Seconds(){
		if (!missionSet12 [11].isUnlocked) {
			missionSet12 [11].isUnlocked = true;
			missionSet12 [11].currentProgress = missionSet12 [11].targetProgress;
			ReportMissionCleared (12, missionSet12 [11].title);
		}else{
			missionSet12 [11].currentProgress = 1;
		}
		SaveMissions (11);
	}

	/// <summary>
	/// Counter pattern for missionSet9 entry 9, reported as mission 10.
	/// </summary>
	public void Serve3RedVelvetHotChocolateIn3Seconds(){
		if (Global.noOfRedVelvetHotChocolateServe3In3Seconds >= missionSet9[9].targetProgress && !missionSet9[9].isUnlocked) {
			missionSet9 [9].isUnlocked = true;
			missionSet9 [9].currentProgress = missionSet9 [9].targetProgress;
			ReportMissionCleared (10, missionSet9 [9].title);
		}else{
			Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
		}

		if (!missionSet9[9].isUnlocked && missionSet9[9].currentProgress < missionSet9[9].targetProgress) {
			missionSet9 [9].currentProgress = 0;
		}
		SaveMissions (9);
	}
	/// <summary>
	/// Counter pattern for missionSet9 entry 10, reported as mission 11.
	/// </summary>
	public void Make3WafflesIn7Seconds(){
		if (Global.noOfWaffleMade3In7Seconds >= missionSet9[10].targetProgress && !missionSet9[10].isUnlocked) {
			missionSet9 [10].isUnlocked = true;
			missionSet9 [10].currentProgress = missionSet9 [10].targetProgress;
			ReportMissionCleared (11, missionSet9 [10].title);
		}else{
			Global.noOfWaffleMade3In7Seconds = 0;
		}

		if (!missionSet9[10].isUnlocked && missionSet9[10].currentProgress < missionSet9[10].targetProgress) {
			missionSet9 [10].currentProgress = 0;
		}
		SaveMissions (10);
	}
	#endregion

	#region  City 10 Mission Result Checkers

	/// <summary>
	/// Clears missionSet10 entry 7 with no condition other than being locked, and reports it as
	/// mission 8. Repeat calls change nothing except triggering the save.
	/// </summary>
	public void ServeAllYourFlavoursOfIceCreamIn10Seconds(){
		if (!missionSet10[7].isUnlocked) {
			missionSet10 [7].isUnlocked = true;
			missionSet10 [7].currentProgress = missionSet10 [7].targetProgress;
			ReportMissionCleared (8, missionSet10 [7].title);
		}

		if (!missionSet10[7].isUnlocked && missionSet10[7].currentProgress < missionSet10[7].targetProgress) {
			missionSet10 [7].currentProgress = 0;
		}
		SaveMissions (7);
	}

	/// <summary>
	/// Counter pattern for missionSet10 entry 20, reported as mission 21.
	/// </summary>
	public void Serve3SmoothiesIn15Sec(){
		if (Global.NoOf3SmoothiesIn15SecInIceCream >= missionSet10[20].targetProgress && !missionSet10[20].isUnlocked) {
			missionSet10 [20].isUnlocked = true;
			missionSet10 [20].currentProgress = missionSet10 [20].targetProgress;
			ReportMissionCleared (21, missionSet10 [20].title);
		}else{
			Global.NoOf3SmoothiesIn15SecInIceCream = 0;
		}

		if (!missionSet10[20].isUnlocked && missionSet10[20].currentProgress < missionSet10[20].targetProgress) {
			missionSet10 [20].currentProgress = 0;
		}
		SaveMissions (20);

	}

	#endregion

	#region City 11 Mission Result Checkers

	/// <summary>
	/// Uses the literal 3 for both the threshold and the progress, not targetProgress. Example: a
	/// counter of 2 resets the counter to 0 and a locked entry to 0, while 3 on a locked entry
	/// unlocks missionSet11 entry 4 with progress 3.
	/// </summary>
	public void Serve3BubbleTeasOfAnyFlavourIn5Seconds(){
		if (Global.noOfServe3BubbleTeasIn5Seconds >= 3 && !missionSet11[4].isUnlocked) {
			missionSet11 [4].isUnlocked = true;
			missionSet11 [4].currentProgress = 3;
			ReportMissionCleared (5, missionSet11 [4].title);
		}else{
			Global.noOfServe3BubbleTeasIn5Seconds = 0;
		}

		if (!missionSet11[4].isUnlocked && missionSet11[4].currentProgress < 3) {
			missionSet11 [4].currentProgress = 0;
		}
		SaveMissions (4);

	}

	/// <summary>
	/// Whenever missionSet11 entry 1 is locked, it is unlocked with progress 1 and no analytics
	/// report. The caller decides when the condition was met.
	/// </summary>
	public void BobaWithoutTakingFinger(){
		if (!missionSet11 [1].isUnlocked) {
			missionSet11 [1].isUnlocked = true;
			missionSet11 [1].currentProgress = 1;
		}

		if (!missionSet11[1].isUnlocked) {
			missionSet11 [1].currentProgress = 0;
		}
		SaveMissions (1);
	}
	#endregion
}
