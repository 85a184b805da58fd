// Stand-in for AWS Mobile Analytics (Amazon.MobileAnalytics.MobileAnalyticsManager): records every event the game sends and prints it, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager {
    public class CustomEvent {
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        readonly Dictionary<string, double> metrics = new Dictionary<string, double>();

        public CustomEvent(string eventType) { EventType = eventType; }

        public string EventType { get; private set; }

        public void AddAttribute(string attributeName, string attributeValue) { attributes[attributeName] = attributeValue; }
        public void AddMetric(string metricName, double metricValue) { metrics[metricName] = metricValue; }

        public virtual IDictionary<string, string> GetAllAttributes() { return new Dictionary<string, string>(attributes); }
        public virtual IDictionary<string, double> GetAllMetrics() { return new Dictionary<string, double>(metrics); }
    }

    public class MonetizationEvent : CustomEvent {
        public MonetizationEvent() : base("_monetization.purchase") { }

        public double Quantity { get; set; }
        public double ItemPrice { get; set; }
        public string ProductId { get; set; }
        public string ItemPriceFormatted { get; set; }
        public string Store { get; set; }
        public string TransactionId { get; set; }
        public string Currency { get; set; }

        // The SDK sends the properties as its reserved attributes and metrics.
        public override IDictionary<string, string> GetAllAttributes() {
            IDictionary<string, string> all = base.GetAllAttributes();
            all["_product_id"] = ProductId;
            all["_item_price_formatted"] = ItemPriceFormatted;
            all["_store"] = Store;
            all["_transaction_id"] = TransactionId;
            all["_currency"] = Currency;
            return all;
        }

        public override IDictionary<string, double> GetAllMetrics() {
            IDictionary<string, double> all = base.GetAllMetrics();
            all["_quantity"] = Quantity;
            all["_item_price"] = ItemPrice;
            return all;
        }
    }

    public class MobileAnalyticsManager {
        // Every event recorded, in order.
        public static readonly List<CustomEvent> RecordedEvents = new List<CustomEvent>();

        static readonly Dictionary<string, MobileAnalyticsManager> instances = new Dictionary<string, MobileAnalyticsManager>();

        MobileAnalyticsManager(string appId) { AppId = appId; }

        public string AppId { get; private set; }

        public static MobileAnalyticsManager GetOrCreateInstance(string appId) {
            MobileAnalyticsManager manager;
            if (!instances.TryGetValue(appId ?? "", out manager)) instances[appId ?? ""] = manager = new MobileAnalyticsManager(appId);
            return manager;
        }

        /// <summary>
        /// Nothing is sent to AWS, unlike the SDK, which queues events for delivery: the event is
        /// only kept in RecordedEvents, by reference, and printed with its attributes before its
        /// metrics.
        /// </summary>
        public void RecordEvent(CustomEvent theEvent) {
            RecordedEvents.Add(theEvent);
            IEnumerable<string> pairs = theEvent.GetAllAttributes().Select(p => p.Key + "=" + p.Value)
                .Concat(theEvent.GetAllMetrics().Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
            Console.WriteLine("[Amazon] event " + theEvent.EventType + " {" + string.Join(",", pairs) + "}");
        }
    }
}
