// Stand-in for UnityEngine.Events (engine host; not rebuilt): UnityAction delegates and UnityEvent lists of listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Listeners in the order added; Invoke calls a snapshot, so a listener may add or remove others.</summary>
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void Add(Delegate call)
        {
            if (call != null)
            {
                m_Calls.Add(call);
            }
        }

        internal Delegate[] Snapshot()
        {
            return m_Calls.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void Invoke()
        {
            foreach (Delegate d in Snapshot())
            {
                ((UnityAction)d)();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }
}
