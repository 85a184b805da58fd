/*
 * The serializable save record of one exterior upgrade: its name, level and unlock flag.
 */
using System;

[Serializable]
public class SaveExteriorUpgrades {

	public string name;
	public int level;
	public bool isUnlocked;
}
