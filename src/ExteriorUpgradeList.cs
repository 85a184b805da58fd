/// <summary>
/// Names of interior decoration items, with one enum for each restaurant.
/// </summary>
public class ExteriorUpgradeList
{
	public enum BBQInteriorSet
	{
		BBQDartBoard
	}

	public enum BreakFastInteriorSet
	{
		Breakfast_Wall_Chicken_Murals,
		Photo_Of_Judges,
		TipPicture,
		Breakfast_Wall_Advertising
	}
}
