/*
 * Sequences a cake level by moving the camera and props between preset Transforms and handing
 * control to tools with CanIntract messages. Nothing in this class calls AllIngredientsTransfered,
 * BowlCakeLiquidMade or CakeMixtureTransferedE, and each of them starts the next stage: mixer,
 * pan, topping, baking, then the done screen. Scene changes go through CamSwitchWithFade, and
 * callers wait 0.7 s so the camera has jumped behind the fade before props move and Fade fades
 * out. The topping stage sets StateManager's game state to canTopping and back to canNotTopping.
 */
using UnityEngine;
using System.Collections;

public class MANAGER_CakeMaker : MonoBehaviour {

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
    public GameObject mixerTop;

    public GameObject pieToppingSidebar;
    public GameObject doneToppingButton;

    void Start ()
    {
        // The baked-look material starts fully transparent; LoafBakeSliderValueChange raises its
        // alpha later.
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, 0));
        StartGameplay();
    }
    void StartGameplay()
    {
        cameraGO.transform.localPosition = cam_initialTransferPos.localPosition;
        cameraGO.transform.localEulerAngles = cam_initialTransferPos.localEulerAngles;

        flourBag.SetActive(true);
        flourBag.SendMessage("CanIntract");
    }
	void Update ()
    {
        // Pressing A jumps straight to the pan stage, skipping flour and mixer.
        if (Input.GetKeyDown(KeyCode.A))
        {
             CakeMixtureToPan();
        }
	}

    void AllIngredientsTransfered()
    {
        Debug.Log("All Items Transfered");
        StartCoroutine(ToMixerE());
    }
    IEnumerator ToMixerE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughMixerPos));

        yield return new WaitForSeconds(0.7f);
        bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
        Fade._instance.FadeOutFast();
        mixerTop.SendMessage("CanIntract");
    }

    void BowlCakeLiquidMade()
    {
        Debug.Log("BowlCakeLiquidMade");

        CakeMixtureToPan();
    }

    void DoughRising()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(DoughRisingE());
        
    }
    /// <summary>
    /// Fades in, waits 0.5 s, then jumps the camera to the target's local pose; it never fades back
    /// out, each caller does.
    /// </summary>
    IEnumerator CamSwitchWithFade(Transform _transform)
    {
        Fade._instance.FadeInFast();
        yield return new WaitForSeconds(0.5f);
        cameraGO.transform.localPosition = _transform.localPosition;
        cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
    }
    IEnumerator DoughRisingE()
    {
        yield return new WaitForSeconds(0.7f);
        bowlGO.transform.localPosition = bowlDoughRise.localPosition;
        Fade._instance.FadeOutFast();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(timerGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // 100 steps of 0.05 s take about 5 s: dough y scale grows 0.005 per step, 0.5 in all, and
        // the timer fill rises 0.01 per step, a full 1.0.
        for (int i=0;i<100;i++)
        {
            yield return new WaitForSeconds(0.05f);
            doughToRise.transform.localScale = new Vector3(doughToRise.transform.localScale.x, doughToRise.transform.localScale.y + 0.005f, doughToRise.transform.localScale.z);
            imgOfTimerFill.fillAmount += 0.01f;

        }
        Debug.Log("DoughRisen");
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(timerGO.gameObject, iTween.Hash("position", new Vector3(550, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
    }

    void CakeMixtureToPan()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(CakeMixtureToPanE());
     
    }
    IEnumerator CakeMixtureToPanE()
    {
        yield return new WaitForSeconds(0.5f);
        // While faded, the bowl is swapped for the pan at breadInitialPos; mixerBowl gets
        // CanIntract only half a second after the fade-out starts.
        bowlGO.SetActive(false);
        cakePan.SetActive(true);
        cakePan.transform.localPosition = breadInitialPos.localPosition;
        cakePan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
        mixerBowl.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Fade._instance.FadeOutFast();
        yield return new WaitForSeconds(0.5f);
        mixerBowl.SendMessage("CanIntract");
    }
    public void LoafBakeSliderValueChange()
    {
        // The slider value becomes the colour's alpha, so 0.4 sets (1, 1, 1, 0.4).
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, sliderLoafBake.value));
    }
    void CakeMixtureTransferedE()
    {
        ToppingFlavour();
    }

    void ToppingFlavour()
    {
        // Places the pan at its post-bake pose, opens the topping sidebar and marks the state
        // canTopping.
        cakePan.transform.localPosition = panAfterBakePos.localPosition;
        cakePan.transform.localEulerAngles = panAfterBakePos.localEulerAngles;

        pieToppingSidebar.SendMessage("CanIntract");
        StateManager._stateManager._gameState = StateManager.GameState.canTopping;
    }

    public void DonePieTopping()
    {
        doneToppingButton.SetActive(false);
        pieToppingSidebar.SendMessage("DoneTopping");
        Baking();
        StateManager._stateManager._gameState = StateManager.GameState.canNotTopping;
    }

    void DoneToppingButtonAppear()
    {
        doneToppingButton.SetActive(true);
    }

    void Baking()
    {
        StartCoroutine(BakingE());
    }
    /// <summary>
    /// Waits 0.7 s before fading to the oven camera and 0.7 s more before placing the pan and
    /// letting it take input.
    /// </summary>
    IEnumerator BakingE()
    {
        yield return new WaitForSeconds(0.7f);
        StartCoroutine(CamSwitchWithFade(camBakingPos));

        yield return new WaitForSeconds(0.7f);
        cakePan.transform.localPosition = breadBakingInitialPos.localPosition;
        cakePan.transform.localEulerAngles = breadBakingInitialPos.localEulerAngles;
      

        Fade._instance.FadeOutFast();
        cakePan.SendMessage("CanIntract");

    }
    IEnumerator StartBakingE()
    {

        iTween.MoveTo(cakePan.gameObject, iTween.Hash("position", breadBakingPos.localPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cakePan.gameObject, iTween.Hash("rotation", breadBakingPos.localEulerAngles, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));


        _animSliderBaking.enabled = true;
        // BakingDone follows a fixed 6 s wait, whatever the slider shows.
        yield return new WaitForSeconds(6f);

        BakingDone();
    }

    void BakingDone()
    {
        StartCoroutine(BakingDoneE());
    }
    /// <summary>
    /// Returns to the dough-rise camera with the pan at panAfterBakePos, then GameplayEnd shows the
    /// done screen one second later.
    /// </summary>
    IEnumerator BakingDoneE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        yield return new WaitForSeconds(0.7f);
        cakePan.transform.localPosition = panAfterBakePos.localPosition;
        cakePan.transform.localEulerAngles = panAfterBakePos.localEulerAngles;
        Fade._instance.FadeOutFast();
        GameplayEnd();
    }
    void GameplayEnd()
    {
        StartCoroutine(GameplayEndE());
    }
    IEnumerator GameplayEndE()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("GameplayEnd");
        DoneScreen._doneScreen.DoneAppear();
    }
}
