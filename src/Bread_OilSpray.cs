/*
 * Makes a spray bottle draggable and plays a docking sequence each time it touches an object
 * tagged otherColliderTag. CanIntract tweens it to returningPos and enables dragging; a drag
 * follows the mouse at a fixed depth, and a release tweens it back. On a hit, isCollided locks
 * input while CollidedE parents the bottle to the target, tilts it, shows oilParticle for 1.5 s
 * and returns it. Once collideCount reaches totalCollideCount, it moves to moveAwayPos, sends
 * managerMethodToCall to _manager, plays the done sound and deactivates itself.
 */
using UnityEngine;
using System.Collections;


public class Bread_OilSpray : MonoBehaviour
{

	public bool canTransferMixture = false;
	private Vector3 screenSpace;
	private Vector3 offset;
	public Vector3 returningPos;
	bool isCollided;
	public ParticleSystem oilParticle;
	public GameObject _manager;
	public string managerMethodToCall;
	GameObject otherGO; 
	int collideCount;
	public int totalCollideCount;
	public Vector3 collideLocalPos;
	public Vector3 collideLocalRot;
	public BoxCollider boxCollider;
	public string otherColliderTag;
	public Vector3 moveAwayPos;

	void Start() {

	}

	void CanIntract()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		canTransferMixture = true;
	}

	void OnMouseDrag(){
		if (canTransferMixture && !isCollided) {
			Vector3 curScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenSpace) + offset;
			transform.position = new Vector3 (curPosition.x, curPosition.y, curPosition.z);
			// Clamps the drag so the bottle cannot go below the local height it returns to.
			if (transform.localPosition.y < returningPos.y) {
				transform.localPosition = new Vector3 (transform.localPosition.x, returningPos.y, transform.localPosition.z);
			}
		}
	}
	
	void OnMouseDown(){
		if (canTransferMixture && !isCollided) {
			screenSpace = Camera.main.WorldToScreenPoint (transform.position);
			// Stores the gap between the object and the cursor's world point, so the grab point
			// stays under the cursor instead of the pivot snapping to it; screenSpace.z fixes the
			// drag depth.
			offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		}
	}

	void OnMouseUp(){
		if (canTransferMixture && !isCollided) {
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == otherColliderTag && !isCollided) {
			// Disabling the target's collider makes each tagged object count once, so a
			// totalCollideCount of 3 needs three separate targets.
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			boxCollider.enabled = false;
			collideCount++;
			// Every tween uses islocal, so parenting here makes collideLocalPos and
			// collideLocalRot relative to the target.
			transform.parent = other.transform;
			isCollided = true;
			StartCoroutine (CollidedE ());
		}
	}

	IEnumerator CollidedE()
	{
		yield return new WaitForSeconds (.1f);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(collideLocalPos.x, collideLocalPos.y, collideLocalPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", collideLocalRot, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		oilParticle.gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		oilParticle.gameObject.SetActive (false);
		// As a root object its local position equals its world position, so from here returningPos
		// is applied as world coordinates.
		transform.parent = null;
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3(0f,0f,0f), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.5f);
		isCollided = false;
		boxCollider.enabled = true;
		if (collideCount >= totalCollideCount) {
			boxCollider.enabled = false;
			isCollided = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (.5f);
			_manager.SendMessage (managerMethodToCall);
			SoundController._instance.PlayDoneEffectSound ();
			yield return new WaitForSeconds (1f);
			this.gameObject.SetActive (false);
		}
	}

}
