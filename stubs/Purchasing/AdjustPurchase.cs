// Stand-in for the Adjust purchase SDK (com.adjust.sdk.purchase): every purchase verification answers not verified, through the callback, on the next frame.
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
            Console.WriteLine("[Adjust] verify " + itemSku + " -> not verified");
            if (verificationInfoCallback == null) return;
            var info = new ADJPVerificationInfo { Message = "Purchase not verified", VerificationState = ADJPVerificationState.ADJPVerificationStateNotVerified };
            Engine.Post(() => verificationInfoCallback(info));
        }
    }
}
