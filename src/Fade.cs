/*
 * Fades the screen in and out by animating a full-screen UI Image's alpha with CrossFadeAlpha.
 * Start stores the instance in _instance and runs ScreenLoad, after delayAmount seconds when
 * delayFadeInStart is set. Each effect first snaps the alpha with a zero-duration cross-fade and
 * then animates to the target. The fade-outs also start a coroutine that disables the Image once
 * the fade's duration has passed, so it no longer draws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour {

    Image imgOfFade;

    public float delayAmount = 1;

    public bool delayFadeInStart;

    public static Fade _instance;

	// Use this for initialization
	void Start () {
        _instance = this;

        imgOfFade = GetComponent<Image>();
        if (delayFadeInStart)
        {
            Invoke("ScreenLoad", delayAmount);
        }
        else
        {
            ScreenLoad();
        }
		
	}

    // Update is called once per frame
    void Update () {

    }

    public void ScreenLoad()
    {
        // A zero-duration cross-fade sets alpha to 1 at once, so the 2-second fade to 0 always
        // starts fully opaque.
        imgOfFade.CrossFadeAlpha(1,0,true);
        imgOfFade.CrossFadeAlpha(0, 2, true);

        StartCoroutine(DisableFadeImage());
    }

    IEnumerator DisableFadeImage()
    {
        yield return new WaitForSeconds(2);
        imgOfFade.enabled = false;
    }



    public void FadeIn()
    {
        // The Image is re-enabled first because the fade-out methods leave it disabled.
        imgOfFade.enabled = true;
        imgOfFade.CrossFadeAlpha(0, 0, true);
        imgOfFade.CrossFadeAlpha(1, 1, true);
    }

    public void FadeInFast()
    {

        imgOfFade.enabled = true;
        imgOfFade.CrossFadeAlpha(0, 0, true);
        imgOfFade.CrossFadeAlpha(1, 0.5f, true);

    }

    public void FadeOut()
    {
        imgOfFade.CrossFadeAlpha(1, 0, true);
        imgOfFade.CrossFadeAlpha(0, 1, true);
        StartCoroutine(FadeOutE());
    }

    public void FadeOutFast()
    {
        imgOfFade.CrossFadeAlpha(1, 0, true);
        imgOfFade.CrossFadeAlpha(0, 0.5f, true);
        StartCoroutine(FadeOutFastE());
    }

    IEnumerator FadeOutFastE()
    {
        yield return new WaitForSeconds(0.5f);
        imgOfFade.enabled = false;
    }

    IEnumerator FadeOutE()
    {
        yield return new WaitForSeconds(1);
        imgOfFade.enabled = false;
    }

    public void FadeInFadeOut()
    {
        imgOfFade.enabled = true;
        StartCoroutine(FadeInThenFadeOutAnimE());
    }

    IEnumerator FadeInThenFadeOutAnimE()
    {
        imgOfFade.CrossFadeAlpha(0, 0, true);
        imgOfFade.CrossFadeAlpha(1, 1, true);
        // Waiting 1.2 seconds holds the image fully opaque for 0.2 seconds after the 1-second
        // fade-in before it fades out.
        yield return new WaitForSeconds(1.2f);
        imgOfFade.CrossFadeAlpha(0, 1, true);
        yield return new WaitForSeconds(1);
        imgOfFade.enabled = false;
    }
}
