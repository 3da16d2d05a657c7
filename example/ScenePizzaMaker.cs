/*
 * Lays out the pizza scene from the shared kitchen base and DoughKitchen. Flour goes into the
 * bowl, then a rolling board with a pin that is limited to the board's width. A pan carries
 * unbaked, sauced, cheesed and baked layers. Sauce and cheese pour tools, a topping collider with
 * its sidebar, and a done button follow, and each tool reports to the manager by a method-name
 * string.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Pizza: flour, the mixer, rising, rolling the dough, sauce, cheese, toppings, the oven and the done screen.</summary>
    static void PizzaMaker()
    {
        GameObject camera, sound;
        Transform canvas;
        var managerGO = Kitchen.Base("MANAGER_PizzaMaker", out camera, out canvas, out sound);
        var m = managerGO.AddComponent<MANAGER_PizzaMaker>();
        var items = DoughKitchen(m, camera, canvas);
        m.camDoughRollingPos = Kitchen.CameraMarker("CamRolling", Kitchen.Rolling);

        m.flourBag = Kitchen.PourTool<Bread_FlourBag>("FlourBag", canvas, sound, Kitchen.At(Kitchen.Ingredients, 0, 1.5f),
            Kitchen.BowlItem("FlourInBowl", items), managerGO, "AllIngredientsTransfered").gameObject;
        m.flourBag.SetActive(false);

        // The board sits 2 units below the rolling point, and the dough and pin are stacked 0.5
        // and 2 units above it.
        Vector3 board = Kitchen.At(Kitchen.Rolling, 0, -2);
        m.rollingBoardGO = Make.Obj("RollingBoard", null, board.x, board.y, board.z, false);
        m.rollingDoughGO = Make.Obj("RollingDough", null, board.x, board.y + 0.5f, board.z, false);
        m.rollingDoughGO.transform.localScale = new Vector3(1, 1.5f, 1);
        m.rollingPin = Make.Obj("RollingPin", null, board.x, board.y + 2, board.z, false);
        Make.Box(m.rollingPin, 1);
        var pin = m.rollingPin.AddComponent<Pizza_RollingPin>();
        pin.canMove = true;
        pin.returningPos = m.rollingPin.transform.localPosition;
        // The pin can travel only within 2 units either side of the board's centre.
        pin.limitXlower = board.x - 2;
        pin.limitXUpper = board.x + 2;
        pin.doughGO = m.rollingDoughGO;
        pin.methodGO = managerGO;
        pin.methodToCall = "DoughRolledMade";
        Make.Obj("RollingBoardEnd", null, board.x + 5, board.y + 2, board.z);

        m.pizzaPan = Kitchen.Pan("PizzaPan", managerGO);
        // m.breadInitialPos is read here but not assigned in this method, so it must already be
        // set.
        m.pizzaPan.transform.localPosition = m.breadInitialPos.localPosition;
        m.pizzaUnbaked = Make.Obj("PizzaUnbaked", m.pizzaPan.transform, 0, 0.5f);
        var sauce = Kitchen.BowlItem("PizzaSauce", m.pizzaUnbaked);
        m.matSauce = Make.Mesh(sauce).materials[0];
        var cheese = Kitchen.BowlItem("PizzaCheese", m.pizzaUnbaked);
        m.matCheese = Make.Mesh(cheese).materials[0];
        // The sauce, cheese and baked layers all sit under pizzaUnbaked, and their first materials
        // are kept for the manager.
        m.bread = Make.Obj("PizzaBaked", m.pizzaUnbaked.transform);
        m.matLoafBaked = Make.Mesh(m.bread).materials[0];
        m.oilSpray = Kitchen.OilSpray(Kitchen.At(Kitchen.Rise), m.pizzaPan, 2, managerGO);

        Vector3 pour = Kitchen.At(Kitchen.Rise, 0, 1.5f);
        // Both pour tools use Pizza_Cheese and the same pour point, so only the target and the
        // method name differ; both start hidden.
        m.pizzaSauceBottle = Kitchen.PourTool<Pizza_Cheese>("SauceBottle", canvas, sound, pour, sauce, managerGO, "SauceTransfered").gameObject;
        m.pizzaSauceBottle.SetActive(false);
        m.cheeseGO = Kitchen.PourTool<Pizza_Cheese>("Cheese", canvas, sound, pour, cheese, managerGO, "CheeseTransfered").gameObject;
        m.cheeseGO.SetActive(false);

        m.toppingColliderInitialPos = new Vector3(0, 0.6f, 0);
        m.toppingColliderBakedPos = new Vector3(0, 0.4f, 0);
        // The collider starts at the local height 0.6 stored in toppingColliderInitialPos.
        m.topppingCollider = Kitchen.ToppingCollider(m.pizzaPan.transform, 0, 0.6f, 0);
        // Toppings are placed 0.6 above the bread's starting height.
        float toppingY = m.breadInitialPos.localPosition.y + 0.6f;
        m.pizzaToppingSidebar = Kitchen.ToppingSidebar(canvas, managerGO, Kitchen.At(Kitchen.Rise, -8, 0), toppingY, "Pepperoni", "Olive", "Mushroom");
        m.doneToppingButton = Make.Button("DoneToppingButton", canvas, 1180, 80, m.DonePizzaTopping, false).gameObject;
    }
}
