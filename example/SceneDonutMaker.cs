/*
 * Lays out the donut scene on the shared bakery base in two stages. First come the butter bowl,
 * the egg, a first mixer that blends them, then the flour and a second mixer that turns the whole
 * bowl into dough. After that come the greased muffin pan with three donuts and an icing sidebar
 * whose buttons drag textures onto them.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The donuts: butter and egg mixed, flour and the second mix, the greased muffin pan, the oven,
    /// then icing textures dragged from the sidebar onto the donuts.
    /// </summary>
    static void DonutMaker()
    {
        // Bakery returns the manager and passes the canvas, the sound object, the mixing bowl and
        // the pan named "MuffinPan" back through out parameters.
        var m = Bakery<MANAGER_DonutMaker>("MuffinPan", out Transform canvas, out GameObject sound, out GameObject bowl, out GameObject pan);
        GameObject manager = m.gameObject;
        var doughItems = Make.Obj("DonutItems", bowl.transform);
        var butterEgg = Make.Obj("ButterEggItems", doughItems.transform);
        // The blended butter and egg start hidden inside doughItems, so the second mixer later
        // blends them together with the flour.
        var butterEggMix = Make.Obj("ButterEggMix", doughItems.transform, 0, 0, 0, false);
        var dough = Make.Obj("DonutDough", bowl.transform, 0, 0, 0, false);
        m.doughToRise = dough;
        ButterBowl(bowl, butterEgg, manager);
        // The egg reports "InitialIngredientsTransfered", not "AllIngredientsTransfered"; the
        // flour sends that later.
        m.eggGO = Egg(butterEgg, sound, manager, "InitialIngredientsTransfered");
        m.firstMixer = MixerStand("FirstMixer", bowl, butterEgg, butterEggMix, manager, "ButterEggBlended", true, out m.firstMixerTop);
        var flour = Kitchen.PourTool<Bread_FlourBag>("Flour", canvas, sound, Kitchen.At(Kitchen.Ingredients, 3, 1), Kitchen.BowlItem("BowlFlour", doughItems), manager, "AllIngredientsTransfered");
        // The flour bag stays hidden until it is switched on.
        flour.gameObject.SetActive(false);
        m.flourBag = flour.gameObject;
        m.secondMixer = MixerStand("SecondMixer", bowl, doughItems, dough, manager, "DonutDoughMade", false, out m.secondMixerTop);

        m.muffinPan = pan;
        m.oilSpray = Kitchen.OilSpray(Kitchen.At(Kitchen.Rise), pan, 3, manager);
        m.matLoafBaked = Make.Material("DonutBaked");
        m.donutsGO = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // x = 2.5 * i - 2.5 places the donuts at -2.5, 0 and 2.5; the "Donut" tag marks them
            // as targets.
            var donut = Make.Obj("Donut" + (i + 1), pan.transform, 2.5f * i - 2.5f, 0.5f, 0, false, "Donut");
            Make.Box(donut, 1.2f);
            var c = donut.AddComponent<ChangeDonutTexture>();
            c.mr = Make.Mesh(donut, 2);
            c.mr.materials[0] = m.matLoafBaked;
            c.methodGO = manager;
            c.methodToCall = "DoneToppingButtonAppear";
            m.donutsGO[i] = donut;
        }

        var s = Make.Obj("IcingSidebarScript").AddComponent<SideBarDonutTexture>();
        // The sidebar sits 343 left of its slot, and the slot is at (100, 360).
        s.sideBar = Make.Ui("IcingSidebar", Make.Ui("IcingSidebarSlot", canvas, 100, 360).transform, -343, 0);
        s.imgToMove = Make.Obj("IcingPreview", null, 0, 0, 10, false);
        s.sr = Make.SpriteRenderer(s.imgToMove);
        string[] icings = { "Pink", "Chocolate", "Mint" };
        for (int i = 0; i < icings.Length; i++)
        {
            var tex = Make.Texture("Icing" + icings[i]);
            var img = Make.Button("Icing" + icings[i], s.sideBar.transform, 0, 200 - 100 * i, null).GetComponent<Image>();
            // tex and img are declared inside the loop, so each button keeps its own icing.
            img.GetComponent<Button>().onClick.AddListener(() => { s.ChangeTexture(tex); s.ObjectPointerDown(img); });
        }
        m.donutTextureSidebar = s.gameObject;
        // The done button starts hidden.
        m.doneToppingButton = Make.Button("DoneTopping", canvas, 1150, 100, m.DoneTextureTopping, false).gameObject;
    }

    /// <summary>
    /// The mixing bowl's target (tagged "Bowl") and the butter bowl (Donut_ButterBowl), standing ready beside it: dragged
    /// onto the target, it pours its butter into `items` and sends the manager ButterTransferd.
    /// </summary>
    static void ButterBowl(GameObject bowl, GameObject items, GameObject manager)
    {
        // The "Bowl" tag here matches the butter bowl's otherColliderTag.
        Make.Box(Make.Obj("MixingBowlTarget", bowl.transform, 0, 1, 0, true, "Bowl"), 1.5f);
        Vector3 at = Kitchen.At(Kitchen.Ingredients, 4, -1);
        var go = Make.Obj("ButterBowl", null, at.x, at.y, at.z);
        Make.Box(go, 1.5f);
        var b = go.AddComponent<Donut_ButterBowl>();
        b.canTransferMixture = true;
        // The moving-in and return points share the bowl's starting spot.
        b.moveInPos = b.returningPos = at;
        b.collidedPos = Kitchen.At(Kitchen.Ingredients, 1, 0.5f);
        // Moves away 30 units to the right of its start.
        b.moveAwayPos = new Vector3(at.x + 30, at.y, at.z);
        b.otherColliderTag = "Bowl";
        b._anim = go.AddComponent<Animator>();
        // An Animator is added but starts disabled.
        b._anim.enabled = false;
        b.childItems = new[] { Make.Obj("Butter", go.transform, 0, 0.3f, 0) };
        // The butter is moved under items, the group the mixer blends.
        b.childItemsNewParent = items;
        b.methodGO = manager;
        b.methodToCall = "ButterTransferd";
    }
}
