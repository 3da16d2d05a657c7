/*
 * Runs the pie scene as a chain of coroutines: ingredient steps, a greased pan, topping, baking
 * and finally the done screen. Each stage moves the camera behind a fade, snaps props to marker
 * transforms, then hands control to the next prop by sending it "CanIntract". Many stage methods
 * are private and not called inside this class, so they can only be entered by name through
 * SendMessage. CamSwitchWithFade waits 0.5s before moving the camera, so most callers wait 0.7s
 * before snapping props and fading out, which keeps the jump hidden. The Fade, StateManager and
 * DoneScreen singletons must exist before these steps run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MANAGER_PieMaker : MonoBehaviour
{
    [Header(" CAMERA ")]
    public GameObject cameraGO;

    public Transform cam_initialTransferPos;
    public Transform camDoughMixerPos;
    public Transform camDoughRisePos;
    public Transform camBakingPos;

    [Header(" BOWL ")]
    public GameObject bowlGO;

    public Transform bowlIngredientsPos;
    public Transform bowlDoughMixer;
    public Transform bowlDoughRise;
    public Transform breadInitialPos;
    public Transform breadBakingPos;
    public Transform breadBakingInitialPos;
    public Transform panAfterBakePos;

    [Header(" TIMER ")]
    public GameObject timerGO;

    public Image imgOfTimerFill;
    public GameObject doughToRise;

    [Header(" PIE PAN ")]
    public GameObject cakePan;

    public Material matLoafBaked;
    public Slider sliderLoafBake;
    public Animator _animSliderBaking;

    [Header(" UNBAKED ")]
    public GameObject mixerBowl;

    public GameObject flourBag;
    public GameObject secondMixer;
    public GameObject secondMixerTop;
    public GameObject eggGO;
    public GameObject piePan;
    public GameObject oilSpray;
    public GameObject pieGO;
    public GameObject pieToppingSidebar;
    public GameObject doneToppingButton;

    private void Start()
    {
        // Starts the baked overlay fully transparent; LoafBakeSliderValueChange raises its alpha
        // later.
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, 0));
        StartGameplay();
    }

    private void StartGameplay()
    {
        cameraGO.transform.localPosition = cam_initialTransferPos.localPosition;
        cameraGO.transform.localEulerAngles = cam_initialTransferPos.localEulerAngles;
    }

    private void Update()
    {
        // Key A jumps straight to greasing the pan, and key S jumps to the step after spraying,
        // skipping the earlier interactions.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GreaseLoafPan();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            StartCoroutine(OilSprayedE());
        }
    }

    #region COKE DOUGH MAKING METHODS
    /// <summary>
    /// Reachable by name through SendMessage. It tweens the bowl to the ingredient spot over 0.5s
    /// in local space and wakes the egg for the next step.
    /// </summary>
    private void ButterTransferd()
    {
        Debug.Log("ButterTransfer");
        iTween.MoveTo(bowlGO.gameObject, iTween.Hash("position", bowlIngredientsPos.localPosition,
                                                        "time", 0.5f,
                                                        "islocal", true,
                                                        "easetype", iTween.EaseType.linear));

        eggGO.SetActive(true);
        // SendMessage calls CanIntract on every script on the egg; with the default options Unity
        // logs an error if no script has that method.
        eggGO.SendMessage("CanIntract");
    }

    private void AllIngredientsTransfered()
    {
        // The mixer is activated before the fade starts, so it is already in place when the camera
        // lands on the mixer view.
        secondMixer.SetActive(true);
        Debug.Log("All Items Transfered");
        StartCoroutine(ToSecondMixerE());
    }

    private IEnumerator ToSecondMixerE()
    {
        // Timeline: fade in at 0s, camera moves at 0.5s, then the bowl snaps and the fade out
        // starts at 0.7s, so the bowl jump happens while the screen is covered.
        StartCoroutine(CamSwitchWithFade(camDoughMixerPos));

        yield return new WaitForSeconds(0.7f);

        bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
        Fade._instance.FadeOutFast();

        // The mixer top becomes interactive only after the bowl is in its mixer position.
        secondMixerTop.SendMessage("CanIntract");
    }

    private void ButterEggBlended()
    {
        Debug.Log("ButterEggBlended");
        // Both coroutines start in the same frame; the 0.7s wait in ButterEggBlendedE lets the
        // camera move at 0.5s finish first.
        StartCoroutine(CamSwitchWithFade(cam_initialTransferPos));

        StartCoroutine(ButterEggBlendedE());
    }

    private IEnumerator ButterEggBlendedE()
    {
        yield return new WaitForSeconds(0.7f);

        bowlGO.transform.localPosition = bowlIngredientsPos.transform.localPosition;
        Fade._instance.FadeOutFast();

        flourBag.SetActive(true);
        flourBag.SendMessage("CanIntract");
    }

    /// <summary>
    /// Reachable by name; it goes straight to greasing the pan.
    /// </summary>
    private void PieDoughMade()
    {
        Debug.Log("BowlCakeLiquidMade");
        GreaseLoafPan();
    }
    #endregion COKE DOUGH MAKING METHODS

    #region Loaf Making
    private void GreaseLoafPan()
    {
        // Here the camera move and the prop swap in GreaseLoafPanE both fall at about 0.5s. The
        // fade out follows at 1.0s, and the spray becomes interactive at 1.5s.
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(GreaseLoafPanE());
    }

    private IEnumerator GreaseLoafPanE()
    {
        yield return new WaitForSeconds(0.5f);

        //Dough
        bowlGO.SetActive(false);
        // The bowl and the timer are hidden while the screen is faded, so neither shows in the pan
        // view.
        timerGO.SetActive(false);

        //Cake Pan
        piePan.SetActive(true);
        piePan.transform.localPosition = breadInitialPos.localPosition;
        piePan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
        oilSpray.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        Fade._instance.FadeOutFast();

        yield return new WaitForSeconds(0.5f);
        oilSpray.SendMessage("CanIntract");
    }

    /// <summary>
    /// Fades in, waits 0.5s, then copies the marker's local position and rotation onto the camera.
    /// It never fades out, so each caller must call FadeOutFast itself once at least 0.5s have
    /// passed.
    /// </summary>
    private IEnumerator CamSwitchWithFade(Transform _transform)
    {
        Fade._instance.FadeInFast();

        yield return new WaitForSeconds(0.5f);

        cameraGO.transform.localPosition = _transform.localPosition;
        cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
    }

    /// <summary>
    /// Public and not called in this class. The slider value becomes the overlay alpha directly;
    /// for example, 0.25 gives a quarter-opaque baked look.
    /// </summary>
    public void LoafBakeSliderValueChange()
    {
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, sliderLoafBake.value));
    }

    /// <summary>
    /// Reachable by name, or by key S. It fades in after 0.1s and hands over to topping while the
    /// screen is covered.
    /// </summary>
    private IEnumerator OilSprayedE()
    {
        yield return new WaitForSeconds(0.1f);
        Fade._instance.FadeInFast();
        StartTopping();
    }
    #endregion Loaf Making

    #region Topping
    private void StartTopping()
    {
        StartCoroutine(StartToppingE());
    }

    private IEnumerator StartToppingE()
    {
        // The pie is shown and the pan moved 0.6s after the fade in began, and the fade out
        // follows 0.3s later.
        yield return new WaitForSeconds(0.6f);
        pieGO.SetActive(true);

        // panAfterBakePos is also where BakingDoneE returns the pan, so toppings are placed in the
        // same spot where the finished pie is shown.
        piePan.transform.localPosition = panAfterBakePos.localPosition;
        piePan.transform.localEulerAngles = panAfterBakePos.localEulerAngles;

        yield return new WaitForSeconds(0.3f);
        Fade._instance.FadeOutFast();

        // Opens the sidebar and flips the shared state, which lets toppings be dragged.
        ToppingFlavour();
    }

    private void Baking()
    {
        StartCoroutine(BakingE());
    }

    /// <summary>
    /// Timeline once topping is done: wait 1s, fade in, camera to the baking view at 1.5s, then at
    /// 1.7s the pan snaps to its start marker, the fade out begins and the pan is made interactive.
    /// </summary>
    private IEnumerator BakingE()
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(CamSwitchWithFade(camBakingPos));

        yield return new WaitForSeconds(0.7f);

        piePan.transform.localPosition = breadBakingInitialPos.localPosition;
        piePan.transform.localEulerAngles = breadBakingInitialPos.localEulerAngles;

        Fade._instance.FadeOutFast();

        piePan.SendMessage("CanIntract");
    }

    /// <summary>
    /// Reachable by name. It tweens the pan onto the oven marker over 0.5s and starts the slider
    /// animator, then finishes baking after a fixed 6s no matter what the slider shows.
    /// </summary>
    private IEnumerator StartBakingE()
    {
        iTween.MoveTo(piePan.gameObject, iTween.Hash("position", breadBakingPos.localPosition,
                                        "time", 0.5f,
                                        "islocal", true,
                                        "easetype", iTween.EaseType.linear));

        iTween.RotateTo(piePan.gameObject, iTween.Hash("rotation", breadBakingPos.localEulerAngles,
                                                        "time", 0.5f,
                                                        "islocal", true,
                                                        "easetype", iTween.EaseType.linear));

        _animSliderBaking.enabled = true;
        yield return new WaitForSeconds(6f);

        BakingDone();
    }

    private void BakingDone()
    {
        StartCoroutine(BakingDoneE());
    }

    private IEnumerator BakingDoneE()
    {
        // The done screen appears about 2.7s after this starts: 0.7s here, 1s before GameplayEnd
        // and 1s inside GameplayEndE.
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        yield return new WaitForSeconds(0.7f);

        piePan.transform.localPosition = panAfterBakePos.localPosition;
        piePan.transform.localEulerAngles = panAfterBakePos.localEulerAngles;

        Fade._instance.FadeOutFast();

        yield return new WaitForSeconds(1f);
        GameplayEnd();
    }

    private void ToppingFlavour()
    {
        pieToppingSidebar.SendMessage("CanIntract");
        // The static must already be set by StateManager.Start. PieTopping checks this state in
        // OnMouseDown before letting a placed piece be picked up again.
        StateManager._stateManager._gameState = StateManager.GameState.canTopping;
    }

    /// <summary>
    /// Public entry point. It hides the button, retracts the sidebar and starts baking, and it
    /// closes the topping gate so placed pieces can no longer be picked up.
    /// </summary>
    public void DonePieTopping()
    {
        doneToppingButton.SetActive(false);
        pieToppingSidebar.SendMessage("DoneTopping");
        Baking();
        StateManager._stateManager._gameState = StateManager.GameState.canNotTopping;
    }

    /// <summary>
    /// Reachable by name, for example through StateManager.MethodCall, which PieTopping triggers on
    /// each placement.
    /// </summary>
    private void DoneToppingButtonAppear()
    {
        doneToppingButton.SetActive(true);
    }
    #endregion

    #region Gameplay End
    private void GameplayEnd()
    {
        StartCoroutine(GameplayEndE());
    }

    /// <summary>
    /// Waits one more second, then shows the done screen through the DoneScreen singleton.
    /// </summary>
    private IEnumerator GameplayEndE()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("GameplayEnd");
        DoneScreen._doneScreen.DoneAppear();
    }
    #endregion Gameplay End
}
