using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The pieces the five maker scenes share. Station i stands at world x = 100 i; its camera marker
/// sits there and its objects stand 10 units before it (z = 10).
/// </summary>
public static class Kitchen
{
    public const int Ingredients = 0, Mixer = 1, Rise = 2, Baking = 3, Rolling = 4;

    public static Vector3 At(int station, float x = 0, float y = 0) { return new Vector3(100 * station + x, y, 10); }

    public static Transform CameraMarker(string name, int station) { return Make.Marker(name, null, new Vector3(100 * station, 0, 0)); }

    /// <summary>The camera, canvas, fade, done screen, settings buttons, the sound object and the manager's object.</summary>
    public static GameObject Base(string managerName, out GameObject camera, out Transform canvas, out GameObject sound)
    {
        camera = Make.Camera().gameObject;
        canvas = Make.Canvas();
        Make.Fade(canvas);
        var popup = Make.Ui("DonePopup", canvas, 640, 360, false);
        Make.Image(popup);
        Make.Obj("DoneScreen").AddComponent<DoneScreen>().donePopup = popup;
        Settings(canvas);
        sound = Make.Obj("Sound");
        sound.AddComponent<MySound>();
        return Make.Obj(managerName);
    }

    /// <summary>
    /// What every maker manager links: the camera and its stations, the bowl (returned) and its places, the
    /// rising timer, the pan's places and the bake slider.
    /// </summary>
    public static GameObject Stations(MonoBehaviour manager, GameObject camera, Transform canvas, string bowlName)
    {
        dynamic m = manager;
        m.cameraGO = camera;
        m.cam_initialTransferPos = CameraMarker("CamIngredients", Ingredients);
        m.camDoughMixerPos = CameraMarker("CamMixer", Mixer);
        m.camDoughRisePos = CameraMarker("CamRise", Rise);
        m.camBakingPos = CameraMarker("CamBaking", Baking);
        Vector3 bowlAt = At(Ingredients, 0, -2);
        var bowl = Make.Obj(bowlName, null, bowlAt.x, bowlAt.y, bowlAt.z);
        m.bowlGO = bowl;
        m.bowlIngredientsPos = Make.Marker("BowlIngredientsPos", null, bowlAt);
        m.bowlDoughMixer = Make.Marker("BowlMixerPos", null, At(Mixer, -4, -2));
        m.bowlDoughRise = Make.Marker("BowlRisePos", null, At(Rise, 0, -2));
        Image fill;
        m.timerGO = Timer(canvas, out fill);
        m.imgOfTimerFill = fill;
        m.breadInitialPos = Make.Marker("PanInitialPos", null, At(Rise, 0, -2));
        m.breadBakingInitialPos = Make.Marker("PanBakingInitialPos", null, At(Baking, 0, -2));
        m.breadBakingPos = Make.Marker("PanBakingPos", null, At(Baking, 0, 2), new Vector3(-20, 0, 0));
        Animator animator;
        m.sliderLoafBake = BakeSlider(canvas, () => m.LoafBakeSliderValueChange(), out animator);
        m._animSliderBaking = animator;
        return bowl;
    }

    /// <summary>The settings button that unfolds home and music buttons (SettingButtonsScript).</summary>
    static void Settings(Transform canvas)
    {
        var s = Make.Obj("Settings").AddComponent<SettingButtonsScript>();
        s.homeBtn = Make.Button("HomeButton", canvas, 1200, 650, () => s.HomeButtonClick("MainMenu")).gameObject;
        var music = Make.Button("MusicButton", canvas, 1200, 650, s.MusicBtnClick);
        s.musicBtn = music.gameObject;
        s.imgMusicBtn = music.GetComponent<Image>();
        s.settingBtn = Make.Button("SettingsButton", canvas, 1200, 650, s.settingBtnClick).gameObject;
        s.musicOnSprite = Make.Sprite("MusicOn");
        s.musicOffSprite = Make.Sprite("MusicOff");
    }

    /// <summary>
    /// A pouring tool (flour, salt, yeast, sauce, cheese): it waits off screen, slides to `at` on
    /// CanIntract, fills `fills` and its bar while held, then activates `next` and sends it `nextMethod`.
    /// </summary>
    public static T PourTool<T>(string name, Transform canvas, GameObject sound, Vector3 at, GameObject fills, GameObject next, string nextMethod) where T : MonoBehaviour
    {
        var go = Make.Obj(name, null, at.x - 30, at.y, at.z);
        Make.Box(go, 2);
        T tool = go.AddComponent<T>();
        dynamic t = tool;
        t.initialPos = at;
        t.rotateValue = new Vector3(0, 0, 120);
        t.particle = Make.Obj(name + "Particle", go.transform, 0, -1, 0, false);
        t.bowlItemToScale = fills;
        t.methodGO = next;
        t.methodToCall = nextMethod;
        t.barGO = Make.Ui(name + "Bar", Make.Ui(name + "BarSlot", canvas, 640, 650).transform, 0, 150);
        var fill = Make.Image(Make.Ui(name + "Fill", ((GameObject)t.barGO).transform, 0, 0));
        fill.fillAmount = 0;
        t.fill = fill;
        t.moveAwayPos = new Vector3(at.x + 30, at.y, at.z);
        t.soundGO = sound;
        t.soundOnMethod = "PlayLiquid";
        t.soundOffMethod = "StopLiquid";
        t.soundDoneMethod = "DoneEffect";
        return tool;
    }

    /// <summary>An item in the bowl that a tool fills, growing from nothing.</summary>
    public static GameObject BowlItem(string name, GameObject bowlItems)
    {
        var go = Make.Obj(name, bowlItems.transform);
        go.transform.localScale = Vector3.zero;
        return go;
    }

    /// <summary>A looping spin, off until a script enables it.</summary>
    public static TweenRotation Spinner(string name, Transform parent)
    {
        var t = Make.Obj(name, parent).AddComponent<TweenRotation>();
        t.style = UITweener.Style.Loop;
        t.to = new Vector3(0, 360, 0);
        t.enabled = false;
        return t;
    }

    /// <summary>
    /// The mixer at station `at`: its head is lifted by dragging up onto NAME + "Up" and lowered onto NAME + "Down";
    /// its button (NAME + "Button") starts and stops it, pulsing `bowlItems` and showing `dough`.
    /// </summary>
    public static Bread_MixerMachine MixerMachine(string name, Vector3 at, GameObject bowl, GameObject bowlItems, GameObject dough, GameObject manager, string doneMethod)
    {
        var head = Make.Obj(name, null, at.x, at.y + 2, at.z);
        var m = head.AddComponent<Bread_MixerMachine>();
        m._blenderCollider = Make.Box(head, 1.5f);
        m.blenderAnchor = Make.Obj(name + "Anchor", head.transform);
        m.hintToHookupMachine = Make.Obj(name + "HintUp", head.transform, 0, 1, 0, false);
        m.hintToHookDownMachine = Make.Obj(name + "HintDown", head.transform, 0, -1, 0, false);
        Make.Obj(name + "Up", null, at.x, at.y + 4.5f, at.z);
        Make.Obj(name + "Down", null, at.x, at.y - 0.5f, at.z);
        m.bowlGO = bowl;
        m._manager = manager;
        m.managerMethodToCall = doneMethod;
        m.bowlInPos = new Vector3(at.x, at.y - 2, at.z);
        m.bowlOutPos = new Vector3(at.x - 4, at.y - 2, at.z);

        var buttonGO = Make.Obj(name + "Button", null, at.x + 4, at.y, at.z);
        var b = buttonGO.AddComponent<Bread_MixerButton>();
        b.boxCollider = Make.Box(buttonGO, 1, false);
        b.blenderButtonHint = Make.Obj(name + "ButtonHint", buttonGO.transform, 0, 1, 0, false);
        b._matOfButton = Make.Material(name + "Button");
        b.texBtnOff = Make.Texture(name + "ButtonOff");
        b.texBtnOn = Make.Texture(name + "ButtonOn");
        b._tweenRotOfMotor = Spinner(name + "Motor", m.blenderAnchor.transform);
        b._tweenRotOfBowlMixture = Spinner(name + "BowlMixture", bowl.transform);
        var pulse = bowlItems.AddComponent<TweenScale>();
        pulse.style = UITweener.Style.PingPong;
        pulse.to = new Vector3(1.1f, 1.1f, 1.1f);
        pulse.duration = 0.5f;
        pulse.enabled = false;
        b._tweenScaleBowlItems = pulse;
        b.doughMadeGO = dough;
        b._blenderMachine = m;
        m._blenderButton = b;
        return m;
    }

    /// <summary>The oil spray, dragged onto each spot (PanSpot1..n) of the pan; it stands at the root.</summary>
    public static GameObject OilSpray(Vector3 at, GameObject pan, int spots, GameObject manager)
    {
        var go = Make.Obj("OilSpray", null, at.x + 30, at.y, at.z, false);
        var s = go.AddComponent<Bread_OilSpray>();
        s.returningPos = new Vector3(at.x + 4, at.y - 1, at.z);
        s.oilParticle = Make.Obj("OilParticle", go.transform, 0, 0, 0, false).AddComponent<ParticleSystem>();
        s._manager = manager;
        s.managerMethodToCall = "OilSprayedE";
        s.totalCollideCount = spots;
        s.collideLocalPos = new Vector3(0, 0.5f, 0);
        s.collideLocalRot = new Vector3(0, 0, 30);
        s.boxCollider = Make.Box(go, 1);
        s.otherColliderTag = "PanSpot";
        s.moveAwayPos = new Vector3(at.x + 30, at.y, at.z);
        for (int i = 0; i < spots; i++)
            Make.Box(Make.Obj("PanSpot" + (i + 1), pan.transform, 2.5f * i - 1.25f * (spots - 1), 0.5f, 0, true, "PanSpot"), 0.8f);
        return go;
    }

    /// <summary>A baking pan: once it may be used, dragging it (onto "Oven") sends the manager StartBakingE.</summary>
    public static GameObject Pan(string name, GameObject manager)
    {
        var pan = Make.Obj(name, null, 0, 0, 0, false);
        var p = pan.AddComponent<Bread_PanEnter>();
        p.boxCollider = Make.Box(pan, 2, false);
        p.methodGO = manager;
        p.methodToCall = "StartBakingE";
        Make.Obj("Oven", null, At(Baking).x, 3, 10);
        return pan;
    }

    /// <summary>
    /// The bake slider that reports its value to the manager; its animator, off until baking, plays the clip
    /// that takes the value from 0 to 1 over the 6 s bake.
    /// </summary>
    static Slider BakeSlider(Transform canvas, UnityAction change, out Animator animator)
    {
        var go = Make.Ui("BakeSlider", canvas, 640, 80);
        var slider = go.AddComponent<Slider>();
        slider.onValueChanged.AddListener(v => change());
        animator = go.AddComponent<Animator>();
        animator.enabled = false;
        animator.clip = t => slider.value = t / 6f;
        return slider;
    }

    /// <summary>The rising timer, waiting off screen, and its fill image.</summary>
    static GameObject Timer(Transform canvas, out Image fill)
    {
        var timer = Make.Ui("Timer", Make.Ui("TimerSlot", canvas, 1100, 400).transform, 550, 0);
        fill = Make.Image(Make.Ui("TimerFill", timer.transform, 0, 0));
        fill.fillAmount = 0;
        return timer;
    }

    /// <summary>
    /// The topping sidebar (SideBarPieTopping) with StateManager: each item (Topping + name) spawns a copy of its
    /// prefab that follows the pointer at height `y` and sticks where it is dropped on the ToppingCollider.
    /// </summary>
    public static GameObject ToppingSidebar(Transform canvas, GameObject manager, Vector3 spawnAt, float y, params string[] toppings)
    {
        var state = Make.Obj("StateManager").AddComponent<StateManager>();
        state.methodGO = manager;
        state.methodToCall = "DoneToppingButtonAppear";
        var go = Make.Obj("ToppingSidebarScript");
        var s = go.AddComponent<SideBarPieTopping>();
        s.sideBar = Make.Ui("ToppingSidebar", Make.Ui("ToppingSidebarSlot", canvas, 100, 360).transform, -343, 0);
        Transform prefabs = Make.Prefabs("ToppingPrefabs");
        for (int i = 0; i < toppings.Length; i++)
        {
            var prefab = Make.Obj(toppings[i], prefabs, spawnAt.x, y, spawnAt.z);
            prefab.AddComponent<PieTopping>().yPos = y;
            Make.Box(prefab, 0.5f);
            var item = Make.Button("Topping" + toppings[i], s.sideBar.transform, 0, 200 - 100 * i, null);
            var img = item.GetComponent<Image>();
            item.onClick.AddListener(() => { s.ObjectPointerDown(img); s.ObjectInstantiate(prefab); });
        }
        return go;
    }

    /// <summary>
    /// The collider toppings stick to; a drag onto it drops a topping there. It is thin, facing the camera, so a press
    /// on the pan it lies on still reaches the pan.
    /// </summary>
    public static GameObject ToppingCollider(Transform parent, float x, float y, float z)
    {
        var c = Make.Obj("ToppingCollider", parent, x, y, z, true, "ToppingCollider");
        Make.Box(c, 3).size = new Vector3(3, 3, 0.2f);
        return c;
    }
}
