/*
 * Lays out the pie scene on the bakery base: butter, egg and flour go straight into the bowl, and
 * a single mixer blends them into dough. Then come the greased pie pan, a pie with a topping
 * collider and sidebar, and a done button. MixerStand groups a mixer and its button under one
 * stand object.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The pie: butter and egg mixed, flour for the dough, the greased pie pan, toppings on the pie, the oven.
    /// </summary>
    static void PieMaker()
    {
        var m = Bakery<MANAGER_PieMaker>("PiePan", out Transform canvas, out GameObject sound, out GameObject bowl, out GameObject pan);
        GameObject manager = m.gameObject;
        var items = Make.Obj("PieItems", bowl.transform);
        var mix = Make.Obj("ButterEggMix", bowl.transform, 0, 0, 0, false);
        // The blended mix itself is the dough that rises.
        m.doughToRise = mix;
        ButterBowl(bowl, items, manager);
        // With no separate butter-egg stage, the egg reports "AllIngredientsTransfered" directly.
        m.eggGO = Egg(items, sound, manager, "AllIngredientsTransfered");
        m.secondMixer = MixerStand("Mixer", bowl, items, mix, manager, "ButterEggBlended", false, out m.secondMixerTop);
        // The flour goes straight into the bowl and reports "PieDoughMade".
        var flour = Kitchen.PourTool<Bread_FlourBag>("Flour", canvas, sound, Kitchen.At(Kitchen.Ingredients, 3, 1), Kitchen.BowlItem("BowlFlour", bowl), manager, "PieDoughMade");
        flour.gameObject.SetActive(false);
        m.flourBag = flour.gameObject;

        m.piePan = pan;
        m.oilSpray = Kitchen.OilSpray(Kitchen.At(Kitchen.Rise), pan, 2, manager);
        m.pieGO = Make.Obj("Pie", pan.transform, 0, 1, 0, false);
        // The baked material is the second of the pie mesh's two materials.
        m.matLoafBaked = Make.Mesh(m.pieGO, 2).materials[1];
        Kitchen.ToppingCollider(m.pieGO.transform, 0, 1.5f, 0);
        m.pieToppingSidebar = Kitchen.ToppingSidebar(canvas, manager, Kitchen.At(Kitchen.Rise, -8, 0), ToppingY, "Apple", "Blueberry", "Cream");
        m.doneToppingButton = Make.Button("DoneTopping", canvas, 1150, 100, m.DonePieTopping, false).gameObject;
    }

    /// <summary>A mixer (Kitchen.MixerMachine: head NAME, button NAME + "Button") on the stand that the manager shows and hides.</summary>
    static GameObject MixerStand(string name, GameObject bowl, GameObject items, GameObject dough, GameObject manager, string method, bool active, out GameObject top)
    {
        // active decides whether the stand is showing when the scene starts.
        var stand = Make.Obj(name + "Stand", null, 0, 0, 0, active);
        var mixer = Kitchen.MixerMachine(name, Kitchen.At(Kitchen.Mixer), bowl, items, dough, manager, method);
        // The mixer head and its button are both moved under the stand, so switching the stand on
        // or off shows or hides both.
        mixer.transform.parent = stand.transform;
        mixer._blenderButton.transform.parent = stand.transform;
        top = mixer.gameObject;
        return stand;
    }
}
