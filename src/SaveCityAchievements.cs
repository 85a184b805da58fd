/*
 * The serializable save record of one achievement: its name, unlock flag and claim flag.
 */
using System;

[Serializable]
public class SaveCityAchievements
{
	public bool isUnlocked;
	public bool isClaimed;
	public string name;
}
