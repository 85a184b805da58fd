// Analytics parameter values shared by the event senders. The Double fields go to Amazon as
// metrics, their string twins to AppsFlyer and Flurry.
public class Param3 {

	public static string attemptCount = "0";
	public static double attemptCountDouble;
	public static string cTASource = "null";
	public static string fBID = "null";
	public static string gCSourced = "0";
	public static double gCSourcedDouble;
	public static string gCSunk = "0";
	public static double gCSunkDouble;
	public static string gCValue = "0";
	public static string nextAction = "null";
	public static string NotificationType = "null";
	public static double pCSourcedDouble;
	public static double pCSunkDouble;
	// Coins and gems of the pack being bought.
	public static string sKUGCValue = "0";
	public static string sKUPCValue = "0";
	public static string totalFriendCount = "0";
	public static string userID = "null";
}
