using Xunit;

/// <summary>The steps the maker flows repeat, played as the typed commands play them.</summary>
public static class Steps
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

    /// <summary>The pan turns to the oven's pose as it slides in, then bakes.</summary>
    public static void Bake(string pan)
    {
        DragOnto(pan, "Oven");
        Player.Wait(1);
        Assert.True(Game.Find(pan).transform.localEulerAngles == Game.Find("PanBakingPos").transform.localEulerAngles);
        Player.Wait(8);
    }

    public static void AssertDoneScreen()
    {
        Assert.True(Game.Find("DonePopup").activeSelf);
        Assert.True(Game.Logged("ConsoliAds: ShowInterstitial 4"));
    }
}
