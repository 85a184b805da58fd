// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that knows the products the game configured and answers every purchase unpaid; only a test's FakeStore.PayForTests makes it pay.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine.Purchasing {
    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { ProductUnavailable, UserCancelled }

    public enum InitializationFailureReason { }

    public interface IPurchasingModule { }

    public interface IStoreConfiguration { }

    public interface IGooglePlayConfiguration : IStoreConfiguration {
        void SetPublicKey(string key);
    }

    public interface IExtensionProvider { }

    public interface IStoreListener {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class StandardPurchasingModule : IPurchasingModule {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ConfigurationBuilder {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        internal readonly GooglePlayConfiguration googlePlay = new GooglePlayConfiguration();

        /// <summary>
        /// Both modules are ignored here and each call gives a new, empty builder; Unity IAP builds
        /// the store configurations from the modules it is given.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public T Configure<T>() where T : IStoreConfiguration {
            // Only the Google Play configuration exists in this stub, so asking for any other type
            // throws, unlike Unity IAP, which also offers other stores' configurations.
            if (googlePlay is T config) return config;
            throw new ArgumentException("No store configuration " + typeof(T).Name);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type) {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    class GooglePlayConfiguration : IGooglePlayConfiguration {
        public string publicKey;
        public void SetPublicKey(string key) { publicKey = key; }
    }

    public class ProductDefinition {
        public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
    }

    public class ProductMetadata {
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice) {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }
    }

    public class Product {
        /// <summary>
        /// Every configured product starts available here; in Unity IAP the store's answer decides
        /// this.
        /// </summary>
        internal Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; availableToPurchase = true; }
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; internal set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection {
        readonly Product[] products;
        internal ProductCollection(Product[] products) { this.products = products; }
        public Product[] all { get { return products; } }
        public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
        public Product WithStoreSpecificID(string id) { return products.FirstOrDefault(p => p.definition.storeSpecificId == id); }
    }

    public class PurchaseEventArgs {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; private set; }
    }

    public static class UnityPurchasing {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            var store = new FakeStore(listener, builder);
            // Initialisation always succeeds here, a frame later; Unity IAP can report a failure
            // instead.
            Engine.Post(() => listener.OnInitialized(store, store));
        }
    }

    // The store behind the controller. Prices come from LocalizedPrices when a test or caller fills it, else "--".
    public class FakeStore : IStoreController, IExtensionProvider {
        // Set only by a test: purchases are then paid and handed to ProcessPurchase with a generated receipt.
        public static bool PayForTests;
        // Local price strings by product id (e.g. "$0.99"), read when the store initialises.
        public static readonly Dictionary<string, string> LocalizedPrices = new Dictionary<string, string>();
        // ISO currency code that goes with LocalizedPrices.
        public static string CurrencyCode = "";

        readonly IStoreListener listener;
        readonly ProductCollection collection;

        internal FakeStore(IStoreListener listener, ConfigurationBuilder builder) {
            this.listener = listener;
            collection = new ProductCollection(builder.definitions.Select(d => new Product(d, Metadata(d.id))).ToArray());
        }

        static ProductMetadata Metadata(string id) {
            string price;
            // Prices come from LocalizedPrices, not from a store; the title is the id and the
            // description is empty. "$0.99" keeps "0.99" and gives 0.99, "1,99 €" gives 1.99, and
            // text that doesn't parse gives 0.
            if (!LocalizedPrices.TryGetValue(id, out price) || string.IsNullOrEmpty(price)) return new ProductMetadata("--", id, "", CurrencyCode, 0m);
            string digits = new string(price.Where(c => char.IsDigit(c) || c == '.' || c == ',').ToArray()).Replace(',', '.');
            decimal value;
            decimal.TryParse(digits, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
            return new ProductMetadata(price, id, "", CurrencyCode, value);
        }

        public ProductCollection products { get { return collection; } }

        public void InitiatePurchase(Product product) {
            Console.WriteLine("[Purchasing] purchase " + (product == null ? "null" : product.definition.id) + (PayForTests ? " paid (test)" : " unpaid"));
            if (product == null || !product.availableToPurchase) {
                Engine.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable));
                return;
            }
            // Without PayForTests every purchase fails as UserCancelled on the next frame, where
            // Unity IAP would open the store's purchase flow.
            if (!PayForTests) {
                Engine.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled));
                return;
            }
            Engine.Post(() => {
                string orderId = "GPA." + Digits(4) + "-" + Digits(4) + "-" + Digits(4) + "-" + Digits(5);
                product.transactionID = orderId;
                product.receipt = Receipt(product.definition.id, orderId);
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            });
        }

        // The purchase tokens of the paid receipts this store issued, which purchase verification accepts.
        internal static readonly HashSet<string> PaidTokens = new HashSet<string>();

        static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        // The Google Play receipt as Unity IAP wraps it: Store, TransactionID, and a Payload holding the purchase json and its signature.
        static string Receipt(string productId, string orderId) {
            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            lock (PaidTokens) PaidTokens.Add(token);
            string json = JsonSerializer.Serialize(new Dictionary<string, string> {
                { "orderId", orderId },
                { "packageName", Application.identifier },
                { "productId", productId },
                { "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture) },
                { "purchaseState", "0" },
                { "purchaseToken", token }
            }, plain);
            // The signature is a random GUID in Base64, not a Google Play signature over the json.
            string payload = JsonSerializer.Serialize(new Dictionary<string, string> {
                { "json", json },
                { "signature", Convert.ToBase64String(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString("N"))) }
            }, plain);
            return JsonSerializer.Serialize(new Dictionary<string, string> {
                { "Store", "GooglePlay" },
                { "TransactionID", orderId },
                { "Payload", payload }
            }, plain);
        }

        static readonly System.Random random = new System.Random();
        static string Digits(int n) {
            var sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append((char)('0' + random.Next(10)));
            return sb.ToString();
        }
    }
}
