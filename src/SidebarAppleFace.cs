using UnityEngine;
using UnityEngine.UI;

public class SidebarAppleFace : MonoBehaviour {

	public GameObject sideBar;
	public Image imgOfObject;
	public int faceToChange;
	public bool canRaycast;
	RaycastHit hit;
	public GameObject imgToMove;
	public SpriteRenderer sr;
	public bool canIntract;
	public string colliderTag;
	public string methodToCall;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (canRaycast) {
			// The drag image follows the pointer at its own local z depth; the ray is cast each
			// frame, so on release hit is where the pointer is now.
			imgToMove.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, imgToMove.transform.localPosition.z));
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform.tag == colliderTag) {
					Debug.Log (hit.transform.name);
				}
			}
		}

		if (Input.GetMouseButtonUp (0)) {
			if (canRaycast) {
				imgOfObject.enabled = true;
				canRaycast = false;
				imgToMove.SetActive (false);
				// A miss resets hit, so a drop over empty space changes no apple.
				if (hit.transform != null && hit.transform.tag == colliderTag) {
					
					Debug.Log (hit.transform.gameObject.name);
					// The target gets methodToCall with the chosen face number; SendMessage
					// requires a receiver and logs an error otherwise.
					hit.transform.gameObject.SendMessage (methodToCall, faceToChange);
				}
			}
		}
	}

	public void ChangeFace (int faceInt) {
		if (canIntract) {
			faceToChange = faceInt;
		}
	}

	/// <summary>
	/// The button image is hidden while its copy is dragged and shown again on release.
	/// </summary>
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
}
