/// <summary>
/// Tapas ingredient upgrade identifiers, numbered 0 to 3 in declared order.
/// </summary>
public enum IngredientUpgradeIdsTapas
{
	marinatedOlives,
	patataBravas,
	lemonSlice,
	chilliAioli
}
