// Analytics parameter values shared by the event senders.
public class Param4 {

	public static string attemptResult = "null";
	public static string gender = "null";
	public static string pCSourced { get { return Global.pcSourced; } }
	public static string pCSunk { get { return Global.pcSunk; } }
	public static string pCValue { get { return Param3.sKUPCValue; } }
	public static string tabShown = "null";
}
