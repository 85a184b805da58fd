/*
 * On Start, when a seasonal event is running or its announcement timer may be shown, waits at the
 * end of a frame, then fills a static name-to-sprite map from the inspector array. It then walks
 * the SpriteBundle components of each assigned prefab and, when a bundle's spriteName is a key in
 * that map, puts the matching sprite on the Image of the same GameObject. Each prefab has its own
 * gate on SeasonalEventManager state, so which screens get reskinned depends on that state when
 * the coroutine runs. A persisted download flag and a serializable group of announcement UI
 * references sit alongside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BundleScript : MonoBehaviour
{
    /// <summary>
    /// Backed by a PlayerPrefsX bool under the key "IsDownloaded"; reads false when the key has
    /// never been set.
    /// </summary>
    public static bool IsDownloaded
    {
        get
        {
            return PlayerPrefsX.GetBool("IsDownloaded", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsDownloaded", value);
        }
    }

    public GameObject AccouncementButtonPrefab;
    public GameObject cityEventFestivalPrefab;
    public GameObject cityEventLevelSelectionPrefab;
    public GameObject curseHasBeenLiftedPrefab;
    public GameObject halloweenStreetPopupPrefab;
    public GameObject tillNextTimePopupPrefab;
    public GameObject commingSoonPopupPrefab;
    public GameObject HalloweenStatsScreenPrefab;

    public Sprite [] seasonalEventSprites;

    /// <summary>
    /// Static, so it is shared by every BundleScript and outlives any one of them; entries are only
    /// ever added, never removed, so a later run only adds names not yet present.
    /// </summary>
    public static Dictionary<string, Sprite> spriteDictForEvent = new Dictionary<string, Sprite>();

    #region SINGLETON

    public static BundleScript _instance;
    /// <summary>
    /// Lazily resolved with FindObjectOfType on first access; stays null if no BundleScript exists
    /// in the loaded scenes, and the public _instance can also be assigned directly.
    /// </summary>
    public static BundleScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<BundleScript>();
            }

            return _instance;
        }


    }


    #endregion
  
    // Use this for initialization
    void Start()
    {
        SeasonalAssetsDownload();
    }



    public void SeasonalAssetsDownload()
    {
        // When the static isSeasonalEventRunning is true, the || short-circuits and
        // SeasonalEventManager.instance is not touched.
        if ((SeasonalEventManager.isSeasonalEventRunning) || (SeasonalEventManager.instance.canShowAnnouncementTimerForSeasonalEvent))
        {
            StartCoroutine(GetBundle());
        }
    }
    IEnumerator GetBundle()
    {
        // Together with the wait at the start of AssignSprites, the sprites are assigned only
        // after two end-of-frame waits.
        yield return new WaitForEndOfFrame();
        StartCoroutine(AssignSprites());
    }

    IEnumerator AssignSprites()
    {
        yield return new WaitForEndOfFrame();

        // Keyed by Sprite.name, so the first sprite with a given name wins: with two sprites both
        // named "A", the second is skipped. A null entry in the array would throw on .name and end
        // the coroutine.
        for (int i = 0; i < seasonalEventSprites.Length; i++)
        {
            if (!spriteDictForEvent.ContainsKey(seasonalEventSprites[i].name))
            {
                spriteDictForEvent.Add(seasonalEventSprites[i].name, seasonalEventSprites[i]);
            }
        }

        //stats screen prefab
        if ((HalloweenStatsScreenPrefab != null) && (SeasonalEventManager.IsSeasonalEventClicked == 1 && SeasonalEventManager.isSeasonalEventRunning))
        {
            // Reached only when the event is running and IsSeasonalEventClicked equals 1; the true
            // argument also collects bundles on inactive children and on the root.
            var spb = HalloweenStatsScreenPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                // The Image is looked up on the bundle's own GameObject; if it is missing and the
                // name matches, the sprite assignment below throws.
                images[i] = spb[i].gameObject.GetComponent<Image>();

                // Bundles whose spriteName has no entry keep the sprite they already have.
                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
        }
        //announcement button

        if ((AccouncementButtonPrefab != null) && SeasonalEventManager.instance.canShowAnnouncementTimerForSeasonalEvent)
        {

            // Hides the first child of the button's first child before reskinning; the button
            // needs at least that depth, or GetChild throws.
            AccouncementButtonPrefab.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);

            var spb = AccouncementButtonPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
        }
        //fetival screen Prefab
        if ((cityEventFestivalPrefab != null) && (SeasonalEventManager.isSeasonalEventRunning))
        {
            // The festival screen is skipped while the event conflicts with a challenge, unless
            // cityIDForEnableChallenge is -1.
            if ( (SeasonalEventManager.isConflictsWithChallenge == false) || (Global.cityIDForEnableChallenge == -1) )
            {
                var spb = cityEventFestivalPrefab.GetComponentsInChildren<SpriteBundle>(true);

                Image[] images = new Image[spb.Length];
                for (int i = 0; i < images.Length; i++)
                {

                    images[i] = spb[i].gameObject.GetComponent<Image>();

                    if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                    {
                        images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                    }

                }
            }

        }

        //city level selection prefab
        if ((cityEventLevelSelectionPrefab != null) && (SeasonalEventManager.isSeasonalEventRunning) && (SeasonalEventManager.IsSeasonalEventClicked == 1))
        {
            var spb = cityEventLevelSelectionPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
        }


        // Only the null check gates this popup, so it is reskinned whenever the coroutine runs.
        if (curseHasBeenLiftedPrefab != null)
        {
            var spb = curseHasBeenLiftedPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
        }
        // Reskinned only while the seasonal event is running.
        if ((halloweenStreetPopupPrefab != null) && (SeasonalEventManager.isSeasonalEventRunning))
        {
            //festival announcement popup
            var spb = halloweenStreetPopupPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
            
        }
        // Like the curse popup, gated only by the null check.
        if (tillNextTimePopupPrefab != null)
        {
            var spb = tillNextTimePopupPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }

        }

        // Also gated only by the null check.
        if (commingSoonPopupPrefab != null)
        {
            var spb = commingSoonPopupPrefab.GetComponentsInChildren<SpriteBundle>(true);

            Image[] images = new Image[spb.Length];
            for (int i = 0; i < images.Length; i++)
            {

                images[i] = spb[i].gameObject.GetComponent<Image>();

                if (spriteDictForEvent.ContainsKey(spb[i].spriteName))
                {
                    images[i].sprite = spriteDictForEvent[spb[i].spriteName];
                }

            }
           
        }




    }
}

/// <summary>
/// Marked serializable so Unity can store and show these references in the inspector when a
/// component holds this as a field.
/// </summary>
[System.Serializable]
public class AnnouncementPopUpObjects
{
    public Text comingSoonText;
    public Text announcementText1;
    public Text announcementText2;
    public GameObject pumpkinIcon;
    public GameObject AnnouncementButton;

}
