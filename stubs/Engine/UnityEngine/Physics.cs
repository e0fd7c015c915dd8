// Stand-in for Unity's physics, flat and small: once a frame, before FixedUpdate, each Rigidbody
// on an active object moves in the world's x-z plane at the velocity its forces gave it (as a
// point; y is left alone) and bounces off the BoxColliders there (enabled, not triggers, on
// active objects, seen as boxes in x-z). A bounce sends OnCollisionEnter to both objects, with the
// contact point and the normal of the box face that was hit. A box the body starts inside is not
// hit. No gravity, drag or rotation; a script that sleeps or moves the body ends its move.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class FlatPhysics
    {
        // Unity's fixed time step; a force acts over one of them (ForceMode.Force, mass 1).
        internal const float FixedStep = 0.02f;

        struct Box { public BoxCollider c; public float x0, x1, z0, z1; }

        internal static void Step(float dt)
        {
            var bodies = new List<Rigidbody>();
            foreach (var go in Scene.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                var rb = go.GetComponent<Rigidbody>();
                if (rb != null && (rb.velocity.x != 0f || rb.velocity.z != 0f)) bodies.Add(rb);
            }
            foreach (var rb in bodies) Move(rb, dt);
        }

        static void Move(Rigidbody rb, float dt)
        {
            float left = dt;
            for (int bounce = 0; bounce < 16 && left > 0f && !rb.destroyed && (rb.velocity.x != 0f || rb.velocity.z != 0f); bounce++)
            {
                Vector3 p = rb.transform.position, v = rb.velocity;
                float best = 1f;
                Box hit = default(Box);
                bool xFace = false, found = false;
                foreach (var b in Boxes(rb.owner))
                {
                    if (p.x > b.x0 && p.x < b.x1 && p.z > b.z0 && p.z < b.z1) continue;
                    float t; bool onX;
                    if (Enter(p, v * left, b, out t, out onX) && t < best) { best = t; hit = b; xFace = onX; found = true; }
                }
                if (!found)
                {
                    rb.transform.position = new Vector3(p.x + v.x * left, p.y, p.z + v.z * left);
                    return;
                }
                // Stop just short of the face, turn the velocity back from it, then tell both sides.
                float t0 = System.Math.Max(0f, best - 0.001f);
                var at = new Vector3(p.x + v.x * left * t0, p.y, p.z + v.z * left * t0);
                rb.transform.position = at;
                var normal = xFace ? new Vector3(v.x > 0f ? -1f : 1f, 0f, 0f) : new Vector3(0f, 0f, v.z > 0f ? -1f : 1f);
                rb.velocity = xFace ? new Vector3(-v.x, v.y, v.z) : new Vector3(v.x, v.y, -v.z);
                left -= left * best;
                var contact = new ContactPoint { p = at, n = normal };
                Messages.Send(rb.owner, "OnCollisionEnter", new Collision { other = hit.c, points = new[] { contact } });
                var self = rb.owner.GetComponent<Collider>();
                if (!hit.c.destroyed && !hit.c.owner.destroyed)
                    Messages.Send(hit.c.owner, "OnCollisionEnter", new Collision { other = self, points = new[] { new ContactPoint { p = at, n = new Vector3(-normal.x, 0f, -normal.z) } } });
                // A script that put the body somewhere else (or slept it) ends this move.
                if (rb.destroyed || rb.transform.position != at) return;
            }
        }

        // The boxes the body can hit, as world x-z rectangles.
        static IEnumerable<Box> Boxes(GameObject self)
        {
            foreach (var go in Scene.AllObjects())
            {
                if (go == self || !go.activeInHierarchy) continue;
                foreach (var c in go.ComponentsSnapshot())
                {
                    var bc = c as BoxCollider;
                    if (bc == null || !bc.enabled || bc.isTrigger || bc.destroyed) continue;
                    var t = go.transform;
                    var half = Vector3.Scale(bc.size, t.LossyScale()) * 0.5f;
                    var rot = t.WorldRotation();
                    var ax = Quaternion.Rotate(rot, new Vector3(half.x, 0f, 0f));
                    var ay = Quaternion.Rotate(rot, new Vector3(0f, half.y, 0f));
                    var az = Quaternion.Rotate(rot, new Vector3(0f, 0f, half.z));
                    float hx = System.Math.Abs(ax.x) + System.Math.Abs(ay.x) + System.Math.Abs(az.x);
                    float hz = System.Math.Abs(ax.z) + System.Math.Abs(ay.z) + System.Math.Abs(az.z);
                    var p = t.position;
                    yield return new Box { c = bc, x0 = p.x - hx, x1 = p.x + hx, z0 = p.z - hz, z1 = p.z + hz };
                }
            }
        }

        // Where (0..1 along d) the segment from p enters the box, and whether through an x face.
        static bool Enter(Vector3 p, Vector3 d, Box b, out float t, out bool onX)
        {
            t = 0f; onX = false;
            float tx0, tx1, tz0, tz1;
            if (!Slab(p.x, d.x, b.x0, b.x1, out tx0, out tx1) || !Slab(p.z, d.z, b.z0, b.z1, out tz0, out tz1)) return false;
            float tin = System.Math.Max(tx0, tz0), tout = System.Math.Min(tx1, tz1);
            if (tin > tout || tin < 0f || tin > 1f) return false;
            t = tin;
            onX = tx0 >= tz0;
            return true;
        }

        static bool Slab(float p, float d, float lo, float hi, out float t0, out float t1)
        {
            if (d == 0f)
            {
                t0 = float.NegativeInfinity; t1 = float.PositiveInfinity;
                return p >= lo && p <= hi;
            }
            float a = (lo - p) / d, b = (hi - p) / d;
            t0 = System.Math.Min(a, b); t1 = System.Math.Max(a, b);
            return true;
        }
    }
}
