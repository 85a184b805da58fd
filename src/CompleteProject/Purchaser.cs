/*
 * Connects the game to Unity Purchasing. It registers a fixed catalogue of consumable product ids
 * and waits for the store to initialize. It then copies product price strings into static slots
 * that other game scripts read, and routes finished or failed purchases to their handlers. Control
 * runs Start, then InitializePurchasing, then (asynchronously) OnInitialized and
 * SetLocalizedPrices; later BuyConsumable hands off to the store, which answers in ProcessPurchase
 * or OnPurchaseFailed. The store controller and extension provider are static, so every Purchaser
 * shares one connection. InAppPurchaseScript.instance must exist before initialization, because
 * its public key is read there and its static fields receive prices and receipt data.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;
using AssemblyCSharp;
namespace CompleteProject
{
    // Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        
        /// <summary>
        /// Set only in OnInitialized and never cleared in this class. While it is null, Start
        /// triggers initialization and IsInitialized reports false, so SetLocalizedPrices and
        /// BuyProductID do nothing.
        /// </summary>
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        /// <summary>
        /// Public static copy of the same controller, assigned together with m_StoreController in
        /// OnInitialized so other scripts can reach the store. IsInitialized does not look at this
        /// field.
        /// </summary>
        public static IStoreController storeController;
        /// <summary>
        /// Used here only by the IsInitialized check. Initialization counts as done only when both
        /// this provider and the controller are non-null.
        /// </summary>
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        // Product identifiers for all products capable of being purchased: 
        // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
        // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
        // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

        public const string SKU_coinpack1 = "coin_pack5";
        /// <summary>
        /// The string value is the id the store and ProcessPurchase match on. The number in the
        /// constant name differs from the number in its value (this one holds coin_pack1), so go by
        /// the value when matching a constant to a store listing.
        /// </summary>
        public const string SKU_coinpack2 = "coin_pack1";
        public const string SKU_coinpack3 = "coin_pack2";
        public const string SKU_coinpack4 = "coin_pack3";
        public const string SKU_coinpack5 = "coin_pack4";
        public const string SKU_coinpack6 = "coin_pack6";
        public const string SKU_gempack1 = "gem_pack1";
        public const string SKU_gempack2 = "gem_pack2";
        public const string SKU_gempack3 = "gem_pack3";
        /// <summary>
        /// SKU_gempack4 holds gem_pack5 and SKU_gempack5 holds gem_pack4. SetLocalizedPrices writes
        /// slots 10 and 11 by constant, so slot 10 gets the price of the product whose id is
        /// gem_pack5.
        /// </summary>
        public const string SKU_gempack4 = "gem_pack5";
        public const string SKU_gempack5 = "gem_pack4";
        public const string SKU_gempack6 = "gem_pack6";
        public const string SKU_combo_pack = "combo_pack";
        public const string SKU_starter_coin_pack = "starter_coin_pack";
        public const string SKU_starter_gem_pack = "starter_gem_pack";

        /// <summary>
        /// The unsuffixed starter packs above and these '1' variants are all registered and
        /// dispatched. However, SetLocalizedPrices fills price slots 14 and 15 only from these two.
        /// </summary>
        public const string SKU_starter_coin_pack1 = "starter_coin_pack1";
        public const string SKU_starter_gem_pack1 = "starter_gem_pack1";

        /// <summary>
        /// These four fill price slots 16 to 19 in declaration order and, like the base packs, are
        /// routed to purchaseSucceededEvent.
        /// </summary>
        public const string SKU_offer_coin_pack1 = "offer_coin_pack1";
        public const string SKU_offer_coin_pack2 = "offer_coin_pack2";
        public const string SKU_offer_gem_pack1 = "offer_gem_pack1";
        public const string SKU_offer_gem_pack2 = "offer_gem_pack2";

        // Xmas
        public const string ChristmasOffer_SKU_coinpack2 = "coin_pack1_christmas_offer";
        /// <summary>
        /// Every id in this group is registered and dispatched to purchaseSucceededEvent.
        /// SetLocalizedPrices reads no price for any of them.
        /// </summary>
        public const string ChristmasOffer_SKU_coinpack3 = "coin_pack2_christmas_offer";
        public const string ChristmasOffer_SKU_coinpack4 = "coin_pack3_christmas_offer";
        public const string ChristmasOffer_SKU_coinpack5 = "coin_pack4_christmas_offer";
        public const string ChristmasOffer_SKU_gempack2 = "gem_pack2_christmas_offer";
        public const string ChristmasOffer_SKU_gempack3 = "gem_pack3_christmas_offer";
        public const string ChristmasOffer_SKU_gempack4 = "gem_pack5_christmas_offer";
        public const string ChristmasOffer_SKU_gempack5 = "gem_pack4_christmas_offer";

        // CNY
        public const string ChineseOffer_SKU_coinpack2 = "coin_pack1_cny_offer";
        /// <summary>
        /// Within this group, only the two entries whose values end in cny_offer carry that suffix;
        /// the rest end in easter_offer. The value strings are what the store receives. The coin
        /// entries fill price slots 20 to 24, and the gem entries get no price slot.
        /// </summary>
        public const string ChineseOffer_SKU_coinpack3 = "coin_pack2_easter_offer";
        public const string ChineseOffer_SKU_coinpack4 = "coin_pack3_easter_offer";
        public const string ChineseOffer_SKU_coinpack5 = "coin_pack4_easter_offer";
        public const string ChineseOffer_SKU_coinpack6 = "coin_pack6_easter_offer";
        public const string ChineseOffer_SKU_gempack2 = "gem_pack2_cny_offer";
        public const string ChineseOffer_SKU_gempack3 = "gem_pack3_easter_offer";
        public const string ChineseOffer_SKU_gempack4 = "gem_pack5_easter_offer";
        public const string ChineseOffer_SKU_gempack5 = "gem_pack4_easter_offer";
        public const string ChineseOffer_SKU_gempack6 = "gem_pack6_easter_offer";
        public const string Easter_SKU_combo_pack = "combo_pack_easter_offer";

        // non payer offer skus
        public const string NPU_Starter_Offer = "combo_pack_npu_starter_offer";
        /// <summary>
        /// The three non-payer offers fill IAPMenuUIElements.nonPayerOfferLocalizedPrices[0..2] in
        /// declaration order. Their purchases go to IAPMenuUIElements.PurchaseSuccess rather than
        /// purchaseSucceededEvent.
        /// </summary>
        public const string NPU_FortNightly_Offer = "combo_pack_npu_fortnightly_offer";
        public const string NPU_Monthly_Offer = "combo_pack_npu_monthly_offer";

        // payer offer skus
        public const string PU_FortNightly_Offer1 = "combo_pack_pu_fortnightly_offer1";
        /// <summary>
        /// Fortnightly ids 1 to 3 fill payerFortnightlyOfferLocalizedPrices[0..2], and monthly ids
        /// 1 to 3 fill payerMonthlyOfferLocalizedPrices[0..2]. All six purchases go to
        /// IAPMenuUIElements.PurchaseSuccess.
        /// </summary>
        public const string PU_FortNightly_Offer2 = "combo_pack_pu_fortnightly_offer2";
        public const string PU_FortNightly_Offer3 = "combo_pack_pu_fortnightly_offer3";
        public const string PU_Monthly_Offer1 = "combo_pack_pu_monthly_offer1";
        public const string PU_Monthly_Offer2 = "combo_pack_pu_monthly_offer2";
        public const string PU_Monthly_Offer3 = "combo_pack_pu_monthly_offer3";

        /// <summary>
        /// Both mini-store products map to MiniStoreScript. The first sets priceStringOne and
        /// reports index 0 on purchase; the second sets priceStringTwo and reports index 1.
        /// </summary>
        public const string Mini_Store_1 = "combo_pack_cms_5";
        public const string Mini_Store_2 = "combo_pack_cms_10";

        /// <summary>
        /// Of the nine picnic ids, only this one has its price read, into
        /// IAPMenuUIElements.defaultSummerOfferLocalizedPrice. All nine are dispatched to
        /// IAPMenuUIElements.PurchaseSuccess.
        /// </summary>
        public const string coin_pack2_npu_picnic_offer = "coin_pack2_npu_picnic_offer";
        public const string coin_pack3_npu_picnic_offer = "coin_pack3_npu_picnic_offer";
        public const string coin_pack4_pu_picnic_offer = "coin_pack4_pu_picnic_offer";
        public const string coin_pack6_pu_picnic_offer = "coin_pack6_pu_picnic_offer";
        public const string gem_pack3_npu_picnic_offer = "gem_pack3_npu_picnic_offer";
        public const string gem_pack4_pu_picnic_offer = "gem_pack4_pu_picnic_offer";
        public const string gem_pack5_npu_picnic_offer = "gem_pack5_npu_picnic_offer";
        public const string gem_pack6_pu_picnic_offer = "gem_pack6_pu_picnic_offer";
        public const string combo_pack_pu_picnic_offer = "combo_pack_pu_picnic_offer";

        /// <summary>
        /// Set by the first Purchaser whose Start runs while it is null. Later instances leave it
        /// pointing at that one.
        /// </summary>
        public static Purchaser instance;

        /// <summary>
        /// Unity calls Start once, before the object's first frame update. The check reads the
        /// static controller, so a second Purchaser created after a successful initialization does
        /// not register again. One created while the first initialization is still pending, or
        /// after it failed, calls InitializePurchasing again, because the controller is still null.
        /// </summary>
        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
        }

        /// <summary>
        /// Public, so other scripts can start initialization themselves. The IsInitialized guard
        /// turns any call after success into a no-op.
        /// </summary>
        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                return;
            }
            // StandardPurchasingModule picks the store for the current platform. The builder
            // gathers the Google Play settings and every product before it is passed to
            // UnityPurchasing.Initialize at the end of this method.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // Reads the public key from InAppPurchaseScript.instance. If that instance is null,
            // this line throws a NullReferenceException and no product is registered.
            builder.Configure<IGooglePlayConfiguration>().SetPublicKey(InAppPurchaseScript.instance.publicKey);
            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
            builder.AddProduct(SKU_coinpack1, ProductType.Consumable);
            // Every product is registered as Consumable, so the same id can be bought again once a
            // purchase is completed. ProcessPurchase returns Complete for each one.
            builder.AddProduct(SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack6, ProductType.Consumable);
            builder.AddProduct(SKU_gempack1, ProductType.Consumable);
            builder.AddProduct(SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(SKU_gempack5, ProductType.Consumable);
            builder.AddProduct(SKU_gempack6, ProductType.Consumable);
            builder.AddProduct(SKU_combo_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_coin_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_gem_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_coin_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_starter_gem_pack1, ProductType.Consumable);

            // The controller knows only the ids added to this builder. For an id passed to
            // BuyConsumable that is not listed here, WithID finds nothing and the purchase is
            // skipped without notice.
            builder.AddProduct(SKU_offer_coin_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_offer_coin_pack2, ProductType.Consumable);
            builder.AddProduct(SKU_offer_gem_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_offer_gem_pack2, ProductType.Consumable);


            builder.AddProduct(ChristmasOffer_SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack5, ProductType.Consumable);

            builder.AddProduct(ChineseOffer_SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack6, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack5, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack6, ProductType.Consumable);
            builder.AddProduct(Easter_SKU_combo_pack, ProductType.Consumable);

            builder.AddProduct(NPU_Starter_Offer, ProductType.Consumable);
            builder.AddProduct(NPU_FortNightly_Offer, ProductType.Consumable);
            builder.AddProduct(NPU_Monthly_Offer, ProductType.Consumable);

            builder.AddProduct(PU_FortNightly_Offer1, ProductType.Consumable);
            builder.AddProduct(PU_FortNightly_Offer2, ProductType.Consumable);
            builder.AddProduct(PU_FortNightly_Offer3, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer1, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer2, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer3, ProductType.Consumable);

            // summer
            builder.AddProduct(coin_pack2_npu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(coin_pack3_npu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(coin_pack4_pu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(coin_pack6_pu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(gem_pack3_npu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(gem_pack4_pu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(gem_pack5_npu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(gem_pack6_pu_picnic_offer, ProductType.Consumable);
            builder.AddProduct(combo_pack_pu_picnic_offer, ProductType.Consumable);

            // These are the last products registered. UnityPurchasing.Initialize then runs
            // asynchronously, so prices are not yet set when InitializePurchasing returns.
            builder.AddProduct(Mini_Store_1, ProductType.Consumable);
            builder.AddProduct(Mini_Store_2, ProductType.Consumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
        /// <summary>
        /// True only after OnInitialized has stored both the controller and the extension provider.
        /// OnInitializeFailed is empty, so after a failure both stay null and this keeps returning
        /// false.
        /// </summary>
        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }
        /// <summary>
        /// Called from OnInitialized and publicly callable, but does nothing before initialization.
        /// It writes each priced product's localized price string into static arrays and fields of
        /// other scripts, then asks InAppPurchaseScript to apply them. Products without a block
        /// below never get a price slot.
        /// </summary>
        public void SetLocalizedPrices()
        {
            if (IsInitialized())
            {
                var products = m_StoreController.products;
                // Scans the whole catalogue and stops at the first product that has both a receipt
                // and a transaction id.
                for (int i = 0; i < products.all.Length; i++)
                {
                    // The receipt is compared with the literal text "Null", not with a null
                    // reference. A product whose receipt reference is null passes this test and is
                    // then judged by its transaction id alone.
                    if (products.all[i].receipt != "Null" && !string.IsNullOrEmpty(products.all[i].transactionID))
                    {
                        // This class only ever sets the shared flag to true and never resets it.
                        // One matching product is enough, hence the break.
                        InAppPurchaseScript.isTransactionPending = true;
                        break;
                    }
                }

                // Each block looks the product up by store-specific id and copies its price only
                // if the returned definition's id equals the constant. Slots follow the constant
                // names, not the values, so slot 0 receives the price of the product whose id is
                // coin_pack5.
                if (products.WithStoreSpecificID(SKU_coinpack1).definition.id == SKU_coinpack1)
                {
                    InAppPurchaseScript.localizedPriceValue[0] = products.WithStoreSpecificID(SKU_coinpack1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_coinpack2).definition.id == SKU_coinpack2)
                {
                    InAppPurchaseScript.localizedPriceValue[1] = products.WithStoreSpecificID(SKU_coinpack2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_coinpack3).definition.id == SKU_coinpack3)
                {
                    InAppPurchaseScript.localizedPriceValue[2] = products.WithStoreSpecificID(SKU_coinpack3).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_coinpack4).definition.id == SKU_coinpack4)
                {
                    InAppPurchaseScript.localizedPriceValue[3] = products.WithStoreSpecificID(SKU_coinpack4).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_coinpack5).definition.id == SKU_coinpack5)
                {
                    InAppPurchaseScript.localizedPriceValue[4] = products.WithStoreSpecificID(SKU_coinpack5).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_coinpack6).definition.id == SKU_coinpack6)
                {
                    // The coin run skips slot 5 and uses slot 6 for the sixth coin pack. Slot 5 is
                    // filled by the combo pack further down.
                    InAppPurchaseScript.localizedPriceValue[6] = products.WithStoreSpecificID(SKU_coinpack6).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack1).definition.id == SKU_gempack1)
                {
                    InAppPurchaseScript.localizedPriceValue[7] = products.WithStoreSpecificID(SKU_gempack1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack2).definition.id == SKU_gempack2)
                {
                    InAppPurchaseScript.localizedPriceValue[8] = products.WithStoreSpecificID(SKU_gempack2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack3).definition.id == SKU_gempack3)
                {
                    InAppPurchaseScript.localizedPriceValue[9] = products.WithStoreSpecificID(SKU_gempack3).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack4).definition.id == SKU_gempack4)
                {
                    InAppPurchaseScript.localizedPriceValue[10] = products.WithStoreSpecificID(SKU_gempack4).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack5).definition.id == SKU_gempack5)
                {
                    InAppPurchaseScript.localizedPriceValue[11] = products.WithStoreSpecificID(SKU_gempack5).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_gempack6).definition.id == SKU_gempack6)
                {
                    // Slot 13 holds the sixth gem pack, because slot 12 is taken by the combo
                    // pack.
                    InAppPurchaseScript.localizedPriceValue[13] = products.WithStoreSpecificID(SKU_gempack6).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_combo_pack).definition.id == SKU_combo_pack)
                {
                    // The combo pack price is written twice, into slot 5 and slot 12. This places
                    // it at the end of both the coin run (slots 0 to 6) and the gem run (slots 7
                    // to 13).
                    InAppPurchaseScript.localizedPriceValue[5] = products.WithStoreSpecificID(SKU_combo_pack).metadata.localizedPriceString;
                    InAppPurchaseScript.localizedPriceValue[12] = products.WithStoreSpecificID(SKU_combo_pack).metadata.localizedPriceString;
                }
                // Slots 14 and 15 take the '1' starter variants; the unsuffixed starter ids get no
                // price here.
                if (products.WithStoreSpecificID(SKU_starter_coin_pack1).definition.id == SKU_starter_coin_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[14] = products.WithStoreSpecificID(SKU_starter_coin_pack1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_starter_gem_pack1).definition.id == SKU_starter_gem_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[15] = products.WithStoreSpecificID(SKU_starter_gem_pack1).metadata.localizedPriceString;
                }

                // localizedPriceValue must hold at least 26 entries, because indexes up to 25 are
                // written. Any slot without a matching block keeps whatever value it already had.
                if (products.WithStoreSpecificID(SKU_offer_coin_pack1).definition.id == SKU_offer_coin_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[16] = products.WithStoreSpecificID(SKU_offer_coin_pack1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_offer_coin_pack2).definition.id == SKU_offer_coin_pack2)
                {
                    InAppPurchaseScript.localizedPriceValue[17] = products.WithStoreSpecificID(SKU_offer_coin_pack2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_offer_gem_pack1).definition.id == SKU_offer_gem_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[18] = products.WithStoreSpecificID(SKU_offer_gem_pack1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(SKU_offer_gem_pack2).definition.id == SKU_offer_gem_pack2)
                {
                    InAppPurchaseScript.localizedPriceValue[19] = products.WithStoreSpecificID(SKU_offer_gem_pack2).metadata.localizedPriceString;
                }

                // Only this group's coin entries, in slots 20 to 24, are priced here. Its gem ids
                // and all of the Christmas ids are never read.
                if (products.WithStoreSpecificID(ChineseOffer_SKU_coinpack2).definition.id == ChineseOffer_SKU_coinpack2)
                {
                    InAppPurchaseScript.localizedPriceValue[20] = products.WithStoreSpecificID(ChineseOffer_SKU_coinpack2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(ChineseOffer_SKU_coinpack3).definition.id == ChineseOffer_SKU_coinpack3)
                {
                    InAppPurchaseScript.localizedPriceValue[21] = products.WithStoreSpecificID(ChineseOffer_SKU_coinpack3).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(ChineseOffer_SKU_coinpack4).definition.id == ChineseOffer_SKU_coinpack4)
                {
                    InAppPurchaseScript.localizedPriceValue[22] = products.WithStoreSpecificID(ChineseOffer_SKU_coinpack4).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(ChineseOffer_SKU_coinpack5).definition.id == ChineseOffer_SKU_coinpack5)
                {
                    InAppPurchaseScript.localizedPriceValue[23] = products.WithStoreSpecificID(ChineseOffer_SKU_coinpack5).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(ChineseOffer_SKU_coinpack6).definition.id == ChineseOffer_SKU_coinpack6)
                {
                    InAppPurchaseScript.localizedPriceValue[24] = products.WithStoreSpecificID(ChineseOffer_SKU_coinpack6).metadata.localizedPriceString;
                }

                // Slot 25 is the highest index written into localizedPriceValue.
                if (products.WithStoreSpecificID(Easter_SKU_combo_pack).definition.id == Easter_SKU_combo_pack)
                {
                    InAppPurchaseScript.localizedPriceValue[25] = products.WithStoreSpecificID(Easter_SKU_combo_pack).metadata.localizedPriceString;
                }

                // Non-payer offer prices go to IAPMenuUIElements.nonPayerOfferLocalizedPrices at
                // indexes 0 to 2, in starter, fortnightly, monthly order.
                if (products.WithStoreSpecificID(NPU_Starter_Offer).definition.id == NPU_Starter_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[0] = products.WithStoreSpecificID(NPU_Starter_Offer).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(NPU_FortNightly_Offer).definition.id == NPU_FortNightly_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[1] = products.WithStoreSpecificID(NPU_FortNightly_Offer).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(NPU_Monthly_Offer).definition.id == NPU_Monthly_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[2] = products.WithStoreSpecificID(NPU_Monthly_Offer).metadata.localizedPriceString;
                }

                // Payer offers are split by cadence into two arrays, each indexed 0 to 2 by the
                // offer's trailing number minus one.
                if (products.WithStoreSpecificID(PU_FortNightly_Offer1).definition.id == PU_FortNightly_Offer1)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[0] = products.WithStoreSpecificID(PU_FortNightly_Offer1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(PU_FortNightly_Offer2).definition.id == PU_FortNightly_Offer2)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[1] = products.WithStoreSpecificID(PU_FortNightly_Offer2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(PU_FortNightly_Offer3).definition.id == PU_FortNightly_Offer3)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[2] = products.WithStoreSpecificID(PU_FortNightly_Offer3).metadata.localizedPriceString;
                }

                if (products.WithStoreSpecificID(PU_Monthly_Offer1).definition.id == PU_Monthly_Offer1)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[0] = products.WithStoreSpecificID(PU_Monthly_Offer1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(PU_Monthly_Offer2).definition.id == PU_Monthly_Offer2)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[1] = products.WithStoreSpecificID(PU_Monthly_Offer2).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(PU_Monthly_Offer3).definition.id == PU_Monthly_Offer3)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[2] = products.WithStoreSpecificID(PU_Monthly_Offer3).metadata.localizedPriceString;
                }

                // A single picnic price fills the summer offer field; none of the other picnic ids
                // is read.
                if (products.WithStoreSpecificID(coin_pack2_npu_picnic_offer).definition.id == coin_pack2_npu_picnic_offer)
                {
                    IAPMenuUIElements.defaultSummerOfferLocalizedPrice = products.WithStoreSpecificID(coin_pack2_npu_picnic_offer).metadata.localizedPriceString;
                }

                // MiniStoreScript receives the mini-store prices as two separate static strings
                // rather than as array entries.
                if (products.WithStoreSpecificID(Mini_Store_1).definition.id == Mini_Store_1)
                {
                    MiniStoreScript.priceStringOne = products.WithStoreSpecificID(Mini_Store_1).metadata.localizedPriceString;
                }
                if (products.WithStoreSpecificID(Mini_Store_2).definition.id == Mini_Store_2)
                {
                    MiniStoreScript.priceStringTwo = products.WithStoreSpecificID(Mini_Store_2).metadata.localizedPriceString;
                }
                // The currency code comes from this one product, without the id check used above.
                // ProcessPurchase later overwrites it with the code of whatever product was
                // bought.
                Global.IAPCurrencyCode = products.WithStoreSpecificID(SKU_offer_gem_pack2).metadata.isoCurrencyCode;

                // Runs after every slot above has been written, so LocalizePrices sees the full
                // set. It needs InAppPurchaseScript.instance to be non-null.
                InAppPurchaseScript.instance.LocalizePrices();
            }
        }

        /// <summary>
        /// Public entry point for starting a purchase. It forwards the generic product id
        /// unchanged, so the id must be one of the constants registered in InitializePurchasing.
        /// </summary>
        public void BuyConsumable(string id)
        {
            BuyProductID(id);
        }

        /// <summary>
        /// Gives no feedback on either failure path. If purchasing is not initialized, or the id is
        /// not found or not available to buy, the call simply returns and no callback follows.
        /// </summary>
        private void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);
                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    // Starts the store's purchase flow. The outcome arrives later, asynchronously,
                    // in ProcessPurchase on success or in OnPurchaseFailed otherwise.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                }
            }
            // Otherwise ...
            else
            {
            }
        }

        /// <summary>
        /// Callback from UnityPurchasing.Initialize on success. On failure the store calls
        /// OnInitializeFailed instead, which does nothing. The fields then stay null, no prices are
        /// set, and BuyConsumable stays a no-op until Start or InitializePurchasing runs again.
        /// </summary>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_StoreController = controller;
            storeController = controller;
            // Both static fields must be set before SetLocalizedPrices runs. It checks
            // IsInitialized first and would otherwise skip all price work.
            m_StoreExtensionProvider = extensions;
            // Prices become available only from this point, not when InitializePurchasing returns.
            SetLocalizedPrices();
        }
        // UNITYPURCHASING – OnInitializeFailed()
        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }
        // UNITYPURCHASING – ProcessPurchase()
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // The bought product's currency and price are kept in Global. localizedPrice is a
            // decimal, and ToString formats it with the current culture.
            Global.IAPCurrencyCode = args.purchasedProduct.metadata.isoCurrencyCode;
            Global.IAPPrice = args.purchasedProduct.metadata.localizedPrice.ToString();

            // Each value below is stored in static members of InAppPurchaseScript before any
            // handler is called, so whichever handler runs can read the purchase details from
            // there.
            InAppPurchaseScript.purchasedSKU = args.purchasedProduct.definition.id;
            // The receipt is unpacked in three JSON layers. The outer receipt gives Store and
            // Payload; Payload gives json and signature; that json gives orderId, productId and
            // purchaseToken, following the nested layout of a Google Play receipt.
            SetResponseReciept responceReceipt = JsonUtility.FromJson<SetResponseReciept>(args.purchasedProduct.receipt);
            InAppPurchaseScript.storeName = responceReceipt.Store;
            SetResponsePayload responcePayload = JsonUtility.FromJson<SetResponsePayload>(responceReceipt.Payload);
            InAppPurchaseScript.originalJson = responcePayload.json;
            SetResponseJSON responseJson = JsonUtility.FromJson<SetResponseJSON>(responcePayload.json);
            // The signature and the inner json string are kept as raw text next to the ids parsed
            // from them.
            InAppPurchaseScript.signature = responcePayload.signature;
            InAppPurchaseScript.transaction_id = responseJson.orderId;
            InAppPurchaseScript.product_id = responseJson.productId;
            InAppPurchaseScript.purchaseToken = responseJson.purchaseToken;
            // payLoad keeps the whole unparsed Payload string, in addition to the pieces taken
            // from it above.
            InAppPurchaseScript.payLoad = responceReceipt.Payload;

            // Dispatch is an ordinal, case-sensitive else-if chain: the first match wins, and each
            // branch passes the constant and the raw receipt on. Whatever branch runs, including
            // none for an unknown id, the method returns Complete. The store therefore treats the
            // transaction as finished and does not deliver it again.
            if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack1, StringComparison.Ordinal))
            {
                // Base coin and gem packs, the combo pack, starter packs and the four offer packs
                // all end up in purchaseSucceededEvent with their own id.
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_combo_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_combo_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_coin_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_coin_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_gem_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_gem_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_coin_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_coin_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_gem_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_gem_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_coin_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_coin_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_coin_pack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_coin_pack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_gem_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_gem_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_gem_pack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_gem_pack2, args.purchasedProduct.receipt);
            }



            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack2, StringComparison.Ordinal))
            {
                // Christmas ids share purchaseSucceededEvent with the base packs. The handler
                // receives the offer id itself, not the base pack id.
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack5, args.purchasedProduct.receipt);
            }


            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack6, args.purchasedProduct.receipt);
            }


            else if (String.Equals(args.purchasedProduct.definition.id, Easter_SKU_combo_pack, StringComparison.Ordinal))
            {
                // The Easter combo is the last id routed to purchaseSucceededEvent; every id after
                // it goes elsewhere.
                InAppPurchaseScript.instance.purchaseSucceededEvent(Easter_SKU_combo_pack, args.purchasedProduct.receipt);
            }

            else if (String.Equals(args.purchasedProduct.definition.id, NPU_Starter_Offer, StringComparison.Ordinal))
            {
                // Offer purchases are routed through
                // InAppPurchaseScript.instance.iAPMenuUIElements, so that reference must be set as
                // well as the instance.
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_Starter_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, NPU_FortNightly_Offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_FortNightly_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, NPU_Monthly_Offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_Monthly_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer3, args.purchasedProduct.receipt);
            }


            // summer
            else if (String.Equals(args.purchasedProduct.definition.id, coin_pack2_npu_picnic_offer, StringComparison.Ordinal))
            {
                // All nine picnic ids, non-payer and payer alike, take the same IAPMenuUIElements
                // path with their own id and receipt.
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(coin_pack2_npu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, coin_pack3_npu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(coin_pack3_npu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, coin_pack4_pu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(coin_pack4_pu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, coin_pack6_pu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(coin_pack6_pu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, gem_pack3_npu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(gem_pack3_npu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, gem_pack4_pu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(gem_pack4_pu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, gem_pack5_npu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(gem_pack5_npu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, gem_pack6_pu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(gem_pack6_pu_picnic_offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, combo_pack_pu_picnic_offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(combo_pack_pu_picnic_offer, args.purchasedProduct.receipt);
            }


            else if (String.Equals(args.purchasedProduct.definition.id, Mini_Store_1, StringComparison.Ordinal))
            {
                // Mini-store purchases are logged and then reported to MiniStoreScript by index
                // rather than by id. No receipt is passed on, although the receipt fields above
                // were still stored.
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                MiniStoreScript.instance.PurchaseSuccess(0);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Mini_Store_2, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                // Index 1 pairs with Mini_Store_2, matching priceStringTwo set in
                // SetLocalizedPrices.
                MiniStoreScript.instance.PurchaseSuccess(1);
            }

            // Or ... an unknown product has been purchased by this user. Fill in additional products here....
            else
            {
            }
            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
            return PurchaseProcessingResult.Complete;
        }
        // UNITYPURCHASING – OnPurchaseFailed()
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // Every failure is forwarded with a fixed first argument of 0 and the failure reason's
            // enum name as text. The product argument is not used.
            InAppPurchaseScript.instance.purchaseFailedEvent(0, failureReason.ToString());
        }
    }
}
