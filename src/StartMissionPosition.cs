/*
 * A serializable pair of coin and XP transforms, set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class StartMissionPosition
{
	public Transform coin;
	public Transform xp;
}
