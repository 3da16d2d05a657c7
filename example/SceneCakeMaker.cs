using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The height of the cake's and the pie's ToppingCollider: pan -2, cake or pie +1, collider +1.5.</summary>
    const float ToppingY = 0.5f;

    /// <summary>
    /// The cake: flour and sugar, the egg, the mixer, the mixture bowl poured into the cake pan,
    /// toppings on the cake, the oven.
    /// </summary>
    static void CakeMaker()
    {
        var m = Bakery<MANAGER_CakeMaker>("CakePan", out Transform canvas, out GameObject sound, out GameObject bowl, out GameObject pan);
        GameObject manager = m.gameObject;
        var items = Make.Obj("CakeItems", bowl.transform);
        var batter = Make.Obj("BowlBatter", bowl.transform, 0, 0, 0, false);
        m.doughToRise = batter;
        var egg = Egg(items, sound, manager, "AllIngredientsTransfered");
        var sugar = Kitchen.PourTool<Bread_FlourBag>("Sugar", canvas, sound, Kitchen.At(Kitchen.Ingredients, 3, 1), Kitchen.BowlItem("BowlSugar", items), egg, "CanIntract");
        sugar.gameObject.SetActive(false);
        var flour = Kitchen.PourTool<Bread_FlourBag>("Flour", canvas, sound, Kitchen.At(Kitchen.Ingredients, 3, 1), Kitchen.BowlItem("BowlFlour", items), sugar.gameObject, "CanIntract");
        flour.gameObject.SetActive(false);
        m.flourBag = flour.gameObject;
        m.mixerTop = Kitchen.MixerMachine("Mixer", Kitchen.At(Kitchen.Mixer), bowl, items, batter, manager, "BowlCakeLiquidMade").gameObject;

        var cake = Make.Obj("Cake", pan.transform, 0, 1, 0);
        Kitchen.ToppingCollider(cake.transform, 0, 1.5f, 0);
        cake.transform.localScale = Vector3.zero;
        m.matLoafBaked = Make.Mesh(cake, 2).materials[1];
        Make.Box(Make.Obj("CakePanTarget", pan.transform, 0, 1, 0, true, "CakePan"), 1.5f);
        var mixture = Kitchen.PourTool<Cake_MixtureBowl>("MixtureBowl", canvas, sound, Kitchen.At(Kitchen.Rise, 1.5f, 1), cake, manager, "CakeMixtureTransferedE");
        mixture.moveInPos = mixture.returningPos = Kitchen.At(Kitchen.Rise, 4, -1);
        mixture.transform.position = Kitchen.At(Kitchen.Rise, 34, -1); // from the left its slide in would cross the target
        mixture.otherColliderTag = "CakePan";
        mixture.gameObject.SetActive(false);
        m.mixerBowl = mixture.gameObject;

        m.pieToppingSidebar = Kitchen.ToppingSidebar(canvas, manager, Kitchen.At(Kitchen.Rise, -8, 0), ToppingY, "Cherry", "Strawberry", "Chocolate");
        m.doneToppingButton = Make.Button("DoneTopping", canvas, 1150, 100, m.DonePieTopping, false).gameObject;
    }

    /// <summary>
    /// What the cake, donut and pie scenes share: the base, the manager T with its stations and mixing bowl, the
    /// pan and its place after baking.
    /// </summary>
    static T Bakery<T>(string panName, out Transform canvas, out GameObject sound, out GameObject bowl, out GameObject pan) where T : MonoBehaviour
    {
        var go = Kitchen.Base(typeof(T).Name, out GameObject camera, out canvas, out sound);
        T manager = go.AddComponent<T>();
        dynamic m = manager;
        bowl = Kitchen.Stations(manager, camera, canvas, "MixingBowl");
        m.panAfterBakePos = Make.Marker("PanAfterBakePos", null, Kitchen.At(Kitchen.Rise, 0, -2));
        pan = Kitchen.Pan(panName, go);
        m.cakePan = pan;
        return manager;
    }

    /// <summary>The egg (Cake_Egg): CanIntract brings it above the bowl, one press cracks it into `items` and then messages the manager.</summary>
    static GameObject Egg(GameObject items, GameObject sound, GameObject manager, string method)
    {
        Vector3 at = Kitchen.At(Kitchen.Ingredients, 0, 0.5f);
        var go = Make.Obj("Egg", null, at.x - 30, at.y, at.z, false);
        Make.Box(go, 1);
        var e = go.AddComponent<Cake_Egg>();
        e.initialPos = at;
        e.bowlEggParent = Make.Obj("BowlEgg", items.transform);
        e.eggShell = Make.Obj("EggShell", go.transform);
        e.moveAwayPos = new Vector3(0, 10, 0);
        e._animation = go.AddComponent<Animation>();
        e.methodGO = manager;
        e.methodToCall = method;
        e.soundGO = sound;
        e.soundOnMethod = "EggBreak";
        return go;
    }
}
