/*
 * Drives a pour-style tool. While the button is held it fills a progress bar and scales a bowl
 * item, and at a full fill it retracts itself and notifies methodGO by name. The CanIntract
 * message enables it and brings the tool and the bar on screen. Sounds go through soundGO using
 * configurable method names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pizza_Cheese : MonoBehaviour
{
    /// <summary>
    /// Added once per held frame, so 0.01 takes about 100 frames to go from 0 to full, and the time
    /// depends on the frame rate.
    /// </summary>
    public float addAmount = 0.01f;

    public bool canIntract;

    public Vector3 initialPos;
    public Vector3 rotateValue;

    private bool isMouseDown;

    public GameObject particle;

    /// <summary>
    /// Kept between presses, so progress from separate holds adds up.
    /// </summary>
    public float fillAmount;

    public GameObject bowlItemToScale;

    public GameObject methodGO;
    public string methodToCall;
    public GameObject barGO;
    public Image fill;
    public Vector3 moveAwayPos;

    public GameObject soundGO;
    public string soundOnMethod;
    public string soundOffMethod;
    public string soundDoneMethod;
    // Use this for initialization
    private void Start()
    {
    }

    private void CanIntract()
    {
        canIntract = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", initialPos,
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", Vector3.zero,
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));
        fill.fillAmount = 0;
    }

    private void OnMouseDown()
    {
        if (canIntract)
        {
            isMouseDown = true;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", rotateValue,
                                                  "time", .5f,
                                                  "islocal", true,
                                                  "easetype", iTween.EaseType.linear));
            // Each press starts a new loop; OnMouseUp ends it by clearing isMouseDown.
            StartCoroutine(ParticleEmitE());

            soundGO.SendMessage(soundOnMethod);
        }
    }

    private void OnMouseUp()
    {
        if (canIntract)
        {
            isMouseDown = false;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0),
                                                  "time", .5f,
                                                  "islocal", true,
                                                  "easetype", iTween.EaseType.linear));

            soundGO.SendMessage(soundOffMethod);
        }
    }

    private IEnumerator ParticleEmitE()
    {
        particle.SetActive(true);
        // Steps once per frame while the button is held.
        while (isMouseDown)
        {
            if (fillAmount < 1)
            {
                fillAmount = fillAmount + addAmount;
                fill.fillAmount = fillAmount;

                // The scale equals the fill on every axis; for example, a fill of 0.5 gives half
                // size.
                bowlItemToScale.transform.localScale = new Vector3(fillAmount, fillAmount, fillAmount);
            }
            else
            {
                // Clearing both flags ends the loop after this frame and makes later presses and
                // releases do nothing.
                isMouseDown = false;
                canIntract = false;
                StartCoroutine(ToolEndedE());
                soundGO.SendMessage(soundOffMethod);
            }
            yield return null;
        }
        particle.SetActive(false);
    }

    /// <summary>
    /// Sequence: the bar slides up to local y 150, the tool straightens after 0.1s and moves away
    /// at 0.6s. At 1.1s the done sound plays and methodToCall is sent, and the tool is deactivated
    /// at 2.1s.
    /// </summary>
    IEnumerator ToolEndedE()
    {
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", new Vector3(0,150,0),
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.1f);
        isMouseDown = false;
        particle.SetActive(false);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,0),
                                                  "time", .5f,
                                                  "islocal", true,
                                                  "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos,
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));
        // methodGO is activated before the message is sent to it.
        methodGO.SetActive(true);
        yield return new WaitForSeconds(.5f);
        soundGO.SendMessage(soundDoneMethod);
        methodGO.SendMessage(methodToCall);

        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
