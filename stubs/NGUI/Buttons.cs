// Stand-in for NGUI's event plumbing (UI library; not rebuilt): EventDelegate, UIButton, UIEventListener, UIDragDropItem.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A call to make later: a C# callback.</summary>
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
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
            return false;
        }
    }

    /// <summary>Makes the call; false when there is nothing (left) to call.</summary>
    public bool Execute()
    {
        if (!isValid)
        {
            return false;
        }
        mCallback();
        return true;
    }

    /// <summary>Calls every delegate of the list.</summary>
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
            if (list[i] == del)
            {
                i++;
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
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
