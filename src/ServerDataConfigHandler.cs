/*
 * Asset that holds offer and party bus configuration parsed from JSON sheets, either downloaded or
 * loaded from Resources. It also stores starter-pack and config-version flags in PlayerPrefs.
 * SimpleJSON picks a named sheet, and each row is serialized back to text and parsed into its
 * record type by JsonUtility. Setting IsStarterPackExpired refreshes the menu's offer button, and
 * the seasonal offer stays hidden while that flag is false.
 */
using UnityEngine;
using SimpleJSON;

[CreateAssetMenu(menuName = "Scriptable Objects/ServerConfigHandler")]
public class ServerDataConfigHandler : ScriptableObject {
	public enum OfferType { CoinOffer, GemOffer, ComboOffer, BundleOffer }
	public string partyBusConfigSheetUrl;
	public string offerConfigSheetUrl;
	public PartyBusConfig[] partyBusConfig;
	public OfferData[] payerData;
	public OfferData[] nonPayerData;
    public GameObject specialOfferComboObject;
    public GameObject specialOfferCoinObject;
    public GameObject specialOfferGemObject;
    public GameObject specialOfferBonusObject;

	/// <summary>
	/// Defaults to the text "null" when no version was ever saved.
	/// </summary>
	public static string CurrentPartyBusConfigVersion{
		get => PlayerPrefs.GetString ("CurrentPartyBusConfigVersion", "null");
		set => PlayerPrefs.SetString ("CurrentPartyBusConfigVersion", value);
	}
	public static string CurrentOfferConfigVersion{
		get => PlayerPrefs.GetString ("CurrentOfferConfigVersion", "null");
		set => PlayerPrefs.SetString ("CurrentOfferConfigVersion", value);
	}

	public static string StarterPackStartTime{
		get => PlayerPrefs.GetString("StarterPackStartTime", "null");
		set => PlayerPrefs.SetString("StarterPackStartTime", value);
	}
	public static bool IsStarterPackShownOnce {
		get => PlayerPrefsX.GetBool("IsStarterPackShownOnce", false);
		set => PlayerPrefsX.SetBool("IsStarterPackShownOnce", value);
	}
	/// <summary>
	/// The setter saves the value, then asks the menu, if one exists, to re-check its offer button.
	/// </summary>
	public static bool IsStarterPackExpired {
		get => PlayerPrefsX.GetBool("IsStarterPackExpired", false);
		set
		{
			PlayerPrefsX.SetBool("IsStarterPackExpired", value);
			if(MenuSystem.instance != null)
				MenuSystem.instance.CheckOfferButton();
		}
	}
	
	/// <summary>
	/// Defaults to true when nothing was saved.
	/// </summary>
	public static bool IsEncryptionChangedForOffer {
		get => PlayerPrefsX.GetBool("IsEncryptionChangedForOffer", true);
		set => PlayerPrefsX.SetBool("IsEncryptionChangedForOffer", value);
	}

	public static bool IsEncryptionChangedForPartyBus {
		get => PlayerPrefsX.GetBool("IsEncryptionChangedForPartyBus", true);
		set => PlayerPrefsX.SetBool("IsEncryptionChangedForPartyBus", value);
	}
    /// <summary>
    /// Replaces the whole party bus array with the rows of the PartyBus_Sheet array, in sheet
    /// order.
    /// </summary>
    public void SetPartyBusData(string data)
	{
		var sheets = JSON.Parse(data);
			var config = sheets["PartyBus_Sheet"];
			partyBusConfig = new PartyBusConfig[config.Count];
			for (int i = 0; i < config.Count; i++) {
				  partyBusConfig[i] = JsonUtility.FromJson<PartyBusConfig>(config[i] .AsObject.ToString());

			}
	}

	/// <summary>
	/// A payer always marks the starter pack expired first, so payers never load the starter-pack
	/// sheet. Non-payers get the starter-pack sheet until it expires, then the monthly or the other
	/// non-payer sheet depending on the current offer type. The payer table is always replaced from
	/// the monthly or the other payer sheet.
	/// </summary>
	public void SetOfferData(string data)
	{
		var sheets = JSON.Parse(data);
		if(InAppPurchaseScript.typeOfPayer != TypeOfPayer.NonPayer)
			IsStarterPackExpired = true;

		if(!IsStarterPackExpired)
		{
			var config = sheets["SP_NonPayer"];
			nonPayerData = null;

			nonPayerData = new OfferData[config.Count];
			for (int i = 0; i < config.Count; i++)
			{
				nonPayerData[i] = JsonUtility.FromJson<OfferData>(config[i].AsObject.ToString());
			}
		}
		else if(Global.currentOfferType.Equals("Monthly"))
		{
			var config = sheets["M_NonPayer"];
			nonPayerData = null;

			nonPayerData = new OfferData[config.Count];
			for (int i = 0; i < config.Count; i++)
			{
				nonPayerData[i] = JsonUtility.FromJson<OfferData>(config[i].AsObject.ToString());
			}
		}
		else
		{
			var config = sheets["F_NonPayer"];
			nonPayerData = null;

			nonPayerData = new OfferData[config.Count];
			for (int i = 0; i < config.Count; i++)
			{
				nonPayerData[i] = JsonUtility.FromJson<OfferData>(config[i].AsObject.ToString());
			}
		}
		if(Global.currentOfferType.Equals("Monthly"))
		{
			var config = sheets["M_Payer"];
			payerData = null;

			payerData = new OfferData[config.Count];
			for (int i = 0; i < config.Count; i++) {
				payerData[i] = JsonUtility.FromJson<OfferData>(config[i] .AsObject.ToString());
			}
		}
		else
		{
			var config = sheets["F_Payer"];
			payerData = null;

			payerData = new OfferData[config.Count];
			for (int i = 0; i < config.Count; i++) {
				payerData[i] = JsonUtility.FromJson<OfferData>(config[i] .AsObject.ToString());
			}
		}
		
	}

	//Default config from resources
	public void ReadPartyConfigFromResources() {

		string dataString = string.Empty;
		// Expects a text asset with this name in a Resources folder.
		TextAsset textData =  Resources.Load("PartyBus_Sheet") as TextAsset;
			dataString = textData.text;
		SetPartyBusData(dataString);

    }

    //Default config from resources
    public void ReadOfferConfigFromResources()
	{

		string dataString = string.Empty;
		// Expects a text asset with this name in a Resources folder.
		TextAsset textData =  Resources.Load("Offer_Sheet") as TextAsset;
			dataString = textData.text;
		SetOfferData(dataString);

    }
}
