using System.Collections.Generic;
using UnityEngine;

public class SlotMachine : MonoBehaviour
{
	const int sectorCount = 28;

	public SlotMachineState slotMachineState;

	// One entry per reward, with its chance in percent (the chances add up to 100). The last one is
	// the gift, on the sector RandomRewardPosition picks; the others repeat round the wheel, sector
	// s (1-based, as FortuneWheelManager.indexAngle) carrying reward (s - 1) % 6.
	public int[] rewardCoins = { 250, 500, 1000, 2500, 0, 0, 0 };
	public int[] rewardGems = { 0, 0, 0, 0, 5, 10, 25 };
	public float[] rewardProbability = { 30, 25, 15, 8, 12, 8, 2 };

	int comboType;

	int GiftReward {
		get { return rewardCoins.Length - 1; }
	}

	RandomRewardPosition RewardPosition {
		get { return slotMachineState.fortuneWheelManager.randomrewardPosition; }
	}

	// probability is a roll from 0 to 100.
	public void SetComboType (float probability)
	{
		float total = 0;
		comboType = GiftReward;
		for (int i = 0; i < rewardProbability.Length; i++) {
			total += rewardProbability[i];
			if (probability < total) {
				comboType = i;
				break;
			}
		}
	}

	public void DoRoll ()
	{
		SoundManager.instance.wheelSpinSource.Play ();
		SetProbability ();
	}

	// Aims the wheel at a sector carrying the chosen reward, taking the gift's place into account.
	public void SetProbability ()
	{
		if (comboType == GiftReward) {
			FortuneWheelManager.indexAngle = RewardPosition.giftSector;
			return;
		}
		List<int> sectors = new List<int> ();
		for (int sector = 1; sector <= sectorCount; sector++) {
			if (sector != RewardPosition.giftSector && (sector - 1) % GiftReward == comboType) {
				sectors.Add (sector);
			}
		}
		FortuneWheelManager.indexAngle = sectors[Random.Range (0, sectors.Count)];
	}

	public void GiveReward ()
	{
		int reward = (FortuneWheelManager.indexAngle - 1) % GiftReward;
		if (FortuneWheelManager.indexAngle == RewardPosition.giftSector) {
			reward = GiftReward;
		}
		int coins = rewardCoins[reward];
		int gems = rewardGems[reward];
		GameManager.TC += coins;
		GameManager.TG += gems;
		Global.totalCoinsEarnedThroughoutTheGame += coins;
		Global.totalGemsEarnedThroughoutTheGame += gems;
		Global.isFirstSpinDoneThenResetForAd = true;
		Debug.Log ("Fortune wheel sector " + FortuneWheelManager.indexAngle + ": " + coins + " coins, " + gems + " gems");

		SoundManager.instance.PlaySFX (SoundState.SFX_REWARD_CLAIM);
		slotMachineState.UpdateHUD ();
		if (coins > 0) {
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + coins + " " + Localization.Get ("coins"));
		} else {
			MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), "\n" + Localization.Get ("youEarned") + " " + gems + " " + Localization.Get ("gems"));
		}
	}
}
