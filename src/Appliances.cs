/// <summary>
/// Names three machines, numbered 0 to 2 in the order listed.
/// </summary>
public enum Appliances
{
	IceCreamMachine,
	CandyFlossMachine,
	HeliumCylinder
}
