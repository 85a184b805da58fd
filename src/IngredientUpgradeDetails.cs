/*
 * Serializable wrapper holding one kitchen upgrade detail per ingredient.
 */
using System;

[Serializable]
public class IngredientUpgradeDetails {

	public UpgradeDetailsForKitchen[] upgradeDetailsForIngredients;
}
