/*
 * While enabled, spawns a random prefab from meshPrefab every delay seconds, moves it under
 * parent, scales it and spins its Rigidbody. The coroutine is started by name so OnDisable can
 * stop it by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MeshParticle : MonoBehaviour {
	public GameObject[] meshPrefab;
	public GameObject parent;
	public Vector3 scale;
	public float delay;

	void OnEnable () {
		StartCoroutine ("GenerateE");
	}

	void OnDisable () {
		StopCoroutine ("GenerateE");
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator GenerateE () {
		while (true) {
			GameObject go = Instantiate (meshPrefab [Random.Range (0, meshPrefab.Length)]);
			// Zeroing the local position under this transform puts the spawn at the spawner.
			// Reparenting then keeps that world position.
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.parent = parent.transform;
			go.transform.localScale = scale;
			go.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (Random.Range (0, 30), 
				Random.Range (0, 30), Random.Range (0, 30));
			yield return new WaitForSeconds (delay);
		}
	}
}
