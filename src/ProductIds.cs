// Product slots of the first two cities: each value is the item's index in that city's
// productUpgrade list.
public enum ProductIds
{
	// city 0
	coffee = 0,
	garlicBread = 1,
	// city 1
	peachIcedTea = 0
}
