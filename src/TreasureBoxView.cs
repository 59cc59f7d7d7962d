/*
 * Offers a treasure box reward that is picked at random on each open: either golden dragon eggs
 * (type 1) or extra earning time (type 2). The odds come from data chosen by how many empty cells
 * MainView reports. The player claims it by watching an ad or paying 3 diamonds. GetReward grants
 * whichever type was rolled and closes the view; DoReward is a public entry to that same grant,
 * using the type from the last OnOpen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开宝箱
/// </summary>
public class TreasureBoxView : ViewBase
{
    
    private GameObject groupBox;
    private GameObject groupEarning;
    private UIButton btnClose;
    private UIButton btnVideo;
    private UIButton btnDiamond;
    private UILabel lblDiamonds;

    private List<MergeItemData> listMergrItem = new List<MergeItemData>();
    /// <summary>
    /// Set on every OnOpen; GetReward treats 1 as eggs and any other value as earning time.
    /// </summary>
    private int rewardType;//奖励类型 1.蛋 2.分身盈利
    public TreasureBoxView()
    {

    }

    protected override void InitView()
    {
        base.InitView();
        groupBox = transform.Find("GroupInfo/GroupBox").gameObject;
        groupEarning = transform.Find("GroupInfo/GroupEarning").gameObject;
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        lblDiamonds = transform.Find("GroupButton/btnDiamond/lblMoney").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        btnDiamond.onClick.Clear();
        btnVideo.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // Re-enabled on each open.
        btnDiamond.isEnabled = true;
        // Shows the same cost of 3 that OnBtnDiamondClick checks and subtracts; the two must be
        // kept equal.
        lblDiamonds.text = 3.ToString();
        int type = GetRewardType();
        rewardType = type;
        if (type == 1)
        {
            SDKManager.LogEvent("Box_OpenEgg", string.Empty);
            groupBox.SetActive(true);
            groupEarning.SetActive(false);
        }
        else if (type == 2)
        {
            SDKManager.LogEvent("Box_OpenGold", string.Empty);
            groupBox.SetActive(false);
            groupEarning.SetActive(true);
        }
    }
    /// <summary>
    /// 获取奖励类型 1奖励蛋 2奖励盈利的
    /// </summary>
    /// <returns></returns>
    int GetRewardType()
    {
        // Builds a list with dragonWeight entries of 1 and earningWeight entries of 2, shuffles
        // it, and picks a random index in [0, total). Example: weights 3 and 1 give four slots and
        // a 3-in-4 chance of eggs.
        List<CellItem> emptyCells = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetNullCellItem();//获取宝箱里格子数量
        TreasureGiftData giftData = ModuleManager.GetTreasureGiftModule().GetTreasureGiftDataByCellCount(emptyCells.Count);//通过数量获取对应数据
        int totalWeight = giftData.Data.dragonWeight + giftData.Data.earningWeight;
        List<int> rewardTypes = new List<int>();
        for (int i = 0; i < giftData.Data.dragonWeight; i++)
        {
            rewardTypes.Add(1);
        }
        for (int i = 0; i < giftData.Data.earningWeight; i++)
        {
            rewardTypes.Add(2);
        }
        rewardTypes = ViewTools.RandomList(rewardTypes);
        int index = Random.Range(0, totalWeight);

        return rewardTypes[index];
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnBtnCloseClick()
    {
        SDKManager.LogEvent("Box_Close", string.Empty);
        OnClose();
    }
    /// <summary>
    /// 如果是惊喜宝箱按观看视频  分倍盈利是获得相同的，如果是粉色龙蛋是获得倊色倊蛋奖励的5分钟
    /// </summary>
    private void OnBtnVideoClick()
    {
        // The ad event name is chosen from the type rolled at open.
        if (rewardType == 1)//粉色龙蛋
            SDKManager.Instance.ShowRewardAd(VideoEventName.AD_Treasure_Egg);
        else//分倍盈利
            SDKManager.Instance.ShowRewardAd(VideoEventName.AD_Treasure_Box);
    }
    /// <summary>
    /// 扣除3颗钻石  按钮点击后添加物体
    /// </summary>
    private void OnBtnDiamondClick()
    {
        // Diamonds are checked and then reduced by 3 before the reward is granted. If there are
        // too few, a tip is shown and the view stays open.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= 3)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds-=3;
            GetReward();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
        
    }

    private void GetReward()
    {
        if (rewardType == 1)
        {
            // The egg reward adds 4 to the golden egg queue; the earning reward adds the
            // configured time. Each then starts its MainView tween.
            SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue += 4;
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenGoldenDragonTween();
        }
        else
        {
            SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime += GameConfigSelf.FiveEarningTime;
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenFiveEarningTween();
        }
        // Both reward paths close the view after granting.
        OnClose();
    }

    public void DoReward()
    {
        // Uses the rewardType stored by the last OnOpen, so it must run while that value is still
        // current.
        GetReward();
    }
    public override string GetViewName()
    {
        return "TreasureBoxView";
    }
}
