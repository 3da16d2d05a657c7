using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Groups sound-trigger methods for game actions. DoneEffect forwards to SoundController's shared
/// instance to play the done effect. EggBreak starts a coroutine that waits one second and then
/// ends.
/// </summary>
public class MySound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlayMixture()
    {
    }

    public void StopMixture()
    {
    }

    public void PlayLiquid()
    {
    }

    public void StopLiquid()
    {
    }

    public void EggBreak()
    {
        StartCoroutine(EggBreakE());
    }

    IEnumerator EggBreakE()
    {
        yield return new WaitForSeconds(1);
    }

    public void PlayBlender()
    {
    }

    public void StopBlender()
    {
    }

    public void DoneEffect()
    {
        SoundController._instance.PlayDoneEffectSound();
        
    }
}
