using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes on a fresh engine world for each test.
/// </summary>
public static class Game
{
    /// <summary>A fresh world with the scenes registered and the scripts' statics back at their start values.</summary>
    public static void Reset()
    {
        Host.Reset();
        Scenes.Register();
        AdsController.videoResult = string.Empty;
        MyConstants.CATEGORY_INT = 1;
        MyConstants.LEVEL_NAME = null;
        MANAGER_HalloweenCandy.isAppleServing = false;
        GSSInAppPurchases.AnswerPaid = false;
        typeof(ConsoliAds).GetField("onRewardedVideoAdCompletedEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>Starts the scene with the objects the splash keeps alive, and runs its first frame.</summary>
    public static void Start(string scene)
    {
        Reset();
        Scenes.StartWithKept(scene);
        Host.Frame();
    }

    public static bool Logged(string text) { return Host.Log.Any(l => l.Contains(text)); }

    public static GameObject Find(string name) { return Host.Find(name); }
}
