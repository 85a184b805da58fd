// Analytics parameter values shared by the event senders.
public class Param6 {

	public static string earnedGC = "0";
	public static double earnedGCDouble;
	public static string upgradeLevel = "0";
}
