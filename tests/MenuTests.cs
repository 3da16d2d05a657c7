/*
 * Drives the splash, main menu and level selection on a fresh world per test. StartApp resets,
 * switches the host to Android, optionally reuses a prefs folder and loads scene 0, so the splash
 * creates the kept controllers and first-run data. A callback may adjust the LocalNotification
 * between the load and the first frame. Tests then check starter unlocks, flags across a second
 * start, notification scheduling, the loader and its ad, sound and link buttons, paging the level
 * strip, screen fitting and the splash animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The splash, the main menu and the level selection, played as a player would.</summary>
public class MenuTests
{
    /// <summary>Starts the app at scene 0 on the phone, as the example does: the splash itself creates the kept controllers.</summary>
    internal static void StartApp(string prefsFolder = null, Action<LocalNotification> notification = null)
    {
        Game.Reset();
        Host.SetPlatform(RuntimePlatform.Android);
        if (prefsFolder != null) Host.SetPrefsFolder(prefsFolder);
        Host.LoadScene("0");
        // The callback runs after the load but before the first frame, so the notification test
        // can change flags and text before anything is scheduled.
        notification?.Invoke(Game.Find("LocalNotification").GetComponent<LocalNotification>());
        Host.Frame();
    }

    /// <summary>Exactly one live object of that name: the first and the last found are the same.</summary>
    static void One(string name)
    {
        Assert.NotNull(Game.Find(name));
        Assert.Same(GameObject.Find(name), Game.Find(name));
    }

    /// <summary>
    /// Compares by distance under 1e-3, so float drift in scale and position passes.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 1e-3, want + " != " + got); }

    [Fact]
    public void AppStartGrantsStarterUnlocksTurnsSoundOnSchedulesTheNotificationAndOpensTheMenu()
    {
        StartApp();
        foreach (var key in new[] { "Straw1", "Straw2", "SpookyFace1", "SpookyFace2", "BlobFace1", "BlobFace2", "PumpkinFace1", "PumpkinFace2", "Plate1", "Plate2", "Plate3" })
            Assert.True(MyUtils.GetBool(key), key);
        Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND) && MyUtils.GetBool(MyConstants.SFX_KEY_SOUND));
        string text = Game.Find("LocalNotification").GetComponent<LocalNotification>().NotificationText;
        // The scheduled call passes the notification text twice and the same interval twice.
        Assert.Contains("AndroidJava net.agasper.unitynotification.UnityNotificationManager.SetRepeatingNotification(1, 86400000, Kitchen Maker, "
            + text + ", " + text + ", 86400000, 1, 1, 1, app_icon, app_icon, 16729156, com.unity3d.player.UnityPlayerActivity)", Host.Log);
        // The splash hands over to the menu between 1.9 s and 2.1 s; after that each kept
        // controller exists once.
        Player.Wait(1.9f);
        Assert.Equal("Splash", Host.CurrentScene);
        Player.Wait(0.2f);
        Assert.Equal("MainMenu", Host.CurrentScene);
        One("AdsController");
        One("SoundController");
    }

    [Fact]
    public void SecondStartKeepsThePlayersUnlocksAndTurnsSoundBackOn()
    {
        StartApp();
        // Reusing the first run's prefs folder makes the second start a returning one: no
        // FirstTime log, Straw3 still unlocked, and sound switched back on although it was saved
        // off.
        string folder = Application.persistentDataPath;
        MyUtils.SetBool("Straw3", true);
        MyUtils.SetBool(MyConstants.KEY_SOUND, false);
        StartApp(folder);
        Assert.False(Game.Logged("FirstTime"));
        Assert.True(MyUtils.GetBool("Straw3"));
        Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND));
    }

    [Fact]
    public void NotificationInDebugRepeatsEveryTwoMinutesAndNeedsTheFlagAndAText()
    {
        string Sent(Action<LocalNotification> set)
        {
            StartApp(null, set);
            return Host.Log.FirstOrDefault(l => l.Contains("SetRepeatingNotification"));
        }
        // Debug mode replaces both the text and the interval; turning the flag off or emptying the
        // text sends nothing.
        Assert.Contains("(1, 120000, Kitchen Maker, TEST NOTIFICATION. DEBUG MODE IS ON., TEST NOTIFICATION. DEBUG MODE IS ON., 120000,", Sent(n => n.isDebugOn = true));
        Assert.Null(Sent(n => n.EnableLocalNotification = false));
        Assert.Null(Sent(n => n.NotificationText = ""));
    }

    [Fact]
    public void PlayFadesFillsTheLoadingBarShowsItsAdOnceAndOpensLevelSelection()
    {
        StartApp();
        Player.Wait(2.1f);
        Assert.True(Game.Logged("ConsoliAds: ShowInterstitial 0"));
        var tapSound = SoundController._instance._BtnButtonTap;
        Player.Tap("Play");
        // After the tap sound is stopped, a second tap on Play plays nothing, so Play acts once.
        Assert.True(tapSound.isPlaying);
        tapSound.Stop();
        Player.Tap("Play");
        Assert.False(tapSound.isPlaying);
        Player.Wait(0.6f);
        var fade = Game.Find("Fade").GetComponent<Image>();
        // 0.6 s after Play the fade is full and the loading bar has started, but its ad has not
        // shown yet.
        Assert.True(fade.enabled && fade.canvasRenderer.GetAlpha() == 1);
        Assert.True(Game.Find("Dot1").activeSelf && !Game.Find("Dot3").activeSelf);
        var bar = Game.Find("LoadingBar").GetComponent<Image>();
        Assert.InRange(bar.fillAmount, 0.01f, 0.2f);
        Assert.False(Game.Logged("ShowInterstitial 1"));
        Player.Wait(2);
        // The ad shows once the bar is past half, while the menu is still loaded; the selection
        // opens two seconds later, and the ad was logged once.
        Assert.True(bar.fillAmount > 0.5f && Game.Logged("ShowInterstitial 1"));
        Assert.Equal("MainMenu", Host.CurrentScene);
        Player.Wait(2);
        Assert.Equal("SelectionHalloweenCandy", Host.CurrentScene);
        Assert.Single(Host.Log, l => l == "ConsoliAds: ShowInterstitial 1");
    }

    [Fact]
    public void AHidingLoaderEnabledAgainFillsFromItsStartAndShowsItsAdAgain()
    {
        Game.Start("MainMenu");
        var loading = Game.Find("Loading");
        // With isHideOnComplete the loader hides itself after filling; enabling it again restarts
        // the fill from low and shows the same ad a second time.
        loading.GetComponent<LoadingManager>().isHideOnComplete = true;
        var bar = Game.Find("LoadingBar").GetComponent<Image>();
        loading.SetActive(true);
        Player.Wait(4);
        Assert.False(loading.activeSelf);
        loading.SetActive(true);
        Player.Wait(0.5f);
        Assert.True(loading.activeSelf && bar.fillAmount < 0.5f);
        Player.Wait(1.5f);
        Assert.Equal(2, Host.Log.Count(l => l == "ConsoliAds: ShowInterstitial 1"));
    }

    [Fact]
    public void SoundButtonFlipsIconSavedFlagAndMusic()
    {
        StartApp();
        Player.Wait(2.1f);
        var icon = Game.Find("Sound").GetComponent<Image>();
        var music = SoundController._instance._bgMusic;
        Assert.True(icon.sprite.name == "SoundOn" && music.isPlaying);
        Player.Tap("Sound");
        Assert.True(icon.sprite.name == "SoundOff" && !music.isPlaying && !MyUtils.GetBool(MyConstants.KEY_SOUND));
        Player.Tap("Sound");
        Assert.True(icon.sprite.name == "SoundOn" && music.isPlaying && MyUtils.GetBool(MyConstants.KEY_SOUND));

        // A world started straight at the menu, without the splash setting the sound flag, opens
        // with the icon off and no music.
        Game.Start("MainMenu");
        Assert.True(Game.Find("Sound").GetComponent<Image>().sprite.name == "SoundOff" && !SoundController._instance._bgMusic.isPlaying);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheirAddressAfterTheButtonPulseAndPrivacyAtOnce()
    {
        Game.Start("MainMenu");
        var rateUs = Game.Find("RateUs").transform;
        Player.Tap("RateUs");
        Player.Wait(0.1f);
        // Rate Us and More Games pulse first and open their address about a second later; Privacy
        // opens at once.
        Assert.True(rateUs.localScale.x > 1.1f && !Game.Logged("OpenURL"));
        Player.Wait(0.9f);
        Near(Vector3.one, rateUs.localScale);
        Assert.True(Game.Logged("OpenURL " + MyConstants.RATE_URL));
        Player.Tap("MoreGames");
        Assert.False(Game.Logged("OpenURL " + MyConstants.MORE_GAMES));
        Player.Wait(1);
        Assert.True(Game.Logged("OpenURL " + MyConstants.MORE_GAMES));
        Player.Tap("Privacy");
        Assert.True(Game.Logged("OpenURL " + MyConstants.PRIVACY));
    }

    [Fact]
    public void SwipesAndKeysPageTheStripWithinItsEndsAndTheFirstLevelChoiceOpensTheMaker()
    {
        Game.Start("SelectionHalloweenCandy");
        Assert.Equal(440, Game.Find("Category3").transform.localPosition.y, 3);
        var strip = Game.Find("Levels").transform;
        // Each page step waits 0.6 s for the strip to settle, then checks its x to 3 decimals.
        void Page(Action move, float x) { move(); Player.Wait(0.6f); Assert.Equal(x, strip.localPosition.x, 3); }
        void Swipe(string from, string to) { Player.Press(from); Player.Drag(to); Player.Release(); }
        // From 0, the A key pages to 900 and S to -900; a right-to-left swipe at -900 leaves it
        // there, so that end holds.
        Page(() => Player.Key("A"), 900);
        Page(() => Swipe("SwipeRight", "SwipeLeft"), 0);
        Page(() => Player.Key("S"), -900);
        Page(() => Swipe("SwipeRight", "SwipeLeft"), -900);
        Page(() => Swipe("SwipeLeft", "SwipeRight"), 0);
        // Only the first level tapped counts: Level3 after Level2 leaves category 2, with the
        // candy maker as the level.
        Player.Tap("Level2");
        Player.Tap("Level3");
        Assert.True(MyConstants.CATEGORY_INT == 2 && MyConstants.LEVEL_NAME == "CandyMaker");
        Player.Wait(0.6f);
        Assert.True(Game.Find("Loading").activeSelf);
        Player.Wait(3.5f);
        Assert.True(Game.Logged("ConsoliAds: ShowInterstitial 2"));
        Assert.Equal("CandyMaker", Host.CurrentScene);
        Assert.Equal(2, MyConstants.CATEGORY_INT);
    }

    [Fact]
    public void BackgroundsFillTheScreenAnchorsSitAtCornersAndRRefits()
    {
        StartApp();
        void Fits(float w)
        {
            Near(new Vector3(w, 10, 1), Game.Find("Background").transform.localScale);
            Near(new Vector3(w, w, 0), Game.Find("TopBand").transform.localScale);
            Near(new Vector3(10, 10, 0), Game.Find("SideBand").transform.localScale);
            Near(new Vector3(-w / 2, 5, 0), Game.Find("CornerTopLeft").transform.position);
            Near(new Vector3(w / 2, -5, 0), Game.Find("CornerRightBottom").transform.position);
        }
        // Background width follows the aspect: at 1280x720 with height 10 it is 10 * 1280 / 720 ≈
        // 17.78; after the screen becomes square and R refits, it is 10.
        Fits(10 * 1280 / 720f);
        Host.SetScreen(720, 720);
        Player.Key("R");
        Fits(10);
    }

    [Fact]
    public void SplashBlinksLoopsFramesForwardAndBackFollowsThePointerCyclesProgressAndClearsTheFade()
    {
        StartApp();
        // With SplashManager off, the splash can be sampled past the 2 s point where the other
        // tests see the menu open.
        Game.Find("SplashManager").SetActive(false);
        var eyes = Game.Find("Eyes").GetComponent<SpriteRenderer>();
        var body = Game.Find("Character").GetComponent<SpriteRenderer>();
        var blinks = new List<bool>();
        var frames = new List<string> { body.sprite.name };
        for (int i = 0; i < 105; i++)
        {
            Host.Frame();
            // Samples eyes.enabled at frames 15, 45 and 75, expecting off, on, off.
            if (i % 30 == 15) blinks.Add(eyes.enabled);
            if (frames.Last() != body.sprite.name) frames.Add(body.sprite.name);
        }
        Assert.Equal(new[] { false, true, false }, blinks);
        Assert.Equal(new[] { "Frame1", "Frame2", "Frame3", "Frame2", "Frame1" }, frames);

        var pupil = Game.Find("Pupil").transform;
        Host.MoveMouse(new Vector3(1280, 360, 0));
        Player.Wait(2);
        // The pointer at (1280, 360) is the right edge at mid-height, x = 10 * 1280 / 1440 ≈ 8.89.
        // From the pupil's base (0, 1) that is (8.89, -1, 0), which clamped to length 0.3 gives
        // about (0.298, -0.034).
        Near(new Vector3(0, 1, 0) + Vector3.ClampMagnitude(new Vector3(10 * 1280 / 1440f, -1, 0), 0.3f), pupil.position);
        var fade = Game.Find("Fade").GetComponent<Image>();
        Assert.True(!fade.enabled && fade.canvasRenderer.GetAlpha() == 0);

        var progress = Game.Find("ProgressBar").GetComponent<MeshRenderer>().materials[0];
        Player.Wait(5.9f);
        // The progress cutoff nears 1 and then drops below 0.1 half a second later, so it starts
        // over rather than stopping full.
        Assert.True(progress.GetFloat("_Cutoff") > 0.9f);
        Player.Wait(0.5f);
        Assert.True(progress.GetFloat("_Cutoff") < 0.1f);
    }
}
