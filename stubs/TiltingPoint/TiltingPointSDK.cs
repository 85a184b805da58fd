// Stand-in for the Tilting Point SDK (TiltingPoint.TiltingPointSDK): records every tracking call and prints it, one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TiltingPoint {
    public class TiltingPointSDK {
        public enum AdEventNames { ad_view, ad_clicked, ad_completed, rewarded_video_init_failure }
        public enum AdTypes { RewardedVideo }
        public enum IapTrackingTypes { SuccessAutoDetermineTestMode, VerificationFailed }

        static readonly TiltingPointSDK instance = new TiltingPointSDK();
        public static TiltingPointSDK Instance { get { return instance; } }

        // Every call the game made, as printed.
        public static readonly List<string> Calls = new List<string>();

        static void Record(string line) {
            Calls.Add(line);
            Console.WriteLine("[TiltingPoint] " + line);
        }

        public void Initialize() {
            Record("Initialize");
        }

        public void TrackAdEvent(AdEventNames eventName, AdTypes adType, string location, string placement, string network, string reward) {
            Record("TrackAdEvent " + eventName + " " + adType + " " + location + " " + placement + " " + network + " " + reward);
        }

        public void TrackCustomEvent(string eventName, Dictionary<string, object> parameters = null, bool immediate = false) {
            Record("TrackCustomEvent " + eventName + " {" + string.Join(",", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)) + "}");
        }

        public void TrackIAP(IapTrackingTypes trackingType, double price, string currencyCode, string productId, string receipt, string transactionId, string signature, Dictionary<string, object> parameters, Dictionary<string, object> extraParameters) {
            // Only these values are recorded; the receipt, signature and both parameter maps are
            // ignored here, whereas the SDK takes them to report the purchase.
            Record("TrackIAP " + trackingType + " " + price + " " + currencyCode + " " + productId + " " + transactionId);
        }
    }
}
