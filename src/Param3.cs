// Analytics parameter values shared by the event senders. The Double fields go to Amazon as
// metrics, their string twins to AppsFlyer and Flurry.
public class Param3 {

	public static string attemptCount = "0";
	public static double attemptCountDouble;
	public static string cTASource { get { return Global.ctaSource; } }
	public static string fBID = "null";
	public static string gCSourced { get { return Global.gcSourced; } }
	public static double gCSourcedDouble { get { return Global.gcSourcedDouble; } }
	public static string gCSunk { get { return Global.gcSunk; } }
	public static double gCSunkDouble { get { return Global.gcSunkDouble; } }
	public static string gCValue { get { return sKUGCValue; } }
	public static string nextAction = "null";
	public static string NotificationType = "null";
	public static double pCSourcedDouble { get { return Global.pcSourcedDouble; } }
	public static double pCSunkDouble { get { return Global.pcSunkDouble; } }
	// Coins and gems of the pack being bought.
	public static string sKUGCValue = "0";
	public static string sKUPCValue = "0";
	public static string totalFriendCount = "0";
	public static string userID = "null";
}
