/*
 * Popup that shows one reward icon with amount text, opened through the static ShowReward, which
 * asks ViewManager for the view and then calls Show. Show plays the reward sound and stores a
 * callback; clicking the reward button runs that callback at most once and then closes the popup.
 * The static isOpen flag is set in OnOpen and cleared in OnClose, so other code can tell whether
 * the popup is on screen.
 */
using DG.Tweening;
using UnityEngine;


public class RewardView : ViewBase
{

    /// <summary>
    /// Static, so it is shared by every RewardView and readable without an instance.
    /// </summary>
    static public bool isOpen;

    UISprite picRewardIcon;
    UILabel lblRewardName;
    UIButton btnReward;
    System.Action clickEvent;

    /// <summary>
    /// iconName is a sprite name looked up by the popup's UISprite, and text is shown as given,
    /// such as "+50" from QuestsView.
    /// </summary>
    static public void ShowReward(string iconName, string text, System.Action clickEvent)
    {
        RewardView view = SingletonSelf<ViewManager>.GetSingleton().OpenView<RewardView>("RewardView");
        view.Show(iconName, text, clickEvent);
    }

    protected override void InitView()
    {
        base.InitView();
        btnReward = transform.Find("btnReward").GetComponent<UIButton>();
        picRewardIcon = transform.Find("RewardItem/picItemIcon").GetComponent<UISprite>();
        lblRewardName = transform.Find("RewardItem/lblItemNum").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnReward.onClick.Add(new EventDelegate(OnBtnRewardClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnReward.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        isOpen = true;
    }

    public void Show(string iconName, string text, System.Action clickEvent)
    {
        PlaySoundManager.Instance.PlayAudio("get_Reward", 1f);
        this.clickEvent = clickEvent;
        lblRewardName.text = text;
        picRewardIcon.spriteName = iconName;
    }

    public override void OnClose()
    {
        base.OnClose();
        isOpen = false;
    }

    void OnBtnRewardClick()
    {
        if (clickEvent != null)
        {
            clickEvent();
            // Clearing the callback keeps a second click before the close finishes from running it
            // again.
            clickEvent = null;
        }
        OnClose();
    }

    public override string GetViewName()
    {
        return string.Empty;
    }
}
