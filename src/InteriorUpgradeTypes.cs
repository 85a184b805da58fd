/// <summary>
/// Names the kinds of interior upgrade, one constant for each upgradeable piece.
/// </summary>
public enum InteriorUpgradeTypes
{
	BoatMannequin,
	Wall,
	Chairs,
	Fencing,
	FenceLanterns,
	HoloBooth
}
