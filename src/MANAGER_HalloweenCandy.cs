/*
 * Drives the candy-apple gameplay as one fixed sequence of stages: stem removal, straws, first
 * dip, second dip, faces, plate, sprinkles, then the final spin and done popup. A stage ends
 * either when a counter reaches three reports from other objects or when a Done button is pressed.
 * Each next stage runs in a coroutine that cuts the camera under a fade (CamSwitchWithFade), eases
 * objects into place with ObjectRepos and slides in the next sidebar. The waits inside these
 * coroutines keep tweens, fades and activations from overlapping, so their order matters.
 */
using UnityEngine;
using System.Collections;

public class MANAGER_HalloweenCandy : MonoBehaviour {

	public GameObject stemRemover;
	public GameObject appleTray;
	public GameObject potFirstMelted, potSecondMelted, bowlFirstMeltedItem;
	public GameObject plateParent;
	public GameObject sprinkleCollider;

	[Header ("Camera Positions")]
	public GameObject cameraGO;
	public Transform cam_initialPos;
	public Transform cam_StovePos, cam_CandyBoxOnStovePos;
	public Transform cam_PlatePos;

	[Header ("Object Positions")]
	public Transform appleTrayStartPos;
	public Transform appleTrayStickPos;
	public Transform appleTrayDipPos, potAfterFirstMeltedPos;
	public Transform platePos;

	[Header ("Apple Collider Scripts")]
	public AppleCollider[] appleCollider;

	//SIDEBAR UI
	public GameObject strawDoneBtn;
	/// <summary>
	/// Each bar slides in to local origin with SideBarIn and back out to x -250 with SideBarOut.
	/// </summary>
	public GameObject strawBar;
	public GameObject faceBar,faceDoneBtn;
	public GameObject plateBar,plateDoneBtn;
	public GameObject sprinkleBar,sprinkleDoneBtn;

	public StoveBtn _stoveBtn;
	public GameObject candyBox;

	public AppleParent _appleParent;

	/// <summary>
	/// Static, so other scripts can read it without a reference. It is reset in Start because
	/// static values outlive a scene reload.
	/// </summary>
	public static bool isAppleServing = false;

	public GameObject animDoneBtn;
	public GameObject donePopup;
	/// <summary>
	/// Guards FinalDoneButton so the scene load starts only once.
	/// </summary>
	bool isGameplayDone;

	public GameObject cameraAnimParent;
	public GameObject particleFinal;

	//settings
	public GameObject settingBtnParent;
	public GameObject pauseGO;

	/// <summary>
	/// Counts straws attached; the Done button appears on the third.
	/// </summary>
	int strawCount = 0;
	void Start () {
		isAppleServing = false;
		StartCoroutine (GameplayStartE ());
	}

	/// <summary>
	/// Snaps the camera to its initial pose. After one second the tray eases in over 0.5s, and only
	/// then is the stem remover activated.
	/// </summary>
	IEnumerator GameplayStartE () {
		//set camera position
		cameraGO.transform.localPosition = cam_initialPos.localPosition;
		cameraGO.transform.localEulerAngles = cam_initialPos.localEulerAngles;
		yield return new WaitForSeconds (1f);

		ObjectRepos (appleTray, appleTrayStartPos, 0.5f);
		yield return new WaitForSeconds (0.5f);

		stemRemover.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The tween runs on its own, so callers add their own waits. easeOutBack overshoots the target
	/// slightly before settling.
	/// </summary>
	public void ObjectRepos (GameObject go  , Transform pos, float time) {
		iTween.MoveTo (go.gameObject, iTween.Hash ("position", pos, "time", time, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// The settings buttons are hidden while a bar is in and shown again by SideBarOut.
	/// </summary>
	void SideBarIn (GameObject go) {
		settingBtnParent.SetActive (false);
		SoundController._instance.PlaySidebarSound ();
		go.SetActive (true);
		iTween.MoveTo (go.gameObject, iTween.Hash ("position", new Vector3 (0,0,0), "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
	}

	void SideBarOut (GameObject go) {
		iTween.MoveTo (go.gameObject, iTween.Hash ("position", new Vector3 (-250,0,0), "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
		SoundController._instance.PlaySidebarSound ();
		settingBtnParent.SetActive (true);
	}

	/// <summary>
	/// Moves the tray to the stick position and enables every apple collider so straws can be
	/// dropped on them. The straw bar comes in one second later.
	/// </summary>
	IEnumerator AllStemRemovedE () {
		Debug.Log ("All Stem Removed");
		//ASSIGN STRAW STICK
		ObjectRepos (appleTray, appleTrayStickPos, 0.5f);
		for (int a = 0; a < appleCollider.Length; a++) {
			appleCollider [a].EnableCollider ();
		}
		yield return new WaitForSeconds (1f);

		SideBarIn (strawBar);
	}



	public void CamSwitchWithFade (Transform _transform) {
		StartCoroutine (CamSwitchWithFadeE(_transform));
	}

	/// <summary>
	/// The camera jumps 0.5s after the fade-in starts, while the screen is covered. Callers wait
	/// about the same time, then call FadeOutFast themselves.
	/// </summary>
	IEnumerator CamSwitchWithFadeE (Transform _transform) {
		Fade._instance.FadeInFast ();
		yield return new WaitForSeconds (0.5f);
		cameraGO.transform.localPosition = _transform.localPosition;
		cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
	}

	/// <summary>
	/// Returns the camera to its initial pose and moves the tray to the dip position. It then fades
	/// back in, brings the first pot beside the tray, and enables the pot's collider and every
	/// apple's dipping.
	/// </summary>
	IEnumerator FirstMeltItemTransferedE () {
		yield return new WaitForSeconds (0.1f);

		CamSwitchWithFade (cam_initialPos);
		ObjectRepos (appleTray, appleTrayDipPos, 0.5f);
		yield return new WaitForSeconds (0.5f);
		Fade._instance.FadeOutFast ();

		ObjectRepos (potFirstMelted, potAfterFirstMeltedPos, 0.5f);
		yield return new WaitForSeconds (0.5f);
		potFirstMelted.GetComponent<PotParent> ().EnableCollider ();
		for (int a = 0; a < appleCollider.Length; a++) {
			appleCollider [a].CanDip ();
		}
	}

	public void StrawAssigned () {
		strawCount++;
		if (strawCount > 2) {
			strawDoneBtn.SetActive (true);
		}
	}

	public void StrawDoneButton () {
		StartCoroutine (StrawDoneButtonE());
		SoundController._instance.PlayDoneEffectSound ();
	}

	/// <summary>
	/// Bar out first; the camera cut starts after 0.5s, and the melt bowl appears after another
	/// second.
	/// </summary>
	IEnumerator StrawDoneButtonE () {
		strawDoneBtn.SetActive (false);
		Debug.Log ("StrawAssigned");
		SideBarOut (strawBar);
		yield return new WaitForSeconds (0.5f);

		CamSwitchWithFade (cam_StovePos);
		potFirstMelted.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (0.5f);
		bowlFirstMeltedItem.SetActive (true);
	}

	int firstDipCount;
	/// <summary>
	/// The third dip report starts the next stage.
	/// </summary>
	public void FirstDipCount () {
		firstDipCount++;
		if (firstDipCount > 2) {
			AppleFirstDipped ();
		}
	}

	void AppleFirstDipped () {
		StartCoroutine (AppleFirstDippedE ());
	}

	/// <summary>
	/// Resets the stove button, sends the first pot away and shows the second pot. It then cuts to
	/// the stove and, once faded back in, shows the candy box.
	/// </summary>
	IEnumerator AppleFirstDippedE () {
		Debug.Log ("FirstDipped");
		_stoveBtn.ResetBool ();
		potFirstMelted.GetComponent<PotParent> ().MoveAway ();
		potSecondMelted.gameObject.SetActive (true);

		yield return new WaitForSeconds (0.1f);

		CamSwitchWithFade (cam_StovePos);
		yield return new WaitForSeconds (0.5f);
		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (0.5f);
		candyBox.SetActive (true);
	}



	/// <summary>
	/// Same steps as the first transfer, using the second pot at the same target position.
	/// </summary>
	IEnumerator SecondMeltItemTransferedE () {
		yield return new WaitForSeconds (0.1f);

		CamSwitchWithFade (cam_initialPos);
		ObjectRepos (appleTray, appleTrayDipPos, 0.5f);
		yield return new WaitForSeconds (0.5f);
		Fade._instance.FadeOutFast ();

		ObjectRepos (potSecondMelted, potAfterFirstMeltedPos, 0.5f);
		yield return new WaitForSeconds (0.5f);
		potSecondMelted.GetComponent<PotParent> ().EnableCollider ();
		for (int a = 0; a < appleCollider.Length; a++) {
			appleCollider [a].CanDip ();
		}
	}

	int secondDipCount;
	public void SecondDipCount () {
		secondDipCount++;
		if (secondDipCount > 2) {
			AppleSecondDipped ();
		}
	}

	void AppleSecondDipped () {
		StartCoroutine (AppleSecondDippedE());
	}
	/// <summary>
	/// After the second pot leaves, the tray returns to the stick position and the face bar comes
	/// in.
	/// </summary>
	IEnumerator AppleSecondDippedE () {
		Debug.Log ("SecondDipped");
		_stoveBtn.ResetBool ();
		potSecondMelted.GetComponent<PotParent> ().MoveAway ();
		yield return new WaitForSeconds (0.5f);

		ObjectRepos (appleTray, appleTrayStickPos, 0.5f);
		SideBarIn (faceBar);
	}

	int faceAssignedCount;
	public void FaceAssignedCount () {
		faceAssignedCount++;
		if (faceAssignedCount > 2) {
			AllFaceAssigned ();
		}
	}

	void AllFaceAssigned () {
		faceDoneBtn.SetActive (true);
		Debug.Log ("AllFaceAssigned");
	}

	/// <summary>
	/// Disables apple colliders so later drops cannot change the apples during the plate stage.
	/// </summary>
	public void FaceDoneButton () {
		faceDoneBtn.SetActive (false);
		SideBarOut (faceBar);
		Debug.Log ("NowChangePlate");
		for (int a = 0; a < appleCollider.Length; a++) {
			appleCollider [a].DisableCollider ();
		}
		StartCoroutine (NowAssignPlateE());
		SoundController._instance.PlayDoneEffectSound ();
	}



	/// <summary>
	/// Under the fade, activates the plate and reparents the apples to it. The short waits give
	/// each step a frame or more before AdjustPositon runs. It then fades in, eases the plate into
	/// place and brings in the plate bar.
	/// </summary>
	IEnumerator NowAssignPlateE () {
		yield return new WaitForSeconds (0.5f);
		CamSwitchWithFade (cam_PlatePos);
		yield return new WaitForSeconds (0.5f);
		//APPLE CHANGE
		plateParent.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		_appleParent.gameObject.transform.parent = plateParent.transform;
		yield return new WaitForSeconds (0.2f);
		_appleParent.AdjustPositon ();
		yield return new WaitForSeconds (0.3f);

		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (0.5f);
		//APPLE CHANGE ENDS
		ObjectRepos (plateParent, platePos, 0.5f);

		yield return new WaitForSeconds (0.5f);
		SideBarIn (plateBar);
	}

	void PlateAssigned () {
		Debug.Log ("PlateAssigned");
		plateDoneBtn.SetActive (true);
	}

	/// <summary>
	/// Turns off the plate's box collider and turns on the sprinkle collider; the plate bar leaves
	/// while the sprinkle bar enters.
	/// </summary>
	public void PlateDoneButton () {
		plateDoneBtn.SetActive (false);
		plateParent.GetComponent<BoxCollider> ().enabled = false;
		sprinkleCollider.SetActive (true);
		SideBarOut (plateBar);
		SideBarIn (sprinkleBar);
		sprinkleDoneBtn.SetActive (true);
		SoundController._instance.PlayDoneEffectSound ();
	}

	/// <summary>
	/// Puts the camera under cameraAnimParent, so enabling its TweenRotation turns the view; the
	/// final particles start at the same time.
	/// </summary>
	public void SprinkleDoneButton () {
		SideBarOut (sprinkleBar);
		sprinkleDoneBtn.SetActive (false);
		SoundController._instance.PlayDoneEffectSound ();

		animDoneBtn.SetActive (true);
		cameraGO.transform.parent = cameraAnimParent.transform;
		cameraAnimParent.GetComponent<TweenRotation> ().enabled = true;
		particleFinal.SetActive (true);
	}

	public void DoneButtonForPopupEnable () {
		animDoneBtn.SetActive (false);
		GameplayEnd ();
	}

	public void GameplayEnd () {
		StartCoroutine (GameplayEndE());
	}

	/// <summary>
	/// Hides pause and sets Exit.stopAtLoading. About 2.3s later it shows the done popup and
	/// reports success to the ads controller.
	/// </summary>
	IEnumerator GameplayEndE () {
		pauseGO.SetActive (false);
		Exit.stopAtLoading = true;
		SoundController._instance.PlayWeldoneButtonTapSound ();
		yield return new WaitForSeconds (0.3f);

		Debug.Log ("GameplayEnd");
		yield return new WaitForSeconds (2f);
		donePopup.SetActive (true);
		SoundController._instance.PlaySidebarSound ();
		AdsController._adsController.ON_SUCCESS ();
	}

	public void FinalDoneButton () {
		if (!isGameplayDone) {
			isGameplayDone = true;
			StartCoroutine (FinalDoneButtonE());
			SoundController._instance.PlayFinalDoneButtonSound ();
		}
	}

	/// <summary>
	/// The one-second wait lets the final sound play before the selection scene starts loading.
	/// </summary>
	IEnumerator FinalDoneButtonE () {
		yield return new WaitForSeconds (1f);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("SelectionHalloweenCandy");
		Fade._instance.FadeIn ();
	}

}
