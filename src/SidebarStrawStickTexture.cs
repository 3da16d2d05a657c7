/*
 * Handles a drag-and-drop sidebar that puts a texture on apples. CanIntract slides the bar in and
 * allows input; ChangeTexture picks which texture to apply. ObjectPointerDown hides the tapped
 * item and shows a drag sprite copied from it. Update moves that sprite with the pointer and
 * raycasts each frame. On release it restores the item and sends "ChangeTexture" with the chosen
 * texture to an object tagged AppleCollider under the pointer. DoneTextureChange blocks input and
 * slides the bar out.
 */
using UnityEngine;
using UnityEngine.UI;

public class SidebarStrawStickTexture : MonoBehaviour {

	public GameObject sideBar;
	public Image imgOfObject;
	public Texture2D texToChange;
	/// <summary>
	/// True only between ObjectPointerDown and the next mouse release.
	/// </summary>
	public bool canRaycast;
	RaycastHit hit;
	public GameObject imgToMove;
	public SpriteRenderer sr;
	public bool canIntract;
	// Use this for initialization
	void Start () {
		
	}

	public void CanIntract () {
		iTween.MoveTo (sideBar.gameObject, iTween.Hash ("position", new Vector3 (-10, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		canIntract = true;
		SoundController._instance.PlaySidebarSound ();
	}
	
	// Update is called once per frame
	void Update () {
		if (canRaycast) {
			imgToMove.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, imgToMove.transform.localPosition.z));
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform.tag == "AppleCollider") {
					Debug.Log (hit.transform.name);
				}
			}
		}

		if (Input.GetMouseButtonUp (0)) {
			if (canRaycast) {
				imgOfObject.enabled = true;
				canRaycast = false;
				imgToMove.SetActive (false);
				// As in SidebarAppleFace, only this frame's hit counts as a drop on an apple.
				if (hit.transform != null && hit.transform.tag == "AppleCollider") {
					Debug.Log (hit.transform.gameObject.name);
					// SendMessage calls ChangeTexture on every script of the hit object that has
					// it.
					hit.transform.gameObject.SendMessage ("ChangeTexture", texToChange);
				}
			}
		}
	}

	public void ChangeTexture (Texture2D tex) {
		if (canIntract) {
			texToChange = tex;
		}
	}

	public void ObjectPointerDown (Image img) {
		if (canIntract) {
			imgOfObject = img;
			imgOfObject.enabled = false;
			canRaycast = true;
			sr.sprite = img.sprite;
			imgToMove.SetActive (true);
			SoundController._instance.PlaySidebarSelectItemSound ();
		}
	}

	/// <summary>
	/// Moves the bar to local x -343.
	/// </summary>
	public void DoneTextureChange () {
		canIntract = false;
		iTween.MoveTo (sideBar.gameObject, iTween.Hash ("position", new Vector3 (-343f, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		SoundController._instance.PlaySidebarSound ();
	}
}
