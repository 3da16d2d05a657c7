/*
 * A two-press mixer button. CanInteract arms it after a 1 s delay. The first press swaps the
 * button texture, starts the motor, bowl and scale tweens and shows the dough. After 5 s,
 * CanStopMachineE hides the scaled items and re-arms the button. The second press stops the
 * rotations, calls CanAgainInteract on the machine and disables the collider. canInteract gates
 * both presses, and isMachineRunning picks which one runs.
 */
using UnityEngine;
using System.Collections;

public class Bread_MixerButton : MonoBehaviour
{

    public GameObject blenderButtonHint;
    public Material _matOfButton;
    public Texture2D texBtnOff;
    public Texture2D texBtnOn;
    public BoxCollider boxCollider;

    public TweenRotation _tweenRotOfMotor;
    bool canInteract;
    bool isMachineRunning;
    public Bread_MixerMachine _blenderMachine;
    public TweenRotation _tweenRotOfBowlMixture;
    public TweenScale _tweenScaleBowlItems;
    public GameObject doughMadeGO;
    void Start()
    {
    }
    void OnMouseDown()
    {
        if (canInteract && !isMachineRunning)
        {
            isMachineRunning = true;
            canInteract = false;
            Debug.Log("down");
            blenderButtonHint.SetActive(false);
            // mainTexture is set on the referenced Material asset, so every renderer sharing that
            // material changes too.
            _matOfButton.mainTexture = texBtnOn;
            _tweenRotOfMotor.enabled = true;
            _tweenScaleBowlItems.enabled = true;
            doughMadeGO.SetActive(true);
            _tweenRotOfBowlMixture.enabled = true;
            StartCoroutine(CanStopMachineE());
        }
        else if (canInteract && isMachineRunning)
        {
            isMachineRunning = false;
            canInteract = false;
            Debug.Log("down");
            blenderButtonHint.SetActive(false);
            _matOfButton.mainTexture = texBtnOff;
            _tweenRotOfMotor.enabled = false;
            _tweenRotOfBowlMixture.enabled = false;
            _blenderMachine.CanAgainInteract();
            // With the collider off, no clicks arrive until CanInteract turns it back on a second
            // later.
            boxCollider.enabled = false;
        }
    }
    IEnumerator CanStopMachineE()
    {
        yield return new WaitForSeconds(5f);
        _tweenScaleBowlItems.gameObject.SetActive(false);
        canInteract = true;
        blenderButtonHint.SetActive(true);
    }
    public void CanInteract()
    {
        StartCoroutine(CanInteractE());
    }
    IEnumerator CanInteractE()
    {
        yield return new WaitForSeconds(1f);

        boxCollider.enabled = true;
        blenderButtonHint.SetActive(true);
        canInteract = true;
    }
}
