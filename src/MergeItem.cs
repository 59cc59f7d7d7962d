/*
 * Runs one merge piece sitting in a grid cell. It shows the icon and level of a MergeItemData, and
 * it can be covered by a box that opens on its own after 4 seconds or when clicked. The piece is
 * grayed out while its dragon is on the runway, and it plays the merge tweens. RefreshItem sets
 * the data and the box state and schedules OpenBox. OpenBox plays the box tween, whose finish
 * calls OpenIcon, and OnMerge upgrades the piece to the next level. Init looks up the children, so
 * it has to run before RefreshItem or IsRunState is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MergeItem : ItemBase
{
    public UISprite picIcon;
    UILabel lblLevel;
    public MergeItemData mergeItemData;
    UISprite picMask;
    UIButton btnClick;
    //色子
    GameObject objBox;
    UISprite picBox;
    public ItemDragDrop dragItem;
    UISprite picTweenIcon1, picTweenIcon2;
    /// <summary>
    /// True while this piece's dragon is out on the runway. Set it through IsRunState so that the
    /// drag, mask and tint stay in step.
    /// </summary>
    public bool isRunState = false;//是否在跑道上
    GameObject objEffect;
    /// <summary>
    /// Copied from the parent CellItem's index on each RefreshItem.
    /// </summary>
    public int dragIndex = -1;

    protected override void Start()
    {
        base.Start();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDragItemStart, OnDragItemStart);
    }

    protected override void Init()
    {
        base.Init();
        this.picIcon = transform.Find("picIcon").GetComponent<UISprite>();
        this.lblLevel = transform.Find("lblLevel").GetComponent<UILabel>();
        this.picMask = transform.Find("picMask").GetComponent<UISprite>();
        this.picBox = transform.Find("picBox/picBox_Image").GetComponent<UISprite>();
        this.objBox = transform.Find("picBox").gameObject;
        // The box tween stays disabled until OpenBox plays it. Its onFinished is wired to
        // OpenIcon, so the end of the tween is what reveals the icon.
        objBox.GetComponent<UITweener>().enabled = false;
        EventDelegate.Add(objBox.GetComponent<UITweener>().onFinished, OpenIcon);
        tag = "MergeItem";
        this.picTweenIcon1 = transform.Find("picTweenIcon1").GetComponent<UISprite>();
        this.picTweenIcon2 = transform.Find("picTweenIcon2").GetComponent<UISprite>();
        this.dragItem = GetComponent<ItemDragDrop>();
        this.btnClick = transform.GetComponent<UIButton>();
        this.objEffect = transform.Find("Effect_GoldShan").gameObject;
        // Goes through the property, so the drag component, mask and icon color start in the
        // off-runway state. This needs dragItem, picMask and picIcon to be assigned above.
        IsRunState = false;
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        this.btnClick.onClick.Add(new EventDelegate(OnBtnBackClick));
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        this.btnClick.onClick.Clear();
        // Also removes the drag-start listener that Start added.
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDragItemStart, OnDragItemStart);
    }

    public bool isBox = false;
    public bool IsBox
    {
        get
        {
            return isBox;
        }
        set
        {
            isBox = value;
        }
    }

    /// <summary>
    /// 刷新item
    /// </summary>
    public void RefreshItem(MergeItemData mergeItemData, bool isBox, bool isBuy, bool isGolden)
    {
        Vector3 pos;
        if (mergeItemData.Data.level - 1 >= GameManager.Instance.listCellDrogonPos.Count)
        {
            pos = Vector3.zero;
        }
        else
        {
            pos = GameManager.Instance.listCellDrogonPos[mergeItemData.Data.level - 1];
        }
        // Reads the parent CellItem, so the item must already sit under a cell when it is
        // refreshed.
        dragIndex = GetCellItem.CellIndex;
        this.mergeItemData = mergeItemData;
        // Hidden while boxed; OpenIcon shows it again.
        picIcon.gameObject.SetActive(!isBox);
        picIcon.spriteName = mergeItemData.Data.cellIconName;
        lblLevel.text = mergeItemData.Data.level.ToString();
        IsBox = isBox;
        if (isBox)
        {
            objBox.SetActive(true);
            // The buy path always uses its own box sprite and leaves the glow effect as it was.
            // Otherwise a golden box gets its sprite and the glow, and a plain box gets neither.
            if (isBuy)
            {
                picBox.spriteName = "yupao01";
            }
            else
            {
                objEffect.SetActive(isGolden);
                if (isGolden)
                    picBox.spriteName = "yupao03";
                else
                    picBox.spriteName = "yupao02";
            }
            // Schedules OpenBox after 4 seconds. The handle is kept so a click can cancel it.
            openBoxCoroutine=StartCoroutine(YiledOpenBox());
        }
        else
        {
            objBox.SetActive(false);
        }
    }

    /// <summary>
    /// 当前是第几个格子
    /// </summary>
    public CellItem GetCellItem
    {
        get
        {
            // Null when the parent has no CellItem.
            return transform.parent.GetComponent<CellItem>();
        }
    }

    /// <summary>
    /// 是否在跑道状态
    /// </summary>
    public bool IsRunState
    {
        get
        {
            return isRunState;
        }
        set
        {
            isRunState = value;
            // Dragging is switched off and the mask overlay is shown while on the runway.
            this.dragItem.enabled = !isRunState;
            this.picMask.gameObject.SetActive(isRunState);
            if (isRunState)
            {
                // 152/255 is about 0.596, a uniform gray tint for a piece whose dragon is out
                // running.
                float grayColor = 152.0f / 255.0f;
                picIcon.color = new Color(grayColor, grayColor, grayColor);
            }
            else
            {
                picIcon.color = new Color(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// 合成
    /// </summary>
    public void OnMerge()
    {
        // Undoes the 0.7 alpha that PlayMergeTween set. This happens even when no higher level
        // exists.
        picIcon.alpha = 1;
        var curMergeItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(mergeItemData.Data.level + 1);
        // Null when there is no next level; then the merge does nothing further.
        if (curMergeItemData != null)
        {
            GameManager.Instance.OnMergeItem(null);
            // Only a level above the highest one unlocked counts as new. For example, with
            // UnLockMaxItemLevel 5, merging into level 6 opens the unlock view and raises the
            // record to 6.
            if (curMergeItemData.Data.level > SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel)
            {
                // If the new level matches the last entry in listData, ComingSoon also opens 2
                // seconds later.
                if (curMergeItemData.Data.level == ModuleManager.GetMergeItemModule().listData[ModuleManager.GetMergeItemModule().listData.Count - 1].Data.level)
                    StartCoroutine(YieldOpenPrompt());
                var view = SingletonSelf<ViewManager>.GetSingleton().OpenView<UnLockNewMergeView>("UnLockNewMergeView");
                view.RefreshUI(ModuleManager.GetMergeItemModule().GetDataByLevel(curMergeItemData.Data.level));
                SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel = curMergeItemData.Data.level;
                GameManager.Instance.CheckSceneOpen();
                SDKManager.LogEvent("Dragon_Level", curMergeItemData.Data.level.ToString());
            }
            PlaySoundManager.Instance.PlayAudio("get_MergeDragon", 1);
            PoolManager.instance.poolEffect.DoSpawnNew("EffectNewItem", transform, new Vector3(0, 25.0f, 0), 1.2f);
            // Redraws the piece as a plain, unboxed item of the new level.
            RefreshItem(curMergeItemData, false, false, false);
        }
    }

    private IEnumerator YieldOpenPrompt()
    {
        yield return new WaitForSeconds(2);
        SingletonSelf<ViewManager>.GetSingleton().OpenView<ComingSoonView>("ComingSoonView");
    }

    /// <summary>
    /// 拖动合成物品开始
    /// </summary>
    private void OnDragItemStart(object mData)
    {

    }
    /// <summary>
    /// Handle to the pending auto-open, so a click can stop it.
    /// </summary>
    Coroutine openBoxCoroutine = null;
    IEnumerator YiledOpenBox()
    {
        yield return new WaitForSeconds(4);
        OpenBox();
    }
    /// <summary>
    /// 打开蛋
    /// </summary>
    void OpenBox()
    {
        // The box only opens while guide step 5 reports IsPlay; otherwise this call does nothing.
        if (GameManager.Instance.guideView.GetUserGuide(5).IsPlay)
        {//是引导期间
            PlaySoundManager.Instance.PlayAudio("egg_Open", 1);
            UITweener tweener = objBox.GetComponent<UITweener>();
            // Rewinds first so the tween replays from its start.
            tweener.ResetToBeginning();
            tweener.PlayForward();
            GameManager.Instance.guideView.CloseGuide(6);
            if (!GameManager.Instance.guideView.GetUserGuide(7).IsPlay)
            {
                //开始第七的引导
                GameManager.Instance.guideView.StartGuide(7);
            }
        }
    }
    /// <summary>
    /// Set on the first click on a box so that later clicks don't call OpenBox again. It is cleared
    /// when OpenIcon runs.
    /// </summary>
    bool isClick = false;
    /// <summary>
    /// Runs when the box tween finishes. It clears the box state and shows the icon with a sound
    /// and a spawn effect.
    /// </summary>
    public void OpenIcon()
    {
        isClick = false;
        IsBox = false;
        objBox.SetActive(false);
        picIcon.gameObject.SetActive(true);
        objEffect.SetActive(false);
        PlaySoundManager.Instance.PlayAudio("get_OpenDradon", 1);
        PoolManager.instance.poolEffect.DoSpawnNew("EffectNewItem", transform, new Vector3(0, 25.0f, 0), 1);
    }
    void OnBtnBackClick()
    {
        if (IsBox && !isClick)
        {//是色子
            // Stops the pending 4-second auto-open so that OpenBox isn't reached a second time.
            if (openBoxCoroutine != null)
            {//停止自动触发
                StopCoroutine(openBoxCoroutine);
                openBoxCoroutine = null;
            }
            isClick = true;
            OpenBox();
        }
        else if (IsRunState)
        {
            // Clicking a runway piece recalls it. Clearing the state restores drag and color.
            // Guide 5 is closed, and after the guide handling OnRunwayRemoveItem is broadcast with
            // this item.
            IsRunState = false;
            //运营条
            GameManager.Instance.guideView.CloseGuide(5);
            if (!GameManager.Instance.guideView.GetUserGuide(6).IsPlay)
            {
                SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").CreateGuideItem(2, 3, true);
                // The UI camera is disabled to block input until YieldStartGuide turns it back on
                // 0.7 seconds later and starts guide 6.
                GameManager.Instance.uicamera.enabled = false;
                StartCoroutine(YieldStartGuide());
            }
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRunwayRemoveItem, this);
        }
    }
    IEnumerator YieldStartGuide()
    {
        yield return new WaitForSeconds(.7f);
        GameManager.Instance.uicamera.enabled = true;
        GameManager.Instance.guideView.StartGuide(6);
    }

    /// <summary>
    /// 开始进行物品的合成动画
    /// </summary>
    public void PlayMergeTween()
    {
        // Dims the base icon while two copies play the selected tween. PlayMergeSuccessTween hides
        // the copies, and OnMerge restores alpha to 1.
        picIcon.alpha = .7f;
        picTweenIcon1.spriteName = mergeItemData.Data.cellIconName;
        picTweenIcon2.spriteName = mergeItemData.Data.cellIconName;
        picTweenIcon1.gameObject.SetActive(true);
        picTweenIcon2.gameObject.SetActive(true);
        TweenElement tweenElement = null;
        // Each call gets a fresh null TweenElement, and the returned element is not kept.
        tweenElement = ViewTools.PlayTweenElement(tweenElement, picTweenIcon1.transform, TweentriggerType._selected);
        TweenElement tweenElement2 = null;
        tweenElement2 = ViewTools.PlayTweenElement(tweenElement2, picTweenIcon2.transform, TweentriggerType._selected);
    }

    /// <summary>
    /// 合成成功
    /// </summary>
    public void PlayMergeSuccessTween()
    {
        picTweenIcon1.gameObject.SetActive(false);
        picTweenIcon2.gameObject.SetActive(false);
        TweenElement tweenElement = null;
        tweenElement = ViewTools.PlayTweenElement(tweenElement, picIcon.transform, TweentriggerType._selected);
    }
}
