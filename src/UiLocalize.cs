using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

// Sits on a Text and shows the localized text of its key; an empty key takes the Text's own
// content as the key.
public class UiLocalize : MonoBehaviour
{
    public string key;

    void OnEnable()
    {
        CheckLocalization();
    }

    public void CheckLocalization()
    {
        Text label = GetComponent<Text>();
        if (label == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(key))
        {
            key = label.text;
        }
        if (Global.oldLanguageSelected == "Arabic")
        {
            label.text = ArabicFixer.Fix(Localization.Get(key), false, false);
            if (label.alignment == TextAnchor.MiddleLeft)
            {
                label.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            label.text = Localization.Get(key);
        }
    }
}
