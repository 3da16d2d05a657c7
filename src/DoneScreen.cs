using UnityEngine;

/// <summary>
/// The done popup that ends each maker flow. The static instance is set in Start, so anything that
/// reads it before the first frame sees null.
/// </summary>
public class DoneScreen : MonoBehaviour
{
    public GameObject donePopup;

    public static DoneScreen _doneScreen;

    // Use this for initialization
    void Start()
    {
        _doneScreen = this;
    }

    public void DoneAppear()
    {
        donePopup.SetActive(true);
        SoundController._instance.PlayGoodJobSound();
        AdsController._adsController.ON_SUCCESS();
    }
}
