/*
 * Runs a press-and-hold pouring tool: while the box is held, a fill bar and a bowl item grow each
 * frame until full, then the box leaves and another object is activated and messaged. Start slides
 * the box to initialPos and the bar into view. OnMouseDown tilts the box and starts ParticleEmitE,
 * OnMouseUp untilts it and ends pouring, and ToolEndedE runs once the fill reaches 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CandyBox : MonoBehaviour
{
    public bool canIntract;
    public Vector3 initialPos, rotateValue;
    private bool isMouseDown;
    public GameObject particle;
    /// <summary>
    /// Pour progress from 0 to 1; it is not reset between presses, so a new press continues where
    /// the last one stopped.
    /// </summary>
    public float fillAmount;
    /// <summary>
    /// At the default 0.01 per frame, a full pour from 0 takes about 100 held frames after the
    /// first half-second delay.
    /// </summary>
    public float addAmount = 0.01f;

    public GameObject bowlItemToScale;
    public GameObject methodGO;
    public string methodToCall;
    public GameObject barGO;
    public Image fill;
    public Vector3 moveAwayPos;

    // Use this for initialization
    void Start ()
    {
        CanIntract();

    }
    void CanIntract()
    {
        canIntract = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true
              , "easetype", iTween.EaseType.linear));

        fill.fillAmount = 0;
    }
    void OnMouseDown()
    {
        if (canIntract)
        {
            isMouseDown = true;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", rotateValue, "time", 0.5f, "islocal", true
                , "easetype", iTween.EaseType.linear));
            // A press stops the pouring coroutine of an earlier press before starting its own.
            StopCoroutine("ParticleEmitE");
            StartCoroutine("ParticleEmitE");
        }
    }

    void OnMouseUp()
    {
        if (canIntract)
        {
            isMouseDown = false;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true
                , "easetype", iTween.EaseType.linear));

            SoundController._instance.StopCandyMeltPieceBoxSound();
        }
    }

    IEnumerator ParticleEmitE()
    {
        // The half-second wait matches the tilt tween, so the particles and sound start once the
        // box is tipped.
        yield return new WaitForSeconds(0.5f);
       
        SoundController._instance.PlayCandyMeltPieceBoxSound();
        particle.SetActive(true);

        // isMouseDown is cleared either by release or by reaching full, and in both cases the loop
        // exits on its next check and the particles are hidden.
        while (isMouseDown)
        {
            if (fillAmount < 1)
            {
                fillAmount += addAmount;
                fill.fillAmount = fillAmount;
                // The bowl item is scaled uniformly by the fill, so at 0.5 it is half its unit
                // size.
                bowlItemToScale.transform.localScale = new Vector3(fillAmount, fillAmount, fillAmount);
            }
            else
            {
                isMouseDown = false;
                // Clearing canIntract makes later presses and releases do nothing, so only
                // ToolEndedE resets the rotation.
                canIntract = false;
                
                StartCoroutine(ToolEndedE());

                SoundController._instance.StopCandyMeltPieceBoxSound();
            }
            yield return null;
        }
        SoundController._instance.StopCandyMeltPieceBoxSound();
        particle.SetActive(false);
    }

    IEnumerator ToolEndedE()
    {
        // Slides the bar 150 units up in local space to move it out of view.
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", new Vector3(0,150,0), "time", 0.5f, "islocal", true
              , "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.1f);
        isMouseDown = false;
        particle.SetActive(false);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true
            , "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true
              , "easetype", iTween.EaseType.linear));

        methodGO.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        // methodGO is activated half a second before the message, so its target method runs on an
        // active object.
        methodGO.SendMessage(methodToCall);
        SoundController._instance.PlayDoneEffectSound();

        yield return new WaitForSeconds(1f);
        // Deactivating the box also stops its running coroutines.
        gameObject.SetActive(false);
    }
}
