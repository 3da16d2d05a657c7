using UnityEngine;

public class LocalNotification : MonoBehaviour {

    // Obtain the full active class name of your notification manager
    static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";

	// The full name of your MainActivity.
    static string mainActivityClassName = "com.unity3d.player.UnityPlayerActivity";

	public string NotificationText;
	public bool EnableLocalNotification;

	public bool isDebugOn;
	public int HoursDelay;

	// Use this for initialization
	void Start () {
		// Keeps the screen from dimming for as long as the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Debug.Log("Consoli SDK Version 2.0.1");

		// Nothing is scheduled unless the feature is enabled and the text is non-empty. Both
		// branches reuse id 1.
		if(EnableLocalNotification && NotificationText.Length > 0)
		{
			// Debug mode ignores HoursDelay and uses 120 seconds for both the first delay and the
			// repeat. Otherwise HoursDelay 24 gives 86400 seconds for each.
			if(isDebugOn)
			{
				// repeat notification in 2 mins
				SendRepeatingNotification(1, 120L, 120L, "app_icon", Application.productName, "TEST NOTIFICATION. DEBUG MODE IS ON.", new Color32(0xff, 0x44, 0x44, 255));
				Debug.Log("Test Notification Call Sent.");
			}
			else
			{
				// repeat notification every HoursDelay hours
				SendRepeatingNotification(1, HoursDelay*60*60, HoursDelay * 60 * 60, "app_icon", Application.productName, NotificationText, new Color32(0xff, 0x44, 0x44, 255));
			}
		}
	}


	public void ShowRateUsButton() {
	}

	/*
	 * @method SendRepeatingNotification
	 * @method_args:
	 * 
	 *	id - notification id can be used cancel notification, 
	 * 
	 **/
	public void SendRepeatingNotification(int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		// delay and timeout arrive in seconds and are sent on as milliseconds, so 120 becomes
		// 120000.
		AndroidJavaClass pluginActivityClass = new AndroidJavaClass(fullClassName);
		
		if (pluginActivityClass != null)
		{
			// The colour is packed as 0xRRGGBB with alpha dropped: (0xff, 0x44, 0x44) gives
			// 16729156. The ticker reuses the message text.
			pluginActivityClass.CallStatic("SetRepeatingNotification"
			                               , id 
			                               , delay * 1000
			                               , title                  		//Title
			                               , message                  		//Message
			                               , message                  		//Ticker
			                               , timeout * 1000          	//Timeout
			                               , (sound == true ? 1 : 0)        //Flag1 : Unity Parameter Sound
			                               , (vibrate == true ? 1 : 0)      //Flag2 : Unity Paratmeter Vibrate
			                               , (lights == true ? 1 : 0)		//Flag3 : Unity Parameter lights
			                               , iconName               		//Icon (drawable)
			                               , iconName               		//BigIcon (drawable) : Used Input Icon
			                               , (bgColor.r * 65536 + bgColor.g * 256 + bgColor.b)//Color
			                               , mainActivityClassName);				//Class name for activity
		}
	}

}
