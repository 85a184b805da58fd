using System;

// One day of a seasonal offer: payerType[0] is the payer row, payerType[1] the non-payer row.
[Serializable]
public class OfferDay
{
	public PayerType[] payerType;
}
