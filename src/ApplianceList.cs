/// <summary>
/// Holds enums naming the BBQ and breakfast kitchen items, each numbered from 0 in listed order.
/// </summary>
public class ApplianceList
{
	public enum BBQAppliancesSet
	{
		BBQGrill,
		BBQRootBeer
	}

	public enum BreakFastAppliancesSet
	{
		Breakfast_Egg_Pans,
		Breakfast_Tabletop,
		Breakfast_Juice_Mixer,
		Breakfast_Bacon_Fry,
		Breakfast_Skillet,
		Breakfast_Plate_Warmer_Tray
	}
}
