/// <summary>
/// Fourteen values, numbered 0 to 13 in the order declared.
/// </summary>
public enum CityToShowIDS
{
	NY,
	Paris,
	Seoul,
	Japan,
	Italy,
	Mexico,
	BBQPartyOne,
	Egypt,
	Greece,
	India,
	Halloween,
	Thailand,
	MovieSets,
	BirthdayParty
}
