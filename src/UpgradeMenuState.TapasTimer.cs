/*
 * Counts down the time left before the tapas auto-cooker unlock expires and writes it to two
 * labels. When the time runs out, it turns the unlock off and refreshes the appliance UI.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class UpgradeMenuState : MenuState
{
    private IEnumerator CheckTimerTapas()
    {
        // The loop ends once the unlock flag is false or the purchased flag is true, and the
        // expiry branch below sets both.
        while (Global.isAutoCookerUnlockedForTapas && !Global.isAutoCookerPurchasedForTapas)
        {
            yield return new WaitForSeconds(0.2f);
            TimeSpan remaingTime = endDateTapas - DateTime.Now;
            int     day  = remaingTime.Days;
            int     hour = remaingTime.Hours;
            int     min  = remaingTime.Minutes;
            int     sec  = remaingTime.Seconds;

            // Seconds are left out of the label; 1 day, 2 h, 5 m and 30 s shows as "1d:2h:5m".
            string timeRemaining = day + "d:" + hour + "h:" + min + "m";
            autoCookerTapas.autoCookerTimerLableTapas.text = timeRemaining;
            autoCookerTapas.autoCookerUnlockInfoPopupTimerLableTapas.text = timeRemaining;

            // Once endDateTapas has passed, every component is zero or negative, so the branch
            // fires.
            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0 && !Global.isAutoCookerPurchasedForTapas)
            {
                Global.isAutoCookerUnlockedForTapas = false;
                Global.isAutoCookerPurchasedForTapas = true; 
                SetUIForAutoCooker(Global.isAutoCookerUnlockedForTapas);
                UpdateApplianceUI();
            }

        }
    }

    private static int availableKitchenItems = 0;
}
