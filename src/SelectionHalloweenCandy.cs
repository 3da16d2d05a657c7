/*
 * Runs the level-select screen. levelParent slides horizontally in 900-unit pages between x 900
 * and -900, which gives three positions. A/S keys or a horizontal swipe of more than 30 pixels
 * turn the page. Choosing a level is accepted once: it stores the index in CATEGORY_INT, sets the
 * next scene name, fades, and shows loading after 0.5s.
 */
using UnityEngine;
using System.Collections;

public class SelectionHalloweenCandy : MonoBehaviour {
	public GameObject levelParent;
	/// <summary>
	/// Target x of the strip; it starts at 900, so Left does nothing until Right has run.
	/// </summary>
	float x = 900f;
	float xLastPos, xCurrentPos, xDiff;
	public GameObject loadingGO;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			Left ();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			Right ();
		}

		if (Input.GetMouseButtonDown (0)) {
			xLastPos = Input.mousePosition.x;
		}
		if (Input.GetMouseButtonUp (0)) {
			xCurrentPos = Input.mousePosition.x;
			xDiff = xCurrentPos - xLastPos;
			// A leftward swipe calls Right. For example, pressing at 500 and releasing at 420
			// gives -80, so the strip moves left.
			if (xDiff < 0 && Mathf.Abs (xDiff) > 30) {
				Right ();
			}
			if (xDiff > 0 && Mathf.Abs (xDiff) > 30) {
				Left ();
			}
			xLastPos = xCurrentPos;
		}
	}

	bool islevelSelected = false;
	public void SelectLevel (int level) {
		if (!islevelSelected) {
			Exit.stopAtLoading = true;
			islevelSelected = true;
			MyConstants.CATEGORY_INT = level;
			Fade._instance.FadeInFast ();

			MyConstants.LEVEL_NAME = "CandyMaker";
			StartCoroutine (SelectLevelE());
		}
	}
	IEnumerator SelectLevelE () {
		yield return new WaitForSeconds (0.5f);
		loadingGO.SetActive (true);
	}

	public void Left () {
		if (x < 900f) {
			// Moves the strip right by one page.
			x += 900;
			iTween.MoveTo (levelParent.gameObject, iTween.Hash ("x", x, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	/// <summary>
	/// From 900 this goes to 0, then to -900, then stops.
	/// </summary>
	public void Right () {
		if (x > -900f) {
			x -= 900;
			iTween.MoveTo (levelParent.gameObject, iTween.Hash ("x", x, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}
}
