// Compared by name with InteriorUpgrade.name, so the names are the config's item names.
public enum InteriorUpgradesIds
{
	speakers,
	jetSki,
	cutOutBoard,
	signBoard,
	lifeguardTower,
	beachLounge,
	menuBoard,
	boat,
	beachHouse,
	sandCastle
}
