/*
 * Activates one of three category objects in Start based on MyConstants.CATEGORY_INT being 1, 2 or
 * 3; any other value activates none, and none is deactivated here.
 */
using UnityEngine;

public class CategorySelect : MonoBehaviour {

    public GameObject choclateCategory1;
    public GameObject caramelCategory2;
    public GameObject cherryCategory3;

	// Use this for initialization
	void Start ()
    {
        if (MyConstants.CATEGORY_INT == 1)
        {
            choclateCategory1.SetActive(true);
        }
        else if (MyConstants.CATEGORY_INT == 2) 
        {
            caramelCategory2.SetActive(true);
        }
        else if (MyConstants.CATEGORY_INT == 3) 
        {
            cherryCategory3.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
