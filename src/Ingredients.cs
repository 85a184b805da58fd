using System.Collections.Generic;
using MiniJSON;

public class Ingredients {

	// Ingredient slots of the ice cream city (9): the index in its ingredientUpgrade list.
	public const int Vanilla = 0;
	public const int Chocolate = 1;
	public const int Strawberry = 2;
	public const int Mint = 3;

	// XP of each ingredient, by the ingredient's ID (IngredientDetails.ID).
	public static int[] IngredientXP = new int[0];

	// "IngredientDetails": one object per ingredient ID, in ID order, each with its "xp".
	public static void ParseIngredientDetails(string jsonString) {
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> ingredientList = configDict["IngredientDetails"] as List<object>;

		IngredientXP = new int[ingredientList.Count];
		for (int i = 0; i < ingredientList.Count; i++) {
			Dictionary<string, object> ingredientDict = ingredientList[i] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> kvp in ingredientDict) {
				switch (kvp.Key) {
				case "xp":
					IngredientXP[i] = int.Parse(kvp.Value.ToString());
					break;
				}
			}
		}
	}
}
