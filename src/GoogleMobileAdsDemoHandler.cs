#if UNITY_ANDROID

using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IDefaultInAppPurchaseProcessor {
    private readonly string[] validSkus = new string[]{"android.test.purchased"};

    public void ProcessCompletedInAppPurchase(IInAppPurchaseResult result) {
        result.FinishPurchase();
        GUAdManager.OutputMessage = "Purchase Succeeded! Credit user here.";
    }

    public bool IsValidPurchase(string sku) {
        foreach (string validSku in validSkus) {
            if (sku == validSku) {
                return true;
            }
        }
        return false;
    }

    public string AndroidPublicKey {
        get {
            return null;
        }
    }
}

#endif // UNITY_ANDROID
