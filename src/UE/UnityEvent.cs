/*
 * Generic UnityEvent subclasses in the UE namespace that add no members, so each behaves exactly
 * like its UnityEngine.Events base.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UE
{
    public class UnityEvent<T> : UnityEngine.Events.UnityEvent<T>
    {
    }

    public class UnityEvent<T, T1> : UnityEngine.Events.UnityEvent<T, T1>
    {
    }

    public class UnityEvent<T, T1, T2> : UnityEngine.Events.UnityEvent<T, T1, T2>
    {
    }

}
