using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Loads the downloaded art bundles of the cities and hands out their sprites by name.
public class Game : MonoBehaviour
{
    public static Game instance;

    const int noOfCities = 24;

    // Null until the city's bundle is loaded.
    public static AssetBundle[] myBundle = new AssetBundle[noOfCities];
    // Empty until LoadCityImages has read the city's bundle.
    public static Dictionary<string, Sprite>[] spriteDict = NewSpriteDicts();

    // The version of each downloaded bundle, kept here so that a progress reset can't lose it.
    static int[] bundleVersion = new int[noOfCities];

    static Dictionary<string, Sprite>[] NewSpriteDicts()
    {
        Dictionary<string, Sprite>[] dicts = new Dictionary<string, Sprite>[noOfCities];
        for (int i = 0; i < noOfCities; i++)
        {
            dicts[i] = new Dictionary<string, Sprite>();
        }
        return dicts;
    }

    void Awake()
    {
        instance = this;
        for (int i = 0; i < noOfCities; i++)
        {
            bundleVersion[i] = PlayerPrefs.GetInt("BundleVersion" + i, 0);
        }
    }

    static string BundlePath(int cityIndex)
    {
        return Application.persistentDataPath + "/City" + cityIndex;
    }

    public void StartLoadingBundle(int cityIndex)
    {
        myBundle[cityIndex] = AssetBundle.LoadFromFile(BundlePath(cityIndex));
        if (myBundle[cityIndex] == null)
        {
            Debug.Log("Bundle of city " + cityIndex + " could not be loaded");
        }
    }

    public IEnumerator LoadCityImages(int cityIndex)
    {
        if (myBundle[cityIndex] == null)
        {
            yield break;
        }
        Sprite[] sprites = myBundle[cityIndex].LoadAllAssets<Sprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            if (!spriteDict[cityIndex].ContainsKey(sprites[i].name))
            {
                spriteDict[cityIndex].Add(sprites[i].name, sprites[i]);
            }
        }
    }

    // PlayerPrefs.DeleteAll has just run, but the downloaded bundles stay on the device.
    public static void SaveBundleVersionAfterReset()
    {
        for (int i = 0; i < noOfCities; i++)
        {
            if (Global.citiesDownloaded[i])
            {
                PlayerPrefs.SetInt("BundleVersion" + i, bundleVersion[i]);
            }
        }
        PlayerPrefs.Save();
    }
}
