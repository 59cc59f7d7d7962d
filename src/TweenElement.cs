/*
 * Holds the NGUI tweeners found under one transform and drives them by trigger type and group. A
 * constructor gathers the active tweeners once, then resets, plays or stops the matching ones.
 * Later calls filter that same fixed list, so tweeners added under the transform afterwards are
 * not seen. DoClear empties the list, after which every method does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动画元件
/// </summary>
public class TweenElement
{
    public Transform mMain;
    List<UITweener> listTween = new List<UITweener>();

    /// <summary>
    /// 动画元件初始化一次
    /// </summary>
    /// <param name="mMain"></param>
    /// <param name="mType"></param>
    /// <param name="isReset"></param>
    /// <param name="isForward"></param>
    /// <param name="mGroup"></param>
    public TweenElement(Transform mMain, TweentriggerType mType, bool isReset, bool isForward, int mGroup = 0)
    {
        this.mMain = mMain;
        // GetComponentsInChildren without true skips inactive objects and includes mMain's own
        // tweeners.
        listTween.AddRange(mMain.GetComponentsInChildren<UITweener>());
        if (isReset)
        {
            // Group 0 here means every group: the one-argument ResetTween ignores triggerGroup,
            // while the play paths treat 0 as group 0 only.
            if (mGroup == 0)
            {
                ResetTween(mType);
            }
            else
            {
                ResetTween(mType, mGroup);
            }
        }
        else if (isForward)
        {
            PlayAsType(mType,mGroup);
        }
        else
        {
            // With neither reset nor forward, the matching tweeners play backwards from where they
            // stand.
            PlayReverseAsType(mType,false,mGroup);
        }
    }

    public TweenElement(Transform mMain, TweentriggerType mType, TweenElementInitType mInitType, int mGroup = 0)
    {
        this.mMain = mMain;
        listTween.AddRange(mMain.GetComponentsInChildren<UITweener>());
        // Any init type other than Stop and PlayForward only gathers the tweeners.
        switch (mInitType)
        {
            case TweenElementInitType.Stop:
                StopTween(mType, mGroup);
                break;
            case TweenElementInitType.PlayForward:
                PlayForwardAsType(mType, mGroup);
                break;
        }
    }

    public void ResetTween(TweentriggerType mType, int mGroup)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            // Destroyed tweeners compare equal to null under Unity's object equality and are
            // skipped.
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType && listTween[i].triggerGroup == mGroup)
                {
                    listTween[i].ResetToBeginning(false);
                }
            }
        }
    }
    public void ResetTween(TweentriggerType mType)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType)
                {
                    listTween[i].ResetToBeginning(false);
                }
            }
        }
    }

    public void PlayAsType(TweentriggerType mType, int mGroup = 0)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType && listTween[i].triggerGroup == mGroup)
                {
                    // Resetting before PlayForward makes the tween restart from its beginning
                    // every time, unlike PlayForwardAsType, which continues from its current
                    // point.
                    listTween[i].ResetToBeginning(false);
                    listTween[i].PlayForward();
                }
            }
        }
    }

    public void PlayReverseAsType(TweentriggerType mType,bool isReset,int mGroup = 0)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType && listTween[i].triggerGroup == mGroup)
                {
                    if (isReset)
                    {
                        listTween[i].ResetToBeginning(false);
                    }
                    listTween[i].PlayReverse();
                }
            }
        }
    }

    public void PlayForwardAsType(TweentriggerType mType, int mGroup = 0)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType && listTween[i].triggerGroup == mGroup)
                {
                    listTween[i].PlayForward();
                }
            }
        }
    }

    public void StopTween(TweentriggerType mType, int mGroup = 0)
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                if (listTween[i].triggerType == mType && listTween[i].triggerGroup == mGroup)
                {
                    // Disabling a tweener stops its updates and leaves its target at the current
                    // value; a later PlayForward or PlayReverse enables it again.
                    listTween[i].enabled = false;
                }
            }
        }
    }

    public void StopTweenAll()
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween[i] != null)
            {
                listTween[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// 关闭清档
    /// </summary>
    public TweenElement DoClear()
    {
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween != null)
            {
                listTween[i] = null;
            }
        }
        // Only the list is emptied; the tweener components stay on their objects and keep their
        // state. Returning null lets a caller write element = element.DoClear().
        listTween.Clear();
        return null;
    }
    /// <summary>
    /// 关闭清档
    /// </summary>
    public TweenElement DoClear(TweentriggerType mType, int mGroup = 0)
    {
        // Restarts the matching tweeners forward before dropping them, so they run to the end on
        // their own after the element lets go.
        PlayAsType(mType, mGroup);
        for (int i = 0; i < listTween.Count; i++)
        {
            if (listTween != null)
            {
                listTween[i] = null;
            }
        }
        listTween.Clear();
        return null;
    }
}
