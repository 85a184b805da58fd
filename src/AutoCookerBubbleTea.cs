/*
 * UI references for the bubble tea auto-cooker: panel, unlock, toggle and on/off buttons, the boba
 * steamer panel, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoCookerBubbleTea
{
    public GameObject autoCookerPanelBubbleTea;
    public GameObject autoCookerUnlockButtonBubbleTea;
    public GameObject autoCookerToggleButtonBubbleTea;
    public GameObject autoCookerOnButtonBubbleTea;
    public GameObject autoCookerOffButtonBubbleTea;
    public GameObject bobaSteamerPanel;
    public GameObject autoCookerUnlockInfoPopupBubbleTea;
    /// <summary>
    /// The timer label, XP transform and timer object come in pairs, one for the panel and one for
    /// the unlock popup.
    /// </summary>
    public Text autoCookerTimerLableBubbleTea;
    public Text autoCookerUnlockInfoPopupTimerLableBubbleTea;
    public Transform autoCookerXPObjBubbleTea;
    public Transform autoCookerUnlockInfoPopupXPObjBubbleTea;
    public GameObject timerObjectBubbleTea;
    public GameObject timerObjectUnlockInfoPopupBubbleTea;
    public GameObject autoCookerGemCostBubbleTea;
}
