/*
 * Serializable holder for a coin amount and a gem amount.
 */
using System;

[Serializable]
public class PurchaseValue
{
    public int coins;

    public int gems;
}
