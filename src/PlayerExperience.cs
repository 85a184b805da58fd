/*
 * Keeps the player's XP, level and level targets in PlayerPrefs, and turns surplus XP into
 * level-ups against the target table in UpgradeManager.playerXP. It also parses the refill cost
 * config into UpgradeManager's per-item arrays. CalculatePlayerExperience needs that target table
 * to be loaded first.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class PlayerExperience {

	// Player experience: the XP gathered towards the next level
	public static int PX {
		get { return PlayerPrefs.GetInt("PX", 0); }
		set { PlayerPrefs.SetInt("PX", value); }
	}

	// Player level
	public static int PL {
		get { return PlayerPrefs.GetInt("PL", 1); }
		set { PlayerPrefs.SetInt("PL", value); }
	}

	// The XP needed to finish the current level
	public static int Target {
		get { return PlayerPrefs.GetInt("Target", 0); }
		set { PlayerPrefs.SetInt("Target", value); }
	}

	// The target of the last level finished
	public static int lastTarget {
		get { return PlayerPrefs.GetInt("lastTarget", 0); }
		set { PlayerPrefs.SetInt("lastTarget", value); }
	}

	/// <summary>
	/// Levels are 1-based, so level n reads targets[n-1]. From the table's length on, the last
	/// entry is used: with 5 targets, levels 5 and 9 both get targets[4]. The level must be at
	/// least 1 and the table must not be empty.
	/// </summary>
	static int TargetOfLevel(int level) {
		int[] targets = UpgradeManager.playerXP.target;
		// Past the end of the table every level takes the last target.
		if (level >= targets.Length) {
			return targets[targets.Length - 1];
		}
		return targets[level - 1];
	}

	public static void CalculatePlayerExperience() {
		Target = TargetOfLevel(PL);
		// The loop lets one large XP gain cross several levels. With targets 100 and 200 and PX
		// 350 at level 1, it takes off 100 (PX 250, level 2), then 200 (PX 50, level 3), and
		// stops. The Target > 0 check ends the loop on a zero target, which would never lower PX.
		while (Target > 0 && PX >= Target) {
			PX -= Target;
			lastTarget = Target;
			PL++;
			Target = TargetOfLevel(PL);
			// Other code can react to this flag, and nothing here clears it.
			Global.isPlayerLevelUp = true;
		}
	}

	public static void SetHUDValue() {
		MainMenuState.instance.UpdateTreasury();
	}

	// "RefillCost": one object per product upgrade level, each holding the gem cost of refilling
	// every special item at that level.
	public static void ParseRefillCost(string jsonString) {
		// The text must be a JSON object with a RefillCost list. Each cost goes through int.Parse.
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> levelList = configDict["RefillCost"] as List<object>;

		UpgradeManager.refillCostChoclateTruffle = new int[levelList.Count];
		UpgradeManager.refillCostChurros = new int[levelList.Count];
		UpgradeManager.refillCostCookies = new int[levelList.Count];
		UpgradeManager.refillCostAsianPudding = new int[levelList.Count];
		UpgradeManager.refillCostDonuts = new int[levelList.Count];
		UpgradeManager.refillCostBBQ_KeyLime = new int[levelList.Count];
		UpgradeManager.refillCostDanishPastry = new int[levelList.Count];
		UpgradeManager.refillCostCupcake = new int[levelList.Count];
		UpgradeManager.refillCostCakePop = new int[levelList.Count];
		UpgradeManager.refillBubbleTeaFortuneCookies = new int[levelList.Count];
		UpgradeManager.refillCostCherryTrat = new int[levelList.Count];
		UpgradeManager.refillCostBlackForestCake = new int[levelList.Count];
		UpgradeManager.refillCostTresLechesCake = new int[levelList.Count];
		UpgradeManager.refillCostSI2 = new int[levelList.Count];

		// Unknown keys are skipped. An item missing from a level's object keeps 0 in that slot,
		// because the new arrays start zeroed.
		for (int i = 0; i < levelList.Count; i++) {
			Dictionary<string, object> levelDict = levelList[i] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> kvp in levelDict) {
				int cost = int.Parse(kvp.Value.ToString());
				switch (kvp.Key) {
				case "ChoclateTruffle":
					UpgradeManager.refillCostChoclateTruffle[i] = cost;
					break;
				case "Churros":
					UpgradeManager.refillCostChurros[i] = cost;
					break;
				case "Cookies":
					UpgradeManager.refillCostCookies[i] = cost;
					break;
				case "AsianPudding":
					UpgradeManager.refillCostAsianPudding[i] = cost;
					break;
				case "Donuts":
					UpgradeManager.refillCostDonuts[i] = cost;
					break;
				case "BBQ_KeyLime":
					UpgradeManager.refillCostBBQ_KeyLime[i] = cost;
					break;
				case "DanishPastry":
					UpgradeManager.refillCostDanishPastry[i] = cost;
					break;
				case "Cupcake":
					UpgradeManager.refillCostCupcake[i] = cost;
					break;
				case "CakePop":
					UpgradeManager.refillCostCakePop[i] = cost;
					break;
				case "FortuneCookies":
					// The FortuneCookies key fills refillBubbleTeaFortuneCookies, whose name does
					// not follow the key.
					UpgradeManager.refillBubbleTeaFortuneCookies[i] = cost;
					break;
				case "CherryTrat":
					UpgradeManager.refillCostCherryTrat[i] = cost;
					break;
				case "BlackForestCake":
					UpgradeManager.refillCostBlackForestCake[i] = cost;
					break;
				case "TresLechesCake":
					UpgradeManager.refillCostTresLechesCake[i] = cost;
					break;
				case "SI2":
					UpgradeManager.refillCostSI2[i] = cost;
					break;
				}
			}
		}
	}
}
