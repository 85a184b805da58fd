/*
 * Saves the progress of fourteen static mission arrays, missionSet1 to missionSet14, into Unity
 * PlayerPrefs, and clears that progress again. Each mission element produces three entries under
 * keys built from a prefix, a set number and the element's index: an unlocked flag and a claimed
 * flag written through PlayerPrefsX.SetBool, and a progress count written with PlayerPrefs.SetInt.
 * SaveMissions writes every set, and its one-argument overload writes one element of the set that
 * Global.cityID picks. The two reset methods zero the fields in memory before writing them, so
 * memory and the stored values match afterwards. Because the arrays are static, all instances and
 * both static methods share them.
 */
using UnityEngine;

public partial class MissionSystemManager : MonoBehaviour
{

	/// <summary>
	/// Writes the current state of every element of all fourteen sets, starting with set 1, without
	/// changing any field. An empty set writes nothing. A null set stops the method with a
	/// NullReferenceException at its Length check, and the sets after it are not written. Unity
	/// keeps PlayerPrefs values in memory until PlayerPrefs.Save is called or the application quits
	/// normally.
	/// </summary>
	public void SaveMissions()
	{
		// Keys join the prefix, the set number and the index with no separator, so element 5 of
		// set 1 is stored as MissionIsUnlocked15, MissionIsClaimed15 and MissionCurrentProgress15.
		// Any code that loads these values has to build exactly the same strings to read them
		// back.
		for (int i = 0; i < missionSet1.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, missionSet1 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed1" + i, missionSet1 [i].isClaimed);
			// Progress is stored as an int, so whatever value currentProgress holds is kept as it
			// is, including zero or a negative number.
			PlayerPrefs.SetInt("MissionCurrentProgress1" + i, missionSet1 [i].currentProgress);
		}

		// Each later set repeats the same three writes; only the array and the number inside the
		// key change.
		for (int i = 0; i < missionSet2.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, missionSet2 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed2" + i, missionSet2 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress2" + i, missionSet2 [i].currentProgress);
		}

		for (int i = 0; i < missionSet3.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, missionSet3 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed3" + i, missionSet3 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress3" + i, missionSet3 [i].currentProgress);
		}

		for (int i = 0; i < missionSet4.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, missionSet4 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed4" + i, missionSet4 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress4" + i, missionSet4 [i].currentProgress);
		}

		for (int i = 0; i < missionSet5.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, missionSet5 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed5" + i, missionSet5 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress5" + i, missionSet5 [i].currentProgress);
		}

		for (int i = 0; i < missionSet6.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, missionSet6 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed6" + i, missionSet6 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress6" + i, missionSet6 [i].currentProgress);
		}

		for (int i = 0; i < missionSet7.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, missionSet7 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed7" + i, missionSet7 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress7" + i, missionSet7 [i].currentProgress);
		}

		for (int i = 0; i < missionSet8.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, missionSet8 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed8" + i, missionSet8 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress8" + i, missionSet8 [i].currentProgress);
		}

		for (int i = 0; i < missionSet9.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked9" + i, missionSet9 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed9" + i, missionSet9 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress9" + i, missionSet9 [i].currentProgress);
		}

		// From set 10 on, the set number has two digits, so element 3 here becomes
		// MissionIsUnlocked103.
		for (int i = 0; i < missionSet10.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked10" + i, missionSet10 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed10" + i, missionSet10 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress10" + i, missionSet10 [i].currentProgress);
		}

		// Set 11 puts an underscore before its number, so element 3 is MissionIsUnlocked_113. This
		// exact spelling is repeated in ResetMissions, ResetMissionsOfCity and the one-element
		// SaveMissions, and it has to stay the same in all of them.
		for (int i = 0; i < missionSet11.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked_11" + i, missionSet11 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed_11" + i, missionSet11 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress_11" + i, missionSet11 [i].currentProgress);
		}
			
		// Set 12 goes back to the plain form without an underscore, so element 0 is
		// MissionIsUnlocked120.
		for (int i = 0; i < missionSet12.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked12" + i, missionSet12 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed12" + i, missionSet12 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress12" + i, missionSet12 [i].currentProgress);
		}

		for (int i = 0; i < missionSet13.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked13" + i, missionSet13 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed13" + i, missionSet13 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress13" + i, missionSet13 [i].currentProgress);
		}

		// Set 14 puts the underscore after its number instead of before it, so element 3 is
		// MissionIsUnlocked14_3.
		for (int i = 0; i < missionSet14.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked14_" + i, missionSet14 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed14_" + i, missionSet14 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress14_" + i, missionSet14 [i].currentProgress);
		}
	}

	/// <summary>
	/// Sets unlocked and claimed to false and progress to 0 for every element of all fourteen sets,
	/// then writes those values back under the same keys SaveMissions uses. Because it is static,
	/// it can run without an instance and touches only the shared arrays and PlayerPrefs. A null
	/// set throws at its Length check, and that set and all later sets are left unchanged.
	/// </summary>
	public static void ResetMissions()
	{
		// For each element the fields are cleared first and the keys are written afterwards from
		// those fields, so the stored values are false, false and 0. Doing the two steps in the
		// other order would store the old state while memory shows it cleared.
		for (int i = 0; i < missionSet1.Length; i++)
		{
			missionSet1 [i].isUnlocked = false;
			missionSet1 [i].isClaimed = false;
			missionSet1 [i].currentProgress = 0;
			// The entries are overwritten, not deleted, so after the reset these keys still exist
			// and hold false, false and 0.
			PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, missionSet1 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed1" + i, missionSet1 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress1" + i, missionSet1 [i].currentProgress);
		}

		for (int i = 0; i < missionSet2.Length; i++)
		{
			missionSet2 [i].isUnlocked = false;
			missionSet2 [i].isClaimed = false;
			missionSet2 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, missionSet2 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed2" + i, missionSet2 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress2" + i, missionSet2 [i].currentProgress);
		}

		for (int i = 0; i < missionSet3.Length; i++)
		{
			missionSet3 [i].isUnlocked = false;
			missionSet3 [i].isClaimed = false;
			missionSet3 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, missionSet3 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed3" + i, missionSet3 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress3" + i, missionSet3 [i].currentProgress);
		}

		for (int i = 0; i < missionSet4.Length; i++)
		{
			missionSet4 [i].isUnlocked = false;
			missionSet4 [i].isClaimed = false;
			missionSet4 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, missionSet4 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed4" + i, missionSet4 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress4" + i, missionSet4 [i].currentProgress);
		}

		for (int i = 0; i < missionSet5.Length; i++)
		{
			missionSet5 [i].isUnlocked = false;
			missionSet5 [i].isClaimed = false;
			missionSet5 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, missionSet5 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed5" + i, missionSet5 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress5" + i, missionSet5 [i].currentProgress);
		}

		for (int i = 0; i < missionSet6.Length; i++)
		{
			missionSet6 [i].isUnlocked = false;
			missionSet6 [i].isClaimed = false;
			missionSet6 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, missionSet6 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed6" + i, missionSet6 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress6" + i, missionSet6 [i].currentProgress);
		}

		for (int i = 0; i < missionSet7.Length; i++)
		{
			missionSet7 [i].isUnlocked = false;
			missionSet7 [i].isClaimed = false;
			missionSet7 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, missionSet7 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed7" + i, missionSet7 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress7" + i, missionSet7 [i].currentProgress);
		}

		for (int i = 0; i < missionSet8.Length; i++)
		{
			missionSet8 [i].isUnlocked = false;
			missionSet8 [i].isClaimed = false;
			missionSet8 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, missionSet8 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed8" + i, missionSet8 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress8" + i, missionSet8 [i].currentProgress);
		}

		for (int i = 0; i < missionSet9.Length; i++)
		{
			missionSet9 [i].isUnlocked = false;
			missionSet9 [i].isClaimed = false;
			missionSet9 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked9" + i, missionSet9 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed9" + i, missionSet9 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress9" + i, missionSet9 [i].currentProgress);
		}

		for (int i = 0; i < missionSet10.Length; i++)
		{
			missionSet10 [i].isUnlocked = false;
			missionSet10 [i].isClaimed = false;
			missionSet10 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked10" + i, missionSet10 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed10" + i, missionSet10 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress10" + i, missionSet10 [i].currentProgress);
		}

		// Set 11 keeps its underscore-prefixed keys here too, so a reset overwrites the entries
		// SaveMissions created instead of making new ones.
		for (int i = 0; i < missionSet11.Length; i++)
		{
			missionSet11 [i].isUnlocked = false;
			missionSet11 [i].isClaimed = false;
			missionSet11 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked_11" + i, missionSet11 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed_11" + i, missionSet11 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress_11" + i, missionSet11 [i].currentProgress);
		}

		for (int i = 0; i < missionSet12.Length; i++)
		{
			missionSet12 [i].isUnlocked = false;
			missionSet12 [i].isClaimed = false;
			missionSet12 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked12" + i, missionSet12 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed12" + i, missionSet12 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress12" + i, missionSet12 [i].currentProgress);
		}

		for (int i = 0; i < missionSet13.Length; i++)
		{
			missionSet13 [i].isUnlocked = false;
			missionSet13 [i].isClaimed = false;
			missionSet13 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked13" + i, missionSet13 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed13" + i, missionSet13 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress13" + i, missionSet13 [i].currentProgress);
		}

		// Set 14 likewise keeps the 14_ form, so its reset lands on the same entries SaveMissions
		// wrote.
		for (int i = 0; i < missionSet14.Length; i++)
		{
			missionSet14 [i].isUnlocked = false;
			missionSet14 [i].isClaimed = false;
			missionSet14 [i].currentProgress = 0;
			PlayerPrefsX.SetBool("MissionIsUnlocked14_" + i, missionSet14 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed14_" + i, missionSet14 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress14_" + i, missionSet14 [i].currentProgress);
		}
	}

	/// <summary>
	/// Clears one set the same way ResetMissions does, chosen by a zero-based index: index 0 is
	/// missionSet1 and index 13 is missionSet14. For example, index 4 clears missionSet5 and writes
	/// keys such as MissionCurrentProgress5 followed by the element index. Any other index,
	/// negative or above 13, matches no case, and the method returns without changing anything.
	/// </summary>
	public static void ResetMissionsOfCity(int index)
	{
		switch (index) {

		// The city comments count from 1 while the switch counts from 0. Each case writes only its
		// own set's keys, so the other cities' stored progress stays as it was.
		case 0:		//City 1
			for (int f = 0; f < missionSet1.Length; f++) {
				missionSet1 [f].isUnlocked = false;
				missionSet1 [f].isClaimed = false;
				missionSet1 [f].currentProgress = 0;
				// These keys have the same set-1 form SaveMissions uses, so element 7 becomes
				// MissionIsUnlocked17.
				PlayerPrefsX.SetBool ("MissionIsUnlocked1" + f, missionSet1 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed1" + f, missionSet1 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress1" + f, missionSet1 [f].currentProgress);
			}
			// Every case ends with break, so no case runs on into the next city's set.
			break;

		case 1:		//City 2
			for (int f = 0; f < missionSet2.Length; f++) {
				missionSet2 [f].isUnlocked = false;
				missionSet2 [f].isClaimed = false;
				missionSet2 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked2" + f, missionSet2 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed2" + f, missionSet2 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress2" + f, missionSet2 [f].currentProgress);
			}
			break;

		case 2:		//City 3
			for (int f = 0; f < missionSet3.Length; f++) {
				missionSet3 [f].isUnlocked = false;
				missionSet3 [f].isClaimed = false;
				missionSet3 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked3" + f, missionSet3 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed3" + f, missionSet3 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress3" + f, missionSet3 [f].currentProgress);
			}
			break;

		case 3:		//City 4
			for (int f = 0; f < missionSet4.Length; f++) {
				missionSet4 [f].isUnlocked = false;
				missionSet4 [f].isClaimed = false;
				missionSet4 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked4" + f, missionSet4 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed4" + f, missionSet4 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress4" + f, missionSet4 [f].currentProgress);
			}
			break;

		case 4:		//City 5
			for (int f = 0; f < missionSet5.Length; f++) {
				missionSet5 [f].isUnlocked = false;
				missionSet5 [f].isClaimed = false;
				missionSet5 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked5" + f, missionSet5 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed5" + f, missionSet5 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress5" + f, missionSet5 [f].currentProgress);
			}
			break;

		case 5:		//City 6
			for (int f = 0; f < missionSet6.Length; f++) {
				missionSet6 [f].isUnlocked = false;
				missionSet6 [f].isClaimed = false;
				missionSet6 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked6" + f, missionSet6 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed6" + f, missionSet6 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress6" + f, missionSet6 [f].currentProgress);
			}
			break;

		case 6:		//City 7
			for (int f = 0; f < missionSet7.Length; f++) {
				missionSet7 [f].isUnlocked = false;
				missionSet7 [f].isClaimed = false;
				missionSet7 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked7" + f, missionSet7 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed7" + f, missionSet7 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress7" + f, missionSet7 [f].currentProgress);
			}
			break;

		case 7:		//City 8
			for (int f = 0; f < missionSet8.Length; f++) {
				missionSet8 [f].isUnlocked = false;
				missionSet8 [f].isClaimed = false;
				missionSet8 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked8" + f, missionSet8 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed8" + f, missionSet8 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress8" + f, missionSet8 [f].currentProgress);
			}
			break;

		case 8:		//City 9
			for (int f = 0; f < missionSet9.Length; f++) {
				missionSet9 [f].isUnlocked = false;
				missionSet9 [f].isClaimed = false;
				missionSet9 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked9" + f, missionSet9 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed9" + f, missionSet9 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress9" + f, missionSet9 [f].currentProgress);
			}
			break;

		case 9:		//City 10
			for (int f = 0; f < missionSet10.Length; f++) {
				missionSet10 [f].isUnlocked = false;
				missionSet10 [f].isClaimed = false;
				missionSet10 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked10" + f, missionSet10 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed10" + f, missionSet10 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress10" + f, missionSet10 [f].currentProgress);
			}
			break;

		// Index 10 selects missionSet11 and therefore its underscore-prefixed keys, such as
		// MissionIsClaimed_11 followed by the element index.
		case 10:		//City 11
			for (int f = 0; f < missionSet11.Length; f++) {
				missionSet11 [f].isUnlocked = false;
				missionSet11 [f].isClaimed = false;
				missionSet11 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked_11" + f, missionSet11 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed_11" + f, missionSet11 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress_11" + f, missionSet11 [f].currentProgress);
			}
			break;

		case 11:		//City 12
			for (int f = 0; f < missionSet12.Length; f++) {
				missionSet12 [f].isUnlocked = false;
				missionSet12 [f].isClaimed = false;
				missionSet12 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked12" + f, missionSet12 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed12" + f, missionSet12 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress12" + f, missionSet12 [f].currentProgress);
			}
			break;

		case 12:		//City 13
			for (int f = 0; f < missionSet13.Length; f++) {
				missionSet13 [f].isUnlocked = false;
				missionSet13 [f].isClaimed = false;
				missionSet13 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked13" + f, missionSet13 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed13" + f, missionSet13 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress13" + f, missionSet13 [f].currentProgress);
			}
			break;

		// Index 13 is the highest index handled, and it uses the keys with the 14_ suffix.
		case 13:		//City 14
			for (int f = 0; f < missionSet14.Length; f++) {
				missionSet14 [f].isUnlocked = false;
				missionSet14 [f].isClaimed = false;
				missionSet14 [f].currentProgress = 0;
				PlayerPrefsX.SetBool ("MissionIsUnlocked14_" + f, missionSet14 [f].isUnlocked);
				PlayerPrefsX.SetBool ("MissionIsClaimed14_" + f, missionSet14 [f].isClaimed);
				PlayerPrefs.SetInt ("MissionCurrentProgress14_" + f, missionSet14 [f].currentProgress);
			}
			break;
		}
	}

	/// <summary>
	/// Writes only the element at position i of the current city's set, so it costs three writes
	/// instead of three for every element of every set. It uses the same zero-based city mapping as
	/// ResetMissionsOfCity, reading Global.cityID when it is called; a cityID outside 0 to 13
	/// writes nothing. If i is outside the chosen set's bounds, an IndexOutOfRangeException is
	/// thrown at the first array access, before any key is written.
	/// </summary>
	public void SaveMissions (int i)
	{
		// Both the array that is read and the key are taken from Global.cityID. For example,
		// cityID 2 with i = 4 stores missionSet3[4] under MissionIsUnlocked34, MissionIsClaimed34
		// and MissionCurrentProgress34.
		switch (Global.cityID) {
		case 0:
			PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, missionSet1 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed1" + i, missionSet1 [i].isClaimed);
			// Only the keys for index i are written; the other elements of the set keep whatever
			// was last stored for them.
			PlayerPrefs.SetInt("MissionCurrentProgress1" + i, missionSet1 [i].currentProgress);
			break;

		case 1:
			PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, missionSet2 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed2" + i, missionSet2 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress2" + i, missionSet2 [i].currentProgress);
			break;

		case 2:
			PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, missionSet3 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed3" + i, missionSet3 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress3" + i, missionSet3 [i].currentProgress);
			break;

		case 3:
			PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, missionSet4 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed4" + i, missionSet4 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress4" + i, missionSet4 [i].currentProgress);
			break;

		case 4:
			PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, missionSet5 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed5" + i, missionSet5 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress5" + i, missionSet5 [i].currentProgress);
			break;

		case 5:
			PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, missionSet6 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed6" + i, missionSet6 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress6" + i, missionSet6 [i].currentProgress);
			break;

		case 6:
			PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, missionSet7 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed7" + i, missionSet7 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress7" + i, missionSet7 [i].currentProgress);
			break;

		case 7:
			PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, missionSet8 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed8" + i, missionSet8 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress8" + i, missionSet8 [i].currentProgress);
			break;

		case 8:
			PlayerPrefsX.SetBool("MissionIsUnlocked9" + i, missionSet9 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed9" + i, missionSet9 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress9" + i, missionSet9 [i].currentProgress);
			break;

		case 9:
			PlayerPrefsX.SetBool("MissionIsUnlocked10" + i, missionSet10 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed10" + i, missionSet10 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress10" + i, missionSet10 [i].currentProgress);
			break;

		// City 10 maps to missionSet11 and its _11 keys, matching the other methods in this class.
		case 10: 
			PlayerPrefsX.SetBool("MissionIsUnlocked_11" + i, missionSet11 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed_11" + i, missionSet11 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress_11" + i, missionSet11 [i].currentProgress);
			break;
			
		case 11:
			PlayerPrefsX.SetBool("MissionIsUnlocked12" + i, missionSet12 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed12" + i, missionSet12 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress12" + i, missionSet12 [i].currentProgress);
			break;

		case 12:
			PlayerPrefsX.SetBool("MissionIsUnlocked13" + i, missionSet13 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed13" + i, missionSet13 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress13" + i, missionSet13 [i].currentProgress);
			break;

		// City 13 maps to missionSet14 and its 14_ keys. This is the last case, so any higher
		// cityID passes through the switch without writing anything.
		case 13: 
			PlayerPrefsX.SetBool("MissionIsUnlocked14_" + i, missionSet14 [i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed14_" + i, missionSet14 [i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress14_" + i, missionSet14 [i].currentProgress);
			break;
		}
	}
}
