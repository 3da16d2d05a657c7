using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 2: a strip of three level pages 900 apart, swipe points at the screen's left and right, a category list, the loading screen and the fade.</summary>
    static void SelectionHalloweenCandy()
    {
        Make.Camera();
        var canvas = Make.Canvas();
        var selection = Make.Obj("SelectionManager").AddComponent<SelectionHalloweenCandy>();
        selection.levelParent = Make.Ui("Levels", canvas, 900, 0);
        for (int n = 1; n <= 3; n++)
        {
            int level = n;
            Make.Button("Level" + n, selection.levelParent.transform, 900 * n - 1160, 360, () => selection.SelectLevel(level));
        }
        Make.Ui("SwipeLeft", canvas, 240, 360);
        Make.Ui("SwipeRight", canvas, 1040, 360);
        var list = Make.Ui("CategoryList", canvas, 0, 0).AddComponent<ScrollingItemRepos>();
        list.spacing = 100;
        list.rect = new RectTransform[3];
        for (int i = 0; i < 3; i++) list.rect[i] = (RectTransform)Make.Image(Make.Ui("Category" + (i + 1), list.transform, 100, 640)).transform;
        selection.loadingGO = Make.Loading(canvas, 2);
        Make.Fade(canvas);
    }
}
