// Stand-in for Unity's coroutine scheduler and yield instructions (engine host; not rebuilt): Coroutine, WaitForSeconds, CustomYieldInstruction, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal string m_name;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_waitFrame;
        internal float m_waitStart;
        internal bool m_done;
        internal bool m_running;

        internal Coroutine()
        {
        }
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (owner.m_destroyed || owner.m_dying || owner.m_gameObject == null || !owner.m_gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_owner = owner;
            co.m_name = name;
            co.m_stack.Push(routine);
            s_all.Add(co);
            Advance(co);
            return co;
        }

        private static void Advance(Coroutine co)
        {
            if (co.m_running)
            {
                return;
            }
            co.m_running = true;
            try
            {
                while (!co.m_done)
                {
                    IEnumerator top = co.m_stack.Peek();
                    bool more;
                    try
                    {
                        more = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        co.m_done = true;
                        return;
                    }
                    if (co.m_done)
                    {
                        return;
                    }
                    if (!more)
                    {
                        co.m_stack.Pop();
                        if (co.m_stack.Count == 0)
                        {
                            co.m_done = true;
                            return;
                        }
                        continue;
                    }
                    object y = top.Current;
                    IEnumerator nested = y as IEnumerator;
                    CustomYieldInstruction custom = y as CustomYieldInstruction;
                    if (custom != null)
                    {
                        if (!custom.keepWaiting)
                        {
                            continue;
                        }
                    }
                    else if (nested != null)
                    {
                        co.m_stack.Push(nested);
                        continue;
                    }
                    co.m_wait = y;
                    co.m_waitFrame = Time.frameCount;
                    co.m_waitStart = Time.time;
                    return;
                }
            }
            finally
            {
                co.m_running = false;
            }
        }

        private static bool Ready(Coroutine co)
        {
            object w = co.m_wait;
            WaitForSeconds ws = w as WaitForSeconds;
            if (ws != null)
            {
                return Time.frameCount > co.m_waitFrame && Time.time + 1e-5f >= co.m_waitStart + ws.m_Seconds;
            }
            Coroutine other = w as Coroutine;
            if (other != null)
            {
                return other.m_done;
            }
            CustomYieldInstruction custom = w as CustomYieldInstruction;
            if (custom != null)
            {
                return !custom.keepWaiting;
            }
            AsyncOperation op = w as AsyncOperation;
            if (op != null)
            {
                return op.isDone;
            }
            // Any other yielded value, such as null or a plain YieldInstruction, resumes on the
            // next frame's coroutine pass, which runs after Update. So a WaitForEndOfFrame that is
            // none of the types above would resume a frame later than in Unity, which resumes it
            // at the end of the same frame.
            return Time.frameCount > co.m_waitFrame;
        }

        internal static void Run()
        {
            foreach (Coroutine co in s_all.ToArray())
            {
                if (co.m_done)
                {
                    continue;
                }
                MonoBehaviour o = co.m_owner;
                if (o.m_destroyed || o.m_gameObject == null || !o.m_gameObject.IsLive)
                {
                    co.m_done = true;
                    continue;
                }
                if (Ready(co))
                {
                    Advance(co);
                }
            }
            s_all.RemoveAll(c => c.m_done);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co != null)
            {
                co.m_done = true;
            }
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in s_all)
            {
                if (co.m_owner == owner && co.m_name == name)
                {
                    co.m_done = true;
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_all)
            {
                if (ReferenceEquals(co.m_owner, owner))
                {
                    co.m_done = true;
                }
            }
        }
    }

    internal static class Invokes
    {
        private sealed class Entry
        {
            public MonoBehaviour owner;
            public string name;
            public float due;
            public bool dead;
        }

        private static readonly List<Entry> s_list = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string name, float delay)
        {
            Entry e = new Entry();
            e.owner = owner;
            e.name = name;
            e.due = Time.time + Math.Max(0f, delay);
            s_list.Add(e);
        }

        internal static void Run()
        {
            foreach (Entry e in s_list.ToArray())
            {
                if (e.dead)
                {
                    continue;
                }
                if (e.owner.m_destroyed)
                {
                    e.dead = true;
                    continue;
                }
                if (e.due > Time.time + 1e-5f)
                {
                    continue;
                }
                e.dead = true;
                Messages.CallByName(e.owner, e.name);
            }
            s_list.RemoveAll(x => x.dead);
        }

        internal static void Cancel(MonoBehaviour owner, string name)
        {
            foreach (Entry e in s_list)
            {
                if (ReferenceEquals(e.owner, owner) && (name == null || e.name == name))
                {
                    e.dead = true;
                }
            }
        }
    }
}
