/*
 * Groups the UI pieces of the level-end earning booster: the ad button in its enabled and disabled
 * looks, their text backgrounds, the offer texts and the result state they belong to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelEarningBoosterObjects
{
	public GameObject adEnabledButtton;
	public GameObject adDisabledButtton;
	public GameObject adEnabledButttonTextBg;
	public GameObject adDisabledButttonTextBg;
	public Text watchAndEarnText;
	public Text moreAdsLaterText;
	public Text rewardAmountText;
	public LevelResultState levelResultState;
}
