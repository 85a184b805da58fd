/*
 * Each time the object is enabled, it moves it back to restartPos, using the anchored position for
 * UI RectTransforms and the local position otherwise.
 */
using UnityEngine;

public class ScrollRepositioning : MonoBehaviour
{
    public Vector3 restartPos;

    private void OnEnable()
    {
        if(GetComponent<RectTransform>())
        {
            GetComponent<RectTransform>().anchoredPosition = restartPos;
        } else
        {
            transform.localPosition = restartPos;
        }
    }
}
