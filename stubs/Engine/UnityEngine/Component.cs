// Stand-in for Unity's UnityEngine.Component and UnityEngine.Behaviour: a part of a GameObject,
// with the shortcuts the scripts use (transform, active, animation, renderer ...).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }

        // The name of a component is the name of its GameObject.
        public override string name
        {
            get { return owner == null ? base.name : owner.name; }
            set { if (owner == null) base.name = value; else owner.name = value; }
        }

        // Unity 4's obsolete shortcut for gameObject.active.
        public bool active
        {
            get { return owner.active; }
            set { owner.active = value; }
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

        public Component[] GetComponentsInChildren(Type t, bool includeInactive)
        {
            List<Component> found = owner.transform.CollectInChildren(t, includeInactive, false);
            var result = (Component[])Array.CreateInstance(t, found.Count);
            for (int i = 0; i < result.Length; i++) result[i] = found[i];
            return result;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        // Switching a behaviour on an active object sends OnEnable/OnDisable.
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Lifecycle.EnabledChanged(this);
            }
        }

        internal bool EnabledFlag { get { return isEnabled; } set { isEnabled = value; } }
    }
}
