using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Locks a feature behind a rewarded video and stores the unlock in PlayerPrefs under keyToCheck.
/// Start hides the lock icon if the key is already set. KeyCheck runs the given event's methods
/// when unlocked; otherwise it requests a video and starts UnlockItemE.
/// </summary>
public class KeyToCheck : MonoBehaviour {

    public GameObject videoLockIcon;


    public string keyToCheck;


	// Use this for initialization
	void Start () {
        if (MyUtils.GetBool(keyToCheck))
        {
            videoLockIcon.SetActive(false);
        }
	}
	
    public void KeyCheck(CustomUnityEvent custom)
    {
        if (MyUtils.GetBool(keyToCheck))
        {
            custom.ExecuteAllMethod();
        }
        else
        {
            AdsController._adsController.SHOW_REWARDED_UNITY();
            StartCoroutine(UnlockItemE());
        }
    }

    IEnumerator UnlockItemE()
    {
        yield return new WaitForSeconds(1);
        if(AdsController.videoResult == "Shown")
        {
            // Clearing the flag keeps one completed video from unlocking more than one item.
            AdsController.videoResult = string.Empty;
            MyUtils.SetBool(keyToCheck, true);
            videoLockIcon.SetActive(false);
        }
    }
}
