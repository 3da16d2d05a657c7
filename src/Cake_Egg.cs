/*
 * Cracks an egg with one click. CanIntract tweens the egg to initialPos; a press disarms it, plays
 * the on-sound and runs ToolEndedE. That coroutine plays _animation and reparents the egg to
 * bowlEggParent after 2 s. It then moves eggShell to moveAwayPos, activates methodGO, sends it
 * methodToCall and hides eggShell a second later.
 */
using UnityEngine;
using System.Collections;

public class Cake_Egg : MonoBehaviour {

	public bool canIntract;
	public GameObject bowlEggParent;
	public Vector3 initialPos;
	bool isMouseDown;
	public GameObject eggShell;
	public GameObject methodGO;
	public string methodToCall;
	public Vector3 moveAwayPos;
	public Animation _animation;
	public GameObject soundGO;
	public string soundOnMethod;

	// Use this for initialization
	void Start () {
		
	}

	void CanIntract()
	{
		canIntract = true;
		iTween.MoveTo (gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
	}
	
	void OnMouseDown () {
		if (canIntract) {
			isMouseDown = true;
			canIntract = false;
			StartCoroutine (ToolEndedE());
			soundGO.SendMessage (soundOnMethod);
		}
	}
	
	void OnMouseUp () {
		// OnMouseDown clears canIntract, so a release after a successful press does nothing here.
		if (canIntract) {
			isMouseDown = false;
		}
	}
	
	IEnumerator ToolEndedE()
	{
		_animation.Play ();
		yield return new WaitForSeconds (2f);
		transform.parent = bowlEggParent.transform;
		yield return new WaitForSeconds (.1f);
		isMouseDown = false;
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo(eggShell.gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		methodGO.SetActive (true);
		yield return new WaitForSeconds (.5f);
		methodGO.SendMessage (methodToCall);
		yield return new WaitForSeconds (1f);
		eggShell.gameObject.SetActive (false);
	}
}
