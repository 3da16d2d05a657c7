/*
 * Plays the pie maker: a full round from butter and egg to baking, key jumps to greasing and
 * topping, and the rule that a placed topping can be moved or removed only until DoneTopping is
 * tapped.
 */
using UnityEngine;
using Xunit;
using static Steps;

public class PieTests
{
    [Fact]
    public void PieIsMixedToppedAndBaked()
    {
        Game.Start("PieMaker");
        AddButterAndEgg();
        Mix("Mixer");
        Assert.True(Game.Find("ButterEggMix").activeSelf);
        Pour("Flour");
        Assert.True(Game.Find("BowlFlour").transform.localScale.x >= 1);
        Spray(2);
        Assert.True(Game.Find("Pie").activeInHierarchy);
        Topping("Apple");
        Topping("Cream");
        Assert.Equal("ToppingCollider", Game.Find("Cream(Clone)").transform.parent.name);
        Player.Tap("DoneTopping");
        Player.Wait(3);
        Bake("PiePan");
        Assert.Equal("ToppingCollider", Game.Find("Apple(Clone)").transform.parent.name);
        AssertDoneScreen();
    }

    [Fact]
    public void KeysJumpToGreasingAndToTopping()
    {
        Game.Start("PieMaker");
        Player.Key("A");
        Player.Wait(2.1f);
        Assert.False(Game.Find("MixingBowl").activeSelf);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 0, -2), Game.Find("PiePan").transform.position);
        Assert.Equal(Kitchen.At(Kitchen.Rise, 4, -1), Game.Find("OilSpray").transform.position);
        Player.Key("S");
        Player.Wait(1.2f);
        Assert.True(Game.Find("Pie").activeInHierarchy);
        // The S jump lands with the topping sidebar already accepting input.
        Assert.True(Game.Find("ToppingSidebarScript").GetComponent<SideBarPieTopping>().canIntract);
    }

    [Fact]
    public void PlacedToppingMovesOnlyWhileToppingIsAllowed()
    {
        Game.Start("PieMaker");
        // A is given 1.6 s here, less than the 2.1 s of the jump test, before S moves on to
        // topping.
        Player.Key("A");
        Player.Wait(1.6f);
        Player.Key("S");
        Player.Wait(1.2f);
        // DoneTopping stays hidden until a first topping is placed, and dragging that topping back
        // onto the sidebar deletes it.
        Assert.False(Game.Find("DoneTopping").activeSelf);
        Topping("Apple");
        Assert.True(Game.Find("DoneTopping").activeSelf);
        DragOnto("Apple(Clone)", "ToppingSidebar");
        Assert.Null(Game.Find("Apple(Clone)"));

        Topping("Apple");
        // Once DoneTopping is tapped, the same drag leaves the topping in place and still parented
        // to ToppingCollider.
        Player.Tap("DoneTopping");
        Transform apple = Game.Find("Apple(Clone)").transform;
        Vector3 at = apple.position;
        DragOnto("Apple(Clone)", "ToppingSidebar");
        Assert.Equal(at, apple.position);
        Assert.Equal("ToppingCollider", apple.parent.name);
    }
}
