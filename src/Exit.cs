/// <summary>
/// Raised when the game moves on through a loading screen (Play, a level choice, the end of a
/// round).
/// </summary>
public class Exit
{
    public static bool stopAtLoading;
}
