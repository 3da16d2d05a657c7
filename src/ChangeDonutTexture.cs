/*
 * Applies the given texture to the second material of mr, then sends methodToCall to methodGO to
 * report the change.
 */
using UnityEngine;

public class ChangeDonutTexture : MonoBehaviour {

    public MeshRenderer mr;
    public GameObject methodGO;
    public string methodToCall;

	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeTexture(Texture2D tex)
    {
        mr.materials[1].SetTexture("_MainTex",tex);
        methodGO.SendMessage(methodToCall);
    }
}
