/*
 * UI references for the ice cream auto-cooker: panel, unlock, toggle and on/off buttons, the ice
 * cream panel, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerIceCream
{
    public GameObject autoCookerPanelIceCream;
    public GameObject autoCookerUnlockButtonIceCream;
    public GameObject autoCookerToggleButtonIceCream;
    public GameObject autoCookerOnButtonIceCream;
    public GameObject autoCookerOffButtonIceCream;
    public GameObject iceCreamPanel;
    public GameObject autoCookerUnlockInfoPopupIceCream;
    /// <summary>
    /// Each timer label, XP transform and timer object has one copy for the panel and one for the
    /// unlock popup.
    /// </summary>
    public Text autoCookerTimerLableIceCream;
    public Text autoCookerUnlockInfoPopupTimerLableIceCream;
    public Transform autoCookerXPObjIceCream;
    public Transform autoCookerUnlockInfoPopupXPObjIceCream;
    public GameObject timerObjectIceCream;
    public GameObject timerObjectUnlockInfoPopupIceCream;
    public GameObject autoCookerGemCostIceCream;
}
