// Stand-in for NGUI's event plumbing (UI library; not rebuilt): EventDelegate, UIButton, UIEventListener, UIDragDropItem.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// A call to make later: either a C# callback, or a method named on a MonoBehaviour (found by
/// reflection, private too; a method with parameters gets them from <see cref="parameters"/>).
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    /// <summary>One argument of a named method: the object itself, or its field/property named by field.</summary>
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;
        public Type expectedType = typeof(void);

        public Parameter()
        {
        }

        public object value
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                if (!string.IsNullOrEmpty(this.field))
                {
                    Type t = obj.GetType();
                    FieldInfo f = t.GetField(this.field, Flags);
                    if (f != null)
                    {
                        return f.GetValue(obj);
                    }
                    PropertyInfo p = t.GetProperty(this.field, Flags);
                    return p != null ? p.GetValue(obj) : null;
                }
                if (expectedType == typeof(GameObject) && obj is Component)
                {
                    return ((Component)obj).gameObject;
                }
                return obj;
            }
        }
    }

    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    public bool oneShot;

    Callback mCallback;
    MethodInfo mMethod;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>The named method's arguments (one entry per parameter, obj unset until given).</summary>
    public Parameter[] parameters
    {
        get
        {
            if (mParameters == null)
            {
                MethodInfo m = FindMethod();
                ParameterInfo[] infos = m != null ? m.GetParameters() : new ParameterInfo[0];
                mParameters = new Parameter[infos.Length];
                for (int i = 0; i < infos.Length; i++)
                {
                    mParameters[i] = new Parameter();
                    mParameters[i].expectedType = infos[i].ParameterType;
                }
            }
            return mParameters;
        }
    }

    public bool isValid
    {
        get
        {
            if (mCallback != null)
            {
                UnityEngine.Object owner = mCallback.Target as UnityEngine.Object;
                return !(mCallback.Target is UnityEngine.Object) || owner != null;
            }
            return mTarget != null && !string.IsNullOrEmpty(mMethodName);
        }
    }

    MethodInfo FindMethod()
    {
        if (mMethod != null || mTarget == null || string.IsNullOrEmpty(mMethodName))
        {
            return mMethod;
        }
        for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
            {
                if (m.Name == mMethodName)
                {
                    mMethod = m;
                    break;
                }
            }
        }
        return mMethod;
    }

    /// <summary>Makes the call; false when there is nothing (left) to call.</summary>
    public bool Execute()
    {
        if (!isValid)
        {
            return false;
        }
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        MethodInfo m = FindMethod();
        if (m == null)
        {
            Debug.LogError("EventDelegate: no method " + mMethodName + " on " + mTarget.GetType().Name);
            return false;
        }
        ParameterInfo[] infos = m.GetParameters();
        object[] args = null;
        if (infos.Length > 0)
        {
            Parameter[] ps = parameters;
            args = new object[infos.Length];
            for (int i = 0; i < infos.Length; i++)
            {
                if (i < ps.Length && ps[i] != null)
                {
                    ps[i].expectedType = infos[i].ParameterType;
                    args[i] = ps[i].value;
                }
                if (args[i] == null && infos[i].ParameterType.IsValueType)
                {
                    args[i] = Activator.CreateInstance(infos[i].ParameterType);
                }
            }
        }
        try
        {
            m.Invoke(mTarget, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    /// <summary>Calls every delegate of the list; one-shot ones are removed after their call.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del == null)
            {
                i++;
                continue;
            }
            del.Execute();
            // The call may have changed the list (Clear, Remove): go on from where it now stands.
            if (i >= list.Count)
            {
                break;
            }
            if (list[i] != del)
            {
                continue;
            }
            if (del.oneShot)
            {
                list.RemoveAt(i);
                continue;
            }
            i++;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            return null;
        }
        foreach (EventDelegate d in list)
        {
            if (d != null && d.mCallback != null && d.mCallback == callback)
            {
                return d;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }
}

/// <summary>
/// A clickable button: an OnClick message runs onClick while the button is enabled and isEnabled.
/// isEnabled follows the button's collider when it has one (as NGUI does), else a flag.
/// </summary>
public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mInteractable = true;

    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider[] cols = GetComponents<Collider>();
            return cols.Length > 0 ? cols[0].enabled : mInteractable;
        }
        set
        {
            mInteractable = value;
            foreach (Collider c in GetComponents<Collider>())
            {
                c.enabled = value;
            }
        }
    }

    void OnClick()
    {
        if (isEnabled && gameObject.activeInHierarchy)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

/// <summary>Per-object event hooks, added on demand by Get.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    void OnClick()
    {
        if (enabled && onClick != null)
        {
            onClick(gameObject);
        }
    }
}

/// <summary>
/// A draggable item, driven by the host's OnDragStart / OnDrag(delta) / OnDragEnd messages.
/// Start switches off the item's own colliders so that the release surface is what lies under the
/// finger; move shifts localPosition; release restores the colliders and the parent.
/// </summary>
public class UIDragDropItem : MonoBehaviour
{
    Transform mParent;
    bool mDragging;

    void OnDragStart()
    {
        if (enabled)
        {
            mDragging = true;
            OnDragDropStart();
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && mDragging)
        {
            OnDragDropMove(delta);
        }
    }

    void OnDragEnd()
    {
        bool wasDragging = mDragging;
        mDragging = false;
        if (enabled && wasDragging)
        {
            OnDragDropRelease(UICamera.hoveredObject);
        }
    }

    protected virtual void OnDragDropStart()
    {
        mParent = transform.parent;
        foreach (Collider c in GetComponents<Collider>())
        {
            c.enabled = false;
        }
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        transform.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        foreach (Collider c in GetComponents<Collider>())
        {
            c.enabled = true;
        }
        if (mParent != null && transform.parent != mParent)
        {
            transform.parent = mParent;
        }
    }
}
