/*
 * UI references for the breakfast auto-cooker: panel, unlock, toggle and on/off buttons, the egg,
 * bacon and sausage pan panels, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerBreakFast
{
    public GameObject autoCookerPanelBreakFast;
    public GameObject autoCookerUnlockButtonBreakFast;
    public GameObject autoCookerToggleButtonBreakFast;
    public GameObject autoCookerOnButtonBreakFast;
    public GameObject autoCookerOffButtonBreakFast;
    public GameObject eggPanPanel;
    public GameObject baconPanPanel;
    public GameObject sausagePanPanel;
    public GameObject autoCookerUnlockInfoPopupBreakFast;
    /// <summary>
    /// The timer label, XP transform and timer object are each held twice, for the panel and for
    /// the unlock popup.
    /// </summary>
    public Text autoCookerTimerLableBreakFast;
    public Text autoCookerUnlockInfoPopupTimerLableBreakFast;
    public Transform autoCookerXPObjBreakFast;
    public Transform autoCookerUnlockInfoPopupXPObjBreakFast;
    public GameObject timerObjectBreakFast;
    public GameObject timerObjectUnlockInfoPopupBreakFast;
    public GameObject autoCookerGemCostBreakFast;
}
