/*
 * Spawns one flying collectable (menu coin, in-game coin, gold or XP) at a start position and
 * gives its MoveCollectable component a target position. Each public Generate method sets
 * isMenuHUD on the shared static instance and then starts the IntializeObjs coroutine with a fixed
 * set of flags. For quest rewards, the coroutine also credits any unclaimed reward straight away
 * and fills the Global analytics fields before sending a currency_sourced event. It then marks the
 * quest claimed, saves that flag, and refreshes the quest UI and treasury. Achievement and mission
 * ids are only copied onto the spawned object here.
 */
using System.Collections;
using UnityEngine;

public class GenerateCollectableCoins : MonoBehaviour {
	public Transform parentObj;
	public GameObject coinObj;
	public GameObject coinObjInGame;
	public GameObject goldObj;
	public GameObject xpObj;
	public GameObject coinObjFortuneWheel;
	public GameObject goldObjFortuneWheel;
	public Animator inGameHUDCoinAnimator;
	public Animator inMenuHUDCoinAnimator;
	public Animator inMenuHUDGoldAnimator;
	public Animator inMenuHUDXPAnimator;
	
	/// <summary>
	/// Awake and Start both assign only when the slot is empty, so the first component to run keeps
	/// it and later copies never replace it.
	/// </summary>
	public static GenerateCollectableCoins instance;

	/// <summary>
	/// Every Generate method writes this flag on instance, not on this. GenerateCoinsInGame is the
	/// only one that sets it false.
	/// </summary>
	public bool isMenuHUD;
	
	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void Start () {
		if (instance == null) {
			instance = this;
		}
		
		// Resets the flag once at startup. Any later Generate call overwrites it.
		isMenuHUD = false;	
	}

	public void GenerateCoinsForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id) {
		// Writes to the singleton, so calling this on a second component changes the shared
		// instance's flag, not its own.
		instance.isMenuHUD = true;
		// The positional flags are isGold, isXP, isInGameCoin, isAchievement, id, isMission,
		// setID, missionId, isQuest, questId. A value of -1 marks an id as unused, and the guards
		// below skip it.
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, true, id, false, -1, -1, false, -1));
	}
	
	public void GenerateXPForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, true, id, false, -1, -1, false, -1));
	}
	
	public void GenerateCoinsForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, true, missionSetId, missionid, false, -1));
	}

	public void GenerateXPForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, true, missionSetId, missionid, false, -1));
	}
	
	public void GenerateCoinsForQuest(int size, Vector3 startPos, Vector3 targetPos, int questId) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, false, -1, -1, true, questId));
	}
	
	public void GenerateGoldForQuest(int size, Vector3 startPos, Vector3 targetPos, int questId) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, true, false, false, false, -1, false, -1, -1, true, questId));
	}

	public void GenerateCoins(int size, Vector3 startPos, Vector3 targetPos) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, false, -1, -1, false, -1));
	}
	
	/// <summary>
	/// This is the only entry point that uses coinObjInGame, and the only path that parents the
	/// spawned object under parentObj.
	/// </summary>
	public void GenerateCoinsInGame(int size, Vector3 startPos, Vector3 targetPos) {
		instance.isMenuHUD = false;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, true, false, -1, false, -1, -1, false, -1));
	}
	
	public void GenerateXP(int size, Vector3 startPos, Vector3 targetPos) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, false, -1, -1, false, -1));
	}
	
	public void GenerateGolds(int size, Vector3 startPos, Vector3 targetPos) {
		instance.isMenuHUD = true;
		StartCoroutine(IntializeObjs(size, startPos, targetPos, true, false, false, false, -1, false, -1, -1, false, -1));
	}

	/// <summary>
	/// isXP is tested first, so it wins over isGold. Quest crediting happens only on the menu coin
	/// and gold branches.
	/// </summary>
	IEnumerator IntializeObjs (int size, Vector3 startPos, Vector3 targetPos, bool isGold, bool isXP, bool isInGameCoin, bool isAchievement, int id, bool isMission, int setID, int missionId, bool isQuest, int questId) {
		int i = 0;

		// The count is capped at one. For example, size 5 spawns a single object, and size 0 or a
		// negative size spawns nothing and credits no quest reward.
		if (size > 1) {
			size = 1;
		}

		while (i < size) {
			GameObject obj;
			if (!isXP) {
				if (!isGold) {
					if (isInGameCoin) {
						obj = ((GameObject) Instantiate (coinObjInGame, startPos, Quaternion.identity));
						obj.transform.SetParent (parentObj);
					} else {
						obj = ((GameObject) Instantiate (coinObj, startPos, Quaternion.identity));
						
						// The id > -1 check keeps the -1 default from being written onto the
						// collectable.
						if (isAchievement && id > -1) {
							obj.GetComponent<MoveCollectable> ().achievementId = id;
						}
						
						if (isMission && setID > -1 && missionId > -1) {
							obj.GetComponent<MoveCollectable> ().missionSetID = setID;
							obj.GetComponent<MoveCollectable> ().missionID = missionId;
						}
						
						if (isQuest && questId > -1) {
							obj.GetComponent<MoveCollectable> ().questId = questId;
							
							// This guard makes the quest reward credit only once. A repeat call
							// after the claim still spawns a coin but adds no currency.
							if (!CustomQuestManager.currentQuest[questId].isClaimed) {
								// Amounts under 10 go to TG with the pc fields, and 10 or more go
								// to TC with the gc fields. For example, 5 gives TG += 5 and
								// pcSourced "5", while 25 gives TC += 25 and gcSourced "25".
								if (AchievementsState.currentQuestRewardAmount[questId] < 10) {
									GameManager.TG += AchievementsState.currentQuestRewardAmount[questId];
									// These Global fields are set just before the event is sent.
									// The monetized totals add up across calls, while the other
									// fields are overwritten each time.
									Global.sourceType = "quest_completion";
									Global.pcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
									Global.gcSourced = "0";
									Global.pcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
									Global.gcSourcedDouble = 0;
									Global.monetizedPCCollection += AchievementsState.currentQuestRewardAmount[questId];
									Global.monetizedGCCollection = Global.monetizedGCCollection;
									Global.sourceName = "quest_completion";
									Global.offerID = "null";
									Global.pitchResult = "null";
									Global.pitchID = "null";
									AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
								} else {
									GameManager.TC += AchievementsState.currentQuestRewardAmount[questId];
									Global.sourceType = "quest_completion";
									Global.gcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
									Global.pcSourced = "0";
									Global.gcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
									Global.pcSourcedDouble = 0;
									Global.monetizedGCCollection += AchievementsState.currentQuestRewardAmount[questId];
									Global.monetizedPCCollection = Global.monetizedPCCollection;
									Global.sourceName = "quest_completion";
									Global.offerID = "null";
									Global.pitchResult = "null";
									Global.pitchID = "null";
									AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
								}
								
								// The amount is zeroed after crediting, so a later read of this
								// slot sees 0.
								AchievementsState.currentQuestRewardAmount[questId] = 0;
								
								// The claimed state is mirrored into Global.isQuestClaimed and
								// saved with PlayerPrefsX under "isQuestClaimed" plus the id. For
								// example, quest 3 is stored as "isQuestClaimed3".
								CustomQuestManager.currentQuest[questId].isClaimed = true;
								Global.isQuestClaimed[questId] = CustomQuestManager.currentQuest[questId].isClaimed;
								PlayerPrefsX.SetBool ("isQuestClaimed" + questId, Global.isQuestClaimed[questId]);
								
								// The quest UI and treasury are refreshed only after the currency
								// and claim state have changed, so they show the new values.
								MenuSystem.instance.GetComponent<AchievementsState>().SetQuestUI();
								MainMenuState.instance.UpdateTreasury ();
							}
						}
					}
				} else {
					obj = ((GameObject) Instantiate (goldObj, startPos, Quaternion.identity));
					
					// Matches the coin quest path. The TG or TC bucket depends on the amount, not
					// on whether a gold object was spawned.
					if (isQuest && questId > -1) {
						obj.GetComponent<MoveCollectable> ().questId = questId;
						
						if (!CustomQuestManager.currentQuest[questId].isClaimed) {
							if (AchievementsState.currentQuestRewardAmount[questId] < 10) {
								GameManager.TG += AchievementsState.currentQuestRewardAmount[questId];
								Global.sourceType = "quest_completion";
								Global.pcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
								Global.gcSourced = "0";
								Global.pcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
								Global.gcSourcedDouble = 0;
								Global.monetizedPCCollection += AchievementsState.currentQuestRewardAmount[questId];
								Global.monetizedGCCollection = Global.monetizedGCCollection;
								Global.sourceName = "quest_completion";
								Global.offerID = "null";
								Global.pitchResult = "null";
								Global.pitchID = "null";
								AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
							} else {
								GameManager.TC += AchievementsState.currentQuestRewardAmount[questId];
								Global.sourceType = "quest_completion";
								Global.gcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
								Global.pcSourced = "0";
								Global.gcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
								Global.pcSourcedDouble = 0;
								Global.monetizedGCCollection += AchievementsState.currentQuestRewardAmount[questId];
								Global.monetizedPCCollection = Global.monetizedPCCollection;
								Global.sourceName = "quest_completion";
								Global.offerID = "null";
								Global.pitchResult = "null";
								Global.pitchID = "null";
								AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
							}
							
							AchievementsState.currentQuestRewardAmount[questId] = 0;
														
							CustomQuestManager.currentQuest[questId].isClaimed = true;
							Global.isQuestClaimed[questId] = CustomQuestManager.currentQuest[questId].isClaimed;
							PlayerPrefsX.SetBool ("isQuestClaimed" + questId, Global.isQuestClaimed[questId]);
							
							MenuSystem.instance.GetComponent<AchievementsState>().SetQuestUI();
							MainMenuState.instance.UpdateTreasury ();
						}
					}
				}
			} else {
				// The XP branch never reads questId, so quest calls cannot reach it. It records
				// achievement and mission ids and sets the isXP flag.
				obj = ((GameObject) Instantiate (xpObj, startPos, Quaternion.identity));
				
				if (isAchievement && id > -1) {
					obj.GetComponent<MoveCollectable> ().achievementId = id;
				}
				
				if (isMission && setID > -1 && missionId > -1) {
					obj.GetComponent<MoveCollectable> ().missionSetID = setID;
					obj.GetComponent<MoveCollectable> ().missionID = missionId;
				}
				
				obj.GetComponent<MoveCollectable> ().isXP = true;
			}

			// Every spawned object gets the same target position, whichever branch created it.
			obj.GetComponent<MoveCollectable> ().targetPos = targetPos;

			// Because size is capped at 1, the single object has i == 0 and i == size-1, so it is
			// flagged as both first and last.
			if (i == 0) {
				obj.GetComponent<MoveCollectable>().isFirstCoinAdded = true;
			}
			
			if (i == size-1) {
				obj.GetComponent<MoveCollectable>().isLastCoinAdded = true;
			}

			// The coroutine yields until the end of the frame between spawns. With one object,
			// this only delays the loop's exit.
			yield return new WaitForEndOfFrame();
			i++;
		}
	}
}
