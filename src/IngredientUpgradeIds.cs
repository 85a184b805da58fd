/// <summary>
/// Ingredient upgrade identifiers: refireHotSauce is 0, onionSauce is 1.
/// </summary>
public enum IngredientUpgradeIds
{
	refireHotSauce,
	onionSauce
}
