using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns sprinkle meshes. InstantiateSprinkle stores the prefab index, starts GenerateE and plays
/// the sprinkle sound. GenerateE then creates three copies of meshPrefab[sprinkleInt], delay
/// seconds apart.
/// </summary>
public class SprinkleMeshParticle : MonoBehaviour {

    public GameObject[] meshPrefab;
    public GameObject parent;
    public Vector3 scale;
    public float delay;
    public int sprinkleInt;

    public GameObject sprinkleCollider;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void InstantiateSprinkle(int i)
    {
        sprinkleInt = i;
        StartCoroutine("GenerateE");
        SoundController._instance.PlaySprinkleSound();
    }

    IEnumerator GenerateE()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Instantiate(meshPrefab[sprinkleInt]);
            // Parenting to parent and zeroing localPosition puts the copy at parent's origin.
            // Reparenting to sprinkleCollider keeps that world position, so the copy spawns at
            // parent but then moves with sprinkleCollider.
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.parent = sprinkleCollider.transform;
            go.transform.localScale = scale;
            go.GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(0, 30) , Random.Range(0, 30), Random.Range(0, 30));
            yield return new WaitForSeconds(delay);
        }
    }
}
