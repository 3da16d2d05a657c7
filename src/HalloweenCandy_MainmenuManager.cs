/*
 * Runs the main menu. On start it tells the ads controller the menu is showing, sets the sound
 * icon from the saved sound flag, starts the looping pulse on the play button and starts
 * background music. Play is accepted once: it sets Exit.stopAtLoading, fades, stores the selection
 * scene name in MyConstants.LEVEL_NAME and shows the loading object half a second later. Rate Us
 * and More Games each play a short bounce on their button, then open a URL after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class HalloweenCandy_MainmenuManager : MonoBehaviour {	

	public GameObject playBtnGO;
	public GameObject moreGameBtnGO;
	public GameObject rateUsBtnGO;
	/// <summary>
	/// Target of ButtonClickAnimE, which takes no argument, so each button handler assigns it just
	/// before starting that coroutine.
	/// </summary>
	GameObject btnGO;
	bool hasAd = false;
	bool isAnim = true;
	/// <summary>
	/// Once Play is tapped this stays true for the life of the menu, so later taps do nothing.
	/// </summary>
	bool isClicked = false;

	public Sprite soundOn, soundOff;
	public Image imgSound;
	public GameObject privacyPolicyBtn;

	public GameObject loadingGO;

	// Use this for initialization
	void Start () {
		AdsController._adsController.MAIN_MENU ();
		if (MyUtils.GetBool (MyConstants.KEY_SOUND)) {
			imgSound.sprite = soundOn;
		} else {
			imgSound.sprite = soundOff;
		}

		// PopAnimE never ends on its own; it runs until this object is destroyed.
		StartCoroutine (PopAnimE ());
		SoundController._instance.PlayBgMusic ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayButtonMethod () {
		if (!isClicked) {
			Exit.stopAtLoading = true;
			isClicked = true;
			StartCoroutine (PlayButtonMethodE ());
			SoundController._instance.PlayButtonTapSound ();
		}
	}

	IEnumerator PlayButtonMethodE () {
		Fade._instance.FadeInFast ();
		// LEVEL_NAME must be set before the loading object is shown, because LoadingManager reads
		// it when its fill completes.
		MyConstants.LEVEL_NAME = "SelectionHalloweenCandy";
		// Half a second gives the fast fade time to cover the screen before loading appears.
		yield return new WaitForSeconds (0.5f);
		loadingGO.SetActive (true);
	}

	public void RateUsButtonMethod () {
		btnGO = rateUsBtnGO;
		StartCoroutine (ButtonClickAnimE ());
		// The one-second delay lets the bounce (0.14s up, then 0.15s back) finish before the app
		// hands off to the browser.
		Invoke ("RateUs", 1f);
	}

	public void MoreGamesButtonMethod () {
		btnGO = moreGameBtnGO;
		StartCoroutine (ButtonClickAnimE ());
		Invoke ("MoreGames", 1f);
	}

	/// <summary>
	/// After a one-second delay, each cycle pulses the play button to 1.3x and back twice. Each
	/// tween lasts 0.15s, but the next one starts after 0.13s, so they overlap slightly. One cycle
	/// takes about 0.13 × 3 + 2 = 2.39s.
	/// </summary>
	IEnumerator PopAnimE () {
		yield return new WaitForSeconds (1f);

		while (true) {
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (2f);
		}
	}

	IEnumerator ButtonClickAnimE () {
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true));
		yield return new WaitForSeconds (0.14f);
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
	}

	/// <summary>
	/// After one second, slides play, sound and privacy to local x 400 and the other two buttons to
	/// x -400, all over 0.5s.
	/// </summary>
	IEnumerator MoveAwayAllBtnsE () {
		yield return new WaitForSeconds (1f);
		float t = 0.5f;

		iTween.MoveTo (playBtnGO.gameObject, iTween.Hash ("x", 400, "time", t, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (moreGameBtnGO.gameObject, iTween.Hash ("x", -400, "time", t, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (rateUsBtnGO.gameObject, iTween.Hash ("x", -400, "time", t, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (imgSound.gameObject, iTween.Hash ("x", 400, "time", t, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (privacyPolicyBtn.gameObject, iTween.Hash ("x", 400, "time", t, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (t);
	}
		
	void MoreGames () {
		Application.OpenURL (MyConstants.MORE_GAMES);
	}

	void RateUs () {
		Application.OpenURL (MyConstants.RATE_URL);
	}

	public void UnitySimple () {
		AdsController._adsController.SHOW_UNITY ();
	}

	public void UnityRewarded () {
		AdsController._adsController.SHOW_REWARDED_UNITY ();
	}

	public void Admob () {
		AdsController._adsController.SHOW_ADMOB_INTERSTITIAL ();
	}

	public void Chartboost () {
	}

	public void PrivacyPolicy () {
		Application.OpenURL (MyConstants.PRIVACY);
	}

	/// <summary>
	/// Flips the saved sound flag, keeping the icon and background music in step with it.
	/// </summary>
	public void SoundButton () {
		if(!MyUtils.GetBool (MyConstants.KEY_SOUND)){
			imgSound.sprite = soundOn;
			MyUtils.SetBool (MyConstants.KEY_SOUND, true);
			SoundController._instance.PlayBgMusic ();
		}else{
			imgSound.sprite = soundOff;
			MyUtils.SetBool (MyConstants.KEY_SOUND, false);
			SoundController._instance.StopBgMusic ();
		}
	}
}
