/*
 * Career screen that shows the player's level, diamonds and gold, and switches between an options
 * panel and a stats panel with two tab buttons. Gold and diamond change listeners are added in
 * OnOpen and removed in OnClose, so the labels follow changes only while the screen is open.
 * Button listeners follow OnRegisterEvent and OnCancelEvent instead. Every opening starts on the
 * options tab.
 */
using UnityEngine;

public class CareerView : ViewBase
{
    private UILabel lblGoldValue;
    private UILabel lblDiamondValue;
    private UIButton btnAddGold;
    private UIButton btnClose;
    private UIButton btnStats;
    private UIButton btnSetting;
    private UILabel lblLevel;
    /// <summary>
    /// Child panels inside GroupView; each tab button opens one panel and closes the other.
    /// </summary>
    private OptionsView optionsView;
    private StatsView statsView;

    private UISprite picSettingIcon;
    private UISprite picStatsIcon;

    protected override void InitView()
    {
        base.InitView();
        lblGoldValue =transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamondValue = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        btnAddGold = transform.Find("GroupUp/btnAddDiamond").GetComponent<UIButton>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnStats = transform.Find("GroupButton/btnInfo").GetComponent<UIButton>();
        btnSetting = transform.Find("GroupButton/btnSetting").GetComponent<UIButton>();
        lblLevel = transform.Find("GroupInfo/picLevelBg/lblLevel").GetComponent<UILabel>();
        optionsView = transform.Find("GroupView/OptionsView").GetComponent<OptionsView>();
        statsView = transform.Find("GroupView/StatsView").GetComponent<StatsView>();
        picSettingIcon = transform.Find("GroupButton/btnSetting/picIcon").GetComponent<UISprite>();
        picStatsIcon = transform.Find("GroupButton/btnInfo/picIcon").GetComponent<UISprite>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnAddGold.onClick.Add(new EventDelegate(OnBtnAddGoldClick));
        btnStats.onClick.Add(new EventDelegate(OnBtnStatsClick));
        btnSetting.onClick.Add(new EventDelegate(OnBtnSettingClick));
        
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        btnAddGold.onClick.Clear();
        btnStats.onClick.Clear();
        btnSetting.onClick.Clear();
    }

    public override void OnOpen()
    {
        EventDispatcher.Instance.AddListenerTrigger (EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        // Calling the options tab handler here resets the tab state on every opening.
        OnBtnSettingClick();
        // The labels are filled from PlayerInfo on open because the change events only report
        // later changes.
        lblLevel.text = SingletonSelf<PlayerInfo>.GetSingleton().Level.ToString();
        lblDiamondValue.text= SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        lblGoldValue.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        base.OnOpen();
    }

    public override void OnClose()
    {
        EventDispatcher.Instance.RemoveListenerTrigger (EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        base.OnClose();
    }

    /// <summary>
    /// Each tab handler swaps the two tab icons between their sprite variants, then opens its own
    /// panel and closes the other.
    /// </summary>
    private void OnBtnStatsClick()
    {
        picStatsIcon.spriteName = "UI_button_18_b";
        picSettingIcon.spriteName = "UI_button_19_a";
        statsView.OnOpen();
        optionsView.OnClose();
    }
    private void OnBtnSettingClick()
    {
        picStatsIcon.spriteName = "UI_button_18_a";
        picSettingIcon.spriteName = "UI_button_19_b";
        statsView.OnClose();
        optionsView.OnOpen();
    }

    private void OnGoldChange (object value)
    {
        // The payload must be an object array of three boxed doubles (old gold, amount added and
        // new gold), which are passed on to the label animation.
        object[] args = (object[])value;
        double oldGold = (double)args [0];
        double addGold = (double)args [1];
        double newGold = (double)args [2];
        GameManager.Instance.OnGoldLabelAni (lblGoldValue, oldGold, addGold, newGold);
    }

    private void OnDiamondsChange(object value)
    {
        // The payload here is a boxed int holding the new diamond total.
        int nowValue = (int)value;
        lblDiamondValue.text = nowValue.ToString();
    }

    public override string GetViewName()
    {
        return string.Empty;
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }

    private void OnBtnAddGoldClick()
    {
    }
}
