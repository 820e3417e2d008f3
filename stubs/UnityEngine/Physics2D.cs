// A plain stand-in for the engine, written from the game's calls: axis-aligned box physics, nothing more.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Collider2D : Behaviour
    {
        static int ids;
        internal readonly int id = ++ids;
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>(); if (rb) return rb; }
                return null;
            }
        }
        internal virtual (Vector2 min, Vector2 max) Box { get { Vector2 p = transform.position; return (p, p); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
        internal override (Vector2 min, Vector2 max) Box
        {
            get
            {
                Vector2 c = (Vector2)transform.position + (Vector2)(transform.rotation * (Vector3)offset);
                // The half size uses the size field alone and the box stays axis-aligned, while
                // only the offset turns with the transform. In Unity a box collider also scales
                // and turns with its transform.
                Vector2 h = new Vector2(Mathf.Abs(size.x), Mathf.Abs(size.y)) / 2f;
                return (c - h, c + h);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        internal Vector2? moveTo;
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        public void MovePosition(Vector2 position) => moveTo = position;
    }

    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        internal Rigidbody2D joinedTo; // the body whose offset is held, taken at the first step after the joint came on
        internal Vector2 offset;
    }
    /// <summary>
    /// Carries no behaviour in this stub, so a collider with it stays solid from every side. Unlike
    /// that, Unity's platform effector can let colliders pass through from one side.
    /// </summary>
    public class PlatformEffector2D : Behaviour { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        public static bool queriesStartInColliders = true;
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D a, Collider2D b)> contacts = new HashSet<(Collider2D, Collider2D)>();
        const float Skin = 1e-4f, Touch = 1e-3f;

        static (int, int) Key(Collider2D a, Collider2D b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => IgnoreCollision(collider1, collider2, true);
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore)
        {
            if (ignore) ignored.Add(Key(collider1, collider2)); else ignored.Remove(Key(collider1, collider2));
        }

        internal static void Reset()
        {
            gravity = new Vector2(0f, -9.81f);
            queriesStartInColliders = true;
            ignored.Clear();
            contacts.Clear();
        }

        static List<Collider2D> Colliders(int mask = -1)
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
                if ((mask & (1 << go.layer)) != 0 && go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
            return list;
        }

        static (float x, float y) Overlap((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b) =>
            (Mathf.Min(a.max.x, b.max.x) - Mathf.Max(a.min.x, b.min.x), Mathf.Min(a.max.y, b.max.y) - Mathf.Max(a.min.y, b.min.y));

        // ---- queries
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, -1);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, -1);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = default;
            foreach (Collider2D c in Colliders(layerMask))
            {
                var (min, max) = c.Box;
                bool inside = origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y;
                if (inside && !queriesStartInColliders) continue;
                float t0 = 0f, t1 = distance;
                if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
                if (!best.collider || t0 < best.distance) best = new RaycastHit2D { collider = c, distance = t0, point = origin + d * t0 };
            }
            return best;
        }
        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Mathf.Abs(d) < 1e-9f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            if (a > b) (a, b) = (b, a);
            t0 = Mathf.Max(t0, a); t1 = Mathf.Min(t1, b);
            return t0 <= t1;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius) => OverlapCircle(point, radius, -1);
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => OverlapCircleAll(point, radius, -1);
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).Where(c =>
            {
                var (min, max) = c.Box;
                Vector2 near = new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y));
                return (near - point).sqrMagnitude <= radius * radius;
            }).ToArray();

        // ---- the step: move bodies, push them out of solids, then report pairs that begin or stop touching
        internal static void Step(float dt)
        {
            List<Collider2D> all = Colliders();
            // A fixed joint keeps its body at the offset it had from the connected body when it came on.
            List<FixedJoint2D> joints = Engine.objects.Select(go => go.GetComponent<FixedJoint2D>()).Where(j => j).ToList();
            // A joint whose connected body is missing holds nothing here. In Unity, a fixed joint
            // with no connected body is held to a fixed point in the world.
            foreach (FixedJoint2D j in joints)
                if (!j.enabled || !j.connectedBody || !j.gameObject.activeInHierarchy) j.joinedTo = null;
                else if (j.joinedTo != j.connectedBody) { j.joinedTo = j.connectedBody; j.offset = j.GetComponent<Rigidbody2D>().position - j.connectedBody.position; }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (!body || !go.activeInHierarchy) continue;
                List<Collider2D> own = all.Where(c => !c.isTrigger && c.attachedRigidbody == body).ToList();
                Dictionary<Collider2D, (Vector2 min, Vector2 max)> previous = own.ToDictionary(c => c, c => c.Box);
                if (body.moveTo.HasValue) { body.position = body.moveTo.Value; body.moveTo = null; }
                else
                {
                    if (!body.isKinematic) body.velocity += gravity * body.gravityScale * dt;
                    body.position += body.velocity * dt;
                }
                if (body.isKinematic) continue;
                // Solids are colliders with no body or on another kinematic body, so two dynamic
                // bodies pass through each other in this stub. Unity makes them collide and push
                // apart.
                List<Collider2D> solids = all.Where(s => !s.isTrigger && (s.attachedRigidbody is not Rigidbody2D r || (r != body && r.isKinematic))).ToList();
                for (int pass = 0; pass < 2; pass++)
                    foreach (Collider2D c in own)
                        foreach (Collider2D s in solids)
                        {
                            if (ignored.Contains(Key(c, s))) continue;
                            var sb = s.Box;
                            var (ox, oy) = Overlap(c.Box, sb);
                            if (ox <= Skin || oy <= Skin) continue;
                            var cb = c.Box;
                            var (px, py) = Overlap(previous[c], sb);
                            bool alongX = px > Skin ^ py > Skin ? py > Skin : ox < oy;
                            if (pass == 0 && !(px > Skin ^ py > Skin)) continue;
                            Vector2 v = body.velocity;
                            if (alongX)
                            {
                                var pb = px > Skin ? cb : previous[c]; // clear before the move: back to the side it came from
                                float dir = pb.min.x + pb.max.x < sb.min.x + sb.max.x ? -1f : 1f;
                                body.position += new Vector2(dir * ox, 0f);
                                if (v.x * dir < 0f) body.velocity = new Vector2(0f, v.y);
                            }
                            else
                            {
                                var pb = py > Skin ? cb : previous[c];
                                float dir = pb.min.y + pb.max.y < sb.min.y + sb.max.y ? -1f : 1f;
                                body.position += new Vector2(0f, dir * oy);
                                if (v.y * dir < 0f) body.velocity = new Vector2(v.x, 0f);
                            }
                        }
            }

            foreach (FixedJoint2D j in joints) if (j.joinedTo) j.GetComponent<Rigidbody2D>().position = j.joinedTo.position + j.offset;

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((!ra && !rb) || (ra && ra == rb) || ignored.Contains(Key(a, b))) continue;
                    var (ox, oy) = Overlap(a.Box, b.Box);
                    if (ox >= -Touch && oy >= -Touch) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            HashSet<(Collider2D a, Collider2D b)> before = contacts;
            contacts = now;
            foreach (var p in now) if (!before.Contains(p)) { Notify(p.Item1, p.Item2, true); Notify(p.Item2, p.Item1, true); }
            foreach (var p in before) if (!now.Contains(p)) { Notify(p.a, p.b, false); Notify(p.b, p.a, false); }
        }

        static void Notify(Collider2D self, Collider2D other, bool enter)
        {
            if (!self || !self.gameObject.activeInHierarchy) return;
            bool trigger = self.isTrigger || other.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter2D" : "Exit2D");
            object arg = trigger ? other : new Collision2D { collider = other };
            Engine.Send(self.gameObject, message, arg, true, false);
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, message, arg, true, false);
        }
    }
}
