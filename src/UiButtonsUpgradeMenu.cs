/*
 * A serializable group of upgrade menu button objects, set in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class UiButtonsUpgradeMenu {

	public GameObject[] buttons;
}
