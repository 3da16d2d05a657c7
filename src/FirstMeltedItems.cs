/*
 * A one-click tool that tips its item into a pot. After it slides to initialPos, the first click
 * runs TransferE. TransferE tilts this object, moves the item out, parents it under potParent and
 * eases it to the pot's origin, then moves this object away. At the end it hands the item to
 * PotParent as itemToMelt and enables the stove button, so itemToMelt is set by the time
 * StoveBtn.CanIntract runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FirstMeltedItems : MonoBehaviour
{
    public bool canIntract;
    public Vector3 initialPos, rotateValue,moveAwayPos;
    public GameObject item,potParent;
    public PotParent _potParent;
    public StoveBtn _stoveBtn;

	// Use this for initialization
	void Start ()
    {
        CanIntract();
	}

    void CanIntract()
    {
        canIntract = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    void OnMouseDown()
    {
        if (canIntract)
        {
            // Cleared at once so further clicks cannot start a second transfer.
            canIntract = false;
            StartCoroutine(TransferE());
        }
    }

    IEnumerator TransferE()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", rotateValue, "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.2f);
        SoundController._instance.PlayBowlItemTransferSound();
        iTween.MoveTo(item.gameObject, iTween.Hash("position", new Vector3(-0.0097f,0.0173f,0), "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));

        iTween.RotateTo(item.gameObject, iTween.Hash("rotation", new Vector3(0,0,-90), "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));


        yield return new WaitForSeconds(0.5f);
        // Changing the parent keeps the item's world pose, so the next tweens run from there to
        // potParent's local origin and zero rotation.
        item.transform.parent = potParent.transform;

        iTween.MoveTo(item.gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0), "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));

        iTween.RotateTo(item.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.5f, "islocal", true
               , "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true
              , "easetype", iTween.EaseType.linear));
        SoundController._instance.PlayDoneEffectSound();
        _potParent.itemToMelt = item.gameObject;
        _stoveBtn.CanIntract();
    }
}
