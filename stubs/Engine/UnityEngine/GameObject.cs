// Stand-in for Unity's UnityEngine.GameObject: a named node with a Transform and components,
// Find by name or path, active state with OnEnable/OnDisable, and SendMessage by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;      // a loaded asset (prefab): not in the scene, gets no messages
        internal bool keepOnLoad;   // DontDestroyOnLoad
        readonly Transform trans;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            trans = new Transform();
            trans.owner = this;
            components.Add(trans);
            if (!asset) Scene.AddRoot(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// The layer setter keeps any int here, unlike Unity, which accepts only layers 0 to 31 and
        /// logs an error for a value outside that range.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get
            {
                for (var t = trans; t != null; t = t.parentTransform)
                    if (!t.owner.selfActive) return false;
                return true;
            }
        }

        // Unity 4's obsolete property: reading gives activeInHierarchy, writing is SetActive.
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool before = activeInHierarchy;
            selfActive = value;
            if (before != activeInHierarchy) Lifecycle.ActiveChanged(this, !before);
        }

        internal GameObject Root()
        {
            var t = trans;
            while (t.parentTransform != null) t = t.parentTransform;
            return t.owner;
        }

        internal bool InScene { get { return !destroyed && !Root().isAsset; } }

        internal Component[] ComponentsSnapshot()
        {
            lock (Scene.Sync) return components.ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in ComponentsSnapshot())
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        // By class name (without namespace), as Unity does.
        public Component GetComponent(string type)
        {
            foreach (var c in ComponentsSnapshot())
                if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            var list = new List<T>();
            foreach (var c in ComponentsSnapshot())
                if (c is T && !c.destroyed) list.Add((T)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            var found = trans.CollectInChildren(typeof(T), false, true);
            return found.Count > 0 ? (T)found[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = trans.CollectInChildren(typeof(T), false, false);
            var result = new T[found.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)found[i];
            return result;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Also used by the host (the Player) to build scene objects.
        public Component AddComponent(Type componentType)
        {
            return Lifecycle.AddComponent(this, componentType, true);
        }

        // Messages are not sent to inactive objects (as in Unity); every MonoBehaviour on the
        // object that has the method (public or not, zero or one parameter) is called.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && Messages.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (var t = trans; t != null; t = t.parentTransform)
                if (t.owner.activeInHierarchy) received |= Messages.Send(t.owner, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var go in trans.SubtreeObjects())
                if (go.activeInHierarchy) received |= Messages.Send(go, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // Active scene objects only; "a/b/c" walks children by name from any object named "a"
        // ("/a/b" from a root); null when nothing matches.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (var go in Scene.AllObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool fromRoot = name.StartsWith("/");
            string path = fromRoot ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = path.Substring(0, slash), rest = path.Substring(slash + 1);
            foreach (var go in fromRoot ? (IEnumerable<GameObject>)Scene.RootsSnapshot() : Scene.AllObjects())
            {
                if (go.name != first) continue;
                var hit = go.transform.Find(rest);
                if (hit != null && hit.gameObject.activeInHierarchy) return hit.gameObject;
            }
            return null;
        }
    }
}
