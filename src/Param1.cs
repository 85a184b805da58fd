// Analytics parameter values shared by the event senders.
public class Param1 {

	// An unfilled column of the local CSV event log.
	public const string EMPTY = "";

	// Level, coins and gems of the player, sent with every Flurry event.
	public static string PlayerState () {
		return "level_" + PlayerExperience.PL + "_gc_" + GameManager.TC + "_pc_" + GameManager.TG;
	}
}
