// Stand-in for Unity's scene bookkeeping (internal): the list of root objects and of live
// MonoBehaviours, guarded by one lock because the scripts touch objects from other threads too,
// and the hierarchy copy behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly object Sync = new object();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        internal static void AddRoot(GameObject go) { lock (Sync) if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { lock (Sync) roots.Remove(go); }
        internal static GameObject[] RootsSnapshot() { lock (Sync) return roots.ToArray(); }

        internal static void AddBehaviour(MonoBehaviour mb) { lock (Sync) behaviours.Add(mb); }
        internal static void RemoveBehaviour(MonoBehaviour mb) { lock (Sync) behaviours.Remove(mb); }
        internal static MonoBehaviour[] BehavioursSnapshot() { lock (Sync) return behaviours.ToArray(); }

        // Every scene object, roots in creation order, each followed by its children.
        internal static List<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var root in RootsSnapshot()) list.AddRange(root.transform.SubtreeObjects());
            return list;
        }
    }

    // Object.Instantiate: copies a GameObject hierarchy with its components. Engine components keep
    // all their state; the game's scripts keep what Unity would serialize (public fields), the rest
    // comes from their constructors. References to objects inside the copied hierarchy are pointed
    // at the copies.
    internal static class Cloner
    {
        internal static Dictionary<Object, Object> CloneHierarchy(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CopyObject(source, null, map, pairs);
            root.name = source.name + "(Clone)";
            root.transform.localPos = source.transform.position;
            root.transform.localRot = source.transform.WorldRotation();
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);

            root.isAsset = false;
            Scene.AddRoot(root);
            var all = root.transform.SubtreeObjects();
            foreach (var go in all)
                foreach (var c in go.ComponentsSnapshot())
                    if (c is MonoBehaviour) Scene.AddBehaviour((MonoBehaviour)c);
            if (root.activeInHierarchy) Lifecycle.ActiveChanged(root, true);
            return map;
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map,
                                     List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(src.name, true);
            copy.selfActive = src.selfActive;
            copy.layer = src.layer;
            var t = copy.transform;
            t.localPos = src.transform.localPos;
            t.localRot = src.transform.localRot;
            t.localScl = src.transform.localScl;
            if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
            map[src] = copy;
            map[src.transform] = t;
            foreach (var c in src.ComponentsSnapshot())
            {
                if (c is Transform || c.destroyed) continue;
                var cc = Lifecycle.AddComponent(copy, c.GetType(), false);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            Transform[] kids;
            lock (Scene.Sync) kids = src.transform.children.ToArray();
            foreach (var child in kids) CopyObject(child.gameObject, t, map, pairs);
            return copy;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour) ((Behaviour)dst).EnabledFlag = ((Behaviour)src).EnabledFlag;
            bool engineType;
            for (var type = src.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour)
                 && type != typeof(Component); type = type.BaseType)
            {
                engineType = type.Assembly == typeof(Cloner).Assembly;
                foreach (var f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsNotSerialized) continue;
                    // Non-public fields of the game's scripts keep their constructor values here,
                    // even when marked [SerializeField]. Unity copies those fields on Instantiate.
                    if (!engineType && (!f.IsPublic || f.IsInitOnly || !Serializable(f.FieldType))) continue;
                    f.SetValue(dst, CloneValue(f.GetValue(src), map));
                }
            }
        }

        // The field types Unity serializes: primitives, enums, strings, engine objects and value
        // types, the game's own [Serializable] classes, and arrays or Lists of these.
        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Jagged arrays pass this check, and so do nested lists such as List<List<int>>
            // through the List branch below, so they get copied. Unity's serializer skips such
            // nested containers.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(Cloner).Assembly) return t.IsValueType;
            return t.IsSerializable && t.Assembly != typeof(object).Assembly && !t.IsGenericType;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            if (obj != null) { Object copy; return map.TryGetValue(obj, out copy) ? copy : obj; }
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                if (!array.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            var generic = value != null && value.GetType().IsGenericType ? value.GetType().GetGenericTypeDefinition() : null;
            if (generic == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in (IList)value) copy.Add(CloneValue(item, map));
                return copy;
            }
            if (generic == typeof(Dictionary<,>))
            {
                var copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry item in (IDictionary)value) copy[item.Key] = CloneValue(item.Value, map);
                return copy;
            }
            // A [Serializable] class of the game is copied shallowly here, so its lists and nested
            // class instances stay shared with the source, and its unserialized fields are copied
            // too. Unity's serializer copies nested serializable data by value and resets
            // unserialized fields.
            if (value != null && !value.GetType().IsValueType && value.GetType().IsSerializable && !(value is string)
                && value.GetType().Assembly != typeof(object).Assembly)
                return memberwiseClone.Invoke(value, null);     // the game's own [Serializable] class
            return value;
        }
    }
}
