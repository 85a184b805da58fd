// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init succeeds, login signs in a local player (FB_USER_ID), Canvas.Pay answers unpaid (only a test's FakeStore.PayForTests makes it pay), app events are recorded and printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity {
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public interface IResult {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult {
    }

    public interface IPayResult : IResult { }

    public interface IAppRequestResult : IResult { }

    public interface IGraphResult : IResult {
        IList<object> ResultList { get; }
    }

    class Result : ILoginResult, IPayResult, IAppRequestResult, IGraphResult {
        public Result(IDictionary<string, object> result, string error, bool cancelled) {
            ResultDictionary = result ?? new Dictionary<string, object>();
            Error = error;
            Cancelled = cancelled;
            RawResult = Facebook.MiniJSON.Json.Serialize(ResultDictionary);
            ResultList = ResultDictionary.TryGetValue("data", out object data) ? data as IList<object> : null;
        }
        public string Error { get; private set; }
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public string RawResult { get; private set; }
        public bool Cancelled { get; private set; }
        public AccessToken AccessToken { get; set; }
        public IList<object> ResultList { get; private set; }
    }

    public class AccessToken {
        internal AccessToken(string userId, string tokenString, IEnumerable<string> permissions) {
            UserId = userId;
            TokenString = tokenString;
            Permissions = permissions.ToList();
        }
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
    }

    public class AppEvent {
        public string Name;
        public float? ValueToSum;
        public Dictionary<string, object> Parameters;
    }

    public static class FB {
        // Every app event the game logged, in order.
        public static readonly List<AppEvent> LoggedEvents = new List<AppEvent>();

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        // The token is kept in the data folder, as the SDK keeps it on the device between sessions.
        static string TokenFile { get { return Path.Combine(Application.persistentDataPath, "FacebookAccessToken.json"); } }

        /// <summary>
        /// onHideUnity and authResponse are ignored; a token saved by an earlier LogIn is restored
        /// before onInitComplete runs, otherwise the player starts logged out.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null) {
            Engine.Post(() => {
                AccessToken.CurrentAccessToken = null;
                if (File.Exists(TokenFile)) {
                    var saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(TokenFile));
                    AccessToken.CurrentAccessToken = new AccessToken(saved["UserId"], saved["TokenString"], saved["Permissions"].Split(',', StringSplitOptions.RemoveEmptyEntries));
                }
                IsInitialized = true;
                if (onInitComplete != null) onInitComplete();
            });
        }

        public static void ActivateApp() { LogAppEvent("fb_mobile_activate_app"); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) { LogIn(permissions, callback); }

        /// <summary>
        /// Unlike the SDK, no dialog is shown and login never fails or is cancelled; a new token
        /// string is made each time, and a same-user login keeps the old permissions and adds the
        /// requested ones.
        /// </summary>
        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
            string userId = Environment.GetEnvironmentVariable("FB_USER_ID");
            if (string.IsNullOrEmpty(userId)) userId = "local-fb-user";
            var granted = (permissions ?? Enumerable.Empty<string>()).ToList();
            if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.UserId == userId)
                granted = AccessToken.CurrentAccessToken.Permissions.Union(granted).ToList();
            var token = new AccessToken(userId, Guid.NewGuid().ToString("N"), granted);
            Console.WriteLine("[Facebook] login " + userId);
            Engine.Post(() => {
                AccessToken.CurrentAccessToken = token;
                File.WriteAllText(TokenFile, JsonSerializer.Serialize(new Dictionary<string, string> {
                    { "UserId", token.UserId }, { "TokenString", token.TokenString }, { "Permissions", string.Join(",", token.Permissions) }
                }));
                var result = new Result(new Dictionary<string, object> {
                    { "user_id", token.UserId }, { "access_token", token.TokenString }, { "granted_permissions", string.Join(",", token.Permissions) }
                }, null, false) { AccessToken = token };
                if (callback != null) callback(result);
            });
        }

        public static void LogOut() {
            Console.WriteLine("[Facebook] logout");
            AccessToken.CurrentAccessToken = null;
            if (File.Exists(TokenFile)) File.Delete(TokenFile);
        }

        // Graph calls about the player answer with the player's id; any other edge answers an empty list.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) {
            AccessToken token = AccessToken.CurrentAccessToken;
            Engine.Post(() => {
                Result result;
                // method and formData are ignored and no Graph request is made; the token was read
                // at call time, so a LogOut before the callback still answers as logged in.
                string path = query.Split('?')[0].Trim('/');
                if (token == null) result = new Result(null, "Not logged in", false);
                else if (path == "me") result = new Result(new Dictionary<string, object> { { "id", token.UserId }, { "name", token.UserId } }, null, false);
                else result = new Result(new Dictionary<string, object> { { "data", new List<object>() } }, null, false);
                if (callback != null) callback(result);
            });
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null) {
            // Every request answers cancelled without a dialog, whatever the recipients or data.
            Console.WriteLine("[Facebook] app request " + message + " -> cancelled");
            Engine.Post(() => {
                if (callback != null) callback(new Result(new Dictionary<string, object> { { "cancelled", true } }, null, true));
            });
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) {
            var e = new AppEvent { Name = logEvent, ValueToSum = valueToSum, Parameters = parameters ?? new Dictionary<string, object>() };
            LoggedEvents.Add(e);
            Console.WriteLine("[Facebook] event " + logEvent + " {" + string.Join(",", e.Parameters.Select(p => p.Key + "=" + p.Value)) + "}");
        }

        public static class Canvas {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null) {
                // PayForTests is read when Pay is called, not when the callback runs; action, the
                // quantity limits and the ids are ignored.
                bool paid = UnityEngine.Purchasing.FakeStore.PayForTests;
                Console.WriteLine("[Facebook] pay " + product + " x" + quantity + (paid ? " -> paid (test)" : " -> unpaid"));
                Engine.Post(() => {
                    if (callback == null) return;
                    if (!paid) callback(new Result(new Dictionary<string, object> { { "cancelled", true } }, "User canceled the order", true));
                    else callback(new Result(new Dictionary<string, object> { { "payment_id", Guid.NewGuid().ToString("N") }, { "quantity", quantity }, { "status", "completed" } }, null, false));
                });
            }
        }
    }
}
