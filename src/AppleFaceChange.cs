/*
 * Shows one object from faces at a time, hiding the one shown last, and notifies the manager
 * through SendMessage the first time a face is picked.
 */
using UnityEngine;

public class AppleFaceChange : MonoBehaviour {

    public GameObject[] faces;
    int previousFace;
    bool isAssigned;
    public GameObject manager;
    public string methodToCall;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeFace(int faceInt)
    {
        // previousFace starts at 0, so the first call hides faces[0]; passing the current index
        // hides and reshows it, leaving it visible.
        faces[previousFace].SetActive(false);
        faces[faceInt].SetActive(true);
        previousFace = faceInt;
        if (!isAssigned)
        {
            isAssigned = true;
            manager.SendMessage(methodToCall);
        }

       

        SoundController._instance.PlayFacePlateChangeSound();
    }
	
}
