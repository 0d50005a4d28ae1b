// Stand-in for Unity's physics, plain: every collider is an axis-aligned box taken from its
// transform. Triggers send OnTriggerEnter/Stay/Exit, rays test the boxes, CharacterController.Move
// slides against them. No dynamics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size * 0.5f; } }
        public Vector3 max { get { return center + size * 0.5f; } }
        public Vector3 extents { get { return size * 0.5f; } }
        public bool Intersects(Bounds b)
        {
            Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
            return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
        }
        /// <summary>Overlap with some depth; boxes that only touch do not overlap.</summary>
        internal bool Overlaps(Bounds b)
        {
            Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
            return a0.x < b1.x && a1.x > b0.x && a0.y < b1.y && a1.y > b0.y && a0.z < b1.z && a1.z > b0.z;
        }
        public bool Contains(Vector3 p)
        {
            Vector3 a0 = min, a1 = max;
            return p.x >= a0.x && p.x <= a1.x && p.y >= a0.y && p.y <= a1.y && p.z >= a0.z && p.z <= a1.z;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }
        public Bounds bounds
        {
            get
            {
                Bounds l = LocalBox();
                Vector3 s = transform.lossyScale;
                Vector3 size = new Vector3(Math.Abs(l.size.x * s.x), Math.Abs(l.size.y * s.y), Math.Abs(l.size.z * s.z));
                // A turned box is taken as the axis-aligned box around it (an upright capsule is
                // the same at any yaw).
                if (!(this is CharacterController))
                {
                    Quaternion r = transform.rotation;
                    Vector3 ax = r * new Vector3(size.x, 0, 0), ay = r * new Vector3(0, size.y, 0), az = r * new Vector3(0, 0, size.z);
                    size = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                }
                return new Bounds(transform.TransformPoint(l.center), size);
            }
        }
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Bounds LocalBox() { return new Bounds(center, size); }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        /// <summary>
        /// The radius scales per axis through Collider.bounds, so a non-uniform scale stretches
        /// this into an uneven box; Unity scales a sphere's radius by the largest absolute scale
        /// component.
        /// </summary>
        internal override Bounds LocalBox() { return new Bounds(center, Vector3.one * radius * 2); }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f, height = 2f;
        internal override Bounds LocalBox() { return new Bounds(center, new Vector3(radius * 2, height, radius * 2)); }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        /// <summary>
        /// These defaults differ from Unity, where a new CharacterController has its center at zero
        /// and a radius of 0.5.
        /// </summary>
        public Vector3 center = new Vector3(0, 1, 0);
        public float radius = 0.3f, height = 2f;
        public float slopeLimit = 45f, stepOffset = 0.3f;
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        public Vector3 velocity { get; private set; }
        internal override Bounds LocalBox() { return new Bounds(center, new Vector3(radius * 2, height, radius * 2)); }

        /// <summary>
        /// slopeLimit is never read here, so any slope below the step rules can be climbed, while
        /// Unity's controller will not walk up slopes steeper than slopeLimit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            CollisionFlags flags = CollisionFlags.None;
            Vector3 start = transform.position;
            // Sideways: blocked by any solid box the moved body would overlap above its step height.
            Vector3 side = new Vector3(motion.x, 0, motion.z);
            if (side.sqrMagnitude > 0)
            {
                transform.position = start + side;
                if (Blocked()) { transform.position = start; flags |= CollisionFlags.Sides; }
            }
            // Up and down: stops on the top of a box below, or under the bottom of one above.
            Vector3 p = transform.position;
            transform.position = p + new Vector3(0, motion.y, 0);
            Bounds me = bounds;
            // The whole way moved is tested, so a long step cannot pass through a thin box.
            Bounds way = new Bounds(me.center - new Vector3(0, motion.y * 0.5f, 0), me.size + new Vector3(0, Math.Abs(motion.y), 0));
            foreach (Collider c in Physics.Solids(this))
            {
                Bounds b = c.bounds;
                if (!way.Intersects(b)) continue;
                if (motion.y <= 0 && p.y + (me.min.y - transform.position.y) >= b.max.y - stepOffset - 1e-4f)
                {
                    transform.position += new Vector3(0, b.max.y - me.min.y, 0);
                    flags |= CollisionFlags.Below; me = way = bounds;
                }
                else if (motion.y > 0 && me.max.y > b.min.y && p.y < transform.position.y)
                {
                    transform.position = p; flags |= CollisionFlags.Above; me = way = bounds;
                }
            }
            if ((flags & CollisionFlags.Below) == 0 && motion.y <= 0)
            {
                // Resting on a floor counts as grounded.
                Bounds probe = new Bounds(me.center - new Vector3(0, 0.01f, 0), me.size);
                foreach (Collider c in Physics.Solids(this)) if (probe.Intersects(c.bounds) && c.bounds.max.y <= me.min.y + 0.02f) flags |= CollisionFlags.Below;
            }
            isGrounded = (flags & CollisionFlags.Below) != 0;
            collisionFlags = flags;
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            return flags;
        }
        bool Blocked()
        {
            Bounds me = bounds;
            Bounds body = new Bounds(me.center + new Vector3(0, stepOffset * 0.5f, 0), me.size - new Vector3(0, stepOffset, 0));
            foreach (Collider c in Physics.Solids(this)) if (body.Overlaps(c.bounds)) return true;
            return false;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        static readonly HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<long, KeyValuePair<Collider, Collider>> pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();

        internal static IEnumerable<Collider> Solids(Collider except)
        {
            foreach (Collider c in Engine.Components<Collider>())
                if (c != except && c.Live && !c.isTrigger && !(c.transform.IsChildOf(except.transform))) yield return c;
        }

        /// <summary>Trigger messages for every pair in which one collider is a trigger.</summary>
        internal static void Step()
        {
            List<Collider> all = Engine.Components<Collider>();
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Unity sends trigger messages only when at least one collider of the pair has
                    // a Rigidbody; here any live pair on different objects with a trigger gets
                    // them.
                    if (!(a.isTrigger || b.isTrigger) || !a.Live || !b.Live || a.gameObject == b.gameObject) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    long key = (long)Math.Min(a.GetInstanceID(), b.GetInstanceID()) << 32 | (uint)Math.Max(a.GetInstanceID(), b.GetInstanceID());
                    now.Add(key);
                    pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
                    string msg = touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
                    Send(a, b, msg);
                }
            foreach (long k in touching)
                if (!now.Contains(k)) { KeyValuePair<Collider, Collider> p = pairs[k]; if (p.Key.Live && p.Value.Live) Send(p.Key, p.Value, "OnTriggerExit"); }
            touching.Clear();
            touching.UnionWith(now);
        }
        static void Send(Collider a, Collider b, string msg)
        {
            if (a.Live && b.Live) a.gameObject.SendMessage(msg, b);
            if (a.Live && b.Live) b.gameObject.SendMessage(msg, a);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, distance);
            hit = default(RaycastHit);
            if (hits.Length == 0) return false;
            hit = hits[0];
            foreach (RaycastHit h in hits) if (h.distance < hit.distance) hit = h;
            return true;
        }
        /// <summary>
        /// This overload and the RaycastAll overload below ignore layerMask, so every live collider
        /// can be hit, unlike Unity, which skips colliders on layers outside the mask.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { return Raycast(origin, direction, out hit, distance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) { return RaycastAll(origin, direction, distance); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.Components<Collider>())
            {
                if (!c.Live) continue;
                float t; Vector3 n;
                if (Slab(origin, d, c.bounds, out t, out n) && t <= distance)
                    hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n });
            }
            return hits.ToArray();
        }
        static bool Slab(Vector3 o, Vector3 d, Bounds b, out float tHit, out Vector3 normal)
        {
            // Because tmin starts at 0, an origin inside a box hits it at distance 0 with a zero
            // normal; Unity's raycasts do not detect colliders that contain the origin.
            float tmin = 0, tmax = float.MaxValue;
            normal = Vector3.zero; tHit = 0;
            Vector3 lo = b.min, hi = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                float sign = -1;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; sign = 1; }
                if (t1 > tmin) { tmin = t1; normal = Vector3.zero; normal[i] = sign; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            tHit = tmin;
            return true;
        }
    }
}
