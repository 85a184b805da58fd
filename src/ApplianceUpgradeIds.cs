/// <summary>
/// Names five upgradeable kitchen items, numbered 0 to 4 in order.
/// </summary>
public enum ApplianceUpgradeIds
{
	skilletPan,
	tableTop,
	beerBatter,
	ciderDispenser,
	crumpet
}
