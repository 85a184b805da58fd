// Stand-in for Prime31's Flurry plugin (Prime31.FlurryAnalytics): records every event the game logs and prints it, one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31 {
    public class FlurryEvent {
        public string Name;
        public Dictionary<string, string> Parameters;
        public bool IsTimed;
    }

    public static class FlurryAnalytics {
        // Every event logged, in order.
        public static readonly List<FlurryEvent> LoggedEvents = new List<FlurryEvent>();

        public static string ApiKey { get; private set; }

        public static void startSession(string apiKey) {
            ApiKey = apiKey;
            Console.WriteLine("[Flurry] session " + apiKey);
        }

        public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed = false) {
            var e = new FlurryEvent { Name = eventName, Parameters = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters), IsTimed = isTimed };
            LoggedEvents.Add(e);
            Console.WriteLine("[Flurry] event " + eventName + " {" + string.Join(",", e.Parameters.Select(p => p.Key + "=" + p.Value)) + "}");
        }
    }
}
