/// <summary>
/// Names four Tapas kitchen items, numbered 0 to 3 in listed order.
/// </summary>
public enum ApplianceUpgradeIdsTapas
{
	calamariPan,
	cucumberFrescaDispenser,
	pineappleFrescaDispenser,
	tamarindFrescaDispenser
}
