/*
 * Handles taps on the city-selection menu: ChangeCity hides the stats screen, opens level
 * selection behind a cloud transition and plays a tap sound, while SetStatScreen records the
 * chosen unlocked city and shows its stats. Both share MenuSystem.isBackDisabled: once ChangeCity
 * sets it, both methods return early until other code clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
    private void ChangeCity(CityStateID cityState)
    {
        // The level-up check runs first, so a tap during level-up gets the disabled sound even
        // when back navigation is already locked.
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        // The flag is set before the transition starts, so repeated taps during it are ignored.
        MenuSystem.isBackDisabled = true;

        HideStatScreen();
 
        LoadLevelSelectionScreen();
        MenuSystem.instance.CloudStateTransition(CloudStateID.CLOUD_IN);

        // Named cities get the normal tap sound and NOWHERE the disabled one, but the transition
        // above has already started either way; values outside these cases play nothing.
        switch (cityState)
        {
            case CityStateID.CITY0:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY1:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY2:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY3:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY4:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY5:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY6:
            case CityStateID.CITY7:
            case CityStateID.CITY8:
            case CityStateID.CITY9:
            case CityStateID.CITY10:
            case CityStateID.CITY11:
            case CityStateID.CITY12:
            case CityStateID.CITY13:
            case CityStateID.CITY14:
            case CityStateID.CITY15:
            case CityStateID.CITY16:
            case CityStateID.CITY17:
            case CityStateID.CITY18:
            case CityStateID.CITY19:
            case CityStateID.CITY20:
            case CityStateID.CITY21:
            case CityStateID.CITY22:
            case CityStateID.CITY23:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.NOWHERE:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                break;
        }
    }

    public void SetStatScreen(int cityID)
    {
        // The heading is toggled before the guards, so it still updates when the lock or a locked
        // city stops the rest.
        if(stats.challangestatScreen.activeSelf)
        {
            stats.statsScreenHeading.gameObject.SetActive(false);
        }
        else
        {
            stats.statsScreenHeading.gameObject.SetActive(true);
        }

        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        if (!Global.citiesUnlocked[cityID])
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        Global.cityID = cityID;
        // The analytics number is one-based: cityID 0 becomes 1.
        Global.locationNoForAnalytics = cityID + 1;

        if(Global.cityID > 1)
        {
            // Only IDs 2 to 5 and 7 to 13 load city images; 6 or 14, for example, go straight to
            // the seasonal download.
            if(Global.cityID == 2 || Global.cityID == 3 || Global.cityID == 4 || Global.cityID == 5 || Global.cityID == 7 || Global.cityID == 8 || Global.cityID == 9 || Global.cityID == 10 || Global.cityID == 11 || Global.cityID == 12 || Global.cityID == 13)
            {
                StartCoroutine(Game.instance.LoadCityImages(Global.cityID));
            }
        }

        BundleScript.instance.SeasonalAssetsDownload();
        StartCoroutine(DisplayStatScreen(cityID));
    }
}
