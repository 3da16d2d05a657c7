using UnityEngine;
using Xunit;
using static PastrySteps;

/// <summary>The steps the cake, donut and pie flows repeat, played as the typed commands play them.</summary>
static class PastrySteps
{
    public static void Click(string name) { Player.Press(name); Player.Release(); }

    public static void DragOnto(string name, string target) { Player.Press(name); Player.Drag(target); Player.Release(); }

    /// <summary>Holds a pouring tool until its bar is full, then waits for it to hand over.</summary>
    public static void Pour(string tool) { Player.Press(tool); Player.Wait(3); Player.Release(); Player.Wait(3); }

    public static void AddButterAndEgg()
    {
        DragOnto("ButterBowl", "MixingBowlTarget");
        Player.Wait(5);
        Click("Egg");
        Player.Wait(5);
    }

    /// <summary>Lift, lower, start, stop, lift, lower.</summary>
    public static void Mix(string mixer)
    {
        DragOnto(mixer, mixer + "Up");
        Player.Wait(1.2f);
        DragOnto(mixer, mixer + "Down");
        Player.Wait(1.2f);
        Click(mixer + "Button");
        Player.Wait(5.2f);
        Click(mixer + "Button");
        Player.Wait(0.5f);
        DragOnto(mixer, mixer + "Up");
        Player.Wait(1.7f);
        DragOnto(mixer, mixer + "Down");
        Player.Wait(2.5f);
    }

    /// <summary>Sprays the pan's spots from the right, then waits for the next step.</summary>
    public static void Spray(int spots)
    {
        for (int i = spots; i > 0; i--)
        {
            DragOnto("OilSpray", "PanSpot" + i);
            Player.Wait(4);
        }
        Player.Wait(3);
    }

    public static void Topping(string name) { Player.Hold("Topping" + name); Player.Drag("ToppingCollider"); Player.Release(); }

    public static void Bake(string pan) { DragOnto(pan, "Oven"); Player.Wait(9); }

    public static void AssertDoneScreen()
    {
        Assert.True(Game.Find("DonePopup").activeSelf);
        Assert.True(Game.Logged("ConsoliAds: ShowInterstitial 4"));
    }
}

public class CakeTests
{
    [Fact]
    public void CakeIsMixedPouredToppedAndBaked()
    {
        Game.Start("CakeMaker");
        Player.Wait(1);
        Pour("Flour");
        Pour("Sugar");
        Click("Egg");
        Player.Wait(5);
        Assert.Equal("BowlEgg", Game.Find("Egg").transform.parent.name);
        Mix("Mixer");
        Assert.True(Game.Find("BowlBatter").activeSelf);
        Assert.False(Game.Find("CakeItems").activeSelf);

        DragOnto("MixtureBowl", "CakePanTarget");
        Player.Wait(1);
        Pour("MixtureBowl");
        Assert.True(Game.Find("Cake").transform.localScale.x >= 1);
        Topping("Cherry");
        Player.Hold("ToppingStrawberry");
        Player.Release();
        Assert.Equal("ToppingCollider", Game.Find("Cherry(Clone)").transform.parent.name);
        Assert.Null(Game.Find("Strawberry(Clone)"));

        Player.Tap("DoneTopping");
        Assert.False(Game.Find("DoneTopping").activeSelf);
        Player.Wait(2.5f);
        Bake("CakePan");
        AssertDoneScreen();
    }

    [Fact]
    public void KeyAJumpsToTheMixtureWhichPoursOnlyOnThePan()
    {
        Game.Start("CakeMaker");
        Player.Key("A");
        Player.Wait(2.2f);
        Assert.False(Game.Find("MixingBowl").activeSelf);
        Assert.Equal(200, Game.Find("Main Camera").transform.position.x);

        Pour("MixtureBowl");
        Assert.Equal(0, Game.Find("Cake").transform.localScale.x);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 4, -1), Game.Find("MixtureBowl").transform.position);

        DragOnto("MixtureBowl", "CakePanTarget");
        Player.Wait(1);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 1.5f, 1), Game.Find("MixtureBowl").transform.position);
    }
}
