/*
 * Plays an unlock animation for a newly reached merge item, then shows that item's detail card.
 * RefreshUI plays a sound, puts the previous level's icon on two animated sprites and restarts
 * their tweeners. When the first sprite's tween finishes, OnTweenerEnd hides the animation and
 * fills the card with the new item's icon, name, stat bars and the greyed icon of the next level.
 * The new item is kept in a field between those two calls. Closing may start guide 4 or guide 8,
 * then fires at most one pending MainView callback.
 */
using UnityEngine;

/// <summary>
/// 解锁新的物品界面
/// </summary>
public class UnLockNewMergeView : ViewBase
{
    private GameObject groupNewItem;
    private UISprite picItemIcon;
    private UISprite picNextItemIcon;
    private UILabel lblItemName;
    private UISprite sldEarning;
    private UISprite sldSpeed;
    private UISprite picLastItemIcon1;
    private UISprite picLastItemIcon2;
    private UIButton btnClose;
    private GameObject groupAni;
    public GameObject effect;
    public GameObject effectCaiDai;
    private MergeItemData newItem;

    #region 继承父类函数

    protected override void InitView()
    {
        base.InitView();
        groupNewItem = transform.Find("GroupNewItem").gameObject;
        groupAni = transform.Find("GroupAni").gameObject;

        picItemIcon = transform.Find("GroupNewItem/picItemIcon").GetComponent<UISprite>();
        picNextItemIcon = transform.Find("GroupNewItem/Group_Next/picNextItemIcon").GetComponent<UISprite>();
        picLastItemIcon1 = transform.Find("GroupAni/picItemIcon1").GetComponent<UISprite>();
        picLastItemIcon2 = transform.Find("GroupAni/picItemIcon2").GetComponent<UISprite>();
        // Only the first UITweener on the first icon is hooked, so OnTweenerEnd runs once per play
        // even though both icons animate.
        EventDelegate.Add(picLastItemIcon1.GetComponent<UITweener>().onFinished, OnTweenerEnd);
        lblItemName = transform.Find("GroupNewItem/lblItemName").GetComponent<UILabel>();
        sldEarning = transform.Find("GroupNewItem/Group_Ability/sliderEarning/picSliderFg").GetComponent<UISprite>();
        sldSpeed = transform.Find("GroupNewItem/Group_Ability/sliderSpeed/picSliderFg").GetComponent<UISprite>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        effect = transform.Find("GroupNewItem/EffectNewItem").gameObject;
        effectCaiDai = transform.Find("Effect_caidai").gameObject;
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Clear drops every click handler, so each register and cancel pair leaves the button with
        // one OnClose handler at a time.
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // The effects stay hidden through the animation and are only switched on by OnTweenerEnd
        // when the card appears.
        effect.SetActive(false);
        effectCaiDai.SetActive(false);
    }

    public void RefreshUI(MergeItemData newItem)
    {
        PlaySoundManager.Instance.PlayAudio("get_HighestDragon", 1);
        groupAni.gameObject.SetActive(true);
        // OnTweenerEnd reads this field after the tween ends, so RefreshUI must run before that
        // tween finishes.
        this.newItem = newItem;
        groupNewItem.gameObject.SetActive(false);
        // Takes the item one level below the new one; for example, unlocking level 5 animates the
        // level 4 icon on both sprites.
        MergeItemData lastItem = ModuleManager.GetMergeItemModule().GetDataByLevel(newItem.Data.level - 1);
        picLastItemIcon1.spriteName = lastItem.Data.cellIconName;
        picLastItemIcon2.spriteName = lastItem.Data.cellIconName;
        var tw1 = picLastItemIcon1.GetComponents<UITweener>();
        var tw2 = picLastItemIcon2.GetComponents<UITweener>();
        PlayTweener(tw1);
        PlayTweener(tw2);
    }

    private void PlayTweener(params UITweener[] tweener)
    {
        for (int i = 0; i < tweener.Length; i++)
        {
            // Resetting before PlayForward restarts each tween from its start, so a later unlock
            // replays the whole animation.
            tweener[i].ResetToBeginning(false);
            tweener[i].PlayForward();
        }
    }

    public void OnTweenerEnd()
    {
        groupAni.gameObject.SetActive(false);
        picItemIcon.spriteName = newItem.Data.cellIconName;
        effect.SetActive(true);
        effectCaiDai.SetActive(true);
        lblItemName.text = newItem.Data.name;
        // Stat values are divided by 1000, so an earning value of 250 gives a fill of 0.25.
        sldEarning.fillAmount = newItem.Data.earningValue / 1000f;
        sldSpeed.fillAmount = newItem.Data.speedValue / 1000f;

        MergeItemData nextItem = ModuleManager.GetMergeItemModule().GetDataByLevel(newItem.Data.level + 1);
        // A null lookup means no item exists one level up, so the next-level preview is hidden
        // instead of showing a stale icon.
        if (nextItem != null)
        {
            picNextItemIcon.gameObject.SetActive(true);
            picNextItemIcon.spriteName = nextItem.Data.grayIconName;
        }
        else
        {
            picNextItemIcon.gameObject.SetActive(false);
        }

        groupNewItem.gameObject.SetActive(true);
        TweenElement tween = null;
        tween = ViewTools.PlayTweenElement(tween, groupNewItem.transform,
            TweentriggerType._selected, 0);
    }


    /// <summary>
    /// This is an iterator, so it does nothing until run as a coroutine; it then hides the ribbon
    /// effect two seconds later.
    /// </summary>
    public System.Collections.IEnumerator CloseEffectCaiDai()
    {
        yield return new WaitForSeconds(2);
        effectCaiDai.SetActive(false);
    }

    public override void OnClose()
    {
        base.OnClose();
        // Guide 4 starts if its IsPlay is false; only when guide 4 has played is guide 8 checked
        // and started.
        if (!GameManager.Instance.guideView.GetUserGuide(4).IsPlay)
        {
            GameManager.Instance.guideView.StartGuide(4);
        }
        else if (!GameManager.Instance.guideView.GetUserGuide(8).IsPlay)
        {
            GameManager.Instance.guideView.StartGuide(8);
        }

        // At most one callback fires per close: the level-up one is checked first and gets the
        // player's current level. Each callback is set to null after it runs, so it fires only
        // once.
        if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").openLevelUpViewEvent != null)
        {
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").openLevelUpViewEvent
                .Invoke(SingletonSelf<PlayerInfo>.GetSingleton().Level);
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").openLevelUpViewEvent = null;
        }
        else if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent != null)
        {
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent.Invoke();
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShowFunctionUnLockTweenEvent = null;
        }
    }
    public override string GetViewName()
    {
        return "UnLockNewMergeView";
    }

    #endregion
}
