// Stand-in for Unity's component lifecycle (internal): AddComponent with Awake/OnEnable,
// activation and enabling with OnEnable/OnDisable, Destroy with OnDisable/OnDestroy, and the
// reflection lookup of message methods used by the player loop and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        struct PendingDestroy { public Object target; public float time; }
        static readonly List<PendingDestroy> pending = new List<PendingDestroy>();

        internal static Component AddComponent(GameObject go, Type type, bool wake)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a component type");
            if (type == typeof(Transform)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            // As Unity's serializer leaves them: a public List<T> field of the game's is an empty
            // list, not null, and a public string field is "", not null; a sound prefab's
            // AudioSource has its clip (blank: the art is missing).
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)
                    && !f.IsInitOnly && !f.IsNotSerialized && Cloner.Serializable(f.FieldType) && type.Assembly != typeof(Lifecycle).Assembly)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                else if (f.GetValue(c) == null && f.FieldType == typeof(string) && !f.IsInitOnly && !f.IsNotSerialized && type.Assembly != typeof(Lifecycle).Assembly)
                    f.SetValue(c, string.Empty);
            if (c is AudioSource && !go.InScene) ((AudioSource)c).clip = new AudioClip();
            lock (Scene.Sync) go.components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null && go.InScene)
            {
                Scene.AddBehaviour(mb);
                if (wake && go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        // Awake, then OnEnable if the behaviour is enabled (Unity calls Awake once, when the
        // object is first active).
        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.EnabledFlag && !mb.destroyed && mb.owner.activeInHierarchy) Messages.Call(mb, "OnEnable");
        }

        // go's activeInHierarchy has just changed; so has that of every child that is itself active.
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go.InScene) return;
            foreach (var c in go.ComponentsSnapshot())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                if (nowActive)
                {
                    if (!mb.awoken) Wake(mb);
                    else if (mb.EnabledFlag) Messages.Call(mb, "OnEnable");
                }
                else
                {
                    if (mb.awoken && mb.EnabledFlag) Messages.Call(mb, "OnDisable");
                    Coroutines.StopAll(mb);     // deactivating an object stops its coroutines
                }
            }
            Transform[] kids;
            lock (Scene.Sync) kids = go.transform.children.ToArray();
            foreach (var child in kids)
                if (child.owner.selfActive) ActiveChanged(child.owner, nowActive);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || mb.destroyed || mb.owner == null || !mb.owner.activeInHierarchy) return;
            Messages.Call(mb, mb.EnabledFlag ? "OnEnable" : "OnDisable");
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            lock (pending) pending.Add(new PendingDestroy { target = obj, time = Time.time + delay });
        }

        // Applies the Destroy calls that are due; called at the end of each frame.
        internal static void ApplyDestroys()
        {
            var due = new List<Object>();
            lock (pending)
                for (int i = 0; i < pending.Count; i++)
                    if (pending[i].time <= Time.time) { due.Add(pending[i].target); pending.RemoveAt(i--); }
            foreach (var obj in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null) { DestroyObject(go); return; }
            var c = obj as Component;
            if (c == null) { obj.destroyed = true; return; }
            if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            var mb = c as MonoBehaviour;
            if (mb != null && mb.awoken && c.owner.InScene)
            {
                if (mb.EnabledFlag && c.owner.activeInHierarchy) Messages.Call(mb, "OnDisable");
                Messages.Call(mb, "OnDestroy");
            }
            lock (Scene.Sync) c.owner.components.Remove(c);
            Forget(c);
        }

        static void DestroyObject(GameObject go)
        {
            bool inScene = go.InScene;
            if (inScene && go.activeInHierarchy) ActiveChanged(go, false);
            var all = go.transform.SubtreeObjects();
            if (inScene)
                foreach (var o in all)
                    foreach (var c in o.ComponentsSnapshot())
                    {
                        var mb = c as MonoBehaviour;
                        if (mb != null && mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
                    }
            lock (Scene.Sync)
            {
                var parent = go.transform.parentTransform;
                if (parent != null) parent.children.Remove(go.transform);
            }
            Scene.RemoveRoot(go);
            foreach (var o in all)
            {
                foreach (var c in o.ComponentsSnapshot()) Forget(c);
                o.destroyed = true;
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            Scene.RemoveBehaviour(mb);
            Coroutines.StopAll(mb);
            Invokes.CancelAll(mb);
        }
    }

    // Finds message methods by name as Unity does: public or not, on the most-derived class that
    // declares the name (a base-class method hidden by a subclass method is not called).
    internal static class Messages
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static readonly MethodInfo[] none = new MethodInfo[0];

        static MethodInfo[] Declared(Type type, string name)
        {
            lock (cache)
            {
                Dictionary<string, MethodInfo[]> byName;
                if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo[]>();
                MethodInfo[] found;
                if (byName.TryGetValue(name, out found)) return found;
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                    if (list.Count > 0) break;
                }
                return byName[name] = list.Count > 0 ? list.ToArray() : none;
            }
        }

        // The method taking the value (one parameter that accepts it), else one taking nothing.
        internal static MethodInfo Find(Type type, string name, bool withValue, object value)
        {
            MethodInfo noArgs = null;
            foreach (var m in Declared(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) noArgs = m;
                else if (withValue && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) return m;
            }
            return noArgs;
        }

        internal static bool HasMethod(Type type, string name) { return Declared(type, name).Length > 0; }

        // Lifecycle message without argument; false when the class has no such method.
        internal static bool Call(MonoBehaviour mb, string name)
        {
            var m = Find(mb.GetType(), name, false, null);
            if (m == null) return false;
            Invoke(mb, m, null);
            return true;
        }

        internal static bool CallWith(MonoBehaviour mb, string name, object value)
        {
            var m = Find(mb.GetType(), name, true, value);
            if (m == null) return false;
            Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            return true;
        }

        // SendMessage on one object: every MonoBehaviour that has the method.
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (var c in go.ComponentsSnapshot())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed) any |= CallWith(mb, name, value);
            }
            return any;
        }

        // Exceptions are logged and the frame goes on, as in Unity. A method returning IEnumerator
        // (e.g. "IEnumerator Start()") is run as a coroutine.
        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                var result = m.Invoke(mb, args);
                var routine = result as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
