using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides and shows the assigned SpriteRenderer forever, each state lasting blinkDelay seconds.
/// </summary>
public class Blink : MonoBehaviour {

    public SpriteRenderer sr;

    public float blinkDelay;

	// Use this for initialization
	void Start () {
        StartCoroutine(BlinkE());
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    IEnumerator BlinkE()
    {
        
        
        // Runs until the object is deactivated or destroyed; one hide-show cycle takes twice
        // blinkDelay.
        while (true)
        {
                        sr.enabled = false;
            yield return new WaitForSeconds(blinkDelay);

                        sr.enabled = true;
            yield return new WaitForSeconds(blinkDelay);
        }
    }

}
