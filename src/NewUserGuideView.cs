/*
 * Shows one step of a first-time-user guide: a pointing finger, an optional looping finger tween,
 * and a collider placed over the target area. StartGuide looks the step up in listGuide, positions
 * everything and marks it current. CloseGuide clears the current step, marks it played and hides
 * the panel. Update shrinks the finger each frame until it drops below the step's fingerBGScale.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导面板
/// </summary>
public class NewUserGuideView:MonoBehaviour
{
    [SerializeField]
    Transform finger;
    public bool isOpen;
    [SerializeField]
    TweenPosition twnPos;
    [SerializeField]
    Transform collider;
    /// <summary>
    /// Id of the step on screen; 0 means no guide is active.
    /// </summary>
    public int NowGuideID;
    public List<UserGuide> listGuide = new List<UserGuide>();
    public void InitView()
    {
    }
    public void StartGuide(int id)
    {
        UserGuide guide = GetUserGuide(id);
        // The id must exist in listGuide; GetUserGuide returns null for an unknown id, and this
        // line then throws. Steps already played are skipped.
        if (!guide.IsPlay)
        {
            NowGuideID = id; isOpen = true;
            twnPos.transform.localPosition = new Vector3(15, -15,0);
            finger.localScale = new Vector3(3.5f, 3.5f, 3.5f);
            finger.transform.localPosition = guide.fingerBGPos;
            collider.localScale = guide.colliderScale;
            collider.localPosition = guide.colliderPos;
            twnPos.enabled = false;
            // Finger tween runs only when a start or end point is set; both at zero leaves the
            // finger static.
            if (guide.fingerStartPos != Vector3.zero || guide.fingerEndPos != Vector3.zero)
            {
                PlayFingerTween(guide.fingerStartPos, guide.fingerEndPos);
            }
            gameObject.SetActive(true);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnChangeFingerState, false);
        }
    }
    public void PlayFingerTween(Vector3 startPos, Vector3 endPos)
    {
        twnPos.from = startPos;
        twnPos.to = endPos;
        twnPos.ResetToBeginning();
        twnPos.PlayForward();
    }
    public void CloseGuide(int id)
    {
        // Ignored unless the given id is the active step, so closing a stale id has no effect.
        if (NowGuideID != 0 && NowGuideID == id)
        {
            UserGuide guide = GetUserGuide(id);
            // Logs the finish event only when the closed step is the last entry in listGuide.
            if(guide.id == listGuide[listGuide.Count-1].id)
            {
                SDKManager.LogEvent("Guide_Finish");
            }
            isOpen = false;
            guide.IsPlay = true;
            guide = null;
            NowGuideID = 0;
            gameObject.SetActive(false);
        }
    }
    public UserGuide GetUserGuide(int id)
    {
        for (int i = 0; i < listGuide.Count; i++)
        {
            if (listGuide[i].id == id)
            {
                return listGuide[i];
            }
        }
        return null;
    }
    private void Update()
    {
        if (NowGuideID != 0)
        {
            // Shrinks by 0.1 per frame, not per second. Example: starting at 3.5 with
            // fingerBGScale.x 1, it stops at the first value below 1. This line also sets the z
            // scale to 0.
            if (finger.localScale.x >= GetUserGuide(NowGuideID).fingerBGScale.x)
            {
                finger.localScale = new Vector3(finger.localScale.x - 0.1f, finger.localScale.y - 0.1f, 0);
            }
        }
    }
}
