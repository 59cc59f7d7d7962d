/*
 * Shows the merge item granted after a video: RefreshUI takes an item ID, looks up its data and
 * fills the icon, name and two stat bars. Opening plays a sound, and the close button calls
 * OnClose, which only defers to the base view.
 */
using UnityEngine;

/// <summary>
/// 视频获取随机物品界面
/// </summary>
public class VideoGetMergeItemView : ViewBase
{
    private UILabel lblName;
    private UISprite picIcon;
    private UISprite sldEarning;
    private UISprite sldSpeed;
    private UIButton btnClose;
    private UIPanel infoPanel;

    private UIPanel effectPanel;

    private UIPanel panel;

    #region 继承父类函数

    protected override void InitView()
    {
        base.InitView();
        lblName = transform.Find("GroupInfo/lblName").GetComponent<UILabel>();
        picIcon = transform.Find("GroupInfo/picIcon").GetComponent<UISprite>();
        sldEarning = transform.Find("GroupInfo/Group_Ability/sliderEarning/picSliderFg").GetComponent<UISprite>();
        sldSpeed = transform.Find("GroupInfo/Group_Ability/sliderSpeed/picSliderFg").GetComponent<UISprite>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        panel = this.transform.GetComponent<UIPanel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // OnCancelEvent clears these handlers, so registering again after a cancel does not add a
        // second OnClose call.
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        PlaySoundManager.Instance.PlayAudio("Video_Open", 1);
    }

    public void RefreshUI(int itemID)
    {
        MergeItemData itemData = ModuleManager.GetMergeItemModule().GetDataByID(itemID);
        picIcon.spriteName = itemData.Data.cellIconName;
        lblName.text = itemData.Data.name;
        // Stats are scaled by 1000, so a speed value of 500 gives a half-filled bar.
        sldEarning.fillAmount = itemData.Data.earningValue / 1000f;
        sldSpeed.fillAmount = itemData.Data.speedValue / 1000f;
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override string GetViewName()
    {
        return "VideoGetMergeItemView";
    }

    #endregion
}
