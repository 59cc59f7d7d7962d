/*
 * Shows one quest row. OnRefresh fills in the title, reward icon and amount, progress text and
 * slider, and shows the claim button and glow only for a complete quest. Claiming pays the reward
 * once, marks it received, hides the row and asks the list to refresh.
 */
using UnityEngine;

public class QuestsItem : ItemBase
{
    //描述
    UILabel lblTitle;
    //进度
    UISlider sldProgress;
    //进度值
    UILabel lblProgressValue;
    //奖励图标
    UISprite picIcon;
    UILabel lblRewardValue;
    GameObject objShan;
    UIButton btnReward;

    QuestsData data;

    public QuestsData Data
    {
        get
        {
            return data;
        }
    }

    protected override void Init()
    {
        base.Init();
        this.lblTitle = transform.Find("lblTitle").GetComponent<UILabel>();
        this.sldProgress = transform.Find("GroupSlider").GetComponent<UISlider>();
        this.lblProgressValue = transform.Find("GroupSlider/lblSliderValue").GetComponent<UILabel>();
        this.picIcon = transform.Find("picRewardIconBg/picRewardIcon").GetComponent<UISprite>();
        this.objShan = transform.Find("picRewardIconBg/EffectNewItem").gameObject;
        this.lblRewardValue = transform.Find("picRewardIconBg/lblRewardValue").GetComponent<UILabel>();
        this.btnReward = transform.Find("btnReward").GetComponent<UIButton>();
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        this.btnReward.onClick.Add(new EventDelegate(OnBtnRewardClick));
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        this.btnReward.onClick.Clear();
    }

    public void OnRefresh(QuestsData data)
    {
        this.data = data;
        this.lblTitle.text = data.Des;
        //图标
        if (data.RewardType == CurrencyType.Diamonds)
        {
            this.picIcon.spriteName = "UI_zhuanpan_icon_04";
            this.lblRewardValue.text = $"×{data.RewardValue.ToString()}";
        }
        else if (data.RewardType == CurrencyType.Gold)
        {
            this.picIcon.spriteName = "UI_Icon_13";
            // Gold goes through GoldToString for display, while diamonds are shown as the raw
            // number.
            this.lblRewardValue.text = $"×{ViewTools.GoldToString(data.RewardValue)}";
        }
        this.lblProgressValue.text = $"{data.NowCount}/{data.Data.count}";

        this.objShan.SetActive(data.IsComplete);
        this.btnReward.gameObject.SetActive(data.IsComplete);
        this.sldProgress.value = data.Progress;
    }

    public void SetActive(bool isTrue)
    {
        // Hiding clears the bound quest, so Data stays null until the next OnRefresh.
        if (!isTrue)
            data = null;
        this.gameObject.SetActive(isTrue);
    }

    /// <summary>
    /// 领取按钮
    /// </summary>
    private void OnBtnRewardClick()
    {
        // The IsReceive check keeps the reward from being paid twice.
        if (Data.IsComplete && !Data.IsReceive)
        {//未领取
            if (Data.RewardType == CurrencyType.Diamonds)
            {
                // Diamonds are integral, so the reward value is cast to int.
                SingletonSelf<PlayerInfo>.GetSingleton().Diamonds += (int)Data.RewardValue;
            }
            else if (Data.RewardType == CurrencyType.Gold)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Gold += Data.RewardValue;
            }
            // Fired before IsReceive is set, so listeners still see the quest as unclaimed.
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnReceiveQuestsReward, Data);
            Data.IsReceive = true;   
            // Data is null after this, so the refresh event carries no quest.
            SetActive(false);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRefreshQuestsList, null);
        }
    }
}
