using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 1: Play, More games, Rate us, Privacy and Sound buttons wired to the menu manager, the loading screen and the fade.</summary>
    static void MainMenu()
    {
        Make.Camera();
        var canvas = Make.Canvas();
        var menu = Make.Obj("MainMenuManager").AddComponent<HalloweenCandy_MainmenuManager>();
        menu.playBtnGO = Make.Button("Play", canvas, 640, 300, menu.PlayButtonMethod).gameObject;
        menu.moreGameBtnGO = Make.Button("MoreGames", canvas, 200, 100, menu.MoreGamesButtonMethod).gameObject;
        menu.rateUsBtnGO = Make.Button("RateUs", canvas, 420, 100, menu.RateUsButtonMethod).gameObject;
        menu.privacyPolicyBtn = Make.Button("Privacy", canvas, 1080, 100, menu.PrivacyPolicy).gameObject;
        menu.imgSound = Make.Button("Sound", canvas, 1180, 640, menu.SoundButton).GetComponent<Image>();
        menu.soundOn = Make.Sprite("SoundOn");
        menu.soundOff = Make.Sprite("SoundOff");
        menu.loadingGO = Make.Loading(canvas, 1);
        Make.Fade(canvas);
    }
}
