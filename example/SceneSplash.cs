/*
 * Builds scene 0: the kept controllers, the splash manager, a local notification and a services
 * wrapper. It then adds ambient sprite art with scaling and anchor helpers, an animated character,
 * a progress bar, and a column of buttons that each call one method of the SDK sample.
 */
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
    /// <summary>Scene 0: creates the kept controllers, grants the starter unlocks, schedules the notification and moves on; ambient art, fitted backgrounds, corner anchors and the SDK sample's buttons.</summary>
    static void Splash()
    {
        // Called here directly, because StartWithKept builds the kept objects only for scenes
        // other than the splash.
        Kept();
        var cam = Make.Camera(null, 0, 0, -10);
        cam.orthographic = true;
        // A near plane of 10 from a camera at z -10 starts the view at world z 0, and the art is
        // placed from z 0 to z 1.
        cam.nearClipPlane = 10;
        Make.Obj("SplashManager").AddComponent<SplashManager>();
        var notification = Make.Obj("LocalNotification").AddComponent<LocalNotification>();
        notification.EnableLocalNotification = true;
        notification.NotificationText = "Your Halloween candy is waiting!";
        // The notification is set 24 hours out.
        notification.HoursDelay = 24;
        Make.Obj("GooglePlayCenterWrapper").AddComponent<GooglePlayCenterWrapper>();

        GameObject Art(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
        {
            var go = Make.Obj(name, parent, x, y, z);
            Make.SpriteRenderer(go);
            return go;
        }
        Art("Background", null, 0, 0, 1).AddComponent<BgScaleToScreenSize>();
        Art("TopBand", null, 0, 4.5f, 0.5f).AddComponent<ScaleWidthToScreenWidth>();
        Art("SideBand", null, -8, 0, 0.5f).AddComponent<ScaleHeightToScreenHeight>();
        foreach (var point in new[] { MySetAnchor.MyAnchorPoint.TopLeft, MySetAnchor.MyAnchorPoint.TopRight, MySetAnchor.MyAnchorPoint.LeftBottom, MySetAnchor.MyAnchorPoint.RightBottom })
            Art("Corner" + point).AddComponent<MySetAnchor>()._MyAnchorPoint = point;

        var character = Art("Character");
        character.AddComponent<MyPosition>();
        var walk = character.AddComponent<CharacterAnimation>();
        walk.sr = character.GetComponent<SpriteRenderer>();
        walk.sp = new[] { Make.Sprite("Frame1"), Make.Sprite("Frame2"), Make.Sprite("Frame3") };
        walk.delay = 0.15f;
        // Three frames shown 0.15 apart, with a 0.5 pause between cycles.
        walk.delayBetween = 0.5f;
        var eyes = Art("Eyes", character.transform, 0, 1);
        var blink = eyes.AddComponent<Blink>();
        blink.sr = eyes.GetComponent<SpriteRenderer>();
        blink.blinkDelay = 0.5f;
        var look = Art("Pupil", character.transform, 0, 1).AddComponent<LookAtMouse>();
        look.mainCamera = cam;
        // The pupil follows the pointer by at most 0.3 units.
        look.maxDistance = 0.3f;
        var bar = Make.Obj("ProgressBar", null, 0, -3);
        bar.AddComponent<ProgressBar>().mat = Make.Mesh(bar).materials[0];

        var canvas = Make.Canvas();
        var sample = Make.Ui("SdkSample", canvas, 1180, 700).AddComponent<exampleScript>();
        var calls = new (string, UnityAction)[]
        {
            ("ShowBanner", sample.showBanner), ("HideBanner", sample.hideBanner), ("ShowExitAd", sample.showExitAd),
            ("ShowRewardedVideo", sample.showRewardedVideo), ("ShowPauseAd", sample.showPauseAd), ("ShowGamePlayAd", sample.showGamePlayAd),
            ("ShowMainMenuAd", sample.showMainMenu), ("LogEvent", sample.logEvent), ("SendFeedback", sample.sendFeedbackEmail),
            ("RateApp", sample.rateApp), ("ShowAchievements", sample.showAcievements), ("ShowLeaderboard", sample.showLeaderboard),
            ("BuyCoins", sample.purchaseIAppItem),
        };
        // The buttons stack 50 apart downward, so the thirteenth ends at y -600.
        for (int i = 0; i < calls.Length; i++) Make.Button(calls[i].Item1, sample.transform, 0, -50 * i, calls[i].Item2);
        Make.Fade(canvas);
    }
}
