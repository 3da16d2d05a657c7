// Host side of the engine stand-in, for the example and the tests only: scenes, the frame loop and the player's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<MonoBehaviour, (string name, double time)>> invokes = new List<KeyValuePair<MonoBehaviour, (string, double)>>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<string> sceneNames = new List<string>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pendingScene;
        static List<string> resetFolders = new List<string>();
        internal static bool building;
        internal static int frameCount;
        /// <summary>
        /// Each frame moves the clock on by exactly this step, whatever real time the frame took,
        /// whereas Unity's deltaTime follows the real frame time.
        /// </summary>
        internal static float frameStep = 1f / 60;
        internal static Vector3 mouse;
        internal static bool mouseHeld;
        internal static int mouseDownFrame = -1, mouseUpFrame = -1;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static GameObject pressed;
        static HashSet<(ColliderBase, ColliderBase)> touching = new HashSet<(ColliderBase, ColliderBase)>();
        static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static Dictionary<string, object> javaAnswers = new Dictionary<string, object>();

        /// <summary>Every line printed: Debug.Log, scene loads and the stand-ins' notices.</summary>
        public static List<string> Log = new List<string>();
        /// <summary>Whether printed lines also go to the console.</summary>
        public static bool Echo;
        public static string CurrentScene { get; private set; }

        internal static void Print(string line)
        {
            Log.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        /// <summary>Empties the world: objects, clock, input, log, scenes, answers, platform and a fresh prefs folder.</summary>
        public static void Reset()
        {
            RemoveResetFolders(resetFolders.Count - 1);
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); touching.Clear();
            sceneNames.Clear(); builders.Clear(); javaAnswers.Clear(); Log.Clear(); keys.Clear(); pendingKeys.Clear();
            pendingScene = null; CurrentScene = null; pressed = null; building = false;
            frameCount = 0; Time.now = Time.levelStart = 0;
            mouse = Vector3.zero; mouseHeld = false; mouseDownFrame = mouseUpFrame = -1;
            // The random generator restarts from a fixed seed at every reset, whereas Unity seeds
            // it differently on each run.
            Random.rng = new System.Random(1);
            Screen.width = 1280; Screen.height = 720;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            resetFolders.Add(Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N")));
            SetPrefsFolder(resetFolders[resetFolders.Count - 1]);
        }

        static Host() { AppDomain.CurrentDomain.ProcessExit += (s, e) => RemoveResetFolders(resetFolders.Count); }

        /// <summary>
        /// Removes the prefs folders of the first `count` resets: a reset's folder goes when the next reset (or the
        /// run) ends, so a second start after a reset may still read it.
        /// </summary>
        static void RemoveResetFolders(int count)
        {
            foreach (string folder in resetFolders.Take(count).ToArray())
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                resetFolders.Remove(folder);
            }
        }

        public static void SetPrefsFolder(string folder) { Application.persistentDataPath = folder; }
        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
        public static void SetReachability(NetworkReachability reachability) { Application.internetReachability = reachability; }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        /// <summary>What the phone's Java side answers for a method.</summary>
        public static void SetJavaAnswer(string method, object answer) { javaAnswers[method] = answer; }

        public static void RegisterScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        /// <summary>Builds objects as a scene does: their scripts wake only when the build is done.</summary>
        public static void Build(Action build)
        {
            int first = objects.Count;
            building = true;
            try { build(); } finally { building = false; }
            foreach (var go in objects.Skip(first).ToArray())
                if (go.activeInHierarchy)
                    foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) b.Wake();
        }

        /// <summary>Swaps to the scene now: all but the kept objects are destroyed and the scene's builder runs.</summary>
        public static void LoadScene(string name)
        {
            if (int.TryParse(name, out int index)) name = sceneNames[index];
            if (!builders.ContainsKey(name)) throw new ArgumentException("No scene " + name);
            foreach (var go in objects.Where(o => !o.transform.root.gameObject.dontDestroy && o.transform.parent is null).ToArray())
                DestroyNow(go);
            touching.Clear(); pressed = null;
            Time.levelStart = Time.now;
            CurrentScene = name;
            Print("Load scene " + name);
            Build(builders[name]);
        }

        /// <summary>Runs one frame: input, pointer events, triggers, Start, Update, coroutines, animators, Invoke, destruction, scene swap.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.now += frameStep;
            keys = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();
            PointerEvents();
            Triggers();
            // Only Start and Update run each frame; FixedUpdate and LateUpdate, which Unity also
            // calls, never reach a script here.
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (!b.destroyed && !b.started && b.awake && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
            foreach (var b in behaviours)
                if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
            foreach (var c in coroutines.ToArray())
                if (!c.done && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy && c.Ready) c.Step();
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach (var a in Live<Animator>().Where(a => a.enabled && a.clip != null).ToArray())
            {
                a.played += frameStep;
                Guard(() => { a.clip(a.played); return null; });
            }
            foreach (var inv in invokes.Where(i => i.Value.time <= Time.now + 1e-6).ToArray())
            {
                invokes.Remove(inv);
                if (!inv.Key.destroyed) Guard(() => FindMethod(inv.Key.GetType(), inv.Value.name, false).Invoke(inv.Key, null));
            }
            foreach (var o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }

        public static void RunSeconds(float seconds)
        {
            double end = Time.now + seconds - 1e-6;
            while (Time.now < end) Frame();
        }

        /// <summary>Puts the pointer on a screen point in pixels.</summary>
        public static void MoveMouse(Vector3 screenPoint) { mouse = new Vector3(screenPoint.x, screenPoint.y, 0); }

        /// <summary>The screen point of an object: a UI item's position is in pixels, a world object is seen through the main camera.</summary>
        public static Vector3 ScreenPointOf(GameObject go)
        {
            return go.transform is RectTransform ? go.transform.position : Camera.main.WorldToScreenPoint(go.transform.position);
        }

        /// <summary>Presses the left button; the press shows in the next frame.</summary>
        public static void Press() { mouseHeld = true; mouseDownFrame = frameCount + 1; }
        public static void Release() { mouseHeld = false; mouseUpFrame = frameCount + 1; }
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        /// <summary>Any object of the world by name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return objects.LastOrDefault(o => !o.destroyed && o.name == name);
        }

        internal static IEnumerable<T> Live<T>()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());
        }

        internal static ColliderBase Nearest(Ray ray, Func<ColliderBase, bool> filter, out float distance)
        {
            ColliderBase best = null;
            distance = float.MaxValue;
            foreach (var c in Live<ColliderBase>().Where(c => c.enabled && filter(c)))
            {
                float d = c.Hit(ray);
                if (d >= 0 && d < distance) { best = c; distance = d; }
            }
            return best;
        }

        /// <summary>
        /// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent; Unity also sends OnMouseEnter,
        /// OnMouseOver, OnMouseExit and OnMouseUpAsButton.
        /// </summary>
        static void PointerEvents()
        {
            if (mouseDownFrame == frameCount)
            {
                Camera cam = Camera.main;
                pressed = cam == null ? null : Nearest(cam.ScreenPointToRay(mouse), c => true, out float d)?.gameObject;
                pressed?.Send("OnMouseDown", null, false, false);
            }
            else if (mouseHeld && pressed != null) pressed.Send("OnMouseDrag", null, false, false);
            if (mouseUpFrame == frameCount && pressed != null)
            {
                pressed.Send("OnMouseUp", null, false, false);
                pressed = null;
            }
        }

        static void Triggers()
        {
            var live = Live<Collider>().Where(c => c.enabled).ToArray();
            var boxes = live.ToDictionary(c => c, c => { c.WorldBox(out Vector3 a, out Vector3 b); return (a, b); });
            var now = new HashSet<(ColliderBase, ColliderBase)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    var (a0, a1) = boxes[live[i]];
                    var (b0, b1) = boxes[live[j]];
                    // Any two enabled colliders on different objects whose world boxes overlap
                    // count as touching, checked once per frame; Unity sends trigger messages only
                    // when one of the pair is a trigger and a Rigidbody is involved, and also
                    // sends OnTriggerStay while they stay in contact, which is never sent here.
                    if (live[i].gameObject != live[j].gameObject && a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z)
                        now.Add((live[i], live[j]));
                }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToArray())
            {
                p.Item1.gameObject.Send("OnTriggerEnter", p.Item2, true, false);
                p.Item2.gameObject.Send("OnTriggerEnter", p.Item1, true, false);
            }
            foreach (var p in touching.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live).ToArray())
            {
                p.Item1.gameObject.Send("OnTriggerExit", p.Item2, true, false);
                p.Item2.gameObject.Send("OnTriggerExit", p.Item1, true, false);
            }
            touching = now;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                // A destroyed script gets OnDisable through Sleep but no OnDestroy, which Unity
                // also calls.
                foreach (var c in go.components.ToArray()) { if (active && c is MonoBehaviour b) b.Sleep(); c.destroyed = true; }
                go.destroyed = true;
                go.transform.AttachLocal(null);
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) b.Sleep();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Runs a script call; an exception it throws is logged and the frame goes on, as the engine does.</summary>
        public static object Guard(Func<object> call)
        {
            try { return call(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        /// <summary>The method a message or lifecycle call reaches: the most derived one of that name, private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool hasValue)
        {
            var key = (type, name, hasValue);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name).ToArray();
                found = all.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? all.FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            return methods[key] = found;
        }
    }
}
