/*
 * Builds the candy apple scene on its own rather than through Kitchen.Base. It lays down the
 * camera and the manager with its camera and tray markers, then the table, stove, plate and
 * sidebars, the done buttons and final popup, a top bar of settings buttons, and the fade.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The candy apple kitchen: the table (camera at x 0), the stove (x 20) and the plate (x -20), each 10 units
    /// before its camera marker; sidebars slide in from the left, done buttons sit at the bottom right.
    /// </summary>
    static void CandyMaker()
    {
        var cam = Make.Camera();
        var m = Make.Obj("Manager").AddComponent<MANAGER_HalloweenCandy>();
        m.cameraGO = cam.gameObject;
        // Camera markers stand at z 0 and their objects at z 10. For example, the plate station's
        // camera is at x -20 and its plate place at (-20, -2, 10).
        m.cam_initialPos = Make.Marker("CamInitialPos", null, Vector3.zero);
        m.cam_StovePos = Make.Marker("CamStovePos", null, new Vector3(20, 0, 0));
        m.cam_CandyBoxOnStovePos = Make.Marker("CamCandyBoxPos", null, new Vector3(20, 1, 0));
        m.cam_PlatePos = Make.Marker("CamPlatePos", null, new Vector3(-20, 0, 0));
        m.appleTrayStartPos = Make.Marker("TrayStartPos", null, new Vector3(0, -1.5f, 10));
        m.appleTrayStickPos = Make.Marker("TrayStickPos", null, new Vector3(0, -1, 10));
        m.appleTrayDipPos = Make.Marker("TrayDipPos", null, new Vector3(0, -3.5f, 10));
        m.potAfterFirstMeltedPos = Make.Marker("PotDipPos", null, new Vector3(0, 2, 10));
        m.platePos = Make.Marker("PlatePos", null, new Vector3(-20, -2, 10));

        var canvas = Make.Canvas();
        CandyTable(m);
        CandyStove(m, canvas);
        // CandyPlate is evaluated as an argument, so it is built after the stove and before the
        // sidebars that receive its result.
        CandySidebars(m, canvas, cam.transform, CandyPlate(m));

        // Every done button sits at the same pixel spot (1180, 80) and starts hidden.
        GameObject Done(string name, UnityAction click) { return Make.Button(name, canvas, 1180, 80, click, false).gameObject; }
        m.strawDoneBtn = Done("StrawDone", m.StrawDoneButton);
        m.faceDoneBtn = Done("FaceDone", m.FaceDoneButton);
        m.plateDoneBtn = Done("PlateDone", m.PlateDoneButton);
        m.sprinkleDoneBtn = Done("SprinkleDone", m.SprinkleDoneButton);
        m.animDoneBtn = Done("AnimDone", m.DoneButtonForPopupEnable);
        m.donePopup = Make.Ui("DonePopup", canvas, 640, 360, false);
        Make.Image(m.donePopup);
        // FinalDone is active itself but shows only while its inactive parent popup is shown.
        Make.Button("FinalDone", m.donePopup.transform, 0, -150, m.FinalDoneButton);

        // The top bar holds the settings buttons near the top left, at pixels (66, 654).
        m.pauseGO = Make.Ui("TopBar", canvas, 66, 654);
        m.settingBtnParent = Make.Ui("SettingsButtons", m.pauseGO.transform, 0, 0);
        var s = m.settingBtnParent.AddComponent<SettingButtonsScript2>();
        // All four settings buttons share local position (-6, 0) on their parent.
        s.homeBtn = Make.Button("HomeButton", s.transform, -6, 0, () => s.HomeButtonClick("MainMenu")).gameObject;
        s.musicBtn = Make.Button("MusicButton", s.transform, -6, 0, s.MusicBtnClick).gameObject;
        s.rateBtn = Make.Button("RateButton", s.transform, -6, 0, s.RateButtonClick).gameObject;
        s.settingBtn = Make.Button("SettingsButton", s.transform, -6, 0, s.settingBtnClick).gameObject;
        s.imgMusicBtn = s.musicBtn.GetComponent<Image>();
        s.musicOnSprite = Make.Sprite("MusicOn");
        s.musicOffSprite = Make.Sprite("MusicOff");
        // The fade is the last item added to the canvas. In Unity UI, later siblings draw over
        // earlier ones, so the fade covers everything.
        Make.Fade(canvas);
    }
}
