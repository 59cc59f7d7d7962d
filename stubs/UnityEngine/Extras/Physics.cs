// Stand-in for UnityEngine's trigger physics (engine host; not rebuilt): Bounds, Collider, BoxCollider, Rigidbody, Physics.Simulate.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void Encapsulate(Vector3 p)
        {
            Vector3 a = min;
            Vector3 b = max;
            Vector3 lo = new Vector3(System.Math.Min(a.x, p.x), System.Math.Min(a.y, p.y), System.Math.Min(a.z, p.z));
            Vector3 hi = new Vector3(System.Math.Max(b.x, p.x), System.Math.Max(b.y, p.y), System.Math.Max(b.z, p.z));
            center = (lo + hi) * 0.5f;
            extents = (hi - lo) * 0.5f;
        }

        public override string ToString()
        {
            return "Center: " + center + ", Extents: " + extents;
        }
    }

    public abstract class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger;

        /// <summary>World-space axis-aligned box.</summary>
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 e = size * 0.5f;
                Bounds b = new Bounds(t.TransformPoint(center - e), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z);
                    b.Encapsulate(t.TransformPoint(center + corner));
                }
                return b;
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>
    /// Trigger step, called once a frame by the frame loop before Update. Among enabled colliders on active objects,
    /// a pair whose world boxes start to overlap gets OnTriggerEnter(Collider other) on both objects, and
    /// OnTriggerExit when they stop. Lenient: Unity's need for a Rigidbody and isTrigger on one side is not applied
    /// (the game's colliders come from code and placeholders that set neither). A pair is tested along the
    /// relative motion since the last frame, so a fast mover cannot skip a box; a collider seen for the first time is
    /// tested where it is; a jump reported by a tween's loop restart is not swept. A pair whose collider is disabled,
    /// deactivated or destroyed is dropped without Exit.
    /// </summary>
    public static class Physics
    {
        private sealed class RefComparer : IEqualityComparer<Collider>
        {
            public bool Equals(Collider a, Collider b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Collider c) { return RuntimeHelpers.GetHashCode(c); }
        }

        private sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) a, (Collider, Collider) b)
            {
                return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2)
                    || ReferenceEquals(a.Item1, b.Item2) && ReferenceEquals(a.Item2, b.Item1);
            }

            public int GetHashCode((Collider, Collider) p)
            {
                return RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
            }
        }

        private static Dictionary<Collider, Bounds> s_Previous = new Dictionary<Collider, Bounds>(new RefComparer());
        private static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>(new PairComparer());
        private static Dictionary<Transform, Vector3> s_Jumps = new Dictionary<Transform, Vector3>();

        // A mover that jumped this frame (a looping tween restarting): its last-frame boxes are moved by the jump, so
        // the jump itself does not sweep through other boxes.
        internal static void Jumped(Transform t, Vector3 jump)
        {
            s_Jumps[t] = jump;
        }

        private static Vector3 JumpOf(Transform t)
        {
            Vector3 sum = Vector3.zero;
            for (; t != null; t = t.parent)
            {
                Vector3 j;
                if (s_Jumps.TryGetValue(t, out j))
                {
                    sum += j;
                }
            }
            return sum;
        }

        public static void Simulate()
        {
            List<Collider> live = new List<Collider>();
            foreach (GameObject root in EngineLoop.Roots())
            {
                if (root == null || !root.activeInHierarchy)
                {
                    continue;
                }
                foreach (Collider c in root.GetComponentsInChildren<Collider>())
                {
                    if (c != null && c.enabled)
                    {
                        live.Add(c);
                    }
                }
            }
            Bounds[] now = new Bounds[live.Count];
            Bounds[] before = new Bounds[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                now[i] = live[i].bounds;
                Bounds prev;
                before[i] = s_Previous.TryGetValue(live[i], out prev) ? prev : now[i];
                if (s_Jumps.Count > 0)
                {
                    before[i].center += JumpOf(live[i].transform);
                }
            }
            s_Jumps.Clear();

            var touching = new HashSet<(Collider, Collider)>(new PairComparer());
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (!Swept(before[i], now[i], before[j], now[j]))
                    {
                        continue;
                    }
                    var pair = (live[i], live[j]);
                    touching.Add(pair);
                    if (!s_Touching.Contains(pair))
                    {
                        entered.Add(pair);
                    }
                }
            }
            var liveSet = new HashSet<Collider>(live, new RefComparer());
            var exited = new List<(Collider, Collider)>();
            foreach (var pair in s_Touching)
            {
                if (!touching.Contains(pair) && liveSet.Contains(pair.Item1) && liveSet.Contains(pair.Item2))
                {
                    exited.Add(pair);
                }
            }

            s_Touching = touching;
            s_Previous.Clear();
            for (int i = 0; i < live.Count; i++)
            {
                s_Previous[live[i]] = now[i];
            }

            foreach (var pair in entered)
            {
                Send(pair.Item1, pair.Item2, "OnTriggerEnter");
                Send(pair.Item2, pair.Item1, "OnTriggerEnter");
            }
            foreach (var pair in exited)
            {
                Send(pair.Item1, pair.Item2, "OnTriggerExit");
                Send(pair.Item2, pair.Item1, "OnTriggerExit");
            }
        }

        private static void Send(Collider self, Collider other, string message)
        {
            if (self != null && other != null && self.gameObject.activeInHierarchy)
            {
                self.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            }
        }

        // Does box A, moving from a0 to a1, meet box B, moving from b0 to b1, during the frame? The relative motion of
        // A's centre is a segment tested against B grown by A's half size (slab test).
        private static bool Swept(Bounds a0, Bounds a1, Bounds b0, Bounds b1)
        {
            Vector3 from = a0.center - b0.center;
            Vector3 to = a1.center - b1.center;
            float tMin = 0f;
            float tMax = 1f;
            for (int k = 0; k < 3; k++)
            {
                float p = Axis(from, k);
                float d = Axis(to, k) - p;
                float h = System.Math.Max(Axis(a0.extents, k), Axis(a1.extents, k)) + System.Math.Max(Axis(b0.extents, k), Axis(b1.extents, k));
                if (System.Math.Abs(d) < 1e-6f)
                {
                    // Flat boxes (NGUI colliders often have no depth) still meet when they lie in the same plane.
                    if (h > 1e-6f ? (p <= -h || p >= h) : System.Math.Abs(p) > 1e-4f)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-h - p) / d;
                float t2 = (h - p) / d;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                tMin = System.Math.Max(tMin, t1);
                tMax = System.Math.Min(tMax, t2);
                if (tMin >= tMax)
                {
                    return false;
                }
            }
            return true;
        }

        private static float Axis(Vector3 v, int k)
        {
            return k == 0 ? v.x : k == 1 ? v.y : v.z;
        }
    }
}
