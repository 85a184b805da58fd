using UnityEngine;
using UnityEngine.UI;

// Relocalizes the shown texts after a language change, and lays out the language-select popup of
// the settings screen.
public class ScriptLocalize : MonoBehaviour
{
    private static ScriptLocalize _info;
    public static ScriptLocalize info
    {
        get
        {
            if (_info == null)
            {
                _info = GameObject.FindObjectOfType<ScriptLocalize>();
            }
            return _info;
        }
    }

    // One tab per entry of Languages.
    public GameObject[] languageTabs;
    public RectTransform selectedTabMarker;
    // Icons that sit beside a label: on the left of it, or on the right in Arabic.
    public RectTransform[] labelIcons;

    void Awake()
    {
        _info = this;
    }

    public void OnLocalize()
    {
        UiLocalize[] labels = GameObject.FindObjectsOfType<UiLocalize>();
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].CheckLocalization();
        }
        CorrectImagePositions();
    }

    public void CorrectImagePositions()
    {
        bool rightToLeft = Global.oldLanguageSelected == "Arabic";
        for (int i = 0; i < labelIcons.Length; i++)
        {
            if (labelIcons[i] == null)
            {
                continue;
            }
            Vector2 position = labelIcons[i].anchoredPosition;
            position.x = rightToLeft ? Mathf.Abs(position.x) : -Mathf.Abs(position.x);
            labelIcons[i].anchoredPosition = position;
        }
    }

    public void EnableCurrentLanguageTab(int languageIndex)
    {
        for (int i = 0; i < languageTabs.Length; i++)
        {
            languageTabs[i].SetActive(i == languageIndex);
        }
    }

    public void EnableCurrentLanguageTabPosition(int languageIndex)
    {
        if (languageIndex >= 0 && languageIndex < languageTabs.Length)
        {
            selectedTabMarker.position = languageTabs[languageIndex].transform.position;
        }
    }
}
