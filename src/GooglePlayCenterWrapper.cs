/*
 * Bridges Unity to an Android Java plugin for Google Play Games sign-in, achievements and
 * leaderboards. Start records this GameObject's name, and Instance creates the Java object and
 * passes it that name as the callback handler. The public listener methods read results from that
 * object and re-raise them as static C# events, each fired only when it has subscribers. The
 * static wrappers forward calls to the shared googlePlayObject, mostly only on Android. isSignedIn
 * and SetCallbackHandler call it with no platform check, so they need Instance to have run on
 * Android first.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class GooglePlayCenterWrapper : MonoBehaviour {
	#region events	
	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;	
	public static event Action hasSignInErrorEvent;
	public static event Action HighScoreGetwithPlayerNameSuccess;
	#endregion
	
	/// <summary>
	/// Created in Start after Instance. onGetScoreSucceededEventListener writes into it, so it must
	/// exist before scores arrive.
	/// </summary>
	public static TopScore topScoreInfo; 
	
	public class TopScore        
	{
		public string name;
		public int score;
	}
	
	public static string callbackName="GooglePlayCenterWrapper";
	
	public static AndroidJavaObject googlePlayObject;
	public static AndroidJavaClass googlePlayClass;	
    void Start()
	{

			// The handler name comes from the GameObject, so renaming the object in the scene
			// changes the name passed to Java.
			callbackName=this.transform.name;
			Instance();
			Debug.Log("HandlerName init with value " + callbackName);
			topScoreInfo = new TopScore();


	}	

	public static void Instance()
	{
		if (Application.platform == RuntimePlatform.Android)
		{	
			googlePlayClass = new AndroidJavaClass("com.sdk.unity.google.gamecenter.GoogleGameCenter");

			googlePlayObject = googlePlayClass.CallStatic<AndroidJavaObject>("instance");
			SetCallbackHandler(GooglePlayCenterWrapper.callbackName);
			
		}
		Debug.Log("*** Unity : GooglePlayCenter Initializing () ");	
	}
	public static void  SetCallbackHandler(string handlerName)
	{
		Debug.Log("Caling Java fuction to set HandlerName with " + handlerName);
		googlePlayObject.Call("SetCallbackHandlerName",handlerName);
	}
	#region AndroidMessagingEventHandlers
	public void onGetScoreSucceededEventListener(){
		Debug.Log(" *** Unity :  getHighScorewithPlayerNameSuccess Called");
		// Expects segments split by '|', each of the form "name*score". Every segment overwrites
		// the same topScoreInfo, so "A*10|B*20" leaves name "B" and score 20. A non-numeric score
		// makes Convert.ToInt32 throw before the event is raised.
		string ScoreString =  googlePlayObject.Call<string>("getScores");
		Debug.Log(" *** Unity : ScoreString  "+ScoreString);
		string[] ScoreSegment =ScoreString.Split('|');
		foreach(string s  in ScoreSegment)
		{
			Debug.Log(s);
			string[] ScoreSpliter =s.Split('*');
			for(int i=0;i<ScoreSpliter.Length;i++){
				if(i==0)
					topScoreInfo.name=ScoreSpliter[i];
				else
					topScoreInfo.score=System.Convert.ToInt32(ScoreSpliter[i]);
			}
		}
		if ( HighScoreGetwithPlayerNameSuccess != null) 
		{
			HighScoreGetwithPlayerNameSuccess();
		}
	}
	public void onSignInSucceededEventListener(){
		Debug.Log(" *** Unity :  Google Sign-In Successfull");
		if (onSignInSucceededEvent != null)
		{
			onSignInSucceededEvent();
		} 		
	}
	public void onSignInFailedEventListener(){
		Debug.Log(" *** Unity :  Google Sign-In Failed");
		if (onSignInFailedEvent != null)
		{
			onSignInFailedEvent();
		}
	}
	public void hasSignInErrorEventListener(){
		Debug.Log(" *** Unity :  Has Sign In Failed Event Listener");
		if (hasSignInErrorEvent != null)
		{
			hasSignInErrorEvent();
		}
	}
	
	public static bool isSignedIn()
	{
		return googlePlayObject.Call<bool>("isSignedIn");
	}
	public static void beginSignIn(){
		// Starts sign-in only on a local-area network connection, not mobile data, and only when
		// not already signed in.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork &&  !isSignedIn() && Application.platform == RuntimePlatform.Android)
		{
		googlePlayObject.Call("beginSignIn");	
		Debug.Log("####### Begin Sign-In");			
		}
	}	
	
	#endregion

	public static void showAcievements(){
		Debug.Log("Show Achievements...");
		// When not signed in on Android, this only begins sign-in and returns, so achievements
		// appear only on a later call.
		if(!isSignedIn()  && Application.platform == RuntimePlatform.Android)
		{	
			googlePlayObject.Call("beginSignIn");	
			Debug.Log("####### Begin Sign-In");
			return ;			
		}		
		googlePlayObject.Call("ShowAchievements");	
	}
	
	public static void showLeaderboard(String leaderboardId){
		if (Application.platform == RuntimePlatform.Android)
		{	
			googlePlayObject.Call("ShowScore",leaderboardId);
		}
	}
	
	public static void unlockAchievement(string achievementId){
		if (Application.platform == RuntimePlatform.Android)
		{
			googlePlayObject.Call("UnlockAchievement",achievementId);
		}
	}	
	public static void SubmitScore(string leaderBoardId, int score)
	{
			if (Application.platform == RuntimePlatform.Android)
			{
				googlePlayObject.Call("SubmitScore",leaderBoardId,score);							
			}
			
	}

	public static void GetHighScore(string leaderBoardId)
	{
		Debug.Log("HandlerName " + callbackName);
			if (Application.platform == RuntimePlatform.Android)
			{
				googlePlayObject.Call("getHighScorewithPlayerName",leaderBoardId);							
			}
		
	}


	#region iOSMessagingEventHandlers
	private static bool isIOSSignedIn = false;
	 
    /// <summary>
    /// Static, unlike the Android listeners. It stores the flag and raises the success or the
    /// failure event to match it.
    /// </summary>
    public static void  onSignInSucceededEventListeneriOS( bool isSignedIn) {
		Debug.Log(" *** Unity :  onSignInSucceededEventListeneriOS....isSignedIn..."+isSignedIn);

		isIOSSignedIn = isSignedIn;
	    if(isSignedIn==true){
			if (onSignInSucceededEvent != null)
			{
			 onSignInSucceededEvent();
			}
	    }
	    else {
			if (onSignInFailedEvent != null)
			{
				onSignInFailedEvent();
			}
		
	    }

	}

	
	#endregion

	private static void onAchievementUnlocked(bool result){
		if(result){
			Debug.Log("Successfully reported achievement progress");
		}else{
			Debug.Log("Failed to report achievement");
		}
	}
	private static void onScoreSubmit(bool result){
		if(result){
			Debug.Log("score submission successful");
		}else{
			Debug.Log("score submission failed");
		}
	}
}
