/*
 * Places each object in go at its matching local position and rotation, then resets this transform
 * to the origin, turned -90 degrees about y, at unit scale.
 */
using UnityEngine;

public class AppleParent : MonoBehaviour
{
    public GameObject[] go;
    public Vector3[] goPosRespectively;
    public Vector3[] goRotRespectively;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void AdjustPositon()
    {
        // The position and rotation arrays are read by go's index, so both need at least go.Length
        // entries.
        for (int i =0; i < go.Length; i++)
        {
            go[i].transform.localPosition = goPosRespectively[i];
            go[i].transform.localEulerAngles = goRotRespectively[i];
        }
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = new Vector3(0, -90, 0);
        transform.localScale = Vector3.one;
    }
}
