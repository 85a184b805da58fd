// Analytics parameter values shared by the event senders.
public class Param5 {

	public static string minAge = "null";
	public static string sourceName { get { return Global.sourceName; } }
	public static string upgradeName { get { return Global.upgradeName; } }
}
