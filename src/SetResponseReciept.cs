/*
 * Serializable receipt holding a store name, a transaction ID and a payload string.
 */
using System;

[Serializable]
public class SetResponseReciept
{
    public string Store;

    public string TransactionID;

    public string Payload;
}
