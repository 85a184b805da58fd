/*
 * UI references for the BBQ auto oven: panel, unlock, toggle and on/off buttons, the mac and
 * cheese oven panel, unlock info popup and gem cost.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AutoOvenBBQ
{
    public GameObject autoOvenPanel;
    public GameObject autoOvenUnlockButtonBBQ;
    public GameObject autoOvenToggleButtonBBQ;
    public GameObject autoOvenOnButtonBBQ;
    public GameObject autoOvenOffButtonBBQ;
    public GameObject macNCheeseOvenPanel;
    public GameObject autoOvenUnlockInfoPopupBBQ;
    /// <summary>
    /// The timer label, XP transform and timer object pair the panel with the unlock popup.
    /// </summary>
    public Text autoOvenTimerLableBBQ;
    public Text autoOvenUnlockInfoPopupTimerLableBBQ;
    public Transform autoOvenXPObjBBQ;
    public Transform autoOvenUnlockInfoPopupXPObjBBQ;
    public GameObject timerObjectBBQ;
    public GameObject timerObjectUnlockInfoPopupBBQ;
    public GameObject autoOvenGemCostBBQ;
}
