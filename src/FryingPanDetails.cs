using System;
using System.Collections.Generic;
using MiniJSON;

public class FryingPanDetails {

	// Seconds a finished dish can stay on the pan before it burns, by dish ID.
	public static float[] dishBurnTime = new float[0];

	// "DishBurnTime": one object per dish ID, in ID order, each with its "burn_time" in seconds.
	public static void ParseDishBurnTime(string jsonString) {
		Dictionary<string, object> configDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> dishList = configDict["DishBurnTime"] as List<object>;

		dishBurnTime = new float[dishList.Count];
		for (int i = 0; i < dishList.Count; i++) {
			Dictionary<string, object> dishDict = dishList[i] as Dictionary<string, object>;
			foreach (KeyValuePair<string, object> kvp in dishDict) {
				switch (kvp.Key) {
				case "burn_time":
					dishBurnTime[i] = Convert.ToSingle(kvp.Value);
					break;
				}
			}
		}
	}
}
