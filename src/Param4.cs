// Analytics parameter values shared by the event senders.
public class Param4 {

	public static string attemptResult = "null";
	public static string gender = "null";
	public static string pCSourced = "0";
	public static string pCSunk = "0";
	public static string pCValue = "0";
	public static string tabShown = "null";
}
