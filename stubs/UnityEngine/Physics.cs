// Stand-in for Unity's colliders and Physics: a raycast hits the object the host names under the pointer; OnTriggerEnter when collider boxes start to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        internal virtual Bounds WorldBounds(Vector3 boxSize, Vector3 boxCenter)
        {
            Vector3 s = Vector3.Scale(transform.lossyScale, boxSize);
            return new Bounds(transform.TransformPoint(boxCenter), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
        }
        internal virtual Bounds WorldBounds() => WorldBounds(Vector3.one, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal override Bounds WorldBounds() => WorldBounds(size, center);
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics
    {
        // The pointer's target (Host.Press/Release) is hit when it is active, has an enabled collider and its layer is in the mask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            GameObject t = Input.target;
            if (t == null || !t.activeInHierarchy || (layerMask & (1 << t.layer)) == 0) return false;
            Collider c = null;
            foreach (Component x in t.components) if (x is Collider col && !col.destroyed && col.enabled) { c = col; break; }
            if (c == null) return false;
            // Unity's hit point lies on the collider's surface along the ray; here it is the ray
            // origin's x and y at the object's z, and neither distance nor direction plays any
            // part.
            hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, t.transform.position.z) };
            return true;
        }
        /// <summary>
        /// This gives at most one hit, whereas Unity returns every collider the ray crosses.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) =>
            Raycast(ray, out RaycastHit hit, distance, layerMask) ? new[] { hit } : new RaycastHit[0];

        // OnTriggerEnter(other) on a script whose object has a collider, once, when that collider's box starts to overlap another's.
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        internal static void Reset() { touching.Clear(); }
        /// <summary>
        /// Any enabled collider fires OnTriggerEnter here, with no isTrigger flag or Rigidbody
        /// needed and no OnTriggerStay or OnTriggerExit, unlike Unity's physics.
        /// </summary>
        internal static void Triggers()
        {
            List<Collider> receivers = new List<Collider>();
            foreach (MonoBehaviour b in Engine.behaviours)
                if (!b.destroyed && b.go.activeInHierarchy && Engine.HasMethod(b, "OnTriggerEnter"))
                    foreach (Component c in b.go.components)
                        if (c is Collider col && col.enabled && !receivers.Contains(col)) receivers.Add(col);
            if (receivers.Count == 0) { touching.Clear(); return; }
            List<Collider> all = new List<Collider>();
            foreach (GameObject g in Engine.AllObjects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is Collider col && col.enabled) all.Add(col);
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            foreach (Collider r in receivers)
            {
                Bounds a = r.WorldBounds();
                foreach (Collider o in all)
                {
                    if (o.go == r.go || !Overlap(a, o.WorldBounds())) continue;
                    now.Add((r.id, o.id));
                    if (!touching.Contains((r.id, o.id)) && !r.destroyed && !o.destroyed) Engine.Send(r.go, "OnTriggerEnter", o);
                }
            }
            touching = now;
        }
        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 d = a.center - b.center, e = a.extents + b.extents;
            return System.Math.Abs(d.x) <= e.x && System.Math.Abs(d.y) <= e.y && System.Math.Abs(d.z) <= e.z;
        }
    }
}
