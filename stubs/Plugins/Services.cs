// Stand-in for the ConsoliAds / GSS ad, utility and in-app purchase services: requests are only printed.
using System;
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;
    public static ConsoliAds Instance { get { return instance ??= new ConsoliAds(); } }

    // No video is watched here, so the stand-in never raises this by itself.
    public static event Action onRewardedVideoAdCompletedEvent;

    public void ShowInterstitial(int placement) { Debug.Log("ConsoliAds: ShowInterstitial " + placement); }
    public void ShowRewardedVideo(int placement) { Debug.Log("ConsoliAds: ShowRewardedVideo " + placement); }

    // Test hook: a test calls this as a finished video would.
    public static void RaiseRewardedVideoAdCompleted() { onRewardedVideoAdCompletedEvent?.Invoke(); }
}

public static class ConsoliGSSUtills
{
    public static void showBanner() { Debug.Log("ConsoliGSSUtills: showBanner"); }
    public static void hideBanner() { Debug.Log("ConsoliGSSUtills: hideBanner"); }
    public static void showExitAd() { Debug.Log("ConsoliGSSUtills: showExitAd"); }
    public static void logScreen(string screen) { Debug.Log("ConsoliGSSUtills: logScreen " + screen); }
    public static void showRewardedVideo() { Debug.Log("ConsoliGSSUtills: showRewardedVideo"); }
    public static void showAd(int placement) { Debug.Log("ConsoliGSSUtills: showAd " + placement); }
    public static void sendFeedbackEmail() { Debug.Log("ConsoliGSSUtills: sendFeedbackEmail"); }
    public static void openRateApp() { Debug.Log("ConsoliGSSUtills: openRateApp"); }
}

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    // Test hook: only a test sets this; by default every purchase answers unpaid.
    public static bool AnswerPaid;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Debug.Log("GSSInAppPurchases: PurchaseItem " + sku);
        if (AnswerPaid) listener.PurchaseSuccessful(sku);
        else listener.PurchaseFailed(sku);
    }
}
