/*
 * Plays the BreadMaker scene through the Game, Player and Steps helpers. Each test starts the
 * scene, feeds it presses, drags, key presses and waits, then checks object state, logged events
 * or scene changes. The tests follow the recipe order: pour, mix, rise, spray and bake. Key A lets
 * two of them start at the rising step instead. The last test covers the settings menu's fold
 * animation, the music toggle and going home.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BreadTests
{
    /// <summary>
    /// Uses the oil spray on one spot: press the can, drag it over the named spot, release, then
    /// wait 4.5 seconds before doing anything else.
    /// </summary>
    static void Spray(string spot) { Player.Press("OilSpray"); Player.Drag(spot); Player.Release(); Player.Wait(4.5f); }

    static void PourAll()
    {
        // Waits a second before and after the pours. The order flour, salt, yeast matters, because
        // PourEndsOnlyWhenFull shows that the salt stays hidden until the flour is fully poured.
        Player.Wait(1);
        foreach (var tool in new[] { "FlourBag", "Salt", "Yeast" }) Steps.Pour(tool);
        Player.Wait(1);
    }

    [Fact]
    public void BreadIsMadeFromPourToDoneScreen()
    {
        Game.Start("BreadMaker");
        PourAll();
        foreach (var item in new[] { "FlourInBowl", "SaltInBowl", "YeastInBowl" })
            Assert.True(Game.Find(item).transform.localScale.x >= 1);
        Steps.Mix("Mixer");
        Assert.True(Game.Logged("BowlDoughMade"));
        Player.Wait(11);
        Assert.True(Game.Logged("DoughRisen"));
        // The risen dough stands 1.5 high in y, compared to two decimals.
        Assert.Equal(1.5f, Game.Find("Dough").transform.localScale.y, 2);
        Steps.Spray(2);
        Assert.True(Game.Find("Bread").activeSelf);
        var m = Game.Find("MANAGER_BreadMaker").GetComponent<MANAGER_BreadMaker>();
        // The baked-loaf material starts fully transparent and must reach alpha 1 once baking
        // ends.
        Assert.Equal(0f, m.matLoafBaked.GetColor("_Color").a);
        Steps.Bake("LoafPan");
        Assert.Equal(1f, m.matLoafBaked.GetColor("_Color").a);
        Steps.AssertDoneScreen();
    }

    [Fact]
    public void KeyAJumpsToRising()
    {
        Game.Start("BreadMaker");
        Player.Key("A");
        Player.Wait(7);
        Assert.True(Game.Logged("DoughRisen"));
        // Vector3 equality allows an error below 1e-5, so these positions must match their marker
        // objects almost exactly.
        Assert.Equal(Game.Find("CamRise").transform.position, Game.Find("Main Camera").transform.position);
        Assert.Equal(Game.Find("BowlRisePos").transform.position, Game.Find("Bowl").transform.position);
        // Seven seconds after key A, the rising timer's fill is full, to two decimals.
        Assert.Equal(1f, Game.Find("TimerFill").GetComponent<Image>().fillAmount, 2);
    }

    [Fact]
    public void PourEndsOnlyWhenFull()
    {
        Game.Start("BreadMaker");
        Player.Wait(1);
        Player.Press("FlourBag");
        Player.Wait(1);
        Player.Release();
        Player.Wait(3);
        // After a one-second press, the fill lies between 0.2 and 0.9. This shows pouring stopped
        // at release and did not finish during the next three seconds.
        Assert.InRange(Game.Find("FlourBag").GetComponent<Bread_FlourBag>().fillAmount, 0.2f, 0.9f);
        Assert.False(Game.Find("Salt").activeSelf);
        Steps.Pour("FlourBag");
        // The salt becomes usable only after the flour is fully poured.
        Assert.True(Game.Find("Salt").GetComponent<Bread_Salt>().canIntract);
    }

    [Fact]
    public void MixerButtonWorksOnlyAfterLoweringAndStopsAfterFiveSeconds()
    {
        Game.Start("BreadMaker");
        PourAll();
        var dough = Game.Find("Dough");
        var motor = Game.Find("MixerMotor").GetComponent<TweenRotation>();
        // Clicking before the mixer is lowered onto MixerDown must not start mixing, and raising
        // it to MixerUp is not enough either.
        Steps.Click("MixerButton");
        Steps.DragOnto("Mixer", "MixerUp");
        Player.Wait(2);
        Steps.Click("MixerButton");
        Assert.False(dough.activeSelf);
        Steps.DragOnto("Mixer", "MixerDown");
        Player.Wait(2);
        Steps.Click("MixerButton");
        Assert.True(dough.activeSelf && motor.enabled);
        Player.Wait(2);
        // A second click two seconds after starting leaves the motor running.
        Steps.Click("MixerButton");
        Assert.True(motor.enabled);
        Player.Wait(3.5f);
        // The motor stops on its own after five seconds: at 2 + 3.5 = 5.5 seconds after starting,
        // it is off.
        Steps.Click("MixerButton");
        Assert.False(motor.enabled);
    }

    [Fact]
    public void OilSprayNeedsEverySpot()
    {
        Game.Start("BreadMaker");
        // Key A skips to rising, and eleven seconds later the pan is sprayed.
        Player.Key("A");
        Player.Wait(11);
        Spray("PanSpot2");
        Player.Wait(3);
        // Spraying one spot alone must not reveal the bread or put the spray away.
        Assert.False(Game.Find("Bread").activeSelf);
        Assert.True(Game.Find("OilSpray").activeSelf);
        Spray("PanSpot1");
        Player.Wait(3);
        Assert.True(Game.Find("Bread").activeSelf);
        Assert.False(Game.Find("OilSpray").activeSelf);
    }

    [Fact]
    public void SettingsUnfoldFoldToggleMusicAndGoHome()
    {
        Game.Reset();
        // Sound is turned on before the scene starts, and one frame is run before the music is
        // read.
        MyUtils.SetBool(MyConstants.KEY_SOUND, true);
        Scenes.StartWithKept("BreadMaker");
        Host.Frame();
        var music = SoundController._instance._bgMusic;
        music.Play();
        var s = Game.Find("Settings").GetComponent<SettingButtonsScript>();
        var settings = Game.Find("SettingsButton").GetComponent<Button>();
        var icon = Game.Find("MusicButton").GetComponent<Image>();
        Assert.Same(s.musicOnSprite, icon.sprite);

        Player.Tap("SettingsButton");
        Assert.False(settings.interactable);
        Player.Wait(0.5f);
        Assert.True(settings.interactable);
        // Unfolded, the home and music buttons sit 107 and 212 below 650, that is at 543 and 438,
        // to one decimal.
        Assert.Equal(650 - 107, s.homeBtn.transform.localPosition.y, 1);
        Assert.Equal(650 - 212, s.musicBtn.transform.localPosition.y, 1);
        // Folding keeps the button disabled at 0.3 seconds and is done by 0.7, when the music
        // button is back at 650.
        Player.Tap("SettingsButton");
        Player.Wait(0.3f);
        Assert.False(settings.interactable);
        Player.Wait(0.4f);
        Assert.True(settings.interactable);
        Assert.Equal(650, s.musicBtn.transform.localPosition.y, 1);

        // Each music tap swaps the icon sprite and stops or restarts the background music.
        Player.Tap("MusicButton");
        Assert.Same(s.musicOffSprite, icon.sprite);
        Assert.False(music.isPlaying);
        Player.Tap("MusicButton");
        Assert.Same(s.musicOnSprite, icon.sprite);
        Assert.True(music.isPlaying);

        Player.Tap("HomeButton");
        Assert.Equal("MainMenu", Host.CurrentScene);
    }
}
