/*
 * Shows a shop panel with two tabs: a filtered list of merge items for sale and a list of addition
 * props. Each list keeps a pool of item instances that grows as needed; a refresh hides every
 * pooled item, then reactivates and refills the first N. OnOpen subscribes to gold, diamond and
 * prop-refresh events, rebuilds both lists and shows the dragon tab. OnClose removes exactly those
 * subscriptions. The RefreshShopItem listener lives from OnRegisterEvent to OnCancelEvent instead.
 * The video reward flow needs OnVideoRewardItemID to store an item id before DoReward spends it,
 * resets it to -1 and closes the view.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

//主界面商店界面
public class ShopView : ViewBase
{
    private UIGrid shopGrid;
    private UIButton btnClose;
    private UILabel lblDiamond;
    private UILabel lblGold;
    private UIScrollView dragonScrollView;
    private UIScrollView otherScrollView;
    private UIButton btnAddDiamond;
    /// <summary>
    /// Cleared to false on every OnOpen and in DoReward; it is public, so other code can set it.
    /// </summary>
    public bool isClickVideo;
    /// <summary>
    /// Pooled shop entries under shopGrid. They are only hidden, never destroyed, so the pool size
    /// equals the largest shown list so far.
    /// </summary>
    private List<ShopMergeItem> listItem = new List<ShopMergeItem>();

    private UIGrid otherGrid;//引导道具
    private List<AdditionPropItem> listAdditionPropItem = new List<AdditionPropItem>();//引导道具

    private UIButton btnDragonGrid;
    private UIButton btnOtherGrid;
    public ShopView()
    {

    }
    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }
    protected override void InitView()
    {
        base.InitView();
        shopGrid = transform.Find("GroupList/ScrollViewDragon/ShopGrid").GetComponent<UIGrid>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        lblGold = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamond = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        dragonScrollView= transform.Find("GroupList/ScrollViewDragon").GetComponent<UIScrollView>();
        otherScrollView= transform.Find("GroupList/ScrollViewOther").GetComponent<UIScrollView>();
        btnAddDiamond = transform.Find("GroupUp/btnAddDiamond").GetComponent<UIButton>();
        otherGrid = transform.Find("GroupList/ScrollViewOther/OtherGrid").GetComponent<UIGrid>();
        btnDragonGrid = transform.Find("GroupList/GroupButton/btnDragon").GetComponent<UIButton>();
        btnOtherGrid = transform.Find("GroupList/GroupButton/btnOther").GetComponent<UIButton>();

        // Hidden as soon as it is found, so its click handler added in OnRegisterEvent can only
        // fire if something activates the button again.
        btnAddDiamond.gameObject.SetActive(false);
        
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Added here rather than in OnOpen, so this listener stays subscribed while the view is
        // closed and is removed only in OnCancelEvent.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.RefreshShopItem, OnShowFreeTag);
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnAddDiamond.onClick.Add(new EventDelegate(OnClickAddDiamon));
        btnDragonGrid.onClick.Add(new EventDelegate(OnBtnDragonGridClick));
 
        btnOtherGrid.onClick.Add(new EventDelegate(OnBtnOtherGridClick));
    }

    

   public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.RefreshShopItem, OnShowFreeTag);
        btnAddDiamond.onClick.Clear();
        btnClose.onClick.Clear();
        btnDragonGrid.onClick.Clear();
        btnOtherGrid.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        isClickVideo = false;
        // Both scroll panels are set 5 above this view's own UIPanel depth so NGUI draws them on
        // top. The depth is read again on every open.
        dragonScrollView.panel.depth = transform.GetComponent<UIPanel>().depth + 5;
        otherScrollView.panel.depth = transform.GetComponent<UIPanel>().depth + 5;
        // Each of these three subscriptions has a matching removal in OnClose; adding one here
        // without removing it there would keep it alive after close.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnAdditionPropRefresh, OnRefreshOtherList);
        OnRefresh();
        // Runs after OnRefresh because it reads listItem, which OnRefresh has just filled.
        OnShowFreeTag(null);
        OnRefreshOtherList(null);
        otherScrollView.gameObject.SetActive(false);
        dragonScrollView.gameObject.SetActive(true);
    }

    private void OnBtnDragonGridClick()
    {
        otherScrollView.gameObject.SetActive(false);
        dragonScrollView.gameObject.SetActive(true);
        // The dragon tab rebuilds its list on every switch. The other tab shows whatever
        // OnRefreshOtherList built at open or on the last OnAdditionPropRefresh.
        OnRefresh();
    }
    private void OnBtnOtherGridClick()
    {
        otherScrollView.gameObject.SetActive(true);
        dragonScrollView.gameObject.SetActive(false);
    }

    /// <summary>
    /// 免费标签
    /// </summary>
    private void OnShowFreeTag(object value)
    {
        //判断 是否还有免费获得的合成物
        int level = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel).
            Data.videoGetLevel;
        // The target level is videoGetLevel from the data row for the player's highest unlocked
        // item level. Every button is first turned off, hidden pooled items included. Then at most
        // one is turned on, the first item whose merge level matches, and only while isVideoReward
        // is true. Example: videoGetLevel 5 lights only the first level-5 entry.
        MergeItemData mergeData = null;
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].SetBtnVideoActive(false);
        }
        for (int i = 0; i < listItem.Count; i++)
        {
            mergeData = listItem[i].MData.GetMergeItemData;
            if (GameManager.Instance.isVideoReward && level == mergeData.Data.level)
            {
                listItem[i].SetBtnVideoActive(GameManager.Instance.isVideoReward);
                break;
            }
        }
    }

    /// <summary>
    /// 刷新龙
    /// </summary>
    private void OnRefresh()
    {
        // Both labels are read straight from PlayerInfo: gold goes through GoldToString, diamonds
        // are printed as a plain integer.
        lblDiamond.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        
        // All pooled items are hidden first, so entries beyond the new list length stay hidden
        // after the loop.
        CloseAllItem();
        List<ShopItemData> list = ModuleManager.GetShopModule().listData;
        
         int maxDragonLevel = GameManager.Instance.GetMaxDragonLevel();
        // A max level of 0 disables filtering; otherwise only entries at or below it remain, in
        // their original order. Example: max 4 with entries at levels 1–6 shows levels 1–4.
        List<ShopItemData> shownList = maxDragonLevel ==0 ? list : list.FindAll(it => it .GetMergeItemData.Data.level <= maxDragonLevel);
        for (int i = 0; i < shownList.Count; i++)
        {
            // The pool grows only when the index passes its size. A new instance is parented to
            // shopGrid with zero local position and unit scale, then filled like a reused one.
            if (i >= listItem.Count)
            {
                ShopMergeItem item = GameObject.Instantiate(ResourceManager.Load<ShopMergeItem>(string.Format("{0}{1}", "Prefab/Game/UI/UIItem/", "ShopMergeItem")));
                item.transform.parent = shopGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.OnRefresh(shownList[i], i, shownList.Count);
                listItem.Add(item);
            }
            else
            {
                listItem[i].gameObject.SetActive(true);
                listItem[i].OnRefresh(shownList[i], i, shownList.Count);
            }
        }
    }

    /// <summary>
    /// 金币改变
    /// </summary>
    private void OnGoldChange(object value)
    {
        // Expects an object[] holding three boxed doubles: old, added and new gold. Any other
        // shape throws InvalidCastException.
        object[] args = (object[])value;
        double oldGold = (double)args[0];
        double addGold = (double)args[1];
        double newGold = (double)args[2];
        GameManager.Instance.OnGoldLabelAni(lblGold, oldGold, addGold, newGold);
    }

    /// <summary>
    /// 钻石改变
    /// </summary>
    /// <param name="value"></param>
    private void OnDiamondsChange(object value)
    {
        // The payload must be a boxed int; unboxing any other type throws.
        int diamond = (int)value;
        lblDiamond.text = diamond.ToString();
    }

    private void CloseAllItem()
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
    }
    private void OnBtnCloseClick()
    {
        // Only the close button calls SetGameTimes and CheckInterstitial; closing through DoReward
        // skips both.
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
        GameManager.Instance.SetGameTimes();
        GameManager.Instance.CheckInterstitial();
    }

    /// <summary>
    /// Stays 0 until OnVideoRewardItemID sets it, and goes back to -1 after DoReward uses it.
    /// </summary>
    private int videoRewardId;//观看视频奖励的合成物ID
    /// <summary>
    /// 观看视频奖励类型
    /// </summary>
    public void OnVideoRewardItemID(int itemId)
    {
        videoRewardId = itemId;
    }
    /// <summary>
    /// Clears the video flags, asks for the merge item with type Buy, starts the cooldown, hides
    /// the MainView title and every video button, and opens the result view for the same id. Order
    /// matters: the id must still be set when RefreshUI reads it.
    /// </summary>
    public void DoReward()
    {
        isClickVideo = false;
        GameManager.Instance.isVideoReward = false;
        //创建对应等级合成物体
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, new object[] { CreateItemType.Buy, videoRewardId });
        //倒计时
        GameManager.Instance.videoRewardCd = GameConfigSelf.VideoRewardCD;
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShopVideoRewardTitle(false);
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].SetBtnVideoActive(false);
        }
        //打开界面显示创建的合成物体
        SingletonSelf<ViewManager>.GetSingleton().OpenView<VideoGetMergeItemView>("VideoGetMergeItemView").RefreshUI(videoRewardId);
        videoRewardId = -1;
        // Calls OnClose directly rather than the close-button path.
        OnClose();
    }
    /// <summary>
    /// 点击购买钻石
    /// </summary>
    private void OnClickAddDiamon()
    {
    }

    /// <summary>
    /// 刷新其他增益道具列表
    /// </summary>
    /// <param name="value"></param>
    private void OnRefreshOtherList(object value)
    {
        // Pools the same way as OnRefresh, but under otherGrid and with no level filter; every
        // entry of the module's list is shown.
        List<AdditionPropData> list = ModuleManager.GetAdditionPropModule().listData;
        CloseAllAdditionPropItem();
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= listAdditionPropItem.Count)
            {
                AdditionPropItem item = GameObject.Instantiate(ResourceManager.Load<AdditionPropItem>(string.Format("{0}{1}", "Prefab/Game/UI/UIItem/", "AdditionPropItem")));
                item.transform.parent = otherGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.OnRefresh(list[i]);
                listAdditionPropItem.Add(item);
            }
            else
            {
                listAdditionPropItem[i].gameObject.SetActive(true);
                listAdditionPropItem[i].OnRefresh(list[i]);
            }
        }
    }
    /// <summary>
    /// 关闭其他道具列表
    /// </summary>
    private void CloseAllAdditionPropItem()
    {
        for (int i = 0; i < listAdditionPropItem.Count; i++)
        {
            listAdditionPropItem[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Removes the three open-time subscriptions, leaving RefreshShopItem alone, then calls
    /// MainView.RegisterGoldEvent after this view's own gold listener is gone.
    /// </summary>
    public override void OnClose()
    {

        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnAdditionPropRefresh, OnRefreshOtherList);
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").RegisterGoldEvent();
    }

    public override string GetViewName()
    {
        // OnBtnCloseClick passes this same string to CloseView.
        return "ShopView";
    }
}
