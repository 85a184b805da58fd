// Analytics parameter values shared by the event senders.
public class Param5 {

	public static string minAge = "null";
	public static string sourceName = "null";
	public static string upgradeName = "null";
}
