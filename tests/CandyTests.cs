/*
 * Plays the candy apple round through its manager and scene objects, mostly with press, drag and
 * release inputs separated by timed waits. Small helpers bundle the repeated gestures: pulling
 * stems, dropping an item on a target, a bare click, and a melt-then-dip pass over the three
 * apples. The full-round test goes from stems to the level selection. Other tests call manager and
 * apple methods directly to check that each step waits for three distinct apples. They also cover
 * the stove, the candy box fill, a video-locked straw whose unlock survives a restart, and the
 * settings buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The candy apple round (job 6), its counters and tools, the video-locked items (job 7) and the in-game settings (job 8).</summary>
public class CandyTests
{
    /// <summary>
    /// Looked up on every use, so it always reaches the manager of the world the current test
    /// started.
    /// </summary>
    static MANAGER_HalloweenCandy Manager { get { return Game.Find("Manager").GetComponent<MANAGER_HalloweenCandy>(); } }

    static bool Active(string name) { return Game.Find(name).activeInHierarchy; }

    /// <summary>Drags the remover onto the stem, grips it with a second press and waits out the pull.</summary>
    static void PullStem(int n)
    {
        Player.Press("StemRemover");
        Player.Drag("Stem" + n);
        Player.Wait(1.2f);
        Player.Release();
        // The press and drag above only place the remover; this grip press is what removes the
        // stem, as the stem test shows by finding Stem1 still present without it.
        Player.Press("StemRemover");
        Player.Wait(1);
        Player.Release();
        Player.Wait(2.5f);
    }

    static void PullAllStems()
    {
        // Waits 2.5 s before the first pull, then takes Stem1 to Stem3 in order.
        Player.Wait(2.5f);
        for (int n = 1; n <= 3; n++) PullStem(n);
        Player.Wait(2);
    }

    static void DropOn(string item, string target)
    {
        Player.Hold(item);
        Player.Drag(target);
        Player.Release();
    }

    static void Click(string name)
    {
        Player.Press(name);
        Player.Release();
    }

    static void MeltAndDip(string pot)
    {
        // The first stove tap starts the melt and the one 4.5 s later ends it, after which the
        // apples can be moved; each apple is then dragged into the pot and given 5 s to dip.
        Click("StoveButton");
        Player.Wait(4.5f);
        Click("StoveButton");
        Player.Wait(1.5f);
        for (int n = 1; n <= 3; n++)
        {
            Player.Press("Apple" + n);
            Player.Drag(pot);
            Player.Release();
            Player.Wait(5);
        }
        Player.Wait(2);
    }

    /// <summary>
    /// The stick texture of a dropped straw shows as the main texture of the first material on the
    /// apple's renderer.
    /// </summary>
    static string StickTexture(int apple) { return Game.Find("Apple" + apple).GetComponent<AppleCollider>().mr.materials[0].mainTexture.name; }

    [Fact]
    public void CandyAppleRoundGoesFromStemsToTheLevelSelection()
    {
        // Game.Reset and StartWithKept rather than Game.Start, so category 3 is set after the
        // reset puts it back to 1 and before the scene starts.
        Game.Reset();
        MyConstants.CATEGORY_INT = 3;
        Scenes.StartWithKept("CandyMaker");
        PullAllStems();
        Assert.True(Game.Logged("All Stem Removed"));
        Assert.Null(Game.Find("Stem2"));

        DropOn("Straw1", "Apple1");
        DropOn("Straw2", "Apple2");
        DropOn("Straw1", "Apple3");
        Assert.Equal("StrawTexture2", StickTexture(2));
        Assert.True(Active("Apple3Stick"));
        Player.Tap("StrawDone");
        Player.Wait(2.5f);

        Click("BowlFirstMelted");
        Player.Wait(2);
        Assert.True(Active("CherryPieces"));
        Assert.False(Active("ChocolatePieces"));
        MeltAndDip("PotParentFirstMelt");
        Assert.True(Active("Apple2FirstDip"));
        Assert.False(Active("Apple2Base"));

        Player.Press("CandyBox");
        Player.Wait(2.5f);
        Player.Release();
        Player.Wait(2);
        // Holding the box 2.5 s fills it; the upper bound 1.011 allows a small overshoot past 1.
        Assert.InRange(Game.Find("CandyFill").GetComponent<Image>().fillAmount, 1f, 1.011f);
        MeltAndDip("PotParentSecondMelt");
        Assert.True(Active("Apple3SecondDip"));
        Assert.False(Active("Apple3FirstDip"));

        DropOn("SpookyFace1", "Apple1");
        DropOn("BlobFace2", "Apple2");
        DropOn("PumpkinFace1", "Apple3");
        // The blob face chosen for Apple2 shows as Apple2Set3Face5, with the same set's face 0 and
        // set 1's face 5 both off.
        Assert.True(Active("Apple2Set3Face5"));
        Assert.False(Active("Apple2Set3Face0"));
        Assert.False(Active("Apple2Set1Face5"));
        Player.Tap("FaceDone");
        Player.Wait(3.5f);
        Assert.Equal(Game.Find("Plate").transform, Game.Find("AppleParent").transform.parent);

        DropOn("Plate2", "Plate");
        Assert.True(Active("PlateLook2"));
        Player.Tap("PlateDone");
        Player.Wait(1);
        Player.Tap("Sprinkle1");
        Player.Tap("CandyBits2");
        Player.Wait(1);
        Assert.Equal(10, Game.Find("SprinkleBurst0").GetComponent<ParticleSystem>().particleCount);
        Assert.Equal(3, Game.Find("SprinkleCollider").transform.childCount);

        Player.Tap("SprinkleDone");
        var cam = Game.Find("Main Camera").transform;
        Vector3 before = cam.position;
        Player.Wait(2);
        // SprinkleDone parents the camera to CameraOrbit and starts it moving, as the changed
        // position after 2 s shows.
        Assert.Equal("CameraOrbit", cam.parent.name);
        Assert.NotEqual(before, cam.position);
        Assert.True(Game.Find("FinalPieces").transform.childCount > 0);

        Player.Tap("AnimDone");
        Player.Wait(3);
        Assert.True(Active("DonePopup"));
        Assert.True(Game.Logged("ConsoliAds: ShowInterstitial 4"));
        Player.Tap("FinalDone");
        Player.Wait(1.5f);
        Assert.Equal("SelectionHalloweenCandy", Host.CurrentScene);
    }

    [Fact]
    public void EachAppleStepNeedsAllThreeApples()
    {
        Game.Start("CandyMaker");
        var apples = Manager.appleCollider;
        var tex = Make.Texture("Stick");
        apples[0].ChangeTexture(tex);
        // A texture given twice to apples[0] counts once: after apples 0, 0 and 1 the done button
        // is still off, and only apples[2] brings it on; faces follow the same rule.
        apples[0].ChangeTexture(tex);
        apples[1].ChangeTexture(tex);
        Assert.False(Active("StrawDone"));
        apples[2].ChangeTexture(tex);
        Assert.True(Active("StrawDone"));

        apples[0].ChangeAppleFace(1);
        apples[0].ChangeAppleFace(2);
        apples[1].ChangeAppleFace(1);
        Assert.False(Active("FaceDone"));
        apples[2].ChangeAppleFace(1);
        Assert.True(Active("FaceDone"));

        // The dip counters are called on the manager directly and log only on the third call of
        // each.
        Manager.FirstDipCount();
        Manager.SecondDipCount();
        Manager.FirstDipCount();
        Manager.SecondDipCount();
        Assert.False(Game.Logged("FirstDipped") || Game.Logged("SecondDipped"));
        Manager.FirstDipCount();
        Manager.SecondDipCount();
        Assert.True(Game.Logged("FirstDipped") && Game.Logged("SecondDipped"));
    }

    [Fact]
    public void StemRemoverPullsAGrippedStemAndLeavesAfterTheThird()
    {
        Game.Start("CandyMaker");
        Player.Wait(2.5f);
        Player.Press("StemRemover");
        Player.Drag("Stem1");
        Player.Wait(1.2f);
        Player.Release();
        Player.Wait(3);
        Assert.NotNull(Game.Find("Stem1"));
        Player.Press("StemRemover");
        Player.Wait(1);
        Player.Release();
        Player.Wait(2.5f);
        Assert.Null(Game.Find("Stem1"));

        // After two stems the remover is still shown and nothing is logged; after the third and a
        // 1.5 s wait it is hidden.
        PullStem(2);
        Assert.False(Game.Logged("All Stem Removed"));
        Assert.True(Active("StemRemover"));
        PullStem(3);
        Player.Wait(1.5f);
        Assert.True(Game.Logged("All Stem Removed"));
        Assert.False(Active("StemRemover"));
    }

    [Fact]
    public void StoveStartsMeltingOnTheFirstTapAndHandsOnAtTheSecond()
    {
        Game.Start("CandyMaker");
        Manager.StrawDoneButton();
        Player.Wait(2.5f);
        Click("StoveButton");
        Player.Wait(0.5f);
        Assert.False(Active("StoveFlame"));

        Click("BowlFirstMelted");
        Player.Wait(2);
        Assert.True(Active("StoveHint"));
        Click("StoveButton");
        Assert.True(Active("StoveFlame"));
        // A tap right after lighting leaves the flame on: 4.5 s later the melt is at full scale
        // and apples still cannot move, and only the next tap puts it out and frees them.
        Click("StoveButton");
        Player.Wait(4.5f);
        Assert.True(Active("StoveFlame"));
        Assert.Equal(Vector3.one, Game.Find("FirstMelt").transform.localScale);
        Assert.False(Manager.appleCollider[0].canMove);

        Click("StoveButton");
        Player.Wait(1.5f);
        Assert.False(Active("StoveFlame"));
        Assert.True(Manager.appleCollider[0].canMove);
    }

    [Fact]
    public void CandyBoxPoursWhileHeldUntilTheFillReachesOne()
    {
        Game.Start("CandyMaker");
        Manager.CamSwitchWithFade(Manager.cam_StovePos);
        var box = Game.Find("CandyBox").GetComponent<CandyBox>();
        box.gameObject.SetActive(true);
        Player.Wait(1);
        Player.Press("CandyBox");
        Player.Wait(1);
        Player.Release();
        Player.Wait(1);
        // A 1 s hold followed by a release stops the fill part way, between 0.2 and 0.5.
        float part = box.fillAmount;
        Assert.InRange(part, 0.2f, 0.5f);

        Player.Press("CandyBox");
        Player.Wait(2.5f);
        Assert.InRange(box.fillAmount, 1f, 1.011f);
        Assert.Equal(box.fillAmount, Game.Find("CandyPieces").transform.localScale.x);
        Player.Release();
        Player.Wait(1);
        Assert.True(Active("StoveHint"));
    }

    [Fact]
    public void LockedStrawUnlocksOnlyAfterAWatchedVideoAndStaysUnlocked()
    {
        Game.Start("CandyMaker");
        PullAllStems();
        // Tapping locked Straw3 asks for rewarded video 6 and leaves the lock on and the drag
        // image off.
        Player.Tap("Straw3");
        Player.Wait(1.5f);
        Assert.True(Game.Logged("ConsoliAds: ShowRewardedVideo 6"));
        Assert.True(Active("Straw3Lock"));
        Assert.False(Active("StrawDragImage"));

        // The completion event is raised after a second tap; the straw then unlocks and drops like
        // the others.
        Player.Tap("Straw3");
        ConsoliAds.RaiseRewardedVideoAdCompleted();
        Player.Wait(1.5f);
        Assert.False(Active("Straw3Lock"));
        DropOn("Straw3", "Apple1");
        Assert.Equal("StrawTexture3", StickTexture(1));

        // Keeping the prefs folder across Game.Reset shows the unlock is saved, not only held in
        // memory.
        string prefs = Application.persistentDataPath;
        Game.Reset();
        Host.SetPrefsFolder(prefs);
        Scenes.StartWithKept("CandyMaker");
        PullAllStems();
        Assert.False(Active("Straw3Lock"));
    }

    [Fact]
    public void SettingsUnfoldFoldToggleMusicRateAndGoHome()
    {
        Game.Start("CandyMaker");
        var settings = Game.Find("SettingsButton").GetComponent<Button>();
        Transform home = Game.Find("HomeButton").transform, music = Game.Find("MusicButton").transform, rate = Game.Find("RateButton").transform;
        // The settings button is disabled for about 0.3 s while the buttons unfold or fold, and
        // enabled again afterwards.
        Player.Tap("SettingsButton");
        Assert.False(settings.interactable);
        Player.Wait(0.3f);
        Assert.True(settings.interactable);
        Assert.Equal(new Vector3(-6, -125, 0), home.localPosition);
        Assert.Equal(new Vector3(84, -92, 0), music.localPosition);
        Assert.Equal(new Vector3(117, 0, 0), rate.localPosition);
        Player.Tap("SettingsButton");
        Assert.False(settings.interactable);
        Player.Wait(0.3f);
        Assert.True(settings.interactable);
        Assert.Equal(new Vector3(-6, 0, 0), home.localPosition);
        Assert.Equal(new Vector3(-6, 0, 0), rate.localPosition);

        var icon = music.GetComponent<Image>();
        // In a world started without the splash the music icon starts off; each tap flips both the
        // icon and the background music.
        Assert.Equal("MusicOff", icon.sprite.name);
        Player.Tap("MusicButton");
        Assert.Equal("MusicOn", icon.sprite.name);
        Assert.True(SoundController._instance._bgMusic.isPlaying);
        Player.Tap("MusicButton");
        Assert.Equal("MusicOff", icon.sprite.name);
        Assert.False(SoundController._instance._bgMusic.isPlaying);

        Player.Tap("RateButton");
        Assert.True(Game.Logged("OpenURL " + MyConstants.RATE_URL));
        Player.Tap("HomeButton");
        Assert.Equal("MainMenu", Host.CurrentScene);
    }
}
