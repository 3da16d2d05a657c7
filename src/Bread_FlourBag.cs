/*
 * Lets the player pour flour by holding the mouse on a bag. While the button is held, the bag
 * tilts, particles run and fillAmount grows each frame, driving both a UI fill bar and the uniform
 * scale of the bowl item. CanIntract arms the tool, and the mouse handlers toggle isMouseDown,
 * which the ParticleEmitE loop polls. Once the fill reaches 1, ToolEndedE puts the bag away, sends
 * methodToCall to methodGO and deactivates the bag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bread_FlourBag : MonoBehaviour
{
    public bool canIntract;
    public Vector3 initialPos;
    public Vector3 rotateValue;
    public float addAmount = 0.01f;
    bool isMouseDown;
    public GameObject particle;
    public float fillAmount;
    public GameObject bowlItemToScale;
    public GameObject methodGO;
    public string methodToCall;
    public GameObject barGO;
    public Image fill;
    public Vector3 moveAwayPos;
    public GameObject soundGO;
    public string soundOnMethod, soundOffMethod, soundDoneMethod;
    void Start()
    {
    }
    void CanIntract()
    {
        canIntract = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        fill.fillAmount = 0f;
    }
    void OnMouseDown()
    {
        if (!canIntract)
        {
            return;
        }
        isMouseDown = true;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", rotateValue, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Stopping by name before restarting keeps a single emitter running, so rapid re-presses
        // cannot add addAmount twice per frame.
        StopCoroutine("ParticleEmitE");
        StartCoroutine("ParticleEmitE");
        soundGO.SendMessage(soundOnMethod);
    }
    void OnMouseUp()
    {
        if (!canIntract)
        {
            return;
        }
        isMouseDown = false;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        soundGO.SendMessage(soundOffMethod);
    }
    IEnumerator ParticleEmitE()
    {
        // This wait matches the 0.5 s tilt. If the button is released during the wait, the loop is
        // skipped and the particle is switched on and straight off.
        yield return new WaitForSeconds(0.5f);
        particle.SetActive(true);
        while (isMouseDown)
        {
            if (fillAmount < 1)
            {
                // With addAmount 0.01, it takes about 100 held frames to take the fill from 0 to
                // 1. At 0.5 the bowl item is half size on every axis.
                fillAmount += addAmount;
                fill.fillAmount = fillAmount;
                bowlItemToScale.transform.localScale = new Vector3(fillAmount, fillAmount, fillAmount);
            }
            else
            {
                isMouseDown = false;
                // Clearing canIntract makes the coming OnMouseUp return early, so it cannot
                // re-tilt the bag or replay the off sound while ToolEndedE runs.
                canIntract = false;
                StartCoroutine(ToolEndedE());
                soundGO.SendMessage(soundOffMethod);
            }
            yield return null;
        }
        particle.SetActive(false);
    }
    IEnumerator ToolEndedE()
    {
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", new Vector3(0, 150, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.1f);
        isMouseDown = false;
        particle.SetActive(false);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        methodGO.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        methodGO.SendMessage(methodToCall);
        soundGO.SendMessage(soundDoneMethod);
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
