using UnityEngine;

public class MyPosition : MonoBehaviour {

    public Vector3 world, local;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the positions each frame so they can be watched in the inspector.
        world = transform.position;
        local = transform.localPosition;

    }
}
