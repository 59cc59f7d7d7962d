/*
 * Placeholder screen whose only control is a close button. The button's click is wired straight to
 * OnClose when events are registered and is cleared when they are cancelled.
 */
using UnityEngine;

public class ComingSoonView : ViewBase
{
    private UIButton btnClose;
    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
    }

    public override string GetViewName()
    {
        return "ComingSoonView";
    }
}
