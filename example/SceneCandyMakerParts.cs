/*
 * Builds the candy maker's scene objects in code: the apple tray with three apples and the stem
 * remover, the stove with its two pots, the melt bowl and the candy box, the plate with its
 * sprinkles and final shower, and the four sidebars. Each component is wired by assigning its
 * fields to objects made here and to the manager m. Callbacks to the manager are given as
 * method-name strings, so those strings must match method names on the manager's object.
 * CandyPlate returns the sprinkles object that CandySidebars reads its two particle components
 * from, so CandyPlate has to run first; it also reads m.platePos, which must already be set.
 * CandyItem puts every sidebar item named in CandyLocked behind a KeyToCheck.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Sidebar items beyond the starter unlocks: each waits behind a rewarded video.</summary>
    static readonly string[] CandyLocked = { "Straw3", "SpookyFace3", "BlobFace3", "PumpkinFace3", "Plate4" };

    /// <summary>The apple tray (below the screen until the round starts) with three apples, and the stem remover.</summary>
    static void CandyTable(MANAGER_HalloweenCandy m)
    {
        m.appleTray = Make.Obj("AppleTray", null, 0, -12, 10);
        var parent = Make.Obj("AppleParent", m.appleTray.transform).AddComponent<AppleParent>();
        m._appleParent = parent;
        m.appleCollider = new AppleCollider[3];
        // x = 3 * i - 3 spaces the apples at -3, 0 and 3, and n = i + 1 names them Apple1 to
        // Apple3.
        for (int i = 0; i < 3; i++) m.appleCollider[i] = CandyApple(m, parent.gameObject, i + 1, 3 * i - 3);
        // go is built from appleCollider in the same order, so index i of go, goPosRespectively
        // and goRotRespectively all describe the same apple; the three arrays must stay the same
        // length.
        parent.go = Array.ConvertAll(m.appleCollider, a => a.gameObject);
        parent.goPosRespectively = new[] { new Vector3(0, 0.5f, 1.5f), new Vector3(0, 0.5f, 0), new Vector3(0, 0.5f, -1.5f) };
        parent.goRotRespectively = new[] { new Vector3(0, 90, 0), new Vector3(0, 90, 0), new Vector3(0, 90, 0) };

        var holder = Make.Obj("StemRemoverHolder", null, 4, -3, 10);
        // Created inactive at local (12, -1, 0) under a holder at (4, -3, 10).
        m.stemRemover = Make.Obj("StemRemover", holder.transform, 12, -1, 0, false);
        m.stemRemover.transform.localEulerAngles = new Vector3(0, 90, 0);
        Make.Mesh(m.stemRemover);
        var r = m.stemRemover.AddComponent<HC_StemRemover>();
        r.boxCollider = Make.Box(m.stemRemover);
        r.returningPos = new Vector3(2, -1, 0);
        r._manager = m.gameObject;
        // Passed as a string, so it must match a method name on r._manager.
        r.managerMethodToCall = "AllStemRemovedE";
        // Matches the "Stem" tag given to each apple's stem in CandyApple.
        r.otherColliderTag = "Stem";
        // Three, one for each apple's single stem.
        r.totalCollideCount = 3;
        r.collideLocalPos = new Vector3(0.6f, 0, 0);
        r.collideLocalRot = new Vector3(0, 90, 0);
        // Read after creation, so it equals the starting local position (12, -1, 0).
        r.moveAwayPos = m.stemRemover.transform.localPosition;
        r.moveAwayRot = new Vector3(0, 90, 0);
        r.myParent = holder;
        r.stemParent = Make.Obj("StemGrip", m.stemRemover.transform, 0, 0, 0.6f);
        // The two jaw markers differ only in their y rotation, 48 against 83.
        r.jointLeft = Make.Marker("JawLeft", m.stemRemover.transform, Vector3.zero, new Vector3(0, 48, 0)).gameObject;
        r.jointRight = Make.Marker("JawRight", m.stemRemover.transform, Vector3.zero, new Vector3(0, 83, 0)).gameObject;
    }

    /// <summary>Apple N: base and dipped models, a stem on top, a hidden stick and one face set per category.</summary>
    static AppleCollider CandyApple(MANAGER_HalloweenCandy m, GameObject parent, int n, float x)
    {
        string name = "Apple" + n;
        // The "AppleCollider" tag matches the colliderTag of the face sidebar in CandySidebars.
        var go = Make.Obj(name, parent.transform, x, 0.5f, 0, true, "AppleCollider");
        var a = go.AddComponent<AppleCollider>();
        a._boxCollider = Make.Box(go, 1.5f, false);
        a.manager = m.gameObject;
        a.appleParent = parent;
        // Read after Make.Obj has placed the apple, so it holds its spawn position, for example
        // (-3, 0.5, 0) for Apple1.
        a.returningPos = go.transform.localPosition;
        a.yPos = 1;
        // Each model is a child of the apple at its local origin and is named after the apple and
        // the part, such as "Apple2FirstDip".
        GameObject Model(string part, bool active) { var o = Make.Obj(name + part, go.transform, 0, 0, 0, active); Make.Mesh(o); return o; }
        a.baseApple = Model("Base", true);
        // Both dipped models start hidden, leaving only the base model showing.
        a.firstDipApple = Model("FirstDip", false);
        a.secondDipApple = Model("SecondDip", false);
        a.straw = Make.Obj(name + "Stick", go.transform, 0, 1, 0, false);
        // mr is the stick's renderer, not the apple's.
        a.mr = Make.Mesh(a.straw);
        // The stem is kept in no field; the remover finds it only by its "Stem" tag.
        Make.Box(Make.Obj("Stem" + n, go.transform, 0, 0.9f, 0, true, "Stem"), 0.5f);
        // Each set gets nine looks plus look 0, named from "Apple1Set1Face0" to "Apple1Set1Face9",
        // and reports "FaceAssignedCount" to the manager.
        AppleFaceChange Faces(int set) { return CandyLooks(Make.Obj(name + "Set" + set, go.transform, 0, 0, -0.8f), name + "Set" + set + "Face", 9, m, "FaceAssignedCount"); }
        a._faceChangeCategory1 = Faces(1);
        a._faceChangeCategory2 = Faces(2);
        a._faceChangeCategory3 = Faces(3);
        return a;
    }

    /// <summary>Looks NAME0..NAMEcount under go, look 0 shown; the first change tells the manager methodToCall.</summary>
    static AppleFaceChange CandyLooks(GameObject go, string look, int count, MANAGER_HalloweenCandy m, string methodToCall)
    {
        var f = go.AddComponent<AppleFaceChange>();
        f.manager = m.gameObject;
        f.methodToCall = methodToCall;
        // One more slot than count, because index 0 is the starting look: the apples' count of 9
        // gives 10 faces and the plate's count of 4 gives 5.
        f.faces = new GameObject[count + 1];
        for (int i = 0; i <= count; i++)
        {
            // Only look 0 starts active.
            f.faces[i] = Make.Obj(look + i, go.transform, 0, 0, 0, i == 0);
            Make.SpriteRenderer(f.faces[i]);
        }
        return f;
    }

    /// <summary>The stove button, the two pots on the stove, the bowl of first-melt pieces and the candy box with its fill bar.</summary>
    static void CandyStove(MANAGER_HalloweenCandy m, Transform canvas)
    {
        var stove = Make.Obj("StoveButton", null, 24, -4, 10);
        Make.Box(stove);
        var b = stove.AddComponent<StoveBtn>();
        b.mat = Make.Mesh(stove).materials[0];
        b.texButtonOff = Make.Texture("StoveOff");
        b.texButtonOn = Make.Texture("StoveOn");
        b.hintGO = Make.Obj("StoveHint", stove.transform, 0, 1, 0, false);
        b.particleGO = Make.Obj("StoveFlame", null, 18, -2, 10, false);
        b.manager = m.gameObject;
        m._stoveBtn = b;
        // Both pots share this setup: inactive at (18, -1, 10), a box of size 2, and a melted item
        // that starts at zero scale.
        PotParent Pot(string name, string melt)
        {
            var go = Make.Obj(name, null, 18, -1, 10, false);
            Make.Mesh(go);
            var p = go.AddComponent<PotParent>();
            p.boxCollider = Make.Box(go, 2, false);
            p.meltedItem = Make.Obj(melt, go.transform);
            // At zero scale the melted item stays invisible until something scales it up.
            p.meltedItem.transform.localScale = Vector3.zero;
            p.stoveBtn = b;
            p.moveAwayPos = new Vector3(0, 9, 10);
            return p;
        }
        b._firstPotParent = Pot("PotParentFirstMelt", "FirstMelt");
        b._secondPotParent = Pot("PotParentSecondMelt", "SecondMelt");
        m.potFirstMelted = b._firstPotParent.gameObject;
        m.potSecondMelted = b._secondPotParent.gameObject;
        // A single pieces object serves both as the second pot's itemToMelt and as the candy box's
        // bowlItemToScale, so the pouring and the second melt act on the same object.
        var pieces = Make.Obj("CandyPieces", m.potSecondMelted.transform);
        pieces.transform.localScale = Vector3.zero;
        b._secondPotParent.itemToMelt = pieces;

        m.bowlFirstMeltedItem = Make.Obj("BowlFirstMelted", null, 27, -1, 10, false);
        Make.Box(m.bowlFirstMeltedItem, 1.5f);
        Make.Mesh(m.bowlFirstMeltedItem);
        var bowl = m.bowlFirstMeltedItem.AddComponent<FirstMeltedItems>();
        // The bowl is made at (27, -1, 10); that spot becomes moveAwayPos, while initialPos is
        // (22, -1, 10).
        bowl.initialPos = new Vector3(22, -1, 10);
        bowl.rotateValue = new Vector3(0, 0, 70);
        bowl.moveAwayPos = m.bowlFirstMeltedItem.transform.localPosition;
        bowl.item = Make.Obj("BowlItem", bowl.transform, 0, 0.2f, 0);
        var sets = bowl.item.AddComponent<CategorySelect>();
        sets.choclateCategory1 = Make.Obj("ChocolatePieces", bowl.item.transform, active: false);
        sets.caramelCategory2 = Make.Obj("CaramelPieces", bowl.item.transform, active: false);
        sets.cherryCategory3 = Make.Obj("CherryPieces", bowl.item.transform, active: false);
        bowl.potParent = m.potFirstMelted;
        bowl._potParent = b._firstPotParent;
        bowl._stoveBtn = b;

        m.candyBox = Make.Obj("CandyBox", null, 27, 2.5f, 10, false);
        Make.Box(m.candyBox, 1.5f);
        Make.Mesh(m.candyBox);
        var box = m.candyBox.AddComponent<CandyBox>();
        box.initialPos = new Vector3(20.5f, 2.5f, 10);
        box.rotateValue = new Vector3(0, 0, 120);
        box.moveAwayPos = m.candyBox.transform.localPosition;
        box.particle = Make.Obj("CandyPour", m.candyBox.transform, 0, -1, 0, false);
        box.addAmount = 0.01f;
        box.bowlItemToScale = pieces;
        box.methodGO = stove;
        // The name of a method on the stove object, passed as a string.
        box.methodToCall = "CanIntract";
        // The bar sits 150 above its slot, and the slot sits at (640, 600) on the canvas.
        box.barGO = Make.Ui("CandyFillBar", Make.Ui("CandyFillBarSlot", canvas, 640, 600).transform, 0, 150);
        Make.Image(box.barGO);
        box.fill = Make.Image(Make.Ui("CandyFill", box.barGO.transform, 0, 0));
    }

    /// <summary>The plate with its looks (below the screen until the plate step), the sprinkles (returned), the final shower and the camera orbit.</summary>
    static GameObject CandyPlate(MANAGER_HalloweenCandy m)
    {
        // The "Plate" tag matches the plate sidebar's colliderTag.
        m.plateParent = Make.Obj("Plate", null, -20, -9, 10, false, "Plate");
        Make.Mesh(m.plateParent);
        Make.Box(m.plateParent, 6);
        // The plate has looks 0 to 4, and its first change reports "PlateAssigned".
        CandyLooks(m.plateParent, "PlateLook", 4, m, "PlateAssigned");
        // This hidden collider is handed to SprinkleMeshParticle below.
        m.sprinkleCollider = Make.Obj("SprinkleCollider", m.plateParent.transform, 0, 0.5f, 0, false);
        Make.Box(m.sprinkleCollider, 5);

        // The three pieces are made once under the prefab container and shared by the sprinkles
        // and the final shower.
        Transform prefabs = Make.Prefabs("CandyPrefabs");
        var pieces = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            pieces[i] = Make.Obj("SprinklePiece" + i, prefabs);
            Make.Mesh(pieces[i]);
            pieces[i].AddComponent<Rigidbody>();
        }
        var sprinkles = Make.Obj("Sprinkles", null, -20, 3, 10);
        var mesh = sprinkles.AddComponent<SprinkleMeshParticle>();
        mesh.meshPrefab = pieces;
        mesh.parent = sprinkles;
        mesh.scale = new Vector3(0.2f, 0.2f, 0.2f);
        mesh.delay = 0.1f;
        mesh.sprinkleCollider = m.sprinkleCollider;
        var bursts = sprinkles.AddComponent<SprinkleParticle>();
        // Nine burst systems, each on its own child object of the sprinkles.
        bursts._particleSystem = new ParticleSystem[9];
        for (int i = 0; i < 9; i++) bursts._particleSystem[i] = Make.Obj("SprinkleBurst" + i, sprinkles.transform).AddComponent<ParticleSystem>();

        m.particleFinal = Make.Obj("FinalParticles", null, -20, 6, 10, false);
        var shower = m.particleFinal.AddComponent<MeshParticle>();
        shower.meshPrefab = pieces;
        shower.parent = Make.Obj("FinalPieces", null, -20, 0, 10);
        shower.scale = new Vector3(0.3f, 0.3f, 0.3f);
        shower.delay = 0.25f;

        var orbit = Kitchen.Spinner("CameraOrbit", null);
        // Reads m.platePos, so that must already be assigned before this method runs.
        orbit.transform.position = m.platePos.position;
        orbit.duration = 8;
        m.cameraAnimParent = orbit.gameObject;
        return sprinkles;
    }

    /// <summary>The straw, face, plate and sprinkle sidebars, hidden at x -250; drag images ride 9 units before the camera.</summary>
    static void CandySidebars(MANAGER_HalloweenCandy m, Transform canvas, Transform cam, GameObject sprinkles)
    {
        GameObject Bar(string name) { return Make.Ui(name, canvas, -250, 0, false); }
        // Each drag image is an inactive child of the camera, 9 units in front of it.
        GameObject DragImage(string name) { var go = Make.Obj(name, cam, 0, 0, 9, false); Make.SpriteRenderer(go); return go; }

        m.strawBar = Bar("StrawBar");
        var straw = m.strawBar.AddComponent<SidebarStrawStickTexture>();
        straw.sideBar = m.strawBar;
        straw.canIntract = true;
        straw.imgToMove = DragImage("StrawDragImage");
        straw.sr = straw.imgToMove.GetComponent<SpriteRenderer>();
        for (int i = 1; i <= 3; i++)
        {
            var tex = Make.Texture("StrawTexture" + i);
            // tex is declared inside the loop, so each item's lambda keeps its own texture; it
            // sets the texture before starting the drag.
            CandyItem(m.strawBar, "Straw" + i, i - 1, img => { straw.ChangeTexture(tex); straw.ObjectPointerDown(img); });
        }

        GameObject LookBar(string name, string colliderTag, string methodToCall, string[] items)
        {
            var bar = Bar(name);
            var s = bar.AddComponent<SidebarAppleFace>();
            s.sideBar = bar;
            s.canIntract = true;
            s.colliderTag = colliderTag;
            s.methodToCall = methodToCall;
            s.imgToMove = DragImage(name + "DragImage");
            s.sr = s.imgToMove.GetComponent<SpriteRenderer>();
            for (int i = 0; i < items.Length; i++)
            {
                // Copied inside the loop so each lambda keeps its own value; item 0 selects look
                // 1, leaving look 0 as the starting look.
                int look = i + 1;
                CandyItem(bar, items[i], i, img => { s.ChangeFace(look); s.ObjectPointerDown(img); });
            }
            return bar;
        }
        // The nine face items match the nine looks per set made in CandyApple.
        m.faceBar = LookBar("FaceBar", "AppleCollider", "ChangeAppleFace", new[] { "SpookyFace1", "SpookyFace2", "SpookyFace3", "BlobFace1", "BlobFace2", "BlobFace3", "PumpkinFace1", "PumpkinFace2", "PumpkinFace3" });
        // The four plate items match the four looks given to the plate in CandyPlate.
        m.plateBar = LookBar("PlateBar", "Plate", "ChangeFace", new[] { "Plate1", "Plate2", "Plate3", "Plate4" });

        m.sprinkleBar = Bar("SprinkleBar");
        var bursts = sprinkles.GetComponent<SprinkleParticle>();
        var mesh = sprinkles.GetComponent<SprinkleMeshParticle>();
        for (int i = 0; i < 5; i++)
        {
            int n = i;
            // n is a per-iteration copy, so the five items call InstantiateParticle with 0 to 4.
            CandyItem(m.sprinkleBar, "Sprinkle" + (i + 1), i, img => bursts.InstantiateParticle(n));
        }
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            // These take rows 5 to 7 and pass indices 0 to 2, one for each of the three sprinkle
            // pieces.
            CandyItem(m.sprinkleBar, "CandyBits" + (i + 1), i + 5, img => mesh.InstantiateSprinkle(n));
        }
    }

    /// <summary>
    /// A sidebar item whose onClick runs its pointer-down calls; a locked item (CandyLocked) holds them in a
    /// CustomUnityEvent behind KeyToCheck, keyed by its name, with a lock icon.
    /// </summary>
    static void CandyItem(GameObject bar, string name, int row, Action<Image> down)
    {
        // Rows sit 75 apart from y 660 down, so row 0 is at 660 and row 7 at 135.
        var b = Make.Button(name, bar.transform, 100, 660 - 75 * row, null);
        var img = b.GetComponent<Image>();
        // A name not found in CandyLocked gives -1, so the item's click runs its calls directly.
        if (Array.IndexOf(CandyLocked, name) < 0) { b.onClick.AddListener(() => down(img)); return; }
        var key = b.gameObject.AddComponent<KeyToCheck>();
        key.keyToCheck = name;
        key.videoLockIcon = Make.Ui(name + "Lock", b.transform, 30, 30);
        Make.Image(key.videoLockIcon);
        var custom = b.gameObject.AddComponent<CustomUnityEvent>();
        custom.Event = new CustomUnityEvent.CustomEvent();
        // The calls go into the custom event instead of onClick, so a click reaches them only
        // through KeyCheck, keyed by the item's name.
        custom.Event.AddListener(() => down(img));
        b.onClick.AddListener(() => key.KeyCheck(custom));
    }
}
