// Stand-in for the engine's physics (UnityEngine), kept plain: every collider is an axis-aligned box and
// rotation is ignored. The character controller slides on the solid boxes, rigid bodies fly under gravity
// without bouncing, triggers and collisions send their messages, and a ray finds the nearest box.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [System.Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        // The box in the world: its lowest and highest corners.
        internal abstract Vector3 Min { get; }
        internal abstract Vector3 Max { get; }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Neither rotation nor the transform's scale is applied here, while the engine scales the
        /// box by the object's scale and turns it with the object.
        /// </summary>
        internal override Vector3 Min { get { return transform.position + center - size * 0.5f; } }
        internal override Vector3 Max { get { return transform.position + center + size * 0.5f; } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2;
        public float radius = 0.5f;
        public CollisionFlags collisionFlags { get; private set; }

        /// <summary>
        /// The engine's controller is a capsule, but here it is a box that reaches radius to each
        /// side and half the height up and down.
        /// </summary>
        private Vector3 Half { get { return new Vector3(radius, height / 2, radius); } }
        internal override Vector3 Min { get { return transform.position + center - Half; } }
        internal override Vector3 Max { get { return transform.position + center + Half; } }

        // Moves by motion, one axis at a time, y first, stopped by the solid boxes of other objects.
        public CollisionFlags Move(Vector3 motion)
        {
            CollisionFlags flags = CollisionFlags.None;
            // Each axis moves alone, with no slope limit, step offset or skin width, while the
            // engine sweeps the capsule along the whole motion and climbs steps and slopes within
            // those limits.
            for (int axis = 0; axis < 3; axis++)
            {
                int a = axis == 0 ? 1 : axis == 1 ? 0 : 2;
                float d = Physics.Get(motion, a);
                if (d == 0)
                    continue;
                float allowed = d;
                foreach (Collider other in Physics.Solids(gameObject))
                {
                    if (Physics.Overlap(Min, Max, other.Min, other.Max))
                        continue;
                    // The box swept along the move, so a move longer than a box is thick does not pass through it.
                    Vector3 shift = Physics.Set(Vector3.zero, a, d);
                    if (!Physics.Overlap(d < 0 ? Min + shift : Min, d > 0 ? Max + shift : Max, other.Min, other.Max))
                        continue;
                    float gap = d > 0 ? Physics.Get(other.Min, a) - Physics.Get(Max, a) : Physics.Get(other.Max, a) - Physics.Get(Min, a);
                    if (d > 0 ? gap < allowed : gap > allowed)
                        allowed = d > 0 ? System.Math.Max(gap, 0) : System.Math.Min(gap, 0);
                }
                if (allowed != d)
                    flags |= a == 1 ? (d < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
                transform.position += Physics.Set(Vector3.zero, a, allowed);
            }
            collisionFlags = flags;
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        // Rotation is ignored.
        public void AddTorque(Vector3 torque)
        {
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        private const float Skin = 0.0001f;
        private static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            triggers.Clear();
            contacts.Clear();
        }

        internal static float Get(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }

        internal static Vector3 Set(Vector3 v, int axis, float value)
        {
            if (axis == 0)
                v.x = value;
            else if (axis == 1)
                v.y = value;
            else
                v.z = value;
            return v;
        }

        // Two boxes overlap when they go into each other by more than a skin on every axis: touching is not overlapping.
        internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
        {
            for (int i = 0; i < 3; i++)
                if (Get(aMin, i) >= Get(bMax, i) - Skin || Get(aMax, i) <= Get(bMin, i) + Skin)
                    return false;
            return true;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            return Overlap(a.Min, a.Max, b.Min, b.Max);
        }

        private static List<Collider> All()
        {
            return Engine.Live<Collider>().Where(c => c.enabled).ToList();
        }

        internal static IEnumerable<Collider> Solids(GameObject self)
        {
            return All().Where(c => !c.isTrigger && c.gameObject != self);
        }

        private static bool IsBody(Collider c)
        {
            return c is CharacterController || c.gameObject.rigidbody != null;
        }

        // After each FixedUpdate: bodies fly, then collisions and triggers send their messages.
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>())
            {
                if (body.useGravity)
                    body.velocity += gravity * Time.deltaTime;
                // Bodies move straight by their velocity and pass through solid boxes, while the
                // engine's solver would stop them or push them apart.
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> all = All();
            HashSet<(Collider, Collider)> nowTriggers = new HashSet<(Collider, Collider)>();
            HashSet<(Collider, Collider)> nowContacts = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b))
                        continue;
                    if ((a.isTrigger || b.isTrigger) && (IsBody(a) || IsBody(b)))
                    {
                        nowTriggers.Add((a, b));
                        string message = triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                        Engine.Notify(a.gameObject, message, b);
                        Engine.Notify(b.gameObject, message, a);
                    }
                    else if (!a.isTrigger && !b.isTrigger && (a.gameObject.rigidbody != null || b.gameObject.rigidbody != null))
                    {
                        nowContacts.Add((a, b));
                        // Only OnCollisionEnter is sent here, while the engine also sends
                        // OnCollisionStay while the contact lasts and OnCollisionExit when it
                        // ends.
                        if (!contacts.Contains((a, b)))
                        {
                            Engine.Notify(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                            Engine.Notify(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                        }
                    }
                }
            foreach ((Collider a, Collider b) in triggers.Where(p => !nowTriggers.Contains(p)))
            {
                if (a.gameObject.activeInHierarchy)
                    Engine.Notify(a.gameObject, "OnTriggerExit", b);
                if (b.gameObject.activeInHierarchy)
                    Engine.Notify(b.gameObject, "OnTriggerExit", a);
            }
            triggers = nowTriggers;
            contacts = nowContacts;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            // This overload searches every layer, while the engine's default mask leaves out the
            // Ignore Raycast layer.
            return Raycast(origin, direction, out hitInfo, distance, ~0);
        }

        // The nearest box, triggers included, of a layer in the mask that the ray enters within the
        // distance; a box the ray starts inside is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            float nearest = distance;
            foreach (Collider c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float o = Get(origin, i), d = Get(dir, i), lo = Get(c.Min, i), hi = Get(c.Max, i);
                    if (d == 0)
                    {
                        if (o < lo || o > hi)
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = origin + dir * enter, distance = enter, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
