/*
 * Times the gap from enabling to the first click on an object whose IngredientDetails has ID 55,
 * and reports the mission 8 sausage goal if that gap is in range. OnEnable resets both the timer
 * and the flag.
 */
using UnityEngine;

public class StorageTimer : MonoBehaviour {

    private float startTime;
    private float endTime;
    private bool isMoved;

    private void OnEnable()
    {
        startTime = Time.time;
        isMoved = false;

    }

    //Mission 8
    private void OnMouseDown()
    {
        if (this.GetComponent<IngredientDetails>() && this.GetComponent<IngredientDetails>().ID == 55)
        {
            endTime = Time.time;
            float timeDifferent = endTime - startTime;

            // Only the first click counts: a click at 5.2 s passes, while one at 7 s fails and
            // sets isMoved, which blocks any later click.
            if(timeDifferent > 4.5f && timeDifferent < 6f && !isMoved)
            {
                Global.sausageKeepOnTableTimeInSec = 5;

                MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds);
                startTime = 0f;
            }

            isMoved = true;
        }
    }
}
