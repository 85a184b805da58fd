/*
 * Holds the sandwich kitchen's shared lookup data: a static reference to the live component, two
 * colliders assigned in the scene, and many static arrays of sprite names that other code reads by
 * index. The cooking arrays come in raw, cooked and burnt sets of four entries each, so any index
 * from 0 to 3 is valid for all of them; the cookie array is the exception with three. Because
 * these names and arrays are static, they exist before any instance wakes and are shared by every
 * reader, so changing an entry changes it everywhere.
 */
using UnityEngine;
using Prime31;

public class SandwichKitchenManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check, so if more than one of these components wakes, the last one to
    /// run Awake is the one every caller reaches.
    /// </summary>
    public static SandwichKitchenManager instance;
    public BoxCollider cookiesTray;
    public BoxCollider dustBinCollider;

    /// <summary>
    /// Callers of instance must run after this Awake; before it, instance is still null.
    /// </summary>
    void Awake() { instance = this; }
    /// <summary>
    /// Turns the bin's collider on so it can receive physics and raycast hits again; the Disable
    /// partner below turns it off. Both expect dustBinCollider to have been assigned in the
    /// Inspector.
    /// </summary>
    public void EnableDustBinCollider() { dustBinCollider.enabled = true; }
    public void DisableDustBinCollider() { dustBinCollider.enabled = false; }

    public static string basePlateSpriteName = "EmptyPlate";
    public static string colaCupShadowname = "Shadow_CallOut";
    /// <summary>
    /// Starts at -1, which is outside any array index. Being static, it is not reset when a new
    /// instance wakes, so whatever value other code last stored stays until it writes again.
    /// </summary>
    public static int selectedSlab = -1;

    #region Soup,Cola,Cookies Names
    /// <summary>
    /// Soup and cola each list four names and cookies list three, so index 3 is out of range for
    /// cookies only.
    /// </summary>
    public static string[] soupDeliverySpriteName = new[]
    {
                "Soup_0",
                "Soup_1",
                "Soup_2",
                "Soup_3",
        };

    public static string[] colaDeliverySpriteName = new[]
    {
                "ColaGlasses_0",
                "ColaGlasses_1",
                "ColaGlasses_2",
                "ColaGlasses_3",
    };

    public static string[] cookiesDeliverySpriteName = new[]
    {
                "Cookie_0",
                "Cookie_1",
                "Cookie_2",
    };
    #endregion

    #region Grill Names
    /// <summary>
    /// The grill and raw bread arrays hold a distinct name for each index. The burnt bread array
    /// and all the filling arrays repeat one name four times, so for those the index only has to be
    /// in range; it does not change the sprite picked.
    /// </summary>
    public static string[] grillSpritesName = new[]
    {
                "Grill_0",
                "Grill_1",
                "Grill_2",
                "Grill_3",
        };

    public static string[] breadSpritesName = new[]
    {
                "RawBread_0",
                "RawBread_1",
                "RawBread_2",
                "RawBread_3"
        };

    public static string[] breadSpritesCookedName = new[]
    {
                "GrilledBread_0",
                "GrilledBread_1",
                "GrilledBread_2",
                "GrilledBread_3"
        };

    public static string[] breadSpritesBurntName = new[]
    {
                "BurnedBread",
                "BurnedBread",
                "BurnedBread",
                "BurnedBread"
        };


    /// <summary>
    /// The Down arrays mirror the bread arrays above, giving the underside name for the raw,
    /// grilled and burnt states.
    /// </summary>
    public static string[] downBreadSpritesName = new[]
    {
                "RawBread_Down_0",
                "RawBread_Down_1",
                "RawBread_Down_2",
                "RawBread_Down_3"
        };

    public static string[] downBreadSpritesCookedName = new[]
    {
                "GrilledBread_Down_0",
                "GrilledBread_Down_1",
                "GrilledBread_Down_2",
                "GrilledBread_Down_3"
        };

    public static string[] downBreadSpritesBurntName = new[]
    {
                "BurnedBread_Down",
                "BurnedBread_Down",
                "BurnedBread_Down",
                "BurnedBread_Down"
        };

    /// <summary>
    /// Each filling (cheese, avocado, tomato, lettuce, ham, onion) follows the same raw, cooked and
    /// burnt triple of four-entry arrays. Code that chooses the set by cooking state can therefore
    /// use one index for all of them.
    /// </summary>
    public static string[] cheeseSpritesName = new[]
    {
                "CheeseSlice",
                "CheeseSlice",
                "CheeseSlice",
                "CheeseSlice"
        };

    public static string[] cheeseSpritesCookedName = new[]
    {
                "CheeseSlice_Cooked",
                "CheeseSlice_Cooked",
                "CheeseSlice_Cooked",
                "CheeseSlice_Cooked"
        };

    public static string[] cheeseSpritesBurntName = new[]
    {
                "CheeseSlice_burnt",
                "CheeseSlice_burnt",
                "CheeseSlice_burnt",
                "CheeseSlice_burnt"
        };

    public static string[] avocadoSpritesName = new[]
    {
                "AvocadoSlice",
                "AvocadoSlice",
                "AvocadoSlice",
                "AvocadoSlice"
        };

    public static string[] avocadoSpritesCookedName = new[]
    {
                "AvocadoSlice_Cooked",
                "AvocadoSlice_Cooked",
                "AvocadoSlice_Cooked",
                "AvocadoSlice_Cooked",
        };

    public static string[] avocadoSpritesBurntName = new[]
    {
                "AvocadoSlice_Burnt",
                "AvocadoSlice_Burnt",
                "AvocadoSlice_Burnt",
                "AvocadoSlice_Burnt",
        };

    public static string[] tomatoSpritesName = new[]
    {
                "TomatoSlice",
                "TomatoSlice",
                "TomatoSlice",
                "TomatoSlice"
        };

    public static string[] tomatoSpritesCookedName = new[]
    {
                "TomatoSlice_Cooked",
                "TomatoSlice_Cooked",
                "TomatoSlice_Cooked",
                "TomatoSlice_Cooked",
        };

    public static string[] tomatoSpritesBurntName = new[]
    {
                "TomatoSlice_Burnt",
                "TomatoSlice_Burnt",
                "TomatoSlice_Burnt",
                "TomatoSlice_Burnt",
        };

    public static string[] lettuceSpritesName = new[]
    {
                "LettuceSlice",
                "LettuceSlice",
                "LettuceSlice",
                "LettuceSlice"
        };

    public static string[] lettuceSpritesCookedName = new[]
    {
                "LettuceSlice_Cooked",
                "LettuceSlice_Cooked",
                "LettuceSlice_Cooked",
                "LettuceSlice_Cooked",
        };

    public static string[] lettuceSpritesBurntName = new[]
    {
                "LettuceSlice_Burnt",
                "LettuceSlice_Burnt",
                "LettuceSlice_Burnt",
                "LettuceSlice_Burnt",
        };


    public static string[] hamSpritesName = new[]
    {
                "HamSlice",
                "HamSlice",
                "HamSlice",
                "HamSlice"
        };

    public static string[] hamSpritesCookedName = new[]
    {
                "HamSlice_Cooked",
                "HamSlice_Cooked",
                "HamSlice_Cooked",
                "HamSlice_Cooked",
        };

    public static string[] hamSpritesBurntName = new[]
    {
                "HamSlice_Burnt",
                "HamSlice_Burnt",
                "HamSlice_Burnt",
                "HamSlice_Burnt"
        };

    public static string[] onionSpritesName = new[]
    {
                "OnionSlice",
                "OnionSlice",
                "OnionSlice",
                "OnionSlice"
        };

    public static string[] onionSpritesCookedName = new[]
    {
                "OnionSlice_Cooked",
                "OnionSlice_Cooked",
                "OnionSlice_Cooked",
                "OnionSlice_Cooked",
        };

    public static string[] onionSpritesBurntName = new[]
    {
                "OnionSlice_Burnt",
                "OnionSlice_Burnt",
                "OnionSlice_Burnt",
                "OnionSlice_Burnt",
        };
    #endregion

    /// <summary>
    /// Holds three values: index 0 gives 0, index 1 gives 10 and index 2 gives 15. Any index above
    /// 2 throws IndexOutOfRangeException.
    /// </summary>
    public static float[] increaseWaitingTime = { 0f, 10f, 15f };
}
