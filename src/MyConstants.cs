/// <summary>
/// Holds shared static values: fixed PlayerPrefs key names for sound, first launch, ad removal and
/// rating; fixed store, developer-page and privacy-policy links; and mutable globals for the
/// current level name, a game-running flag that starts true and a category number that starts at 1.
/// </summary>
public class MyConstants
{

    public static readonly string KEY_SOUND = "keysound";
    public static readonly string SFX_KEY_SOUND = "SfxKeySound";
    public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";

    public static readonly string KEY_NO_ADS = "NoAds";
    public static readonly string RATE_CLICKED = "RateClicked";


    public static readonly string RATE_URL = "https://play.google.com/store/apps/details?id=com.example.candymaker" ;
    public static readonly string MORE_GAMES = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static readonly string PRIVACY = "http://studio.example/privacy.html";

    public static string LEVEL_NAME;

    public static bool IS_GAME_RUNNING = true;


    public static int CATEGORY_INT = 1;


}
