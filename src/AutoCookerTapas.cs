/*
 * UI references for the Tapas auto-cooker: panel, unlock, toggle and on/off buttons, the croquette
 * maker panel, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerTapas
{
    public GameObject autoCookerPanelTapas;
    public GameObject autoCookerUnlockButtonTapas;
    public GameObject autoCookerToggleButtonTapas;
    public GameObject autoCookerOnButtonTapas;
    public GameObject autoCookerOffButtonTapas;
    public GameObject croquetteMakerPanel;
    public GameObject autoCookerUnlockInfoPopupTapas;
    /// <summary>
    /// The timer label, XP transform and timer object are paired between the panel and the unlock
    /// popup.
    /// </summary>
    public Text autoCookerTimerLableTapas;
    public Text autoCookerUnlockInfoPopupTimerLableTapas;
    public Transform autoCookerXPObjTapas;
    public Transform autoCookerUnlockInfoPopupXPObjTapas;
    public GameObject timerObjectTapas;
    public GameObject timerObjectUnlockInfoPopupTapas;
    public GameObject autoCookerGemCostTapas;
}
