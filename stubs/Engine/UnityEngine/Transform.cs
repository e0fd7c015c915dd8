// Stand-in for Unity's UnityEngine.Transform: parent/children, local and world position,
// rotation and scale, and child lookup by name or path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos = Vector3.zero;
        internal Quaternion localRot = Quaternion.Identity;
        internal Vector3 localScl = Vector3.one;

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (value == parentTransform) return;
                for (var t = value; t != null; t = t.parentTransform)
                    if (t == this) { Debug.LogError("Cannot make a transform a child of itself."); return; }
                Vector3 worldPos = position, worldScale = LossyScale();
                Quaternion worldRot = WorldRotation();
                bool before = owner.activeInHierarchy, wasRoot = parentTransform == null;
                lock (Scene.Sync)
                {
                    if (parentTransform != null) parentTransform.children.Remove(this);
                    parentTransform = value;
                    if (value != null) value.children.Add(this);
                }
                if (wasRoot && value != null) Scene.RemoveRoot(owner);
                if (value == null && !owner.isAsset) Scene.AddRoot(owner);
                localRot = value == null ? worldRot : Quaternion.Multiply(Quaternion.Inverse(value.WorldRotation()), worldRot);
                localScl = value == null ? worldScale : Vector3.Divide(worldScale, value.LossyScale());
                position = worldPos;
                if (before != owner.activeInHierarchy) Lifecycle.ActiveChanged(owner, !before);
            }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPos;
                var p = parentTransform;
                // The world position combines the parent's composed rotation with the per-axis
                // product of the ancestors' scales. Unity multiplies full matrices, so the two
                // give different results when a non-uniformly scaled ancestor sits above a rotated
                // one.
                return Vector3.Add(p.position, Quaternion.Rotate(p.WorldRotation(), Vector3.Scale(p.LossyScale(), localPos)));
            }
            set
            {
                if (parentTransform == null) { localPos = value; return; }
                var p = parentTransform;
                var v = Quaternion.Rotate(Quaternion.Inverse(p.WorldRotation()), Vector3.Sub(value, p.position));
                localPos = Vector3.Divide(v, p.LossyScale());
            }
        }

        internal Quaternion WorldRotation()
        {
            return parentTransform == null ? localRot : Quaternion.Multiply(parentTransform.WorldRotation(), localRot);
        }

        internal Vector3 LossyScale()
        {
            return parentTransform == null ? localScl : Vector3.Scale(parentTransform.LossyScale(), localScl);
        }

        public int childCount { get { lock (Scene.Sync) return children.Count; } }

        public Transform GetChild(int index)
        {
            lock (Scene.Sync)
            {
                // For an index out of range, Unity's GetChild throws UnityException rather than
                // ArgumentOutOfRangeException, so a catch written for one type does not see the
                // other.
                if (index < 0 || index >= children.Count) throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
                return children[index];
            }
        }

        // A direct child by exact name; "a/b" walks down one child per part. Null when absent.
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                Transform next = null;
                lock (Scene.Sync)
                    foreach (var c in t.children)
                        if (c.owner.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // Unity 4's older name for Find.
        public Transform FindChild(string name) { return Find(name); }

        // Local axes (Space.Self), as Unity's defaults.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRot = Quaternion.Multiply(localRot, Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle)));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRot = Quaternion.Multiply(localRot, Quaternion.AngleAxis(angle, axis));
        }

        public void Translate(Vector3 translation)
        {
            position = Vector3.Add(position, Quaternion.Rotate(WorldRotation(), translation));
        }

        // The object and all objects below it, parents first.
        internal List<GameObject> SubtreeObjects()
        {
            var list = new List<GameObject>();
            lock (Scene.Sync) AddSubtree(this, list);
            return list;
        }

        static void AddSubtree(Transform t, List<GameObject> list)
        {
            list.Add(t.owner);
            foreach (var c in t.children) AddSubtree(c, list);
        }

        // Components of the type on this object and below; inactive objects only if asked.
        internal List<Component> CollectInChildren(Type type, bool includeInactive, bool firstOnly)
        {
            var found = new List<Component>();
            foreach (var go in SubtreeObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                foreach (var c in go.ComponentsSnapshot())
                {
                    if (!type.IsInstanceOfType(c) || c.destroyed) continue;
                    found.Add(c);
                    if (firstOnly) return found;
                }
            }
            return found;
        }
    }
}
