// Stand-in for the game engine's objects, components, scripts and coroutines (UnityEngine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfField = true;

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObjectField = this;
            components.Add(transform);
            Host.objects.Add(this);
            foreach (var t in types) if (t != typeof(RectTransform)) AddComponent(t);
        }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get { return activeSelfField && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy) Activate(!was);
        }

        /// <summary>Runs the lifecycle over the part of this hierarchy that has just become active or inactive.</summary>
        internal void Activate(bool nowActive)
        {
            if (Host.building || destroyed) return;
            if (nowActive && !activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (nowActive) b.Wake(); else b.Sleep();
            }
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelfField) child.gameObject.Activate(nowActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = AddComponentSilently(type);
            if (c is MonoBehaviour b && activeInHierarchy && !Host.building) b.Wake();
            return c;
        }

        internal Component AddComponentSilently(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObjectField = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public static GameObject Find(string name)
        {
            // The name is compared whole, so a hierarchy path with slashes finds nothing here,
            // whereas Unity's Find follows such a path through the parents.
            return Host.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName) { Send(methodName, null, false, true); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, true, true); }

        /// <summary>Calls the method on every script of the object; a missing receiver is an error only when one is required.</summary>
        internal void Send(string methodName, object value, bool hasValue, bool requireReceiver)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Host.FindMethod(b.GetType(), methodName, hasValue);
                if (m == null) continue;
                received = true;
                object r = Host.Guard(() => m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null));
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        [NonCopied] internal GameObject gameObjectField;
        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObjectField.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectField.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                var b = this as MonoBehaviour;
                if (b == null || !b.awake || !gameObject.activeInHierarchy) return;
                if (value) b.Call("OnEnable"); else b.Call("OnDisable");
            }
        }

        internal bool enabledRaw { get { return enabledField; } set { enabledField = value; } }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal double resumeTime;
        internal int resumeFrame;
        internal Coroutine waitFor;

        internal bool Ready
        {
            get { return waitFor != null ? waitFor.done : Host.frameCount >= resumeFrame && Time.timeAsDouble >= resumeTime - 1e-6; }
        }

        /// <summary>Runs the routine to its next yield.</summary>
        internal void Step()
        {
            waitFor = null;
            if (!(bool)Host.Guard(() => routine.MoveNext())) { done = true; return; }
            object y = routine.Current;
            resumeFrame = Host.frameCount + 1;
            resumeTime = 0;
            if (y is WaitForSeconds w) { resumeTime = Time.timeAsDouble + w.seconds; resumeFrame = 0; }
            else if (y is Coroutine c) waitFor = c;
            else if (y is IEnumerator e) waitFor = owner.StartCoroutine(e);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonCopied] internal bool awake, started;

        internal object Call(string method)
        {
            MethodInfo m = Host.FindMethod(GetType(), method, false);
            if (m == null || m.GetParameters().Length != 0) return null;
            object r = Host.Guard(() => m.Invoke(this, null));
            if (r is IEnumerator e) StartCoroutine(e);
            return r;
        }

        /// <summary>The object has become active: Awake once, then OnEnable if enabled.</summary>
        internal void Wake()
        {
            if (destroyed) return;
            if (!awake) { awake = true; Call("Awake"); }
            if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awake && enabled) Call("OnDisable");
            StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Run(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName, false);
            return Run((IEnumerator)m.Invoke(this, null), methodName);
        }

        Coroutine Run(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new KeyValuePair<MonoBehaviour, (string, double)>(this, (methodName, Time.timeAsDouble + time)));
        }
    }
}
