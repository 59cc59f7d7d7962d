/*
 * Drag handling for a board MergeItem, built on NGUI's UIDragDropItem. At start it saves and
 * raises the item's panel depth and records the original cell. During the drag the item follows
 * the pointer, unless it is a box or pinned by guide steps 3 and 7. On release the surface tag
 * decides the outcome: move to an empty cell, merge with or swap with another MergeItem, send to
 * the runway, delete, or tween back. Release paths end in DeleteCloneItem, either directly or as a
 * tween callback, which resets GameManager.nowDragindex to -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ItemDragDrop : UIDragDropItem
{
    MergeItem item;
    Transform parent;
    int depth;

    MergeItem itemClone;

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
        item = GetComponent<MergeItem>();
        // The depth is saved before any early return, so release can always write it back.
        depth = item.GetComponent<UIPanel>().depth;

        // During guide steps 3 and 7, the item in cell 0 is pinned: start, move and release all
        // return early for it.
        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3 || GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    return;
                }
            }
        }

        // If another drag is active, this returns before recording parent or raising depth. The
        // base start has already run.
        if (GameManager.Instance.nowDragindex != -1)
        {
            return;
        }

        // Boxes snap back to their slot and never move.
        if (item.IsBox)
        {
            transform.localPosition = Vector3.zero;
            return;
        }
        parent = transform.parent;

        // Adding 10 to the depth draws the dragged item above its neighbours until release
        // restores the saved value.
        item.GetComponent<UIPanel>().depth += 10;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDragItemStart, item);
    }
    protected override void OnDragDropMove(Vector2 delta)
    {
        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3 || GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    return;
                }
            }
        }

        if (item.IsBox)
        {
            transform.localPosition = Vector3.zero;
            return;
        }
        base.OnDragDropMove(delta);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDragItemEnd, item);

        if (GameManager.Instance.guideView.NowGuideID != 0)
        {
            if (GameManager.Instance.guideView.NowGuideID == 3 || GameManager.Instance.guideView.NowGuideID == 7)
            {
                if (item.GetCellItem.CellIndex == 0)
                {
                    DeleteCloneItem();
                    return;
                }
            }
        }

        if (item.IsBox)
        {
            DeleteCloneItem();
            transform.localPosition = Vector3.zero;
            return;
        }

        // The depth is restored before the surface is handled. Boxes and pinned items returned
        // earlier and never had it raised.
        item.GetComponent<UIPanel>().depth = depth;

        // A cell drop only applies outside the guide (NowGuideID 0). The item is reparented only
        // if the cell is empty; otherwise it stays under its current parent at local zero.
        if (surface.tag == "CellItem" && GameManager.Instance.guideView.NowGuideID == 0 )
        {
            if (!surface.GetComponent<CellItem>().IsHaveMergeItem())
            {
                transform.parent = surface.transform;
            }

            DeleteCloneItem();
            transform.localPosition = Vector3.zero;

        }
        else if (surface.tag == "MergeItem" && item.GetCellItem.CellIndex != surface.GetComponent<MergeItem>().GetCellItem.CellIndex)
        {
            // The target must be draggable and not a box; otherwise the dragged item tweens back.
            if (surface.GetComponent<MergeItem>().dragItem.enabled && !surface.GetComponent<MergeItem>().IsBox)
            {
                if (item.mergeItemData.Data.level == surface.GetComponent<MergeItem>().mergeItemData.Data.level)
                {

                    int maxLevel = GameManager.Instance.GetMaxDragonLevel();
                    // A maxLevel of 0 means no cap. With a cap of 6, two level-5 items merge into
                    // level 6. With a cap of 5, they fall through to the tween back and the tip.
                    // The next level must also exist in the module data.
                    if (maxLevel == 0 || item.mergeItemData.Data.level + 1 <= maxLevel)
                    {
                        if (ModuleManager.GetMergeItemModule().GetDataByLevel(surface.GetComponent<MergeItem>().mergeItemData.Data.level + 1) != null)
                        {
                            DeleteCloneItem();
                            // The merge runs through CoroutineManager. Merging during a guide step
                            // also closes that step.
                            CoroutineManager.CreateCoroutine(CoroutineManagerType.MergeTween, WaitMergeTween(surface));
                            if (GameManager.Instance.guideView.NowGuideID != 0)
                            {
                                GameManager.Instance.guideView.CloseGuide(GameManager.Instance.guideView.NowGuideID);
                            }
                            return;
                        }
                    }
                    // Reached when the cap or missing next-level data blocks a merge between equal
                    // levels.
                    GameManager.Instance.PlayMergeItemMoveTween(transform, Vector3.zero, DeleteCloneItem);
                    TipsView.ShowTips("Now is the largest rating");
                }
                else
                {
                    // Items of different levels swap. The dragged item takes the target's cell,
                    // and the target moves into the dragged item's original cell and tweens to its
                    // centre.
                    transform.parent = surface.transform.parent;
                    surface.transform.parent = parent;
                    transform.localPosition = Vector3.zero;
                    {
                        var tweenControll = transform.GetComponent<UITweener>();
                        tweenControll.ResetToBeginning(false);
                        tweenControll.PlayForward();
                    }
                    DeleteCloneItem();
                    GameManager.Instance.PlayMergeItemMoveTween(surface.transform, Vector3.zero, null);
                }
            }
            else
            {
                GameManager.Instance.PlayMergeItemMoveTween(transform, Vector3.zero, DeleteCloneItem);
            }
        }
        else if (surface.tag == "RunwayEnter")
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRunwayAddItem, item);
            DeleteCloneItem();
            transform.localPosition = Vector3.zero;
        }
        else if (surface.tag == "DeleteMergeItem")
        {
            DeleteCloneItem();
            // Destroys the MergeItem under the cell where the drag began, detaches this object,
            // and reports the deletion.
            parent.GetComponent<CellItem>().RemoveItem();
            transform.parent = null;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.DeleteMergeItem, item);
        }
        else
        {
            GameManager.Instance.PlayMergeItemMoveTween(transform, Vector3.zero, DeleteCloneItem);
        }
    }

    /// <summary>
    /// Destroys any clone and clears nowDragindex so the next drag can start.
    /// </summary>
    void DeleteCloneItem()
    {
        if (itemClone != default(MergeItem))
        {
            GameObject.Destroy(itemClone.gameObject);
            itemClone = null;
        }
        GameManager.Instance.nowDragindex = -1;
    }

    /// <summary>
    /// Removes the dragged item from its cell and disables the target's collider so it cannot
    /// receive drops mid-merge. After 0.3 s it upgrades the target and plays the success tween.
    /// After a further 0.2 s it re-enables the collider and raises OnItemMerge, for 0.5 s in total.
    /// </summary>
    IEnumerator WaitMergeTween(GameObject surface)
    {
        parent.GetComponent<CellItem>().RemoveItem();
        surface.GetComponent<BoxCollider>().enabled = false;
        surface.GetComponent<MergeItem>().PlayMergeTween();
        yield return new WaitForSeconds(0.3f);
        surface.GetComponent<MergeItem>().OnMerge();
        surface.GetComponent<MergeItem>().PlayMergeSuccessTween();
        yield return new WaitForSeconds(0.2f);
        surface.GetComponent<BoxCollider>().enabled = true;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnItemMerge, surface.GetComponent<MergeItem>());
    }
}
