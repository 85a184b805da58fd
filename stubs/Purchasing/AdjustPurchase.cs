// Stand-in for the Adjust purchase SDK (com.adjust.sdk.purchase): a purchase verification passes only for a purchase token that the billing stand-in issued for a paid purchase (so only after a test's FakeStore.PayForTests), else answers not verified, through the callback, on the next frame.
using System;
using UnityEngine;

namespace com.adjust.sdk.purchase {
    public enum ADJPVerificationState { ADJPVerificationStatePassed, ADJPVerificationStateNotVerified }

    public class ADJPVerificationInfo {
        public int? StatusCode { get; set; }
        public string Message { get; set; }
        public ADJPVerificationState? VerificationState { get; set; }
    }

    public static class AdjustPurchase {
        public static void VerifyPurchaseAndroid(string itemSku, string itemToken, string developerPayload, Action<ADJPVerificationInfo> verificationInfoCallback, string sceneName = "AdjustPurchase") {
            bool passed;
            lock (UnityEngine.Purchasing.FakeStore.PaidTokens) passed = itemToken != null && UnityEngine.Purchasing.FakeStore.PaidTokens.Contains(itemToken);
            Console.WriteLine("[Adjust] verify " + itemSku + (passed ? " -> passed" : " -> not verified"));
            if (verificationInfoCallback == null) return;
            var info = passed
                ? new ADJPVerificationInfo { StatusCode = 200, Message = "Purchase verified", VerificationState = ADJPVerificationState.ADJPVerificationStatePassed }
                : new ADJPVerificationInfo { Message = "Purchase not verified", VerificationState = ADJPVerificationState.ADJPVerificationStateNotVerified };
            Engine.Post(() => verificationInfoCallback(info));
        }
    }
}
