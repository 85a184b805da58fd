// Stand-in for the Tapjoy SDK (TapjoyUnity): connect succeeds, placements are ready, the offerwall shows and is dismissed; earned currency is the setting TAPJOY_EARNED_CURRENCY, reported once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace TapjoyUnity {
    public class Tapjoy {
        public delegate void OnConnectSuccessHandler();
        public delegate void OnConnectFailureHandler();
        public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
        public delegate void OnGetCurrencyBalanceResponseFailureHandler(string error);
        public delegate void OnEarnedCurrencyHandler(string currencyName, int amount);

        public static event OnConnectSuccessHandler OnConnectSuccess;
        public static event OnConnectFailureHandler OnConnectFailure;
        public static event OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
        public static event OnGetCurrencyBalanceResponseFailureHandler OnGetCurrencyBalanceResponseFailure;
        public static event OnEarnedCurrencyHandler OnEarnedCurrency;

        // Every call the game made, as printed.
        public static readonly List<string> Calls = new List<string>();

        public static bool IsConnected { get; private set; }

        internal static void Record(string line) {
            Calls.Add(line);
            Console.WriteLine("[Tapjoy] " + line);
        }

        /// <summary>
        /// Connect always succeeds here, a frame later, so OnConnectFailure is never raised, unlike
        /// the SDK, which can fail to connect.
        /// </summary>
        public static void Connect() {
            Record("connect");
            Engine.Post(() => {
                IsConnected = true;
                if (OnConnectSuccess != null) OnConnectSuccess();
            });
        }

        // The amount already reported lives in the data folder, so an amount is earned once per device.
        static string ReportedFile { get { return Path.Combine(Application.persistentDataPath, "TapjoyReportedCurrency.txt"); } }

        public static void GetCurrencyBalance() {
            Record("getCurrencyBalance");
            Engine.Post(() => {
                if (!IsConnected) {
                    if (OnGetCurrencyBalanceResponseFailure != null) OnGetCurrencyBalanceResponseFailure("Tapjoy is not connected");
                    return;
                }
                string currencyName = Environment.GetEnvironmentVariable("TAPJOY_CURRENCY_NAME") ?? "currency";
                int balance, reported = 0;
                // The balance is this setting, not a server's; unset or non-numeric gives 0.
                int.TryParse(Environment.GetEnvironmentVariable("TAPJOY_EARNED_CURRENCY"), out balance);
                if (File.Exists(ReportedFile)) int.TryParse(File.ReadAllText(ReportedFile), out reported);
                if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse(currencyName, balance);
                // Only the rise over the stored amount is earned: a balance of 50 with 30 reported
                // earns 20 and stores 50; a lower balance earns nothing and leaves the file as it
                // is.
                int earned = balance - reported;
                if (earned <= 0) return;
                File.WriteAllText(ReportedFile, balance.ToString(CultureInfo.InvariantCulture));
                Record("earned " + earned + " " + currencyName);
                if (OnEarnedCurrency != null) OnEarnedCurrency(currencyName, earned);
            });
        }
    }

    public class TJActionRequest {
        public void Completed() { }
    }

    public class TJPlacement {
        public delegate void OnRequestSuccessHandler(TJPlacement placement);
        public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
        public delegate void OnContentReadyHandler(TJPlacement placement);
        public delegate void OnContentShowHandler(TJPlacement placement);
        public delegate void OnContentDismissHandler(TJPlacement placement);
        public delegate void OnPurchaseRequestHandler(TJPlacement placement, TJActionRequest request, string productId);
        public delegate void OnRewardRequestHandler(TJPlacement placement, TJActionRequest request, string itemId, int quantity);

        public static event OnRequestSuccessHandler OnRequestSuccess;
        public static event OnRequestFailureHandler OnRequestFailure;
        public static event OnContentReadyHandler OnContentReady;
        public static event OnContentShowHandler OnContentShow;
        public static event OnContentDismissHandler OnContentDismiss;
        public static event OnPurchaseRequestHandler OnPurchaseRequest;
        public static event OnRewardRequestHandler OnRewardRequest;

        readonly string placementName;
        bool contentAvailable;

        TJPlacement(string placementName) { this.placementName = placementName; }

        public static TJPlacement CreatePlacement(string placementName) { return new TJPlacement(placementName); }

        public bool IsContentAvailable() { return contentAvailable; }

        public void RequestContent() {
            Tapjoy.Record("request " + placementName);
            Engine.Post(() => {
                if (!Tapjoy.IsConnected) {
                    if (OnRequestFailure != null) OnRequestFailure(this, "Tapjoy is not connected");
                    return;
                }
                // Once connected, every request here gets content, and OnPurchaseRequest and
                // OnRewardRequest are never raised, unlike the SDK, which raises them from content
                // actions.
                contentAvailable = true;
                if (OnRequestSuccess != null) OnRequestSuccess(this);
                Engine.Post(() => { if (OnContentReady != null) OnContentReady(this); });
            });
        }

        public void ShowContent() {
            Tapjoy.Record("show " + placementName);
            if (!contentAvailable) return;
            Engine.Post(() => {
                if (OnContentShow != null) OnContentShow(this);
                Engine.Post(() => { if (OnContentDismiss != null) OnContentDismiss(this); });
            });
        }
    }
}
