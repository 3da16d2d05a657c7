/*
 * Once CanIntract enables it and its collider, the first drag frame disables both and sends
 * methodToCall to methodGO.
 */
using UnityEngine;

public class Bread_PanEnter : MonoBehaviour {

	public bool canIntract;
	public BoxCollider boxCollider;
	public GameObject methodGO;
	public string methodToCall;

	// Use this for initialization
	void Start () {
		
	}

	void CanIntract()
	{
		canIntract = true;
		boxCollider.enabled =  true;
	}
	
	void OnMouseDrag () {
		if (canIntract) {
			canIntract = false;
			boxCollider.enabled =  false;
			methodGO.SendMessage (methodToCall);
		}
	}
}
