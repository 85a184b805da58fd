using System;

// One row of a seasonal offer day: entry 0 of an OfferDay's payerType array is for payers, entry 1
// for non-payers.
[Serializable]
public class PayerType
{
    public PackRequested[] offerPack;
    public int[] offerPercent;
    public PackRequested[] offerPackInStoreOnly;
    public int[] storeOnlyOfferPercent;
    public int[] storeOnlyOfferValue;
    public string[] sku_offer;
}
