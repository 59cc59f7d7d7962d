/*
 * Shows offline earnings and lets the player close with one of three amounts. The plain close
 * keeps the base reward, DoReward multiplies it by 5, and the diamond button spends 5 diamonds to
 * multiply it by 3. Every path ends in OnClose, which adds the final rewardValue to Gold and
 * TotalEarnings, tells MainView, and runs any callback set by InitMenu. OnOpen clears the callback
 * and resets the title, so RefreshUI or InitMenu must be called after opening.
 */
using System;
using UnityEngine;

/// <summary>
/// 离线奖励面板
/// </summary>
public class OffLineRewardView : ViewBase
{
    private UIButton btnClose;
    private UIButton btnMovie;
    private UIButton btnDiamond;

    private UILabel lblGold;
    private UILabel lblDes;
    private UILabel lblDiamonds;
    private UILabel AD_Reward;
    private UILabel Diamon_Reward;
    private UILabel lblTitle;
    /// <summary>
    /// Static, so the open state is shared by all instances. It is set in OnOpen and cleared at the
    /// end of OnClose.
    /// </summary>
    public static bool isOpen;
    /// <summary>
    /// Set to 0 on open and to 1 by InitMenu; nothing shown here reads it.
    /// </summary>
    private int RewardTy;
    /// <summary>
    /// Base reward at first; the chosen button multiplies it in place before the view closes, and
    /// OnClose then pays out whatever value it holds.
    /// </summary>
    private double rewardValue;

    private Action OnCloseBack;

    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnMovie = transform.Find("GroupButton/btnMovie").GetComponent<UIButton>();
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();

        lblGold = transform.Find("GroupInfo/lblGold").GetComponent<UILabel>();
        lblDes = transform.Find("lblDes").GetComponent<UILabel>();
        lblDiamonds = transform.Find("GroupButton/btnDiamond/Label (1)").GetComponent<UILabel>();
        Diamon_Reward = transform.Find("GroupButton/btnDiamond/Diamon_Reward").GetComponent<UILabel>();
        AD_Reward = transform.Find("GroupButton/btnMovie/AD_Reward").GetComponent<UILabel>();
        lblTitle = transform.Find("GroupBackGround/Group_Title/picTitle/lblTitle").GetComponent<UILabel>();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();

        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnMovie.onClick.Add(new EventDelegate(OnBtnMoveClick));
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        btnMovie.onClick.Clear();
        btnDiamond.onClick.Clear();
    }
    public override void OnOpen()
    {
        RewardTy = 0;
        isOpen = true;
        base.OnOpen();
        lblTitle.text = "OFFLINE EARNINGS";
        OnCloseBack = null;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnChangeFingerState, false);
    }

    public void RefreshUI(double rewardValue)
    {
        OnCloseBack = null;
        this.rewardValue = rewardValue;
        // Example with a reward of 100: the gold label shows 100, the ad button 500 and the
        // diamond button 300, all formatted by GoldToString.
        lblGold.text = "+" + ViewTools.GoldToString(rewardValue);
        lblDiamonds.text = 5.ToString();
        AD_Reward.text = "+" + ViewTools.GoldToString(rewardValue * 5);
        Diamon_Reward.text = "+" + ViewTools.GoldToString(rewardValue * 3);
    }

    public void InitMenu(double reward, Action callBack, string text)
    {
        // Called after RefreshUI, because RefreshUI clears OnCloseBack and the callback must be
        // set afterwards.
        RefreshUI(reward);
        OnCloseBack = callBack;
        lblTitle.text = text;
        RewardTy = 1;
    }

    private void OnBtnCloseClick()
    {
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
    }

    private void OnBtnMoveClick()
    {
        SDKManager.Instance.ShowRewardAd(VideoEventName.AD_Offline);
    }

    private void OnBtnDiamondClick()
    {
        // With 5 or more diamonds, the 5 are deducted and the reward is tripled before closing.
        // Otherwise a tip is shown and the view stays open with the reward unchanged.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= 5)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= 5;
            rewardValue = rewardValue * 3;
            SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }
    public override void OnClose()
    {
        base.OnClose();
        // Payout happens here rather than in the button handlers, so closing by any path credits
        // the current rewardValue exactly once per close.
        SingletonSelf<PlayerInfo>.GetSingleton().Gold += rewardValue;
        SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings += rewardValue;
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetOffLineGold();
        if (OnCloseBack != null)
        {
            OnCloseBack();
        }
        isOpen = false;
    }

    public override string GetViewName()
    {
        return "OffLineRewardView";
    }

    public void DoReward()
    {
        // Multiplies the current value, so calling this after the diamond path has already tripled
        // it would give 15 times the base.
        rewardValue = rewardValue * 5;
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
    }
}
