using UnityEngine;

// Splits players at random, once per device, into the two quest buckets that the server can
// switch on and off separately (bucket A: low quest payout).
public class RandomGenerator : MonoBehaviour {

    public static void RandomRangeGenerate() {
        if (!PlayerPrefs.HasKey("QuestBucketRandomNumber")) {
            PlayerPrefs.SetInt("QuestBucketRandomNumber", Random.Range(0, 100));
        }
        int randomNumber = PlayerPrefs.GetInt("QuestBucketRandomNumber");

        Global.isLowPayoutQuestBucket = randomNumber < 50;
        Global.bucketID = Global.isLowPayoutQuestBucket ? "A" : "B";
        Global.shouldActivateQuestForPlayer = true;
    }
}
