/*
 * Serializable shapes: a raw json string with its signature, and a type holding order, product and
 * purchase fields, all kept as strings.
 */
using System;

[Serializable]
public class SetResponsePayload
{
    public string json;

    public string signature;
}

[Serializable]
public class SetResponseJSON
{
    public string orderId;

    public string packageName;

    public string productId;

    public string purchaseTime;

    public string purchaseState;

    public string purchaseToken;
}
