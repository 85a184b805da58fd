/*
 * UI references for the Alpine auto-cooker: its panel, unlock, toggle and on/off buttons, the
 * sausage maker panel, the unlock info popup and the gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerAlpine
{
    public GameObject autoCookerPanelAlpine;
    public GameObject autoCookerUnlockButtonAlpine;
    public GameObject autoCookerToggleButtonAlpine;
    public GameObject autoCookerOnButtonAlpine;
    public GameObject autoCookerOffButtonAlpine;
    public GameObject sausageMakerPanel;
    public GameObject autoCookerUnlockInfoPopupAlpine;
    /// <summary>
    /// The label, XP transform and timer object each come twice, once for the panel and once for
    /// the unlock popup.
    /// </summary>
    public Text autoCookerTimerLableAlpine;
    public Text autoCookerUnlockInfoPopupTimerLableAlpine;
    public Transform autoCookerXPObjAlpine;
    public Transform autoCookerUnlockInfoPopupXPObjAlpine;
    public GameObject timerObjectAlpine;
    public GameObject timerObjectUnlockInfoPopupAlpine;
    public GameObject autoCookerGemCostAlpine;
}
