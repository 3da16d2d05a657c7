/*
 * Runs the pizza scene as chained coroutines: flour and mixing, a timed dough rise, rolling, sauce
 * and cheese, topping, baking and the done screen. Stages hide camera moves behind
 * CamSwitchWithFade and usually wait 0.7s before snapping props and fading out. They then wake the
 * next prop with "CanIntract". Private stage methods not called in this class can be entered by
 * name through SendMessage. The slider handler ties the baked material's alpha to the cheese and
 * sauce alphas so that one crossfades into the other. The Fade, StateManager and DoneScreen
 * singletons must already be set up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MANAGER_PizzaMaker : MonoBehaviour
{
    [Header(" CAMERA ")]
    public GameObject cameraGO;

    public Transform cam_initialTransferPos;
    public Transform camDoughMixerPos;
    public Transform camDoughRisePos;
    public Transform camDoughRollingPos;
    public Transform camBakingPos;

    [Header(" BOWL ")]
    public GameObject bowlGO;

    public Transform bowlIngredientsPos;
    public Transform bowlDoughMixer;
    public Transform bowlDoughRise;
    public Transform breadInitialPos;
    public Transform breadBakingPos;
    public Transform breadBakingInitialPos;

    [Header(" TIMER ")]
    public GameObject timerGO;

    public Image imgOfTimerFill;
    public GameObject doughToRise;

    [Header(" LOAF PAN ")]
    public GameObject pizzaPan;

    [Header(" BREAD PAN ")]
    public GameObject bread;

    public Material matLoafBaked;
    public Slider sliderLoafBake;
    public Animator _animSliderBaking;

    [Header(" UNBAKED ")]
    public GameObject oilSpray;

    public GameObject flourBag;
    public GameObject mixerTop;
    public GameObject rollingBoardGO;
    public GameObject rollingDoughGO;
    public GameObject rollingPin;
    public GameObject pizzaUnbaked;
    public GameObject pizzaSauceBottle;
    public GameObject cheeseGO;
    public Material matCheese;
    public Material matSauce;
    public GameObject pizzaToppingSidebar;
    public GameObject doneToppingButton;
    public GameObject topppingCollider;
    public Vector3 toppingColliderInitialPos;
    public Vector3 toppingColliderBakedPos;

    private void Start()
    {
        // Puts the three materials into the unbaked look: the baked overlay invisible and cheese
        // and sauce fully opaque. This matches what LoafBakeSliderValueChange produces at a slider
        // value of 0.
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, 0));
        matCheese.SetColor("_Color", new Color(1, 1, 1, 1));
        matSauce.SetColor("_Color", new Color(1, 1, 1, 1));
        StartGameplay();
    }

    private void StartGameplay()
    {
        cameraGO.transform.localPosition = cam_initialTransferPos.localPosition;
        cameraGO.transform.localEulerAngles = cam_initialTransferPos.localEulerAngles;

        // The flour bag is activated and woken at once, so the first interaction is available as
        // soon as the scene starts.
        flourBag.SetActive(true);
        flourBag.SendMessage("CanIntract");
    }

    private void Update()
    {
        // Keys jump ahead: A starts the dough rise, and S brings in the sauce bottle without the
        // earlier steps.
        if (Input.GetKeyDown(KeyCode.A))
        {
            DoughRising();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            pizzaSauceBottle.SetActive(true);
            pizzaSauceBottle.SendMessage("CanIntract");
        }
    }

    #region PIZZA DOUGH MAKING METHODS

    /// <summary>
    /// Reachable by name; it moves on to the mixer view.
    /// </summary>
    private void AllIngredientsTransfered()
    {
        Debug.Log("All Items Transfered");

        StartCoroutine(ToMixerE());
    }

    /// <summary>
    /// Timeline: fade in at 0s, camera moves at 0.5s, then the bowl snaps to the mixer and the fade
    /// out starts at 0.7s. Only then is the mixer top woken.
    /// </summary>
    private IEnumerator ToMixerE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughMixerPos));

        yield return new WaitForSeconds(0.7f);

        bowlGO.transform.localPosition = bowlDoughMixer.localPosition;
        Fade._instance.FadeOutFast();

        mixerTop.SendMessage("CanIntract");
    }

    /// <summary>
    /// Reachable by name once mixing ends; it moves straight into the rise.
    /// </summary>
    private void BowlDoughMade()
    {
        Debug.Log("BowlDoughMade");
        DoughRising();
    }

    #endregion PIZZA DOUGH MAKING METHODS

    #region First Rising

    private void DoughRising()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(DoughRisingE());
    }

    /// <summary>
    /// Fades in, waits 0.5s, then copies the marker's local position and rotation onto the camera.
    /// The screen is left faded, so each caller must call FadeOutFast after at least 0.5s.
    /// </summary>
    private IEnumerator CamSwitchWithFade(Transform _transform)
    {
        Fade._instance.FadeInFast();

        yield return new WaitForSeconds(0.5f);

        cameraGO.transform.localPosition = _transform.localPosition;
        cameraGO.transform.localEulerAngles = _transform.localEulerAngles;
    }

    /// <summary>
    /// Rise timeline: at 0.7s the bowl snaps to the rise spot and the fade out starts. At 1.2s the
    /// timer starts sliding in over 0.5s, and the growth loop begins at 1.7s.
    /// </summary>
    private IEnumerator DoughRisingE()
    {
        yield return new WaitForSeconds(0.7f);

        bowlGO.transform.localPosition = bowlDoughRise.localPosition;
        Fade._instance.FadeOutFast();

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(timerGO.gameObject, iTween.Hash("position", Vector3.zero,
                                                        "time", 0.5f,
                                                        "islocal", true,
                                                        "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        // Runs 100 steps of at least 0.05s each, so the rise lasts at least 5s, and frame timing
        // can stretch it. Each step adds 0.005 to the dough's y scale and 0.01 to the timer fill,
        // so y grows by 0.5 overall and a fill that starts at 0 reaches 1.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.05f);
            doughToRise.transform.localScale = new Vector3(doughToRise.transform.localScale.x,
                                                            doughToRise.transform.localScale.y + 0.005f,
                                                            doughToRise.transform.localScale.z);
            imgOfTimerFill.fillAmount = imgOfTimerFill.fillAmount + 0.01f;
        }

        Debug.Log("DoughRisen");

        yield return new WaitForSeconds(1f);

        // Slides the timer out to local x 550 over 0.5s, and rolling begins 1s later.
        iTween.MoveTo(timerGO.gameObject, iTween.Hash("position", new Vector3(550f, 0, 0),
                                                    "time", 0.5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(1f);

        DoughRolling();
    }

    #endregion First Rising

    #region Second Rising

    private void DoughRolling()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRollingPos));
        StartCoroutine(DoughRollingE());
    }

    /// <summary>
    /// The board, dough and pin appear while the screen is faded. No "CanIntract" is sent, so the
    /// pin's own canMove decides whether it can be dragged.
    /// </summary>
    private IEnumerator DoughRollingE()
    {
        yield return new WaitForSeconds(0.6f);

        bowlGO.SetActive(false);
        timerGO.SetActive(false);

        rollingBoardGO.SetActive(true);
        rollingDoughGO.SetActive(true);
        rollingPin.SetActive(true);

        Fade._instance.FadeOutFast();
    }

    /// <summary>
    /// Public entry point for the end of rolling. Pizza_RollingPin can reach it by name through its
    /// methodToCall.
    /// </summary>
    public void DoughRolledMade()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(DoughRolledMadeE());
    }

    private IEnumerator DoughRolledMadeE()
    {
        yield return new WaitForSeconds(0.6f);

        rollingDoughGO.SetActive(false);
        rollingPin.SetActive(false);
        rollingBoardGO.SetActive(false);

        // The pan is activated wherever it already sits; it is not moved to a marker here.
        pizzaPan.SetActive(true);

        Fade._instance.FadeOutFast();

        // The sauce bottle is woken 1s after the fade out begins.
        yield return new WaitForSeconds(1f);
        pizzaSauceBottle.SetActive(true);
        pizzaSauceBottle.SendMessage("CanIntract");
    }

    #endregion Second Rising

    #region BAKING
    /// <summary>
    /// Reachable by name after the sauce step; cheese is woken 0.1s later.
    /// </summary>
    private void SauceTransfered()
    {
        Debug.Log("SauceTransfered");
        StartCoroutine(SauceTransferedE());
    }

    private IEnumerator SauceTransferedE()
    {
        yield return new WaitForSeconds(0.1f);
        cheeseGO.SetActive(true);
        cheeseGO.SendMessage("CanIntract");
    }

    private void CheeseTransfered()
    {
        Debug.Log("CheeseTransfered");
        StartCoroutine(CheeseTransferedE());
    }

    /// <summary>
    /// Topping opens 1.6s after the cheese finishes: 1s here and 0.6s in StartToppingE.
    /// </summary>
    private IEnumerator CheeseTransferedE()
    {
        yield return new WaitForSeconds(1f);
        StartTopping();
    }

    #endregion BAKING

    #region Topping
    private void StartTopping()
    {
        StartCoroutine(StartToppingE());
    }

    /// <summary>
    /// No camera or pan change is made, so topping happens in the current view.
    /// </summary>
    private IEnumerator StartToppingE()
    {
        yield return new WaitForSeconds(.6f);
        ToppingFlavour();
    }

    private void ToppingFlavour()
    {
        pizzaToppingSidebar.SendMessage("CanIntract");
        StateManager._stateManager._gameState = StateManager.GameState.canTopping;
    }

    /// <summary>
    /// Public entry point. It hides the button, retracts the sidebar and starts baking, and it
    /// closes the topping gate so placed pieces can no longer be picked up.
    /// </summary>
    public void DonePizzaTopping()
    {
        doneToppingButton.SetActive(false);
        pizzaToppingSidebar.SendMessage("DoneTopping");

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

    #region Loaf Making
    /// <summary>
    /// Not called in this class. It repeats the pie scene's greasing steps with pizzaPan and ends
    /// by waking the oil spray.
    /// </summary>
    private void GreaseLoafPan()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        StartCoroutine(GreaseLoafPanE());
    }

    private IEnumerator GreaseLoafPanE()
    {
        yield return new WaitForSeconds(0.5f);

        //Dough
        bowlGO.SetActive(false);
        timerGO.SetActive(false);

        //Loaf Pan
        pizzaPan.SetActive(true);
        pizzaPan.transform.localPosition = breadInitialPos.localPosition;
        pizzaPan.transform.localEulerAngles = breadInitialPos.localEulerAngles;
        oilSpray.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        Fade._instance.FadeOutFast();

        yield return new WaitForSeconds(0.5f);
        oilSpray.SendMessage("CanIntract");
    }

    /// <summary>
    /// Public crossfade. For example, a slider value of 0.3 gives the baked overlay alpha 0.3 and
    /// cheese and sauce 0.7; at 1 the toppings are fully transparent and the baked look fully
    /// opaque.
    /// </summary>
    public void LoafBakeSliderValueChange()
    {
        matLoafBaked.SetColor("_Color", new Color(1, 1, 1, sliderLoafBake.value));

        float toppingAlpha = 1 - sliderLoafBake.value;
        matCheese.SetColor("_Color", new Color(1, 1, 1, toppingAlpha));
        matSauce.SetColor("_Color", new Color(1, 1, 1, toppingAlpha));
    }

    /// <summary>
    /// Reachable by name. It fades in after 0.1s and goes straight to Baking, whose first step
    /// fades back out.
    /// </summary>
    private IEnumerator OilSprayedE()
    {
        yield return new WaitForSeconds(0.1f);
        Fade._instance.FadeInFast();
        Baking();
    }
    #endregion Loaf Making

    #region Bread Baking
    private void Baking()
    {
        StartCoroutine(BakingE());
    }

    /// <summary>
    /// Timeline: fade out at 0.7s, fade in for the camera switch at 1.7s and camera move at 2.2s.
    /// At 2.4s the pan snaps to its start marker, the fade out begins and the pan is made
    /// interactive.
    /// </summary>
    private IEnumerator BakingE()
    {
        yield return new WaitForSeconds(0.7f);
        Fade._instance.FadeOutFast();

        yield return new WaitForSeconds(1f);
        StartCoroutine(CamSwitchWithFade(camBakingPos));

        yield return new WaitForSeconds(0.7f);

        pizzaPan.transform.localPosition = breadBakingInitialPos.localPosition;
        pizzaPan.transform.localEulerAngles = breadBakingInitialPos.localEulerAngles;

        Fade._instance.FadeOutFast();

        pizzaPan.SendMessage("CanIntract");
    }

    /// <summary>
    /// Reachable by name. The pan tweens onto the oven marker over 0.5s and the slider animator
    /// starts. The topping collider tweens to its baked position over 4s, so it arrives 2s before
    /// the fixed 6s wait ends and BakingDone runs.
    /// </summary>
    private IEnumerator StartBakingE()
    {
        iTween.MoveTo(pizzaPan.gameObject, iTween.Hash("position", breadBakingPos.localPosition,
                                        "time", 0.5f,
                                        "islocal", true,
                                        "easetype", iTween.EaseType.linear));

        iTween.RotateTo(pizzaPan.gameObject, iTween.Hash("rotation", breadBakingPos.localEulerAngles,
                                                        "time", 0.5f,
                                                        "islocal", true,
                                                        "easetype", iTween.EaseType.linear));
        _animSliderBaking.enabled = true;

        // Children of this object move with it; that includes a PieTopping dropped on it if this
        // is the object tagged ToppingCollider.
        iTween.MoveTo(topppingCollider.gameObject, iTween.Hash("position", toppingColliderBakedPos,
                                        "time", 4f,
                                        "islocal", true,
                                        "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(6f);

        BakingDone();
    }

    private void BakingDone()
    {
        StartCoroutine(BakingDoneE());
    }

    private IEnumerator BakingDoneE()
    {
        StartCoroutine(CamSwitchWithFade(camDoughRisePos));
        yield return new WaitForSeconds(0.7f);

        // The pan returns to breadInitialPos, not to the after-bake marker the pie scene uses.
        pizzaPan.transform.localPosition = breadInitialPos.localPosition;
        pizzaPan.transform.localEulerAngles = breadInitialPos.localEulerAngles;

        Fade._instance.FadeOutFast();

        // GameplayEnd starts right after the fade out, so the done screen appears 1.7s after
        // BakingDone.
        GameplayEnd();
    }

    #endregion Bread Baking

    #region Gameplay End
    private void GameplayEnd()
    {
        StartCoroutine(GameplayEndE());
    }

    private IEnumerator GameplayEndE()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("GameplayEnd");
        DoneScreen._doneScreen.DoneAppear();
    }
    #endregion Gameplay End
}
