/*
 * Runs a lever on a mixer through two vertical drag gestures, each gated by canIntract. A drag up
 * tilts blenderAnchor to -30° on z. After the tilt, bowlGO slides to bowlInPos on the first cycle
 * or to bowlOutPos on later ones. A drag down tilts the lever back, then either arms
 * _blenderButton and disables the collider (first cycle) or sends managerMethodToCall to _manager
 * (later cycles). Coroutines re-enable canIntract once each bowl tween ends, and CanAgainInteract
 * re-arms the lever for the second cycle.
 */
using UnityEngine;
using System.Collections;

public class Bread_MixerMachine : MonoBehaviour {

	public BoxCollider _blenderCollider;
	public GameObject blenderAnchor;
	Vector3 mouseInitialPos;
	Vector3 mouseCurrentPos;
	public bool canIntract;
	public bool isHookedUp;
	public bool isHookedDown=true;
	public GameObject hintToHookupMachine;
	public GameObject hintToHookDownMachine;
	/// <summary>
	/// Cleared only by the first drag down, so it picks bowl-in versus bowl-out and button versus
	/// manager.
	/// </summary>
	bool isFirstTime = true;
	public Bread_MixerButton _blenderButton;
	public GameObject bowlGO;
	public GameObject _manager;
	public string managerMethodToCall;
	public Vector3 bowlInPos;
	public Vector3 bowlOutPos;

	// Use this for initialization
	void Start () {
		
	}

	public void CanIntract()
	{
		canIntract = true;
		hintToHookupMachine.SetActive (true);
	}
	
	void OnMouseDown () {
		mouseInitialPos = Input.mousePosition;
	}

	void OnMouseDrag()
	{
		mouseCurrentPos = Input.mousePosition;

		// Distance is measured from the press point, not from the previous frame: pressing at
		// y=100 and dragging to y=105 gives 5 > 4, so the lever lifts. Clearing canIntract stops
		// later drag frames from triggering it again.
		if(mouseCurrentPos.y - mouseInitialPos.y > 4 && !isHookedUp && isHookedDown && canIntract)
		{
			canIntract = false;
			isHookedUp = true;
			isHookedDown = false;
			Debug.Log ("HookedUp");
			iTween.RotateTo (blenderAnchor.gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f,-30f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			hintToHookupMachine.SetActive (false);
			if(isFirstTime)
			{
				StartCoroutine (BowlInE());
			}
			else if(!isFirstTime)
			{
				StartCoroutine (BowlOutE());
			}
		}
		else if(mouseCurrentPos.y - mouseInitialPos.y < -4 && !isHookedDown && isHookedUp && canIntract)
		{
			isHookedDown = true;
			isHookedUp = false;
			Debug.Log ("HookedDown");
			hintToHookDownMachine.SetActive (false);
			iTween.RotateTo (blenderAnchor.gameObject, iTween.Hash ("rotation", new Vector3 (0f, 0f,0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			if(isFirstTime)
			{
				canIntract = false;
				isFirstTime = false;
				_blenderButton.CanInteract ();
				// Keeps the lever from being dragged until CanAgainInteract turns the collider
				// back on.
				_blenderCollider.enabled = false;
			}
			else if(!isFirstTime)
			{
				canIntract = false;
				Debug.Log ("ToolFinishSwitchToNExt");
				_manager.SendMessage (managerMethodToCall);
			}
		}
	}

	IEnumerator BowlInE()
	{
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo (bowlGO.gameObject, iTween.Hash ("position", bowlInPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		canIntract = true;
		hintToHookDownMachine.SetActive (true);
	}

	IEnumerator BowlOutE()
	{
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (bowlGO.gameObject, iTween.Hash ("position", bowlOutPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		hintToHookDownMachine.SetActive (true);
		canIntract = true; 
	}

	public void CanAgainInteract()
	{
		StartCoroutine (CanAgainInteractE());
	}

	IEnumerator CanAgainInteractE(){
		yield return new WaitForSeconds (.3f);
		canIntract = true; 
		hintToHookupMachine.SetActive (true);
		_blenderCollider.enabled = true;
	}
}
