/*
 * Confirms a full data reset. Yes closes the SettingView and this dialog, wipes all saved player
 * data, then loads the scene given by PlayerPrefsTool.SceneID. No and the close button only close
 * the dialog.
 */
using UnityEngine;

/// <summary>
/// 任务重置面板
/// </summary>
public class QuestDataView : ViewBase
{
    private UIButton btnYes;
    private UIButton btnNo;
    private UIButton btnClose;

    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnYes = transform.Find("GroupButton/btnYES").GetComponent<UIButton>();
        btnNo = transform.Find("GroupButton/btnNO").GetComponent<UIButton>();
        // Handlers are added once in InitView rather than in OnRegisterEvent, and this class never
        // clears them.
        btnYes.onClick.Add(new EventDelegate(OnBtnYesClick));
        btnNo.onClick.Add(new EventDelegate(()=>{OnBtnNoClick();}));
        btnClose.onClick.Add(new EventDelegate(OnBtnNoClick));
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }
    private void OnBtnYesClick()
    {
        // Both dialogs are closed before the data is cleared and the scene is loaded.
        SingletonSelf<ViewManager>.GetSingleton().CloseView("SettingView");
        OnBtnNoClick();
        PlayerPrefsTool.ClearAllData();
        GameManager.Instance.GoToScene(PlayerPrefsTool.SceneID);
    }
    private void OnBtnNoClick()
    {
        OnClose();
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override string GetViewName()
    {
        return "QuestDataView";
    }
}
