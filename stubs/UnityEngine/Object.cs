// Stand-in for the game engine's base object, attributes and log (UnityEngine): no engine can be had here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        internal bool dontDestroy;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Destroyed at the end of the frame, as the engine does.</summary>
        public static void Destroy(Object o)
        {
            if (o) Host.pendingDestroy.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(src, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.Activate(true);
            return original is GameObject ? (T)(object)copy : (T)map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name + (parent == null ? "(Clone)" : ""), src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            map[src] = go;
            map[src.transform] = go.transform;
            go.tag = src.tag;
            go.activeSelfField = src.activeSelf;
            go.transform.SetLocal(src.transform.localPosition, src.transform.localRotation, src.transform.localScale);
            if (parent != null) go.transform.AttachLocal(parent);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = go.AddComponentSilently(c.GetType());
                map[c] = nc;
            }
            foreach (var child in src.transform.children.ToArray()) Clone(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies every instance field, public or private, of each type up to Component, skipping
        /// only NonCopied ones, while Unity copies only serialized fields. Arrays of engine objects
        /// are cloned and remapped to the copies. Other arrays and lists stay shared with the
        /// original, whereas Unity copies serialized collections.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonCopiedAttribute))) continue;
                    object v = f.GetValue(from);
                    if (v is Array arr && arr.GetType().GetElementType().IsSubclassOf(typeof(Object)))
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) != null && map.TryGetValue(na.GetValue(i), out object m)) na.SetValue(m, i);
                        v = na;
                    }
                    else if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    f.SetValue(to, v);
                }
            }
        }
    }

    /// <summary>Marks the stand-in's own bookkeeping fields that Instantiate must not copy.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NonCopiedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
    }
}
