// Analytics parameter values shared by the event senders.
public class Param2 {

	/// <summary>
	/// The getters read InAppPurchaseScript and Global afresh on each access. The settable fields
	/// start as the strings "null" or "0".
	/// </summary>
	public static string iapSKU { get { return InAppPurchaseScript.productSKU; } }
	public static string launchSource = "null";
	public static string level = "0";
	public static string missionIdentifier = "null";
	public static string ReturnStatus = "null";
	public static string screenSource = "null";
	public static string sinkType { get { return Global.sinkType; } }
	public static string sourceType { get { return Global.sourceType; } }
}
