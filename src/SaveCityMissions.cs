/*
 * The serializable save record of one city mission: its name, unlock flag and claim flag.
 */
using System;

[Serializable]
public class SaveCityMissions
{
	public bool isUnlocked;
	public bool isClaimed;
	public string name;
}
