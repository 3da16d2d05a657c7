using UnityEngine;
using System.Collections;

public class PotParent : MonoBehaviour {

	public GameObject meltedItem;
	public GameObject itemToMelt;
	public StoveBtn stoveBtn;
	public BoxCollider boxCollider;
	public Vector3 moveAwayPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void StartMelting () {
		StartCoroutine (MeltingE());
	}

	/// <summary>
	/// The melted item grows over 4 seconds; the solid item starts shrinking flat 2 seconds in and
	/// is hidden about 5 seconds in, before its shrink ends.
	/// </summary>
	IEnumerator MeltingE () {
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (meltedItem.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
		SoundController._instance.PlayMeltingSound ();
		yield return new WaitForSeconds (2f);
		iTween.ScaleTo (itemToMelt.gameObject, iTween.Hash ("scale", new Vector3 (1f, 0f, 1f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (2f);
		SoundController._instance.StopMeltingSound ();
		// The stove button is re-enabled about 4.1 seconds after melting starts, once both scales
		// are well along.
		stoveBtn.CanIntract ();
		yield return new WaitForSeconds (1f);

		itemToMelt.SetActive (false);
	}

	public void EnableCollider () {
		boxCollider.enabled = true;
	}

	public void DisableCollider () {
		boxCollider.enabled = false;
	}

	public void MoveAway () {
		StartCoroutine (MoveAwayE());
	}

	IEnumerator MoveAwayE () {
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
		SoundController._instance.PlayDoneEffectSound ();
		yield return new WaitForSeconds (0.6f);
		// The pot is hidden after its 0.5 second move finishes.
		this.gameObject.SetActive (false);
	}
}
