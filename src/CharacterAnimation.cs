/*
 * Plays a sprite animation forward and then backward for the object's lifetime, pausing
 * delayBetween at each end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{
    public SpriteRenderer sr;
    public Sprite[] sp;
    public float delay, delayBetween;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(AnimE());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator AnimE()
    {
        while(true)
        {
            for (int i =0; i < sp.Length;i++)
            {
                sr.sprite = sp[i];
                yield return new WaitForSeconds(delay);
            }
            yield return new WaitForSeconds(delayBetween);
            // Stopping above 0 skips frame 0 on the way back; with 4 sprites the order is 0,1,2,3,
            // pause, 3,2,1, pause, then 0 again. An empty array only waits, so the loop still
            // yields.
            for (int i = sp.Length-1; i >0; i--)
            {
                sr.sprite = sp[i];
                yield return new WaitForSeconds(delay);
            }
            yield return new WaitForSeconds(delayBetween);
        }
    }
}
