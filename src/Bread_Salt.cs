/*
 * Models a pour tool that works while the mouse is held; its progress fills a UI bar and grows a
 * bowl item. CanIntract slides the tool to initialPos and the bar to zero, and clears the bar
 * image. A press tilts the tool, enables _tweenPos, plays the on-sound and starts ParticleEmitE,
 * which raises fillAmount each frame while the mouse is held. When fillAmount reaches 1,
 * ToolEndedE hides the bar, moves the tool to moveAwayPos, activates methodGO, sends it
 * methodToCall and deactivates the tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bread_Salt : MonoBehaviour {

	public bool canIntract;
	public Vector3 initialPos;
	public Vector3 rotateValue;
	bool isMouseDown;
	public GameObject particle;
	/// <summary>
	/// Not reset by CanIntract, so progress from earlier presses carries over; CanIntract clears
	/// only the bar image.
	/// </summary>
	public float fillAmount;
	public float addAmount=0.01f;
	public GameObject bowlItemToScale;
	public TweenPosition _tweenPos;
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
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", rotateValue, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			StartCoroutine (ParticleEmitE());
			_tweenPos.enabled = true;
			soundGO.SendMessage (soundOnMethod);
		}
	}
	
	void OnMouseUp () {
		if (canIntract) {
			isMouseDown = false;
			_tweenPos.enabled = false;
			iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3(0f,0f, 0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			soundGO.SendMessage (soundOffMethod);
		}
	}
	
	IEnumerator ParticleEmitE()
	{
		particle.SetActive (true);
		while (isMouseDown) {
			// Growth is per frame, not per second: with addAmount 0.01 starting from 0, it takes
			// about 100 held frames to reach 1, and the bowl item's uniform scale grows with it.
			if (fillAmount < 1f) {
				fillAmount += addAmount;
				fill.fillAmount = fillAmount;
				bowlItemToScale.transform.localScale = new Vector3 (fillAmount, fillAmount, fillAmount);
			} else {
				// Clearing canIntract here makes the later release skip OnMouseUp, so the
				// off-sound and the tilt reset come from this branch and from ToolEndedE instead.
				canIntract = false;
				isMouseDown = false;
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
		_tweenPos.enabled = false;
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
