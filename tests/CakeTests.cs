/*
 * Plays the cake maker as a player would, through the shared step helpers and timed waits. One
 * test runs the whole round from dry ingredients to the done screen. The other uses the A key to
 * jump straight to the mixture stage and checks that the mixture pours only once it sits over the
 * pan.
 */
using UnityEngine;
using Xunit;
using static Steps;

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
        // A dropped cherry lands under ToppingCollider, while a strawberry held and released
        // without a drag leaves no clone behind.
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
        // Poured away from the pan, the cake keeps scale 0 and the bowl stays at its rest spot.
        Assert.Equal(0, Game.Find("Cake").transform.localScale.x);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 4, -1), Game.Find("MixtureBowl").transform.position);

        DragOnto("MixtureBowl", "CakePanTarget");
        Player.Wait(1);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 1.5f, 1), Game.Find("MixtureBowl").transform.position);
    }
}
