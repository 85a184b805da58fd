// Analytics parameter values shared by the event senders.
public class Param9 {

	public static double earnedStars;
	public static string EarnedStars = "0";
	public static string noOfFriendsInvited = "0";
	public static string NoOfInvitesUsed = "0";
}
