/*
 * Shows the quest list with gold and diamond counters, filling a pool of QuestsItem rows from the
 * quests module's data. OnOpen fills the counters and calls OnRefreshQuestsList, which reuses
 * pooled rows for each quest not yet received and creates new rows only when the pool runs short.
 * Dispatcher events and QuestsModule's data-change event are hooked in OnRegisterEvent and
 * unhooked in OnCancelEvent, so those two calls must stay paired. Gold and diamond reward events
 * open RewardView with the matching icon and amount, and closing hands gold updates back to
 * MainView.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;


public class QuestsView : ViewBase
{

    /// <summary>
    /// Public so other code can reach it, but hidden in the Inspector because InitView assigns it
    /// by path.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UIScrollView scrollView;
    UIGrid grid;
    GameObject Group_Complish;

    UIButton btnClose;
    UILabel lblGoldValue;
    UILabel lblDiamondValue;
    AddCurrencyTween.Currency currency;

    /// <summary>
    /// Row pool that only grows: rows for quests that are no longer listed are hidden and kept for
    /// reuse, not destroyed.
    /// </summary>
    List<QuestsItem> listItem = new List<QuestsItem>();

    /// <summary>
    /// Each widget is found by a fixed hierarchy path, so a renamed child makes Find return null
    /// and the GetComponent call on it throw.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        scrollView = transform.Find("GroupList/Scroll View").GetComponent<UIScrollView>();

        grid = transform.Find("GroupList/Scroll View/Grid").GetComponent<UIGrid>();

        Group_Complish = transform.Find("Group_Complish").gameObject;

        lblGoldValue = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamondValue = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        btnClose = transform.Find("Group_Title/btnClose").GetComponent<UIButton>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnReceiveQuestsReward, OnReceiveQuestsReward);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRefreshQuestsList, OnRefreshQuestsList);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        // OnCancelEvent clears this list, so registering again after a reopen does not add the
        // handler twice.
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        // This is a static event, so the subscription must be removed in OnCancelEvent or the
        // event keeps a reference to this view.
        QuestsModule.OnQuestsDataChangeEvent += OnQuestsDataChange;
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnReceiveQuestsReward, OnReceiveQuestsReward);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRefreshQuestsList, OnRefreshQuestsList);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        QuestsModule.OnQuestsDataChangeEvent -= OnQuestsDataChange;
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        lblGoldValue.text = ViewTools.GoldToString(PlayerInfo.GetSingleton().Gold);
        lblDiamondValue.text = PlayerInfo.GetSingleton().Diamonds.ToString();
        // Passes null because the handler never reads its argument.
        OnRefreshQuestsList(null);
    }

    /// <summary>
    /// Hides every pooled row, then walks listData in order and gives each unreceived quest the
    /// next row index. For example, with 3 pooled rows and 5 unreceived quests, rows 0-2 are
    /// refreshed and shown and two rows are instantiated; with 1 unreceived quest, only row 0 is
    /// shown. Received quests are skipped without using an index, so the visible rows stay
    /// contiguous.
    /// </summary>
    public void OnRefreshQuestsList(object value)
    {
        QuestsItem item = null;
        int index = 0;
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].SetActive(false);
        }

        for (int i = 0; i < ModuleManager.GetQuestsModule().listData.Count; i++)
        {
            QuestsData questsData = ModuleManager.GetQuestsModule().listData[i];
            if (questsData.IsReceive == true)
            {
                continue;
            }
            else
            {
                // Here index equals listItem.Count, so the new row is added exactly at position
                // index.
                if (index >= listItem.Count)
                {
                    item = GameObject.Instantiate<QuestsItem>(ResourceManager.Load<QuestsItem>(string.Format("{0}QuestsItem", "Prefab/Game/UI/UIItem/")));
                    // Parenting to the grid and resetting scale and position lets the grid lay the
                    // row out like the reused ones.
                    item.transform.parent = grid.transform;
                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = Vector3.zero;
                    item.OnRefresh(questsData);
                    listItem.Add(item);
                }
                else
                {
                    listItem[index].OnRefresh(questsData);
                    listItem[index].SetActive(true);
                }
                index += 1;
            }
        }
        // Asks the NGUI grid to lay out the active rows again on its next update, after rows have
        // been shown or hidden above.
        grid.repositionNow = true;
        // The completion group shows only when no row was filled, that is when every quest is
        // received or the list is empty.
        Group_Complish.SetActive(index == 0);
    }
    public override void OnClose()
    {
        base.OnClose();
        // After this view closes, MainView subscribes its gold event again.
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").RegisterGoldEvent();
    }

    /// <summary>
    /// value must be a QuestsData, or the cast throws. Only Diamonds and Gold rewards store a
    /// currency and open RewardView; any other reward type does nothing here.
    /// </summary>
    void OnReceiveQuestsReward(object value)
    {
        QuestsData questsData = (QuestsData)value;

        if (questsData.RewardType == CurrencyType.Diamonds)
        {
            currency = AddCurrencyTween.Currency.Diamond;
            RewardView.ShowReward("UI_zhuanpan_icon_04", string.Format("+{0}", questsData.RewardValue), OnBtnRewardClick);
        }
        else if (questsData.RewardType == CurrencyType.Gold)
        {
            currency = AddCurrencyTween.Currency.Gold;
            RewardView.ShowReward("UI_Icon_13", string.Format("+{0}", questsData.RewardValue), OnBtnRewardClick); ;
        }
    }

    void OnBtnRewardClick()
    {
    }

    /// <summary>
    /// Refreshes only rows already in the pool whose quest id matches. A changed quest without a
    /// row is left for the next full list refresh, and a hidden row with a matching id is refreshed
    /// as well.
    /// </summary>
    void OnQuestsDataChange(List<QuestsData> listChangeData)
    {
        for (int i = 0; i < listChangeData.Count; i++)
        {
            QuestsItem item = GetItemByID(listChangeData[i].Data.id);
            if (item != null)
            {
                item.OnRefresh(listChangeData[i]);
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first row with a matching id, skipping rows whose Data is null.
    /// </summary>
    QuestsItem GetItemByID(int id)
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].Data != null && listItem[i].Data.Data.id == id)
            {
                return listItem[i];
            }
        }

        return null;
    }

    /// <summary>
    /// value must be an object[] of three boxed doubles in the order old, added, new; any other
    /// shape makes a cast throw.
    /// </summary>
    void OnGoldChange(object value)
    {
        object[] args = (object[])value;
        double oldGold = (double)args[0];
        double addGold = (double)args[1];
        double newGold = (double)args[2];
        GameManager.Instance.OnGoldLabelAni(lblGoldValue, oldGold, addGold, newGold);
    }

    /// <summary>
    /// value must be a boxed int; the label is set directly without animation.
    /// </summary>
    void OnDiamondsChange(object value)
    {
        int diamonds = (int)value;
        lblDiamondValue.text = diamonds.ToString();
    }
}
