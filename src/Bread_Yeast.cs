/*
 * Works like a hold-to-pour tool with a lid. A press unparents and opens capGO and tilts the tool;
 * after a 0.5 s delay, fillAmount rises each held frame and is mirrored to the bar image and the
 * bowl item's scale. A release lets CapAnimationE reparent the cap to capParent and tween it back
 * to the pose cached in Start. At fillAmount 1, ToolEndedE closes the cap, hides the bar, moves
 * the tool away, activates methodGO, sends it methodToCall and deactivates the tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bread_Yeast : MonoBehaviour {

	public bool canIntract;
	public Vector3 initialPos;
	public Vector3 rotateValue;
	bool isMouseDown;
	public GameObject particle;
	public float fillAmount;
	public float addAmount=0.01f;
	public GameObject bowlItemToScale;
	public GameObject capGO;
	Vector3 capPos;
	Vector3 capRot;
	public Vector3 capOpenPos;
	public Vector3 capOpenRot;
	public GameObject capParent;
	public GameObject methodGO;
	public string methodToCall;
	public GameObject barGO;
	public Image fill;
	public Vector3 moveAwayPos;
	public GameObject soundGO;
	public string soundOnMethod;
	public string soundOffMethod;
	public string soundDoneMethod;

	// Use this for initialization
	void Start () {
		// Cached as local values relative to the cap's parent at start-up; the close tweens apply
		// them after the cap is reparented to capParent.
		capPos = capGO.transform.localPosition;
		capRot = capGO.transform.localEulerAngles;
	}

	void CanIntract()
	{
		canIntract = true;
		iTween.MoveTo (gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (barGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		fill.fillAmount = 0f;
	}
	
	void OnMouseDown () {
		if (canIntract) {
			isMouseDown = true;
			// With no parent, the cap's local coordinates are world coordinates, so capOpenPos and
			// capOpenRot act as world values and the cap does not follow the tool's tilt.
			capGO.transform.parent = null;
			StartCoroutine (CapAnimationE());
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", rotateValue, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			// Stopping by name only affects coroutines started by name, which the next line does,
			// so a new press restarts the pour loop instead of running a second one.
			StopCoroutine ("ParticleEmitE");
			StartCoroutine ("ParticleEmitE");
			soundGO.SendMessage (soundOnMethod);
		}
	}
	
	void OnMouseUp () {
		if (canIntract) {
			isMouseDown = false;
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3(0f,0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			soundGO.SendMessage (soundOffMethod);
		}
	}

	IEnumerator CapAnimationE()
	{
		iTween.MoveTo(capGO.gameObject, iTween.Hash("position", capOpenPos, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (capGO.gameObject, iTween.Hash ("rotation", capOpenRot, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		while (isMouseDown) {
			yield return null;
		}
		capGO.transform.parent = capParent.transform;
		iTween.MoveTo(capGO.gameObject, iTween.Hash("position", capPos, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (capGO.gameObject, iTween.Hash ("rotation", capRot, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield break;
	}

	IEnumerator ParticleEmitE()
	{
		// If the mouse is released within this 0.5 s, the loop below is skipped and the particle
		// is switched on and off in the same frame.
		yield return new  WaitForSeconds(.5f);
		particle.SetActive (true);
		while (isMouseDown) {
			if (fillAmount < 1f) {
				fillAmount += addAmount;
				fill.fillAmount = fillAmount;
				bowlItemToScale.transform.localScale = new Vector3 (fillAmount, fillAmount, fillAmount);
			} else {
				// Clearing isMouseDown also ends CapAnimationE's wait, so that coroutine closes
				// the cap alongside ToolEndedE.
				isMouseDown = false;
				canIntract = false;
				StartCoroutine (ToolEndedE());
				soundGO.SendMessage (soundOffMethod);
			}
			yield return null;
		}
		particle.SetActive (false);
	}
	
	IEnumerator ToolEndedE()
	{
		iTween.MoveTo (barGO.gameObject, iTween.Hash("position", new Vector3(0f,150f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.1f);
		isMouseDown = false;
		particle.SetActive (false);
		capGO.transform.parent = capParent.transform;
		iTween.MoveTo(capGO.gameObject, iTween.Hash("position", capPos, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (capGO.gameObject, iTween.Hash ("rotation", capRot, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3(0f,0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		methodGO.SetActive (true);
		yield return new WaitForSeconds (.5f);
		soundGO.SendMessage (soundDoneMethod);
		methodGO.SendMessage (methodToCall);
		yield return new WaitForSeconds (1f);
		this.gameObject.SetActive (false);
	}
}
