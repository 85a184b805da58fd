// Appliance slots of the first two cities: each value is the item's index in that city's
// applianceUpgrade list.
public enum ApplianceIds
{
	// city 0
	redSaucePan = 0,
	WhiteSaucePan = 1,
	oven = 2,
	Plates = 3,
	ServingTrays = 4,
	// city 1
	IcedTeaDispenser = 0,
	tableTop = 1,
	deepFryer = 2
}
