/*
 * Plain serializable records that JsonUtility fills from spreadsheet rows: offer tiles with coin,
 * gem and auto-cooker parts, per-offer counters, and party bus tuning. JsonUtility matches JSON
 * keys to these field names exactly.
 */
using UnityEngine;
using System;

[System.Serializable]
public class OfferData{

	public string offerTitle;
	public int numberOfDaysOfferValid;
	public string offer_DefaultPrice;
	public int priority;
	public int offerType;
	public int offer_Tile_BG;
	public int offer_Image;
	public string offer_Sku;
	public int offer_Tag;

	public int coin_IsEnabled;
	public int coin_Amount;
	public int coin_Tile_BG;
	public int coin_Image;
	public string coin_Sku;
	public string offer_Coin_Sku;
	public int coin_multiplier;

	public int gem_IsEnabled;
	public int gem_Amount;
	public int gem_Tile_BG;
	public int gem_Image;
	public string offer_Gem_Sku;
	public string gem_Sku;
	public int gem_multiplier;

	public int autoCooker_IsEnabled;
	public int autoCooker_InitialCost;
	public int autoCooker_OfferCost;
	public int autoCooker_Tile_BG;
	public int autoCooker_Image;
    public string autoCooker_AvailabilityText;
}

[System.Serializable]
public class OfferCount{
	public string uniqueId = string.Empty;
	/// <summary>
	/// A new counter starts at 10 and its id starts empty.
	/// </summary>
	public int count = 10; // default to 10
}

[System.Serializable]
public class PartyBusConfig{
	public int coinCost;
	public int payoutGem;
	public int targetSession;
	/// <summary>
	/// Measured in hours.
	/// </summary>
	public float coolDownTimeInHours;
}
