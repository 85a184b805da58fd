/// <summary>
/// Interior identifiers: the first city's BonusClock is 0, BigScreenTv is 1.
/// </summary>
public enum InteriorIds
{
	// city 1
	BonusClock,
	BigScreenTv
}
