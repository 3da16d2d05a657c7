using UnityEngine;

/// <summary>
/// The scenes of the build, in their build order, each laid out in code in its own file.
/// </summary>
public static partial class Scenes
{
    public static readonly string[] Names = { "Splash", "MainMenu", "SelectionHalloweenCandy", "CandyMaker", "BreadMaker", "CakeMaker", "DonutMaker", "PieMaker", "PizzaMaker" };

    public static void Register()
    {
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("MainMenu", MainMenu);
        Host.RegisterScene("SelectionHalloweenCandy", SelectionHalloweenCandy);
        Host.RegisterScene("CandyMaker", CandyMaker);
        Host.RegisterScene("BreadMaker", BreadMaker);
        Host.RegisterScene("CakeMaker", CakeMaker);
        Host.RegisterScene("DonutMaker", DonutMaker);
        Host.RegisterScene("PieMaker", PieMaker);
        Host.RegisterScene("PizzaMaker", PizzaMaker);
    }

    /// <summary>Starts a scene with the objects that the splash keeps alive (the splash makes its own).</summary>
    public static void StartWithKept(string name)
    {
        if (name != Names[0] && name != "0") Host.Build(Kept);
        Host.LoadScene(name);
    }

    /// <summary>The ads and sound controllers that the splash creates and that live on across scenes.</summary>
    public static void Kept()
    {
        Make.Obj("AdsController").AddComponent<AdsController>();
        var sound = Make.Obj("SoundController").AddComponent<SoundController>();
        Make.Sounds(sound);
    }
}
