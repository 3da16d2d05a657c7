/*
 * Builds the bread scene on the shared kitchen stations: the bowl and mixer, a chain of three pour
 * tools, the loaf pan holding a hidden loaf, and the oil spray for the pan. The tools hand control
 * along the chain, and the last one messages the manager.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Bread: flour, salt and yeast poured into the bowl, the mixer, rising, the greased loaf pan, the oven and the done screen.</summary>
    static void BreadMaker()
    {
        GameObject camera, sound;
        Transform canvas;
        var managerGO = Kitchen.Base("MANAGER_BreadMaker", out camera, out canvas, out sound);
        var m = managerGO.AddComponent<MANAGER_BreadMaker>();
        var items = DoughKitchen(m, camera, canvas);

        // All three tools share this pour point 1.5 units above the ingredients station, at (0,
        // 1.5, 10).
        Vector3 pour = Kitchen.At(Kitchen.Ingredients, 0, 1.5f);
        // The tools are built in reverse because each needs the next one's object. Yeast messages
        // the manager, salt sends yeast CanIntract, and flour sends salt CanIntract, so they pour
        // flour, then salt, then yeast.
        var yeast = Kitchen.PourTool<Bread_Yeast>("Yeast", canvas, sound, pour, Kitchen.BowlItem("YeastInBowl", items), managerGO, "AllIngredientsTransfered");
        yeast.capParent = yeast.gameObject;
        yeast.capGO = Make.Obj("YeastCap", yeast.transform, 0, 1, 0);
        // With pour at (0, 1.5, 10), the cap opens to (1.5, 3, 10).
        yeast.capOpenPos = pour + new Vector3(1.5f, 1.5f, 0);
        yeast.capOpenRot = new Vector3(0, 0, -60);
        var salt = Kitchen.PourTool<Bread_Salt>("Salt", canvas, sound, pour, Kitchen.BowlItem("SaltInBowl", items), yeast.gameObject, "CanIntract");
        // The shake ping-pongs between the pour point and 0.3 above it, 0.15 s each way, and stays
        // off until enabled.
        var shake = salt.gameObject.AddComponent<TweenPosition>();
        shake.style = UITweener.Style.PingPong;
        shake.from = pour;
        shake.to = pour + new Vector3(0, 0.3f, 0);
        shake.duration = 0.15f;
        shake.enabled = false;
        salt._tweenPos = shake;
        var flour = Kitchen.PourTool<Bread_FlourBag>("FlourBag", canvas, sound, pour, Kitchen.BowlItem("FlourInBowl", items), salt.gameObject, "CanIntract");
        m.flourBag = flour.gameObject;
        // All three tools start inactive.
        foreach (var tool in new MonoBehaviour[] { flour, salt, yeast }) tool.gameObject.SetActive(false);

        m.loafPan = Kitchen.Pan("LoafPan", managerGO);
        m.bread = Make.Obj("Bread", m.loafPan.transform, 0, 0.5f, 0, false);
        m.matLoafBaked = Make.Mesh(Make.Obj("BreadBaked", m.bread.transform)).materials[0];
        // With two spots, PanSpot x = 2.5 i - 1.25, so the spots sit at -1.25 and 1.25 on the pan.
        m.oilSpray = Kitchen.OilSpray(Kitchen.At(Kitchen.Rise), m.loafPan, 2, managerGO);
    }

    /// <summary>
    /// What the bread and pizza managers share beyond the stations: the bowl's items (returned), the dough the
    /// mixer makes and the mixer.
    /// </summary>
    static GameObject DoughKitchen(MonoBehaviour manager, GameObject camera, Transform canvas)
    {
        // Through dynamic, the fields are bound at run time, so any manager type with these names
        // fits. A missing name throws when the line runs.
        dynamic m = manager;
        var bowl = Kitchen.Stations(manager, camera, canvas, "Bowl");
        var items = Make.Obj("BowlItems", bowl.transform);
        var dough = Make.Obj("Dough", bowl.transform, 0, 0.3f, 0, false);
        m.doughToRise = dough;
        // The mixer messages "BowlDoughMade" on the manager's object when it is done.
        m.mixerTop = Kitchen.MixerMachine("Mixer", Kitchen.At(Kitchen.Mixer), bowl, items, dough, manager.gameObject, "BowlDoughMade").gameObject;
        return items;
    }
}
