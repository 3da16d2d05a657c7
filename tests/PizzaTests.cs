/*
 * Plays the pizza maker scene end to end through simulated input (pour flour, mix, roll, sauce,
 * cheese, toppings, bake) and asserts the scene's state after each stage, ending on the done
 * screen. A second test drags the rolling pin to each end and checks that its x position stops at
 * its two limits.
 */
using UnityEngine;
using Xunit;

public class PizzaTests
{
    /// <summary>
    /// Unlike Steps.Topping, this takes the drop target, so a topping can also be dropped somewhere
    /// other than the pizza.
    /// </summary>
    static void Topping(string item, string onto) { Player.Hold(item); Player.Drag(onto); Player.Release(); }

    [Fact]
    public void PizzaIsMadeFromFlourToDoneScreen()
    {
        Game.Start("PizzaMaker");
        Player.Wait(1);
        Steps.Pour("FlourBag");
        Player.Wait(1);
        Steps.Mix("Mixer");
        Player.Wait(10);
        Assert.True(Game.Logged("DoughRisen"));

        Player.Press("RollingPin");
        Player.Drag("RollingBoardEnd");
        Player.Wait(3);
        Player.Release();
        // After three seconds of rolling, the dough must have grown to at least 1.3 on x.
        Assert.True(Game.Find("RollingDough").transform.localScale.x >= 1.3f);
        Player.Wait(3);
        Assert.True(Game.Find("PizzaPan").activeSelf);

        Steps.Pour("SauceBottle");
        Player.Wait(1);
        Steps.Pour("Cheese");
        Assert.True(Game.Find("PizzaSauce").transform.localScale.x >= 1 && Game.Find("PizzaCheese").transform.localScale.x >= 1);
        Player.Wait(2);
        Topping("ToppingPepperoni", "ToppingCollider");
        Topping("ToppingOlive", "ToppingSidebar");
        // Pepperoni dropped on the collider becomes its child, while the olive dropped on the
        // sidebar leaves no clone behind.
        Assert.Same(Game.Find("ToppingCollider").transform, Game.Find("Pepperoni(Clone)").transform.parent);
        Assert.Null(Game.Find("Olive(Clone)"));

        Player.Tap("DoneToppingButton");
        Player.Wait(3);
        Steps.Bake("PizzaPan");
        var m = Game.Find("MANAGER_PizzaMaker").GetComponent<MANAGER_PizzaMaker>();
        // After baking, the loaf material is fully opaque and the cheese and sauce materials are
        // fully transparent.
        Assert.Equal(1f, m.matLoafBaked.GetColor("_Color").a);
        Assert.Equal(0f, m.matCheese.GetColor("_Color").a);
        Assert.Equal(0f, m.matSauce.GetColor("_Color").a);
        Steps.AssertDoneScreen();
    }

    [Fact]
    public void RollingPinStaysWithinItsLimits()
    {
        Game.Start("PizzaMaker");
        Player.Key("A");
        Player.Wait(10);
        var pin = Game.Find("RollingPin").GetComponent<Pizza_RollingPin>();
        Player.Press("RollingPin");
        Player.Drag("RollingBoardEnd");
        // Dragging toward the far end of the board holds the pin at its upper limit.
        Assert.Equal(pin.limitXUpper, pin.transform.position.x);
        // Moving the mouse to screen x 0 must clamp the pin at its lower limit.
        Host.MoveMouse(new Vector3(0, Input.mousePosition.y, 0));
        Host.Frame();
        Assert.Equal(pin.limitXlower, pin.transform.position.x);
        Player.Release();
        Assert.True(pin.canMove);
    }
}
