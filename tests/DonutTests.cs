/*
 * Plays the donut maker. One test runs butter, egg, two mixers, flour, greasing, baking and icing
 * through to the done screen. One checks that repeated contacts and taps count once, and one
 * checks where the A and S keys jump to.
 */
using UnityEngine;
using Xunit;
using static Steps;

public class DonutTests
{
    /// <summary>
    /// The second material slot of a donut's mesh holds its icing texture, which the round test
    /// expects to be null on a donut that got no icing.
    /// </summary>
    static Texture Icing(string donut) { return Game.Find(donut).GetComponent<MeshRenderer>().materials[1].mainTexture; }

    [Fact]
    public void DonutsAreMixedBakedAndIced()
    {
        Game.Start("DonutMaker");
        AddButterAndEgg();
        Assert.Equal("ButterEggItems", Game.Find("Butter").transform.parent.name);
        Assert.Equal("BowlEgg", Game.Find("Egg").transform.parent.name);
        Mix("FirstMixer");
        Assert.True(Game.Find("ButterEggMix").activeSelf);
        Pour("Flour");
        Mix("SecondMixer");
        Assert.False(Game.Find("FirstMixerStand").activeSelf);
        Assert.True(Game.Find("DonutDough").activeSelf);

        Spray(3);
        Assert.True(Game.Find("Donut1").activeSelf);
        Bake("MuffinPan");
        Player.Hold("IcingPink");
        Player.Drag("Donut1");
        Player.Release();
        Assert.Equal("IcingPink", Icing("Donut1").name);
        Assert.Null(Icing("Donut2"));
        Player.Tap("DoneTopping");
        Player.Wait(1.5f);
        AssertDoneScreen();
    }

    [Fact]
    public void ButterCountsOnlyItsFirstContactAndTheEggCracksOnce()
    {
        Game.Start("DonutMaker");
        DragOnto("ButterBowl", "MixingBowlTarget");
        Player.Wait(0.6f);
        Transform butter = Game.Find("ButterBowl").transform;
        Vector3 at = butter.position;
        // Lifting the butter 5 units and setting it back, a frame each, gives the bowl a second
        // contact; the log must still hold a single ButterTransfer.
        butter.position = at + new Vector3(0, 5, 0);
        Host.Frame();
        butter.position = at;
        Host.Frame();
        Player.Wait(6);
        Assert.Single(Host.Log, l => l == "ButterTransfer");

        // A double click on the egg must move the initial ingredients only once.
        Click("Egg");
        Click("Egg");
        Player.Wait(5);
        Assert.Single(Host.Log, l => l == "InitialIngredientsTransfered");
    }

    [Fact]
    public void KeysJumpToGreasingAndToBaking()
    {
        Game.Start("DonutMaker");
        Player.Key("A");
        Player.Wait(2.1f);
        Assert.False(Game.Find("MixingBowl").activeSelf);
        Assert.True(Game.Find("MuffinPan").activeSelf);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 4, -1), Game.Find("OilSpray").transform.position);

        // Game.Start resets the world, so the S key is tried from a fresh start rather than after
        // the A jump.
        Game.Start("DonutMaker");
        Player.Key("S");
        Player.Wait(2.6f);
        Assert.True(Game.Find("Donut1").activeSelf);
        Assert.Equal(300, Game.Find("Main Camera").transform.position.x);
    }
}
