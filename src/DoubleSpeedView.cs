/*
 * Sells and shows a double-speed boost whose remaining seconds live in PlayerInfo.DoubleSpeedTime,
 * capped at 1800. A diamond purchase or a DoReward call adds 150 seconds and clamps at the cap.
 * Each GameTimer event redraws the countdown label and fill bar from that shared value. Opening
 * the view moves the tutorial from guide 9 to guide 10, and a guided purchase moves it on to guide
 * 11. OnClose acts on the flags set during the current opening.
 */
using UnityEngine;

public class DoubleSpeedView : ViewBase
{
    UISprite picSlider;
    UILabel lblDoubleSpeedTime;

    UIButton btnVideo;
    UIButton btnDiamonds;
    UILabel lblDiamonds;
    UIButton btnClose;


    /// <summary>
    /// Both flags are reset in OnOpen and read in OnClose, so they describe only the current
    /// opening of the view.
    /// </summary>
    bool isGuide = false;
    bool isBuyDoubleSpeed = false;

    protected override void InitView()
    {
        base.InitView();
        picSlider = transform.Find("GroupSlider/picFg").GetComponent<UISprite>();
        lblDoubleSpeedTime = transform.Find("GroupSlider/lblTime").GetComponent<UILabel>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        btnDiamonds = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        lblDiamonds = transform.Find("GroupButton/btnDiamond/lblMoney").GetComponent<UILabel>();
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnDiamonds.onClick.Add(new EventDelegate(OnBtnDiamondClick));
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        // RefreshDoubleSpeedTime runs on every GameTimer event, so the label and bar always follow
        // the shared DoubleSpeedTime rather than a local counter.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.GameTimer, RefreshDoubleSpeedTime);
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.GameTimer, RefreshDoubleSpeedTime);
    }
    public override void OnOpen()
    {
        base.OnOpen();
        isGuide = false;
        isBuyDoubleSpeed = false;
        RefreshLblDiamond();
        CheckBtnState();
        // LevelUpView.OnClose starts guide 9. Opening this view while guide 9 is current hands the
        // tutorial over to guide 10.
        if (GameManager.Instance.guideView.NowGuideID == 9)
        {
            GameManager.Instance.guideView.CloseGuide(9);
            GameManager.Instance.guideView.StartGuide(10);
        }
    }
    void RefreshLblDiamond()
    {
        // The shown price matches the fixed 3 diamonds charged in OnBtnDiamondClick, so change
        // both together.
        lblDiamonds.text = 3.ToString();
    }
    void CheckBtnState()
    {
        if (btnDiamonds == null)
            return;
        ViewTools.SetBtnState(btnDiamonds, true);
    }
    void RefreshDoubleSpeedTime(object value)
    {
        
        if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime >= 0)
        {
            int second = SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime;
            // For 125 seconds, minute is 2 and miao is 5, shown as "02:05". Minutes are not
            // wrapped into hours, so the cap shows "30:00".
            int minute = second / 60;
            int miao = second % 60;
            string timeString = string.Empty;
            if (minute < 10)
            {
                timeString += "0" + minute;
            }
            else
            {
                timeString += minute;
            }
            timeString += ":";
            if (miao < 10)
            {
                timeString += "0" + miao;
            }
            else
            {
                timeString += miao;
            }
            lblDoubleSpeedTime.text = timeString;
            // Fill is the share of the 1800-second cap: 125 seconds gives about 0.07, and the cap
            // gives a full bar.
            picSlider.fillAmount = (float)second / 1800;
        }
    }
    void OnBtnVideoClick()
    {
       
        SDKManager.Instance.ShowRewardAd(VideoEventName.AD_DoubleSpeed);
    }
    /// <summary>
    /// 检测是否是引导双倍
    /// </summary>
    bool IsGuideDoubleSpeed()
    {
        UserGuide doubleGuide = GameManager.Instance.guideView.GetUserGuide(10);
        UserGuide speedGuide = GameManager.Instance.guideView.GetUserGuide(9);
        if (doubleGuide != null && !doubleGuide.IsPlay&& speedGuide!=null&&speedGuide.IsPlay)
        {
            return true;
        }
        return false;
    }
    void OnBtnDiamondClick()
    {
        int doubleSpeedMax = 1800;
        // At or above the cap the click does nothing and shows no tip.
        if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime < doubleSpeedMax)
        {
            int addDoubleNeedDiamond = 3;
            // On the guided step, the DoConsume call runs before the normal balance check. Guide
            // 10 then gives way to guide 11, and isGuide makes OnClose show the guide reward.
            if (IsGuideDoubleSpeed())
            {
                ViewTools.DoConsume(ItemType.Diamon, 3);
                isGuide = true;
                GameManager.Instance.guideView.CloseGuide(10);
                GameManager.Instance.guideView.StartGuide(11);
            }
            if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= addDoubleNeedDiamond)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= addDoubleNeedDiamond;
                SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime += GameConfigSelf.DoubleTime;
                isBuyDoubleSpeed = true;
                // Clamp example: 1700 + 150 = 1850 is stored as 1800, and the full 3 diamonds are
                // still taken.
                if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > doubleSpeedMax)
                {
                    SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime = doubleSpeedMax;
                    if (addDoubleNeedDiamond!=0 )
                    {
                      
                    }
                }
                CheckBtnState();
                SDKManager.LogEvent("Dia_DoubleSpeed",string.Empty);
            }
            else
            {
                TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
            }
        }
    }
    void OnBtnCloseClick()
    {
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
    }
    public override void OnClose()
    {
        base.OnClose();
        if (isBuyDoubleSpeed)
        {
            // MainView plays its double-speed tween only if time was added during this opening.
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).OpenDoubleSpeedTween();
        }
        if (isGuide)
        {
            GameManager.Instance.guideView.CloseGuide(11);
            // Closes guide 11 and shows the guide reward. The callback given to
            // RewardView.ShowReward passes GameConfigSelf.Player_Level_Reward_Diamon to DoConsume.
            RewardView.ShowReward("UI_Icon_DA01", GameConfigSelf.Player_Guide_Reward_Desc, ()=> 
            {
                ViewTools.DoConsume(ItemType.Diamon, GameConfigSelf.Player_Level_Reward_Diamon);
                
            });
        }
    }
    public override string GetViewName()
    {
        return ViewName.DoubleSpeedView;
    }
    /// <summary>
    /// Uses the same below-cap check, 150-second step and clamp as the diamond path, but with no
    /// cost or guide handling. isBuyDoubleSpeed is set even when already at the cap, so OnClose
    /// still triggers the MainView tween.
    /// </summary>
    public void DoReward()
    {
        int doubleSpeedMax = 1800;
        if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime < doubleSpeedMax)
        {

            SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime += GameConfigSelf.DoubleTime;
            isBuyDoubleSpeed = true;
            if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > doubleSpeedMax)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime = doubleSpeedMax;
            }
            CheckBtnState();
        }
        isBuyDoubleSpeed = true;

    }

}
