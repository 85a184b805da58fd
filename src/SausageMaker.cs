/*
 * Runs a set of sausage maker units. On start it picks the machine sprite for the current city's
 * appliance upgrade, or the auto-cooker sprite, and then arms as many units as the upgrade's
 * capacity allows. A tap passes a one-based unit number to StartSausageUnit, which launches a
 * coroutine that plays the switch sound, cooks for the upgrade's preparation time, and then shows
 * a sausage whose sprite follows the ingredient upgrade level. Each unit's isWorking flag is the
 * state that coroutine shares with the roller animation, which alternates two roller objects while
 * any of the first three units is cooking.
 */
using System.Collections;
using UnityEngine;

public class SausageMaker : MonoBehaviour
{
    /// <summary>
    /// Backing field for instance; filled either by Awake or lazily by the property's scene search,
    /// whichever happens first.
    /// </summary>
    private static SausageMaker _instance;
    public SausageMakerUnit[] sausageUnit;
    public GameObject[] roller;
    public GameObject sausageMaker;
    public Sprite[] sausageMakerSprite;
    public string[] sausageMakerSpriteName;
    public Sprite[] sausageMakerSwitchOFFSprite;
    public string[] sausageMakerSwitchOFFSpriteName;

    public Sprite autoCookerSausageMakerSprite;
    public string autoCookerSausageMakerSpriteName;

    public Sprite sausagePicker;
    public string sausagePickerName;

    /// <summary>
    /// Cached from the appliance upgrade entry at index 1 for the current city; it selects both the
    /// machine sprite and the capacity entry.
    /// </summary>
    int sausageMakerUpgradeLevel;

    #region MonoBehaviour Callbacks
    /// <summary>
    /// Lazy accessor: when nothing is cached yet, it searches the scene once for a SausageMaker and
    /// caches the result. If none exists, it returns null and will search again on the next call.
    /// </summary>
    public static SausageMaker instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SausageMaker>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Only the first component to wake claims the static slot, so a later duplicate leaves the
    /// existing reference in place.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    private void Start()
    {
        // Runs before the roller coroutine so units are already armed, with isWorking false, when
        // the animation loop first checks them.
        ChangeSpriteAccordingToUpgrade();
        StartCoroutine(AnimateRoller());
    }
    #endregion

    public void ChangeSpriteAccordingToUpgrade()
    {
        // Reads the upgrade level once here; the later sprite and capacity lookups both index
        // their arrays with it, so the level must be within both arrays' bounds.
        sausageMakerUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
        // Every ready sausage is hidden first, which lets the start check in
        // StartSausageUnitWorking accept taps on all units again.
        for (int i = 0; i < sausageUnit.Length; i++)
        {
            sausageUnit[i].sausage.SetActive(false);
        }
        for (int i = 0; i < sausageMakerSprite.Length; i++)
        {
            // Copies each sprite reference from the Alpine kitchen into the array of whatever
            // object the instance property returns. AlpineKitchenManager's array must be at least
            // as long as this one.
            instance.sausageMakerSprite[i] = AlpineKitchenManager.instance.sausageMakerSprite[i];
        }

        // With the auto-cooker on, the machine shows a single fixed sprite and its collider is
        // switched off below, so no unit is armed by this method.
        if (Global.isAutoCookerEnabledForAlpine)
        {
            sausageMaker.GetComponent<SpriteRenderer>().sprite = this.autoCookerSausageMakerSprite;
        }
        else
        {
            sausageMaker.GetComponent<SpriteRenderer>().sprite = this.sausageMakerSprite[this.sausageMakerUpgradeLevel];
        }

        if (!Global.isAutoCookerEnabledForAlpine)
        {
            sausageMaker.GetComponent<BoxCollider>().enabled = true;
            // Capacity for the current level is the number of units armed. For example, a capacity
            // of 2 activates and idles units 0 and 1. Capacity must not exceed sausageUnit.Length,
            // and units at or beyond the count are left as they were.
            int count = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].capacity[sausageMakerUpgradeLevel];
            for (int i = 0; i < count; i++)
            {

                sausageUnit[i].sausageMaker.SetActive(true);
                InitIdleSausageUnit(i);
            }
        }
        else
        {
            sausageMaker.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Puts one unit into its ready-to-tap look: switch off, particles stopped and hidden, tap
    /// collider on, green light on, red light off.
    /// </summary>
    public void InitIdleSausageUnit(int unitIndex)
    {
        sausageUnit[unitIndex].sausageMakerSwitchOFF.SetActive(true);
        sausageUnit[unitIndex].sausageMakerSwitchON.SetActive(false);
        sausageUnit[unitIndex].sausageMakerParticle.Stop();
        sausageUnit[unitIndex].sausageMakerParticle.gameObject.SetActive(false);
        sausageUnit[unitIndex].sausageSwitchCollider.SetActive(true);
        sausageUnit[unitIndex].greenlight.SetActive(true);
        sausageUnit[unitIndex].redLight.SetActive(false);
    }

    /// <summary>
    /// unitIndex is one-based, so a tap on unit 1 drives sausageUnit[0]; passing 0 would index -1
    /// and throw.
    /// </summary>
    public void StartSausageUnit(int unitIndex)
    {
        StartCoroutine(StartSausageUnitWorking(unitIndex - 1));
    }

    /// <summary>
    /// A unit whose finished sausage is still showing ignores the tap. Otherwise the sequence runs
    /// in this order: switch-on visuals, a wait, cooking with the red light, then restoring the
    /// idle look with the sausage visible.
    /// </summary>
    IEnumerator StartSausageUnitWorking(int unitIndex)
    {
        if (!sausageUnit[unitIndex].sausage.activeInHierarchy)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_ICECREAM_MAKER_TAP);
            sausageUnit[unitIndex].sausageMakerSwitchOFF.SetActive(false);
            sausageUnit[unitIndex].sausageMakerSwitchON.SetActive(true);
            // Waits as long as one clip from SoundManager's audioClips list takes to play, so the
            // pouring sound starts after the tap sound ends.
            yield return new WaitForSeconds(SoundManager.instance.audioClips[76].length);
            SoundManager.instance.PlaySFX(SoundState.SFX_ICECREAM_POURING);
            var upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
            int capacity = upgrade.capacity[upgrade.upgradeLevel];
            // Setting isWorking is what makes CheckForStartAnim report true, so the rollers start
            // moving from here until the flag is cleared after cooking.
            sausageUnit[unitIndex].isWorking = true;
            sausageUnit[unitIndex].sausageMakerParticle.gameObject.SetActive(true);
            sausageUnit[unitIndex].sausageMakerParticle.Play();
            // Disabling the switch collider for the cooking period blocks further taps on this
            // unit while it cooks.
            sausageUnit[unitIndex].sausageSwitchCollider.SetActive(false);
            // The oven sound plays only while the menu system is in the in-game state.
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState) SoundManager.instance.PlaySFX(SoundState.SFX_OVEN);
            sausageUnit[unitIndex].redLight.SetActive(true);
            sausageUnit[unitIndex].greenlight.SetActive(false);

            // Cooking time in seconds comes from the appliance upgrade's preparation time for the
            // level current at this moment, not the level cached in sausageMakerUpgradeLevel.
            float fryTime = upgrade.preprationTime[upgrade.upgradeLevel];
            yield return new WaitForSeconds(fryTime);
            sausageUnit[unitIndex].redLight.SetActive(false);
            sausageUnit[unitIndex].greenlight.SetActive(true);

            // The sausage look follows the ingredient upgrade at index 0, read when cooking ends,
            // so an ingredient upgrade bought during cooking already shows on this sausage.
            int uplvl = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
            sausageUnit[unitIndex].sausage.GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.sausageSprite[uplvl];
            sausageUnit[unitIndex].sausage.SetActive(true);
            // Re-enabling the collider lets the unit take taps again, but the active sausage makes
            // the start check skip them until other code hides it.
            sausageUnit[unitIndex].sausageSwitchCollider.SetActive(true);
            sausageUnit[unitIndex].sausageMakerSwitchOFF.SetActive(true);
            sausageUnit[unitIndex].sausageMakerSwitchON.SetActive(false);
            sausageUnit[unitIndex].isWorking = false;
            sausageUnit[unitIndex].sausageMakerParticle.Stop();
            sausageUnit[unitIndex].sausageMakerParticle.gameObject.SetActive(false);

            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_READY);

            // Advances the tutorial from the waiting step to the tap-to-cook step, but only when
            // onboarding is running, the bratwurst lesson is not done, and the waiting step is the
            // one on screen.
            if (OnBoarding.instance.onBoardingPlaying && !Global.TeachBratwurstDone
              && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ItWillTakeAMoment)
            {
                OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ItWillTakeAMoment);
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.SausageIsNowReadyTapToCook);
            }


        }
        else
        {
            // Nothing to do when a sausage is already waiting; the coroutine yields once and ends.
            yield return null;
        }
    }

    /// <summary>
    /// Reports whether any unit is cooking. It checks exactly indexes 0 to 2 and stops at the first
    /// working unit, so sausageUnit needs at least three entries.
    /// </summary>
    public bool CheckForStartAnim()
    {
        bool _hasWorking = false;
        for (int i = 0; i < 3; i++)
        {
            if (sausageUnit[i].isWorking)
            {
                _hasWorking = true;
                break;
            }
        }
        return _hasWorking;
    }

    /// <summary>
    /// Endless loop started from Start: every 0.1 seconds, while any unit cooks, it advances a
    /// counter and shows one of two roller objects. The first active tick makes index 1, which is
    /// odd, so roller[1] shows; the next makes 2 and roller[0] shows. When nothing cooks, the
    /// counter and the visible roller stay as they were.
    /// </summary>
    IEnumerator AnimateRoller()
    {
        int index = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            if (CheckForStartAnim())
            {
                index++;
                if (index % 2 == 0)
                {
                    roller[0].SetActive(true);
                    roller[1].SetActive(false);
                }
                else
                {
                    roller[0].SetActive(false);
                    roller[1].SetActive(true);
                }
            }
        }
    }
}

/// <summary>
/// Serializable so each unit's scene objects can be set in the Inspector as one element of
/// SausageMaker's array.
/// </summary>
[System.Serializable]
public class SausageMakerUnit
{
    /// <summary>
    /// Written only by the cooking coroutine, true from the start of cooking to its end, and read
    /// by the roller animation.
    /// </summary>
    public bool isWorking;
    public GameObject sausageMaker;
    public GameObject sausage;
    public GameObject sausageKnob;
    public GameObject redLight;
    public GameObject greenlight;

    public GameObject sausageMakerSwitchOFF;
    public GameObject sausageMakerSwitchON;
    public GameObject sausageSwitchCollider;
    public ParticleSystem sausageMakerParticle;
}
