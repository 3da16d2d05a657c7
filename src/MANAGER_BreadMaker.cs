/*
 * Runs a bread-making level as chained coroutines that move one shared camera, fade the screen and
 * arm the next tool with a CanIntract message. Start hides the baked-loaf material and arms
 * flourBag. The AllIngredientsTransfered and BowlDoughMade messages lead to the mixer and then to
 * the dough-rise timer, which ends by greasing the pan with oilSpray. Baking places the bread and
 * pan, StartBakingE bakes for 6 s, and BakingDoneE returns the pan before the done screen appears.
 * The stages depend on CamSwitchWithFade timing: the fade starts at once and the camera jumps 0.5
 * s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MANAGER_BreadMaker : MonoBehaviour {

	public GameObject cameraGO;
	public Transform cam_initialTransferPos;
	public Transform camDoughMixerPos;
	public Transform camDoughRisePos;
	public Transform camBakingPos;
	public GameObject bowlGO;
	public Transform bowlIngredientsPos;
	public Transform bowlDoughMixer;
	public Transform bowlDoughRise;
	public Transform breadInitialPos;
	public Transform breadBakingPos;
	public Transform breadBakingInitialPos;
	public GameObject timerGO;
	public Image imgOfTimerFill;
	public GameObject doughToRise;
	public GameObject loafPan;
	public GameObject bread;
	public Material matLoafBaked;
	public Slider sliderLoafBake;
	public Animator _animSliderBaking;
	public GameObject oilSpray;
	public GameObject flourBag;
	public GameObject mixerTop;

	// Use this for initialization
	void Start () {
		// Alpha 0 keeps the baked-loaf look transparent until LoafBakeSliderValueChange raises it.
		matLoafBaked.SetColor ("_Color", new Color (1f, 1f, 1f, 0f));
		StartGameplay ();
	}

	void StartGameplay()
	{
		cameraGO.transform.localPosition = cam_initialTransferPos.localPosition;
		cameraGO.transform.localEulerAngles = cam_initialTransferPos.localEulerAngles;
		flourBag.SetActive (true);
		flourBag.SendMessage ("CanIntract");
	}

	void Update()
	{
		// The A key starts DoughRising directly, skipping the ingredient and mixer stages.
		if (Input.GetKeyDown (KeyCode.A)) {
			DoughRising ();
		}
	}

	void AllIngredientsTransfered()
	{
		Debug.Log ("All Items Transfered");
		StartCoroutine (ToMixerE());
	}

	IEnumerator ToMixerE()
	{
		StartCoroutine (CamSwitchWithFade (camDoughMixerPos));
		// 0.7 s outlasts the 0.5 s camera jump, so the bowl moves and the fade-out starts 0.2 s
		// after the camera is in place.
		yield return new WaitForSeconds (.7f);
		bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
		Fade._instance.FadeOutFast ();
		mixerTop.SendMessage ("CanIntract");
	}



	void BowlDoughMade()
	{
		Debug.Log ("BowlDoughMade");
		DoughRising ();	
	}

	void DoughRising()
	{
		StartCoroutine (CamSwitchWithFade (camDoughRisePos));
		StartCoroutine (DoughRisingE());
	}

	IEnumerator CamSwitchWithFade(Transform _transform)
	{
		Fade._instance.FadeInFast ();
		yield return new WaitForSeconds (.5f);
		cameraGO.transform.localPosition = _transform.localPosition;
		cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
	}

	IEnumerator DoughRisingE()
	{
		yield return new WaitForSeconds (.7f);
		bowlGO.transform.localPosition = bowlDoughRise.localPosition;
		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo (timerGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		// 100 steps of 0.05 s take at least 5 s. The dough's y scale grows by 0.005 per step, 0.5
		// in all, and the timer fill by 0.01 per step, going from 0 to 1 if it started empty.
		for (int i = 0; i < 100; i++) {
			yield return new WaitForSeconds (.05f);
			doughToRise.transform.localScale = new Vector3 (doughToRise.transform.localScale.x, doughToRise.transform.localScale.y + 0.005f, doughToRise.transform.localScale.z);
			imgOfTimerFill.fillAmount += 0.01f;
		}
		Debug.Log ("DoughRisen");
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (timerGO.gameObject, iTween.Hash("position", new Vector3(550f, 0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		GreaseLoafPan ();

	}

	void GreaseLoafPan()
	{
		// Reuses camDoughRisePos, so the camera pose does not change; the fade hides the
		// bowl-to-pan swap made 0.5 s later.
		StartCoroutine (CamSwitchWithFade (camDoughRisePos));
		StartCoroutine (GreaseLoafPanE ());
	}

	IEnumerator GreaseLoafPanE()
	{
		
		yield return new WaitForSeconds (.5f);
		bowlGO.SetActive (false);
		timerGO.SetActive (false);
		loafPan.SetActive (true);
		loafPan.transform.localPosition = breadInitialPos.localPosition;
		loafPan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
		oilSpray.SetActive (true);
		yield return new WaitForSeconds (.5f);
		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (.5f);
		oilSpray.SendMessage ("CanIntract");

	}

	public void LoafBakeSliderValueChange()
	{
		// The slider value becomes the alpha directly, so a 0–1 slider runs from transparent to
		// opaque.
		matLoafBaked.SetColor ("_Color", new Color (1f, 1f, 1f, sliderLoafBake.value));
	}

	IEnumerator OilSprayedE ()
	{
		yield return new WaitForSeconds (.1f);
		Fade._instance.FadeInFast ();
		Baking ();
	}

	void Baking()
	{
		StartCoroutine (BakingE ());
	}

	IEnumerator BakingE()
	{
		yield return new WaitForSeconds (.7f);
		bread.SetActive (true);
		Fade._instance.FadeOutFast ();
		yield return new WaitForSeconds (1f);
		// A second fade moves the camera to camBakingPos; the pan is placed 0.2 s after the camera
		// jump and armed once the fade-out starts.
		StartCoroutine (CamSwitchWithFade (camBakingPos));
		yield return new WaitForSeconds (.7f);
		loafPan.transform.localPosition = breadBakingInitialPos.localPosition;
		loafPan.transform.localEulerAngles = breadBakingInitialPos.localEulerAngles;
		Fade._instance.FadeOutFast ();
		loafPan.SendMessage ("CanIntract");
	}

	IEnumerator StartBakingE()
	{
		iTween.MoveTo(loafPan.gameObject, iTween.Hash("position", breadBakingPos.localPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (loafPan.gameObject, iTween.Hash ("rotation", breadBakingPos.localEulerAngles, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		_animSliderBaking.enabled = true;
		// The bake lasts a fixed 6 s after _animSliderBaking is enabled; the slider animation's
		// own progress does not shorten or extend it.
		yield return new WaitForSeconds (6f);
		BakingDone ();
	}

	void BakingDone()
	{
		StartCoroutine (BakingDoneE());
	}

	IEnumerator BakingDoneE()
	{
		StartCoroutine (CamSwitchWithFade (camDoughRisePos));
		yield return new WaitForSeconds (.7f);
		loafPan.transform.localPosition = breadInitialPos.localPosition;
		loafPan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
		Fade._instance.FadeOutFast ();
		GameplayEnd ();
	}

	void GameplayEnd()
	{
		StartCoroutine (GameplayEndE ());
	}

	IEnumerator GameplayEndE(){
		yield return new WaitForSeconds (1f);
		Debug.Log ("GameplayEnd");
		DoneScreen._doneScreen.DoneAppear ();
	}
}
