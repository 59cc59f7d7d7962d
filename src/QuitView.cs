/*
 * Two-button confirmation dialog: Yes calls Application.Quit, which ends the player application
 * but is ignored when running in the Unity editor, and No closes the dialog through ViewBase's
 * OnClose.
 */
using DG.Tweening;
using UnityEngine;


public class QuitView : ViewBase
{
    UIButton btnYes;
    UIButton btnNo;

    protected override void InitView()
    {
        base.InitView();
        btnYes = transform.Find("GroupButton/btnYes").GetComponent<UIButton>();
        btnNo = transform.Find("GroupButton/btnNo").GetComponent<UIButton>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnYes.onClick.Add(new EventDelegate(OnBtnYesClick));
        btnNo.onClick.Add(new EventDelegate(OnBtnNoClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    private void OnBtnYesClick()
    {
        Application.Quit();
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
        return "QuitView";
    }
}
