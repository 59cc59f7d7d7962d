// Stand-in for DOTween (tween library; not rebuilt): DOPath along world points at constant speed, eases, loops, waypoint callbacks, pause.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        Linear
    }

    public enum PathType
    {
        Linear
    }

    /// <summary>
    /// A tween runs from its first update (start values are read then, as DOTween does) for loops x duration seconds
    /// of its own time, which advances by Time.deltaTime * timeScale each frame. loops = -1 repeats forever; each loop
    /// restarts from the start value.
    /// </summary>
    public abstract class Tween
    {
        public float timeScale = 1f;
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal TweenCallback<int> onWaypointChange;
        internal bool active = true;
        internal bool playing = true;
        internal bool started;
        internal double elapsed;

        public void Pause()
        {
            playing = false;
        }

        // Advances own time by dt and applies the value; completes (and dies) after the last loop.
        internal void Step(float dt)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            double total = loops < 0 ? double.PositiveInfinity : (double)loops * duration;
            elapsed = System.Math.Min(elapsed + dt, total);
            bool done = elapsed >= total;
            int loop;
            float t;
            if (duration <= 0f)
            {
                loop = 0;
                t = 1f;
                done = loops >= 0;
            }
            else if (done)
            {
                loop = loops - 1;
                t = 1f;
            }
            else
            {
                loop = (int)(elapsed / duration);
                t = (float)((elapsed - (double)loop * duration) / duration);
            }
            Apply(t, loop);
            if (done)
            {
                active = false;
            }
        }

        internal abstract void Startup();

        internal abstract void Apply(float position, int loop);

        internal virtual bool TargetGone()
        {
            return target is Object o && o == null;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>Moves a Transform's world position through (start, path[0], path[1], ...) at constant speed.</summary>
    internal sealed class PathTweener : TweenerCore<Vector3, Path, PathOptions>
    {
        private readonly Transform m_Transform;
        private readonly Path m_Path;
        private int m_Loop;

        internal PathTweener(Transform t, Path path, float duration)
        {
            m_Transform = t;
            m_Path = path;
            target = t;
            this.duration = duration;
        }

        internal override void Startup()
        {
            m_Path.Begin(m_Transform.position);
        }

        internal override void Apply(float position, int loop)
        {
            if (loop != m_Loop)
            {
                m_Loop = loop;
                Physics.Jumped(m_Transform, m_Path.PointAt(0f) - m_Path.PointAt(1f));
            }
            m_Transform.position = m_Path.PointAt(position);
            m_Path.ReachWaypoints(position, loop, onWaypointChange);
        }

        internal override bool TargetGone()
        {
            return m_Transform == null;
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType)
        {
            var tween = new PathTweener(target, new Path(path), duration);
            TweenManager.Add(tween);
            return tween;
        }

        /// <summary>Pauses every live tween whose target is this component; returns how many.</summary>
        public static int DOPause(this Component target)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Live())
            {
                if (ReferenceEquals(t.target, target) && t.playing)
                {
                    t.Pause();
                    n++;
                }
            }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>Linear, the one ease the game sets, is the even pace the tween already has.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
            return t;
        }

        /// <summary>Waypoint 0 is the start position, k &gt; 0 is path[k-1]; called as the position reaches each.</summary>
        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween
        {
            t.onWaypointChange = action;
            return t;
        }
    }

    /// <summary>Steps all live tweens from a hidden DontDestroyOnLoad object, made with the first tween.</summary>
    internal static class TweenManager
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static GameObject s_Host;

        internal static void Add(Tween t)
        {
            if (s_Host == null)
            {
                s_Host = new GameObject("[DOTween]");
                s_Host.AddComponent<DOTweenComponent>();
                Object.DontDestroyOnLoad(s_Host);
            }
            s_Tweens.Add(t);
        }

        internal static List<Tween> Live()
        {
            s_Tweens.RemoveAll(t => !t.active);
            return new List<Tween>(s_Tweens);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in Live())
            {
                if (!t.active)
                {
                    continue;
                }
                if (t.TargetGone())
                {
                    t.active = false;
                }
                else if (t.playing)
                {
                    t.Step(deltaTime * t.timeScale);
                }
            }
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }
    }
}

namespace DG.Tweening.Core
{
    public abstract class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions
    {
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>Waypoints (start position first) with their distances along the polyline.</summary>
    public class Path
    {
        public Vector3[] wps;
        private float[] m_Dist;
        private int m_Reached = -1;

        public Path(Vector3[] waypoints)
        {
            wps = (Vector3[])waypoints.Clone();
        }

        internal void Begin(Vector3 start)
        {
            Vector3[] all = new Vector3[wps.Length + 1];
            all[0] = start;
            System.Array.Copy(wps, 0, all, 1, wps.Length);
            wps = all;
            m_Dist = new float[all.Length];
            for (int i = 1; i < all.Length; i++)
            {
                m_Dist[i] = m_Dist[i - 1] + Vector3.Distance(all[i - 1], all[i]);
            }
        }

        private float Length
        {
            get { return m_Dist[m_Dist.Length - 1]; }
        }

        internal Vector3 PointAt(float position)
        {
            float d = Mathf.Clamp01(position) * Length;
            for (int i = 1; i < wps.Length; i++)
            {
                if (d <= m_Dist[i] || i == wps.Length - 1)
                {
                    float seg = m_Dist[i] - m_Dist[i - 1];
                    float f = seg > 0f ? Mathf.Clamp01((d - m_Dist[i - 1]) / seg) : 1f;
                    return Vector3.Lerp(wps[i - 1], wps[i], f);
                }
            }
            return wps[0];
        }

        // Counts waypoints reached over all loops and calls back each newly reached one in order.
        internal void ReachWaypoints(float position, int loop, TweenCallback<int> callback)
        {
            int n = wps.Length;
            float d = Mathf.Clamp01(position) * Length;
            int k = 0;
            while (k + 1 < n && m_Dist[k + 1] <= d + 1e-5f)
            {
                k++;
            }
            int reached = loop * n + k;
            while (m_Reached < reached)
            {
                m_Reached++;
                if (callback != null)
                {
                    callback(m_Reached % n);
                }
            }
        }
    }
}
