/*
 * Restarts one NGUI tween whenever its object is enabled, and can freeze or resume it on the
 * player pause event. InitTween must run first, since the handlers use the tween without a null
 * check. The listener is removed in OnDestroy only when AddPlayerPause added it.
 */
using UnityEngine;

/// <summary>
/// 测试传参数
/// </summary>
public class TweenOpen : MonoBehaviour
{
    private UITweener tween;
    private bool isPausePlayer;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="m"></param>
    public void InitTween(UITweener m)
    {
        tween = m;
        tween.ResetToBeginning(true);
        tween.Play(true);
    }
    /// <summary>
    /// 初始化 如果玩家界面玩家界面能停止
    /// </summary>
    public void AddPlayerPause()
    {
        isPausePlayer = true;
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.e_PausePlayer, e_PausePlayer);
    }
    /// <summary>
    /// 停止暂停
    /// </summary>
    /// <param name="mValue"></param>
    public void e_PausePlayer(object mValue)
    {
        // Unboxes the payload, so anything other than a bool throws. True disables the tween,
        // false plays it forward from where it stopped, and an object that is not active ignores
        // both.
        bool value = (bool)mValue;
        if (gameObject.activeSelf)
        {
            if (value)
            {
                tween.enabled = false;
            }
            else
            {
                tween.PlayForward();
            }
        }
    }

    void OnEnable()
    {
        if (tween != null)
        {
            tween.ResetToBeginning(true);
            tween.PlayForward();
        }
    }

    void OnDestroy()
    {
        if (isPausePlayer)
        {
            EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.e_PausePlayer, e_PausePlayer);
        }
    }
}
