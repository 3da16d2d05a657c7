/*
 * Sequences a donut level: butter, egg and first mixer, then flour and second mixer, greasing the
 * pan, baking, texturing and the done screen. Nothing in this class calls ButterTransferd,
 * InitialIngredientsTransfered, ButterEggBlended, AllIngredientsTransfered or DonutDoughMade. Each
 * of them places props, may move the camera through CamSwitchWithFade, and sends CanIntract to the
 * next tool. Callers wait 0.7 s after a camera switch starts, so the camera has jumped behind the
 * fade before props move and Fade fades out. The done button and DoneTextureTopping close the
 * level.
 */
using UnityEngine;
using System.Collections;

public class MANAGER_DonutMaker : MonoBehaviour {

    public GameObject cameraGO;
    public Transform cam_initialTransferPos;
    public Transform camDoughMixerPos;
    public Transform camDoughRisePos;
    public Transform camBakingPos;

    public GameObject bowlGO;
    public Transform bowlIngredientsPos;
    public Transform bowlDoughMixer;
    public Transform bowlDoughRise;


    public Transform breadInitialPos;
    public Transform breadBakingPos;
    public Transform breadBakingInitialPos;
    public Transform panAfterBakePos;
    public GameObject timerGO;
    public UnityEngine.UI.Image imgOfTimerFill;
    public GameObject doughToRise;

    public GameObject cakePan;
    public Material matLoafBaked;
    public UnityEngine.UI.Slider sliderLoafBake;
    public Animator _animSliderBaking;


    public GameObject mixerBowl, flourBag;
    public GameObject firstMixer,firstMixerTop,secondMixer,secondMixerTop;

    public GameObject eggGO;
    public GameObject muffinPan;
    public GameObject oilSpray;
    public GameObject[] donutsGO;

    public GameObject donutTextureSidebar;
    public GameObject doneToppingButton;

    void Start()
    {
        // The baked-look material starts fully transparent until LoafBakeSliderValueChange sets
        // its alpha.
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, 0));
        StartGameplay();
    }
    void StartGameplay()
    {
        // Only the camera is placed here; unlike the cake manager, no tool is sent CanIntract at
        // start.
        cameraGO.transform.localPosition = cam_initialTransferPos.localPosition;
        cameraGO.transform.localEulerAngles = cam_initialTransferPos.localEulerAngles;

    }
    void Update()
    {
        // Shortcut keys: A jumps to greasing the pan, S to the end of oil spraying and on to
        // baking.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GreaseLoafPan();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            StartCoroutine(OilSprayedE());
        }
    }
    void ButterTransferd()
    {
        Debug.Log("ButterTransfer");

        // The bowl tweens back to its ingredient spot over 0.5 s while the egg appears and becomes
        // interactive.
        iTween.MoveTo(bowlGO.gameObject, iTween.Hash("position", bowlIngredientsPos.localPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        eggGO.SetActive(true);
        eggGO.SendMessage("CanIntract");
    }
    void InitialIngredientsTransfered()
    {
        Debug.Log("InitialIngredientsTransfered");
        StartCoroutine(ToFirstMixerE());
    }
    void AllIngredientsTransfered()
    {
         // The first mixer is swapped for the second before the camera switch, so secondMixerTop
         // is the one that receives CanIntract.
         firstMixer.SetActive(false);
        secondMixer.SetActive(true);
        Debug.Log("All Items Transfered");
        StartCoroutine(ToSecondMixerE());
    }
    IEnumerator ToFirstMixerE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughMixerPos));

        yield return new WaitForSeconds(0.7f);
        bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
        Fade._instance.FadeOutFast();
        firstMixerTop.SendMessage("CanIntract");
    }
    IEnumerator ToSecondMixerE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughMixerPos));

        yield return new WaitForSeconds(0.7f);
        bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
        Fade._instance.FadeOutFast();
        secondMixerTop.SendMessage("CanIntract");
    }

    void ButterEggBlended()
    {
        Debug.Log("ButterEggBlended");
        // Returns to the ingredient camera; after 0.7 s the bowl is put back and the flour bag
        // shown and enabled.
        StartCoroutine(CamSwitchWithFade(cam_initialTransferPos));
        StartCoroutine(ButterEggBlendedE());

    
    }
    IEnumerator ButterEggBlendedE()
    {
        yield return new WaitForSeconds(0.7f);
        bowlGO.transform.localPosition = bowlIngredientsPos.transform.localPosition;
        Fade._instance.FadeOutFast();
        flourBag.SetActive(true);
        flourBag.SendMessage("CanIntract");
    }

    void DonutDoughMade()
    {
        Debug.Log("BowlCakeLiquidMade");

        GreaseLoafPan();
    }

    void GreaseLoafPan()
    {
    
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(GreaseLoafPanE());

    }
    IEnumerator GreaseLoafPanE()
    {
       
        yield return new WaitForSeconds(0.5f);
        // Behind the fade the bowl and timer are hidden and the muffin pan and oil spray shown;
        // the spray gets CanIntract half a second after the fade-out starts.
        bowlGO.SetActive(false);
        timerGO.SetActive(false);
        muffinPan.SetActive(true);
        muffinPan.transform.localPosition = breadInitialPos.localPosition;
        muffinPan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
        oilSpray.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Fade._instance.FadeOutFast();
        yield return new WaitForSeconds(0.5f);
        oilSpray.SendMessage("CanIntract");
    }
    /// <summary>
    /// Fades in, waits 0.5 s, then jumps the camera to the target's local pose; callers do the
    /// fade-out.
    /// </summary>
    IEnumerator CamSwitchWithFade(Transform _transform)
    {
        Fade._instance.FadeInFast();
        yield return new WaitForSeconds(0.5f);
        cameraGO.transform.localPosition = _transform.localPosition;
        cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
      
    }
    public void LoafBakeSliderValueChange()
    {
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, sliderLoafBake.value));
    }
    /// <summary>
    /// Fades in before baking so BakingE can reveal donutsGO behind the fade 0.7 s later.
    /// </summary>
    IEnumerator OilSprayedE()
    {
        yield return new WaitForSeconds(0.1f);
        Fade._instance.FadeInFast();
        Baking();
    }
    void Baking()
    {
        StartCoroutine(BakingE());
    }
    IEnumerator BakingE()
    {
        yield return new WaitForSeconds(0.7f);

        // All donuts appear at once, stay in view for a second, then the screen fades again for
        // the oven camera.
        for(int i=0;i<donutsGO.Length;i++)
        {
            donutsGO[i].SetActive(true);
        }
        Fade._instance.FadeOutFast();

       yield return new WaitForSeconds(1f);
        StartCoroutine(CamSwitchWithFade(camBakingPos));

        yield return new WaitForSeconds(0.7f);
        muffinPan.transform.localPosition = breadBakingInitialPos.localPosition;
        muffinPan.transform.localEulerAngles = breadBakingInitialPos.localEulerAngles;


        Fade._instance.FadeOutFast();
        muffinPan.SendMessage("CanIntract");

    }
    IEnumerator StartBakingE()
    {

        iTween.MoveTo(muffinPan.gameObject, iTween.Hash("position", breadBakingPos.localPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(muffinPan.gameObject, iTween.Hash("rotation", breadBakingPos.localEulerAngles, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));


        _animSliderBaking.enabled = true;
        // BakingDone follows a fixed 6 s wait, whatever the slider shows.
        yield return new WaitForSeconds(6f);

        BakingDone();
    }

    void BakingDone()
    {
        StartCoroutine(BakingDoneE());
    }
    IEnumerator BakingDoneE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        yield return new WaitForSeconds(0.7f);
        muffinPan.transform.localPosition = panAfterBakePos.localPosition;
        muffinPan.transform.localEulerAngles = panAfterBakePos.localEulerAngles;
        Fade._instance.FadeOutFast();
        // One more second after the fade-out before the texture sidebar is enabled.
        yield return new WaitForSeconds(1f);
        ToppingFlavour();
    }

    void ToppingFlavour()
    {
        donutTextureSidebar.SendMessage("CanIntract");
    }

    public void DoneTextureTopping()
    {
        // Hides the button shown by DoneToppingButtonAppear, tells the sidebar texturing is over
        // and ends the level.
        doneToppingButton.SetActive(false);
        donutTextureSidebar.SendMessage("DoneTextureChange");
        GameplayEnd();
    }

    void DoneToppingButtonAppear()
    {
        doneToppingButton.SetActive(true);
    }
   

    void GameplayEnd()
    {
        StartCoroutine(GameplayEndE());
    }
    IEnumerator GameplayEndE()
    {
        // The done screen appears one second after GameplayEnd starts.
        yield return new WaitForSeconds(1f);
        Debug.Log("GameplayEnd");
        DoneScreen._doneScreen.DoneAppear();
    }

}
