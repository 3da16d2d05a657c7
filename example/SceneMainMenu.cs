using UnityEngine;

public static partial class Scenes
{
    static void MainMenu()
    {
        Make.Camera();
    }
}
