// Stand-in for NGUI's layout and scrolling parts (UI library; not rebuilt): UIGrid, UIScrollView, UISlider, UIInput, UICenterOnChild, UIDragScrollView, SpringPanel.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its active children out in cells, in one row.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow = false;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf)
            {
                children.Add(t);
            }
        }
        for (int i = 0; i < children.Count; i++)
        {
            float z = children[i].localPosition.z;
            children[i].localPosition = new Vector3(i * cellWidth, 0f, z);
        }
    }
}

/// <summary>A scrolled area: its panel (the UIPanel beside it) and drag notifications.</summary>
public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onStoppedMoving;

    public UIPanel panel
    {
        get
        {
            UIPanel p = GetComponent<UIPanel>();
            return p != null ? p : gameObject.AddComponent<UIPanel>();
        }
    }
}

/// <summary>A slider: value in 0..1.</summary>
public class UISlider : MonoBehaviour
{
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

/// <summary>A text input field.</summary>
public class UIInput : MonoBehaviour
{
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
    }
}

/// <summary>Centers a scroll view on a child; onCenter names the child.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;
}

/// <summary>Forwards drags on an item to its scroll view (no behaviour needed here).</summary>
public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Springs a panel to a target (no behaviour needed here).</summary>
public class SpringPanel : MonoBehaviour
{
}
