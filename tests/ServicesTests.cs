/*
 * Checks the shared services through scene starts, direct calls and a fake host that records log
 * lines and answers Java bridge queries. The tests cover sound flags and music switching, the
 * SecToString output, pref storage and document paths, and the Play Games wrapper. Wrapper
 * callbacks are simulated by sending the listener message names to its callback object. The ad SDK
 * sample and the ad placements are checked through the logged call sequences. Handlers added to
 * the wrapper's static events are removed at the end of each test so later tests do not count
 * them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sound settings, helpers, game services, the SDK sample and the ad placements.</summary>
public class ServicesTests
{
    /// <summary>
    /// Prefix of every logged call into the Java game services class; tests append the method name
    /// with its argument list.
    /// </summary>
    const string Java = "AndroidJava com.sdk.unity.google.gamecenter.GoogleGameCenter.";

    [Fact]
    public void EffectsFollowTheirFlagStopsAlwaysWorkAndMusicTracksExcludeEachOther()
    {
        Game.Start("SelectionHalloweenCandy");
        var sound = SoundController._instance;
        sound.PlayButtonTapSound();
        sound.PlayStoveOnSound();
        // With sound effects still off in this scene, both play calls leave their sources silent.
        Assert.False(sound._BtnButtonTap.isPlaying || sound._stoveOn.isPlaying);
        sound.EnableSFXsound();
        sound.PlayStoveOnSound();
        // A MySound on a fresh object still plays through the shared controller's done effect
        // source.
        Make.Obj("Sounds").AddComponent<MySound>().DoneEffect();
        Assert.True(sound._stoveOn.isPlaying && sound._doneEffect.isPlaying);
        sound.DisableSFXsound();
        // Stopping takes effect even after effects have been disabled again.
        sound.StopStoveOnSound();
        Assert.False(sound._stoveOn.isPlaying);

        sound.EnableBgMusic();
        Assert.True(sound._bgMusic.isPlaying);
        sound.PlayMainmenuMusic();
        // Playing one music track stops the other, in either direction.
        Assert.True(sound._mainmenuMusic.isPlaying && !sound._bgMusic.isPlaying);
        sound.PlayBgMusic();
        Assert.True(sound._bgMusic.isPlaying && !sound._mainmenuMusic.isPlaying);
        sound.DisableBgMusic();
        sound.PlayMainmenuMusic();
        // Once background music is disabled, the menu track does not start either, and the sound
        // pref reads false.
        Assert.False(sound._bgMusic.isPlaying || sound._mainmenuMusic.isPlaying || MyUtils.GetBool(MyConstants.KEY_SOUND));
    }

    [Fact]
    public void SecToStringShowsAtMostTwoUnitsAsTheCodeWritesThem()
    {
        // 90061 is 86400 + 3600 + 61, so days show with hours and drop the 1m 1s. When hours are
        // zero, a trailing space is left, as in "1d ".
        Assert.Equal("1d 1h", Numbers.SecToString(90061));
        Assert.Equal("1d ", Numbers.SecToString(86400));
        // 3665 is 3600 + 60 + 5 and shows three parts. With zero minutes, as in 3605, the seconds
        // drop and a trailing space is left.
        Assert.Equal("1h 1m 5s", Numbers.SecToString(3665));
        Assert.Equal("1h ", Numbers.SecToString(3605));
        Assert.Equal("1m 5s", Numbers.SecToString(65));
        Assert.Equal("2m ", Numbers.SecToString(120));
        // Under a minute, only seconds are shown, with the sign as given.
        Assert.Equal("0s", Numbers.SecToString(0));
        Assert.Equal("-5s", Numbers.SecToString(-5));
    }

    [Fact]
    public void PrefsRoundTripAndDocumentsPathPerPlatform()
    {
        Game.Reset();
        MyUtils.SetInt("coins", 7);
        MyUtils.SetString("name", "Ann");
        MyUtils.SetBool("Straw3", true);
        MyUtils.SetInt("Plate4", 2);
        Assert.True(MyUtils.GetInt("coins") == 7 && MyUtils.GetString("name") == "Ann" && MyUtils.GetBool("Straw3"));
        // An int 2 read as a bool gives false, so GetBool does not treat every nonzero value as
        // true.
        Assert.False(MyUtils.GetBool("Plate4") || MyUtils.GetBool("missing"));
        // Missing keys read as 0 and the empty string.
        Assert.True(MyUtils.GetInt("missing") == 0 && MyUtils.GetString("missing") == "");

        // Default platforms use the app folder, and iPhone adds Documents. On Android, the last
        // segment of the prefs folder is replaced by the file name.
        Assert.Equal("/app/save.dat", MyUtils.pathForDocumentsFile("save.dat"));
        Host.SetPlatform(RuntimePlatform.IPhonePlayer);
        Assert.Equal("/app/Documents/save.dat", MyUtils.pathForDocumentsFile("save.dat"));
        Host.SetPlatform(RuntimePlatform.Android);
        Host.SetPrefsFolder("/data/data/com.example/files");
        Assert.Equal("/data/data/com.example/save.dat", MyUtils.pathForDocumentsFile("save.dat"));
    }

    [Fact]
    public void GameServicesSignInAchievementsLeaderboardScoresAndTopScoreOnAndroid()
    {
        MenuTests.StartApp();
        // Starting the app registers the wrapper's callback object name with the Java side.
        Assert.True(Game.Logged(Java + "SetCallbackHandlerName(GooglePlayCenterWrapper)"));
        var wrapper = Game.Find(GooglePlayCenterWrapper.callbackName);
        int signedIn = 0, topScores = 0;
        Action onSignedIn = () => signedIn++, onTopScore = () => topScores++;
        GooglePlayCenterWrapper.onSignInSucceededEvent += onSignedIn;
        GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess += onTopScore;

        Host.SetJavaAnswer("isSignedIn", false);
        Player.Tap("ShowAchievements");
        // While signed out, the achievements button starts sign-in instead of showing
        // achievements.
        Assert.True(Game.Logged(Java + "beginSignIn()") && !Game.Logged(Java + "ShowAchievements()"));
        // Simulates the Java side reporting a successful sign-in.
        wrapper.SendMessage("onSignInSucceededEventListener");
        Host.SetJavaAnswer("isSignedIn", true);
        Player.Tap("ShowAchievements");
        Player.Tap("ShowLeaderboard");
        GooglePlayCenterWrapper.unlockAchievement("firstApple");
        GooglePlayCenterWrapper.SubmitScore("candy", 20);
        GooglePlayCenterWrapper.GetHighScore("candy");
        foreach (var call in new[] { "ShowAchievements()", "ShowScore()", "UnlockAchievement(firstApple)", "SubmitScore(candy, 20)", "getHighScorewithPlayerName(candy)" })
            Assert.True(Game.Logged(Java + call), call);
        // Scores come back as name*score entries joined by "|". The top entry here is B with 20,
        // and it raises the top score event once.
        Host.SetJavaAnswer("getScores", "A*10|B*20");
        wrapper.SendMessage("onGetScoreSucceededEventListener");
        Assert.True(GooglePlayCenterWrapper.topScoreInfo.name == "B" && GooglePlayCenterWrapper.topScoreInfo.score == 20);
        Assert.True(signedIn == 1 && topScores == 1);
        GooglePlayCenterWrapper.onSignInSucceededEvent -= onSignedIn;
        GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess -= onTopScore;

        // A new wrapper on an object named GameCenter registers its own object name after one
        // frame.
        Make.Obj("GameCenter").AddComponent<GooglePlayCenterWrapper>();
        Host.Frame();
        Assert.True(Game.Logged(Java + "SetCallbackHandlerName(GameCenter)"));
    }

    [Fact]
    public void SignInStartsOnlyOnLocalNetworkWhenSignedOutFailuresRaiseTheirEventsAndABadScoreRaisesNone()
    {
        MenuTests.StartApp();
        int events = 0;
        Action count = () => events++;
        GooglePlayCenterWrapper.onSignInFailedEvent += count;
        GooglePlayCenterWrapper.hasSignInErrorEvent += count;
        GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess += count;
        int SignInCalls() { return Host.Log.Count(l => l == Java + "beginSignIn()"); }

        Host.SetJavaAnswer("isSignedIn", true);
        GooglePlayCenterWrapper.beginSignIn();
        Host.SetJavaAnswer("isSignedIn", false);
        Host.SetReachability(NetworkReachability.ReachableViaCarrierDataNetwork);
        GooglePlayCenterWrapper.beginSignIn();
        // No sign-in starts when the player is already signed in, or when the network is only
        // carrier data.
        Assert.Equal(0, SignInCalls());
        Host.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
        GooglePlayCenterWrapper.beginSignIn();
        // Over a local network, while signed out, exactly one sign-in call is made.
        Assert.Equal(1, SignInCalls());

        var wrapper = Game.Find(GooglePlayCenterWrapper.callbackName);
        wrapper.SendMessage("onSignInFailedEventListener");
        wrapper.SendMessage("hasSignInErrorEventListener");
        // A non-numeric score makes parsing fail. The FormatException is logged and no top score
        // event is raised, so the count of 2 comes from the two failure callbacks.
        Host.SetJavaAnswer("getScores", "A*ten");
        wrapper.SendMessage("onGetScoreSucceededEventListener");
        Assert.True(Game.Logged("Error: FormatException"));
        Assert.Equal(2, events);
        GooglePlayCenterWrapper.onSignInFailedEvent -= count;
        GooglePlayCenterWrapper.hasSignInErrorEvent -= count;
        GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess -= count;
    }

    [Fact]
    public void SdkSamplePrintsItsAdsPurchaseAnswersUnpaidAndAWatchedVideoReachesItsHandler()
    {
        MenuTests.StartApp();
        foreach (var button in new[] { "ShowBanner", "HideBanner", "ShowExitAd", "ShowRewardedVideo", "ShowPauseAd", "ShowGamePlayAd", "ShowMainMenuAd", "LogEvent", "SendFeedback", "RateApp" })
            Player.Tap(button);
        // Substring(18) strips the SDK prefix. The exit ad also logs a screen, and the pause,
        // gameplay and main menu buttons log showAd 3, 2 and 1.
        Assert.Equal(new[] { "showBanner", "hideBanner", "showExitAd", "logScreen showExitAd", "showRewardedVideo", "showAd 3", "showAd 2", "showAd 1", "logScreen testScene", "sendFeedbackEmail", "openRateApp" },
            Host.Log.Where(l => l.StartsWith("ConsoliGSSUtills: ")).Select(l => l.Substring(18)));
        const string sku = "com.gss.head.shooter.american.city.sniper.coin_pack1";
        Player.Tap("BuyCoins");
        // Purchases answer unpaid by default, so the first buy takes the cancelled path.
        Assert.True(Game.Logged("Purchase Cancelled with SKU::" + sku) && !Game.Logged("Purchase Success"));
        GSSInAppPurchases.AnswerPaid = true;
        Player.Tap("BuyCoins");
        Assert.True(Game.Logged("Purchase Success with SKU::" + sku));
        // The reward message appears only once the completed event is raised.
        Assert.False(Game.Logged("User shall be reawarded"));
        ConsoliAds.RaiseRewardedVideoAdCompleted();
        Assert.True(Game.Logged("Rewarded Video Ad Shown...User shall be reawarded Here."));
    }

    [Fact]
    public void AdPlacementsRunFromMenuZeroToExitSevenAndLoadingTenShowsNothing()
    {
        Game.Start("SelectionHalloweenCandy");
        var ads = AdsController._adsController;
        // Clearing drops the start-up ad calls, so only the placements below are compared.
        Host.Log.Clear();
        ads.MAIN_MENU();
        ads.LOADING_1();
        ads.LOADING_2();
        ads.ON_PAUSE();
        ads.ON_SUCCESS();
        ads.ON_FAIL();
        ads.REWARDED_VIDEO();
        ads.ON_EXIT();
        ads.SHOW_AD_ON_LOADING(10);
        ads.SHOW_AD_ON_LOADING(2);
        // The placements map to indexes 0 to 7 in call order, and only the rewarded slot at 6
        // shows a rewarded video. Loading index 10 logs nothing, while loading index 2 repeats
        // interstitial 2.
        Assert.Equal(new[] { "ShowInterstitial 0", "ShowInterstitial 1", "ShowInterstitial 2", "ShowInterstitial 3", "ShowInterstitial 4",
            "ShowInterstitial 5", "ShowRewardedVideo 6", "ShowInterstitial 7", "ShowInterstitial 2" },
            Host.Log.Where(l => l.StartsWith("ConsoliAds: ")).Select(l => l.Substring(12)));
    }
}
