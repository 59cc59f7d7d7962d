/*
 * Overlay view that closes itself 60 seconds after each opening. Awake sets IsMutex to false.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class LoadingStoreView : ViewBase
{
    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }

    protected override void InitView()
    {
        base.InitView();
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
        Show();
    }

    void OnRefresh()
    {
        
    }

    public void Show()
    {
        // Stopping by name first means reopening restarts the 60-second timer instead of running
        // two timers. Name-based StopCoroutine only stops coroutines started with the same string.
        StopCoroutine("DelayMiss");
        StartCoroutine("DelayMiss");
    }
    IEnumerator DelayMiss()
    {
        yield return new WaitForSeconds(60f);
        SingletonSelf<ViewManager>.GetSingleton().CloseView("LoadingStoreView");
    }
    public override string GetViewName()
    {
        return ViewName.LoadingStoreView;
    }
}
