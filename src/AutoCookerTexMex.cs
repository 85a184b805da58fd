/*
 * UI references for the TexMex auto-cooker: panel, unlock, toggle and on/off buttons, the
 * quesadilla, chicken steak and chimichanga pan panels, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerTexMex
{
    public GameObject autoCookerPanelTexMex;
    public GameObject autoCookerUnlockButtonTexMex;
    public GameObject autoCookerToggleButtonTexMex;
    public GameObject autoCookerOnButtonTexMex;
    public GameObject autoCookerOffButtonTexMex;
    public GameObject quesadillaPanPanel;
    public GameObject chickenSteakPanPanel;
    public GameObject chimichangaPanPanel;
    public GameObject autoCookerUnlockInfoPopupTexMex;
    /// <summary>
    /// The timer label, XP transform and timer object each appear twice: for the panel and for the
    /// unlock popup.
    /// </summary>
    public Text autoCookerTimerLableTexMex;
    public Text autoCookerUnlockInfoPopupTimerLableTexMex;
    public Transform autoCookerXPObjTexMex;
    public Transform autoCookerUnlockInfoPopupXPObjTexMex;
    public GameObject timerObjectTexMex;
    public GameObject timerObjectUnlockInfoPopupTexMex;
    public GameObject autoCookerGemCostTexMex;
}
