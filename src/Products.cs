using System.Collections.Generic;
using MiniJSON;

public class Products {

	// XP of each product, by the product's ID.
	public static int[] ProductXP = new int[0];

	// "ProductDetails": one object per product ID, in ID order, each with its "xp".
	public static void ParseProductDetails(string jsonString) {
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> productList = configDict["ProductDetails"] as List<object>;

		ProductXP = new int[productList.Count];
		for (int i = 0; i < productList.Count; i++) {
			Dictionary<string, object> productDict = productList[i] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> kvp in productDict) {
				switch (kvp.Key) {
				case "xp":
					ProductXP[i] = int.Parse(kvp.Value.ToString());
					break;
				}
			}
		}
	}
}
