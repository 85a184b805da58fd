/// <summary>
/// Ingredient identifiers; the first city's roundPizzaBase has value 0.
/// </summary>
public enum IngredientIds
{
	// city 1
	roundPizzaBase
}
