/*
 * One board slot that can hold a MergeItem as a child. ItemDragDrop recognises slots by the
 * "CellItem" tag that Init assigns. Locking a slot hides the whole slot and disables its collider.
 * SetHight toggles the highlight texture.
 */
using UnityEngine;

public class CellItem : ItemBase
{
    [SerializeField]
    int cellIndex;
    bool isLock;

    [HideInInspector]
    public UITexture picHight;

    public int CellIndex
    {
        get
        {
            return cellIndex;
        }
        set
        {
            cellIndex = value;
        }
    }
    public bool IsLock
    {
        get
        {
            return isLock;
        }
        set
        {
            isLock = value;
            // Setting IsLock also deactivates the GameObject, so a locked cell is both hidden and
            // unable to receive drops.
            GetComponent<BoxCollider>().enabled = !isLock;
            gameObject.SetActive(!value);
        }
    }

    protected override void Init()
    {
        base.Init();
        picHight = transform.Find("picHight").GetComponent<UITexture>();
        picHight.gameObject.SetActive(false);
        tag = "CellItem";
    }


    /// <summary>
    /// Each access searches again, covering this object and its active children, and returns the
    /// first MergeItem found.
    /// </summary>
    public MergeItem GetItem
    {
        get
        {
            return GetComponentInChildren<MergeItem>();
        }

    }
    public void RemoveItem()
    {
        // Destroy is deferred to the end of the frame, so GetItem and IsHaveMergeItem can still
        // find the item later in the same frame.
        if (GetItem != null && GetItem != default(MergeItem))
        {
            GameObject.Destroy(GetItem.gameObject);
        }
    }
    public bool IsHaveMergeItem()
    {
        return GetItem != null;
    }
    public void SetHight(bool isHight)
    {
        picHight.gameObject.SetActive(isHight);
    }


}
