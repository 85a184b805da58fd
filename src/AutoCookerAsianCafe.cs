/*
 * UI references for the Asian cafe auto-cooker: panel, buttons, tofu, fish and steak pan panels,
 * unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerAsianCafe
{
    public GameObject autoCookerPanelAsian;
    public GameObject autoCookerUnlockButtonAsian;
    public GameObject autoCookerToggleButtonAsian;
    public GameObject autoCookerOnButtonAsian;
    public GameObject autoCookerOffButtonAsian;
    public GameObject tofuPanPanel;
    public GameObject fishPanPanel;
    public GameObject steakPanPanel;
    public GameObject autoCookerUnlockInfoPopupAsian;
    /// <summary>
    /// The timer label, XP transform and timer object each exist for the panel and again for the
    /// unlock popup.
    /// </summary>
    public Text autoCookerTimerLableAsian;
    public Text autoCookerUnlockInfoPopupTimerLableAsian;
    public Transform autoCookerXPObjAsian;
    public Transform autoCookerUnlockInfoPopupXPObjAsian;
    public GameObject timerObjectAsian;
    public GameObject timerObjectUnlockInfoPopupAsian;
    public GameObject autoCookerGemCostAsian;
}
