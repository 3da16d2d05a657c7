using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fills imgToFill in 0.01 steps, shows one ad past the halfway point and loads LEVEL_NAME or hides
/// itself once endFill is reached.
/// </summary>
public class LoadingManager : MonoBehaviour {
	public int timeInSeconds;
	public float fillAmount;
	float waitTime;
	public Image imgToFill;
	public float startFill;
	public float endFill;
	bool isLoading = true;
	float halfFill;
	public int adInt;
	public string adMethod;
	bool adShown;
	public bool isHideOnComplete;

	void OnEnable () {
		// timeInSeconds covers 100 steps; for example 5 seconds gives a 0.05 second wait per step.
		waitTime = timeInSeconds/100f;
		// halfFill is the range's midpoint; with startFill 0.2 and endFill 1 the ad fires just
		// after 0.6.
		halfFill = (startFill + endFill)/2f;
		isLoading = true;
		fillAmount = startFill;
		adShown = false;
		StartCoroutine (FillTimerE());
	}

	IEnumerator FillTimerE () {
		while (isLoading) {
			fillAmount += 0.01f;
			imgToFill.fillAmount = fillAmount;
			yield return new WaitForSeconds (waitTime);
			//ADS
			if (fillAmount > halfFill && !adShown) {
				adShown = true;
				AdsController._adsController.SHOW_AD_ON_LOADING (adInt);
			}
			//SCENE CHANGE
			if (fillAmount >= endFill) {
				// When hiding, isLoading stays true; OnEnable starts a fresh fill and ad next time.
				if (isHideOnComplete) {
					gameObject.SetActive (false);
				} else {
					isLoading = false;
					SceneManager.LoadSceneAsync (MyConstants.LEVEL_NAME);
				}
			}
		}
	}
}
