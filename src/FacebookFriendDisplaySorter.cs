/*
 * Spreads out a group of up to three friend pictures when one is tapped, and puts them back on the
 * next tap. Start records each picture's local position. OnTapFbFriendPicture finds the group of
 * three that holds the tapped index and counts its active pictures. It then either moves them
 * apart and shows their labels and the background, or calls ReSet. isSort records which of the two
 * layouts is showing, and Close always returns to the collapsed one.
 */
using UnityEngine;

public class FacebookFriendDisplaySorter : MonoBehaviour {

	private static FacebookFriendDisplaySorter _instance;

	/// <summary>
	/// fbFriendBgLabel is indexed in step with fbFriends, so it must be at least as long.
	/// </summary>
	public Transform[] fbFriends;
	public Transform[] fbFriendBgLabel;
	/// <summary>
	/// Horizontal spacing added per position step when a group is spread out.
	/// </summary>
	public float offset;
	[HideInInspector]public int currentIndex;
	private Vector3[] startPos;
	public GameObject bgImg;
	public bool isSort;

	public static FacebookFriendDisplaySorter instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<FacebookFriendDisplaySorter>();
			}
			return _instance;
		}
	}
	private int prevIndex;
	private int numberOfFriendsActive;
	/// <summary>
	/// Group size; indices are split into consecutive runs of this many pictures.
	/// </summary>
	private int maxFriendsToDisplay = 3;
	// Use this for initialization
	void Awake () {
		if (_instance == null) {
			_instance = this;
		}
	}

	void Start () {
		// Positions are captured once at Start, and every later layout is computed from them.
		startPos = new Vector3[fbFriends.Length];
		for (int i = 0; i < fbFriends.Length; i++) {
			startPos[i] = fbFriends[i].localPosition;
			if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState) {
				startPos [i] =  new Vector3(startPos [i].x, startPos [i].y, startPos [i].z);
			}
		}
	}

	void Update () {
		
	}

	public void OnTapFbFriendPicture(int index) {

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

		currentIndex = index;

		// Every picture in every group is reset before laying out, so only one group is ever
		// spread at a time.
		for (int i = 0; i < fbFriends.Length; i++) {
			fbFriendBgLabel [i].gameObject.SetActive (false);
			fbFriends [i].localPosition = startPos [i];
		}
		// Integer division rounds down to the group start; for example, index 4 gives 4/3 = 1 and
		// start 3, covering slots 3 to 5. fbFriends must reach startIndex + 3.
		int startIndex = (index / maxFriendsToDisplay) * maxFriendsToDisplay;
		numberOfFriendsActive = 0;
		for (int i = startIndex; i < startIndex + maxFriendsToDisplay; i++) {
			if (fbFriends [i].gameObject.activeSelf) {
				numberOfFriendsActive++;
			}
		}
		if (isSort == false) {

			isSort = true;

			bgImg.SetActive (true);
			// counter runs -1, 0, 1 across the three slots; with three active pictures the x
			// shifts are -offset+20, +20 and offset+20.
			int counter = -1;

			for (int i = startIndex; i < startIndex + maxFriendsToDisplay; i++) {
				
				if (numberOfFriendsActive > 1) {
				
					switch (numberOfFriendsActive) {
					case 3:
						if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
							// In city selection the spread pictures are also raised 15 units.
							fbFriends [i].localPosition = new Vector3 (fbFriends [i].localPosition.x + offset * counter + 20.0f, fbFriends [i].localPosition.y + 15.0f, fbFriends [i].localPosition.z);
							fbFriends [i].eulerAngles = new Vector3 (fbFriends [i].localRotation.x, fbFriends [i].localRotation.y, 0.0f);
						} else {
							fbFriends [i].localPosition = new Vector3 (fbFriends [i].localPosition.x + offset * counter + 20.0f, fbFriends [i].localPosition.y, fbFriends [i].localPosition.z);
							fbFriends [i].eulerAngles = new Vector3 (fbFriends [i].localRotation.x, fbFriends [i].localRotation.y, 0.0f);
						}
						break;
					case 2:
						// With two active pictures, counter wraps from 1 back to -1, so the x
						// shifts over the three slots are +offset, 0 and +offset.
						if (counter == 1) {
							counter = -1;
						}
						if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
							fbFriends [i].localPosition = new Vector3 (fbFriends [i].localPosition.x - offset * counter, fbFriends [i].localPosition.y + 15.0f, fbFriends [i].localPosition.z);
							fbFriends [i].eulerAngles = new Vector3 (fbFriends [i].localRotation.x, fbFriends [i].localRotation.y, 0.0f);
						} else {
							fbFriends [i].localPosition = new Vector3 (fbFriends [i].localPosition.x - offset * counter, fbFriends [i].localPosition.y, fbFriends [i].localPosition.z);
							fbFriends [i].eulerAngles = new Vector3 (fbFriends [i].localRotation.x, fbFriends [i].localRotation.y, 0.0f);
						}
						break;
					}
				}
				// Labels are shown for every slot in the group, even when only one picture is
				// active and nothing moves.
				fbFriendBgLabel [i].gameObject.SetActive (true);
				counter++;
		}
		} else {
			ReSet (currentIndex);
		}
	}

	/// <summary>
	/// Restores the tapped group's start positions and sets a fan tilt. counter goes 2, 1, 0, so z
	/// gets +10, +5 and +0. It uses the active count from the last tap and changes nothing but
	/// labels when that count is 1 or less.
	/// </summary>
	public void ReSet(int index) {
		int startIndex = (index / maxFriendsToDisplay) * maxFriendsToDisplay;
		int counter = 2;
		for (int i = startIndex; i < startIndex + maxFriendsToDisplay; i++) {
			fbFriendBgLabel [i].gameObject.SetActive (false);
			if (numberOfFriendsActive > 1) {
				fbFriends [i].localPosition = startPos [i];
				fbFriends [i].eulerAngles = new Vector3 (fbFriends [i].localRotation.x, fbFriends [i].localRotation.y, fbFriends [i].localRotation.z + counter * 5);
				counter--;
			}
		}
		isSort = false;
	}
	/// <summary>
	/// Collapses the current group and hides the background, whatever the isSort state was.
	/// </summary>
	public void Close() {
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		ReSet (currentIndex);
		bgImg.SetActive (false);
	}
}
