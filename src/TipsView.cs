/*
 * Shows a short message popup: the static ShowTips plays an error sound, opens the view and sets
 * its text, and a coroutine closes the view two seconds later.
 */
using System.Collections;
using UnityEngine;

public class TipsView : ViewBase
{
    private UILabel label_prompt;
    public TipsView()
    {
    }
    public static void ShowTips(string text)
    {
        PlaySoundManager.Instance.PlayAudio("error_Tips",1);
        var view= SingletonSelf<ViewManager>.GetSingleton().OpenView<TipsView>("TipsView");
        view.Show(text);
    }

    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }
    protected override void InitView()
    {
        base.InitView();
        label_prompt = transform.Find("Label").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        OnRefresh();
    }

    private void OnRefresh()
    {
    }

    public void Show(string text)
    {
        label_prompt.text = text;
        // Stopping before starting restarts the two-second timer, so a second message extends the
        // display. Unity only stops a coroutine by name if it was started by name, hence the
        // string form.
        StopCoroutine("DelayMiss");
        StartCoroutine("DelayMiss");
    }
    IEnumerator DelayMiss()
    {
        yield return new WaitForSeconds(2f);
        SingletonSelf<ViewManager>.GetSingleton().CloseView("TipsView");
    }

    public override string GetViewName()
    {
        return "TipsView";
    }
}
