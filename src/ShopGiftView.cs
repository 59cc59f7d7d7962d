/*
 * Shop screen with an optional limited-gift list and a diamond-pack grid, both filled from
 * ShopModule configs and bought by config ID through BuyItem. OnOpen tints the background for the
 * current scene, subscribes to gold and diamond events that OnClose removes, loads both config
 * lists and the gift time left, calls OnRefresh and starts a one-second countdown. OnRefresh
 * reuses pooled item objects for each list, places the gift section at a fixed spot and the
 * diamond section below it. When the countdown reaches zero it calls OnRefresh again, which checks
 * whether the gift section is still open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using UnityEngine;

public class ShopGiftView : ViewBase
{
    UIButton btnClose;
    UILabel lblDiamond;
    UILabel lblGold;
    UIScrollView scrollView;

    /// <summary>
    /// Plays the diamond gain effect in OnDiamondsChange.
    /// </summary>
    AddCurrencyTween addCurrencyTween;
    UISprite picBg_Main;

    ShopContentView giftView;
    ShopContentView diamonView;
    List<ShopMergeItem> listItem = new List<ShopMergeItem>();

    /// <summary>
    /// Seconds left on the limited gift; the countdown coroutine lowers it by one each second.
    /// </summary>
    int giftLimitTime;
    /// <summary>
    /// Timer label of the last gift row built, which the countdown writes to.
    /// </summary>
    UILabel giftLimitLable;

    private List<Shop_Config> giftData = new List<Shop_Config>();
    private List<Shop_Config> diamonData = new List<Shop_Config>();
    private List<Shop_Gift_Item> giftItemList = new List<Shop_Gift_Item>();
    private List<Shop_Diamon_Item> diamonItemList = new List<Shop_Diamon_Item>();

    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }

    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("GroupClose/btnClose").GetComponent<UIButton>();

        lblGold = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamond = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();

        scrollView = transform.Find("GroupList/Scroll View").GetComponent<UIScrollView>();
        addCurrencyTween = transform.Find("AddCurrencyTween").GetComponent<AddCurrencyTween>();
        giftView = transform.Find("GroupList/Scroll View/GiftView").GetComponent<ShopContentView>();
        diamonView = transform.Find("GroupList/Scroll View/DiamonView").GetComponent<ShopContentView>();
        // The diamond list's item template is a diamond pack (the prefab's Inspector value).
        diamonView.shopItem = diamonView.shopItem as Shop_Diamon_Item ?? diamonView.shopItem.gameObject.AddComponent<Shop_Diamon_Item>();
        picBg_Main = transform.Find("GroupBackGround/picBg_Main").GetComponent<UISprite>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // SceneID counts from 1 here: scene 1 uses MainBGColors[0], and a SceneID of 0 or beyond
        // the array's length throws.
        picBg_Main.color = GameConfigSelf.MainBGColors[PlayerPrefsTool.SceneID - 1];
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);

        // In NGUI a panel with a higher depth draws on top, so the list renders five levels above
        // this view's own panel.
        scrollView.panel.depth = GetComponent<UIPanel>().depth + 5;

        // The out parameters replace both lists with fresh configs on every open.
        ModuleManager.GetShopModule().GetShopConfigs(out giftData, out diamonData);
        giftLimitTime = ModuleManager.GetShopModule().GetLeftLimitGiftTime();
        OnRefresh(null);

        StartCoroutine(TimerLimitGift());
    }

    /// <summary>
    /// value is not read; callers pass null. The gift section is placed at (153, 100) and the
    /// diamond section starts at the y left after it.
    /// </summary>
    private void OnRefresh(object value)
    {
        lblDiamond.text = PlayerInfo.GetSingleton().Diamonds.ToString();
        lblGold.text = ViewTools.GoldToString(PlayerInfo.GetSingleton().Gold);

        int space = 30;
        int giftCount = 0;

        float x = 153, y = 100;

        bool isOpenLimitGift = ModuleManager.GetShopModule().IsOpenLimitGift();
        if (isOpenLimitGift)
        {
            giftCount = giftData.Count;
            // The template is hidden; clones are activated by GetObjT, so the template itself
            // never shows as a row.
            giftView.shopItem.gameObject.SetActive(false);
            // The negated comparison sorts gifts by sortIndex from highest to lowest, while the
            // diamonds below are sorted lowest first.
            giftData.Sort((Shop_Config left, Shop_Config right) => { return -left.sortIndex.CompareTo(right.sortIndex); });
            SetObjState(giftItemList, giftCount);
            for (int i = 0; i < giftCount; i++)
            {
                Shop_Gift_Item item = GetObjT<Shop_Gift_Item>(giftItemList, i, (Shop_Gift_Item)giftView.shopItem, giftView.grid.transform);
                Shop_Config giftConfig = giftData[i];

                if (item.group_bargain != null)
                {
                    item.group_bargain.SetActive(giftConfig.isSuper == 1);
                }
                item.icon.spriteName = giftConfig.icon;

                item.numPriceLabel.text = giftData[i].cost.ToString();
                item.nameLabel.text = giftConfig.nameIndex.ToString();


                // Overwritten on each pass, so after the loop it holds the last gift row's timer
                // label.
                giftLimitLable = item.timerLabel;


                int getWay = giftConfig.getWay; // 购买类型
                switch (getWay)
                {
                    case 1: // 积分点
                        Shop_Point point = ShopItemModule.GetShopPointByID(giftConfig.pointID);
                        // For a getWay of 1 the price label is widened to 160, centered, moved to
                        // x -21 and shows the point's pricename instead of the cost, with the
                        // currency icon hidden.
                        item.numPriceLabel.width = 160;
                        item.numPriceLabel.pivot = UIWidget.Pivot.Center;
                        item.numPriceLabel.transform.localPosition = new Vector3(-21, item.numPriceLabel.transform.localPosition.y, item.numPriceLabel.transform.localPosition.z);
                        item.numPriceLabel.text = point.pricename.ToString();
                        item.numPriceLabel.gameObject.SetActive(true);
                        if (item.objMoneyIcon != null)
                        {
                            item.objMoneyIcon.SetActive(false);
                        }
                        break;
                    default:
                        break;
                }

                // Clear empties the NGUI button's list, and SetBtnFun assigns the UIEventListener
                // handler rather than adding one, so a reused row replaces its old click action
                // instead of stacking a second.
                item.btn.onClick.Clear();
                SetBtnFun(item.btn.gameObject, OnClickShopItem, giftConfig.ID);
            }
            // One cell per gift plus 30 padding: 3 gifts with a cellHeight of 200 give a height of
            // 630.
            giftView.bg.height = (int)(giftView.grid.cellHeight * giftCount) + space;

            giftView.grid.enabled = true;
            giftView.grid.Reposition();

            giftView.gameObject.SetActive(giftCount != 0);
            giftView.transform.localPosition = new Vector3(x, y, 0);
            // y becomes the gift view's reported local y minus its background height, so the
            // diamond section starts below the gift background.
            y = giftView.transform.GetLocalPositionY() - giftView.bg.height;
        }
        else
        {
            giftView.gameObject.SetActive(false);
        }

        // With the grid disabled, the rows keep the positions set by hand in the loop below.
        diamonView.grid.enabled = false;


        int diamondCount = diamonData.Count;
        diamonView.shopItem.gameObject.SetActive(false);
        diamonData.Sort(delegate (Shop_Config left, Shop_Config right)
        {
            return left.sortIndex.CompareTo(right.sortIndex);
        });
        SetObjState(diamonItemList, diamondCount);
        for (int k = 0; k < diamondCount; k++)
        {
            Shop_Diamon_Item diamon_item = GetObjT<Shop_Diamon_Item>(diamonItemList, k, (Shop_Diamon_Item)diamonView.shopItem, diamonView.grid.transform);


            Shop_Config data = diamonData[k];

            diamon_item.icon.spriteName = data.icon;

            Shop_Point point = ShopItemModule.GetShopPointByID(data.pointID);
            diamon_item.numPriceLabel.text = point.pricename.ToString();

            List<RewardItem> reward = ModuleManager.GetShopModule().GetShopRewardItems(data.rewardID);

            Item_Award award = ModuleManager.GetShopModule().GetItem_AwardByID(reward[0].id);

            // Only the first reward entry is shown, so each diamond config's reward list needs at
            // least one entry or indexing it throws.
            diamon_item.numGetLabel.text = reward[0].num.ToString();
               

            SetBtnFun(diamon_item.btn.gameObject, OnClickShopItem, data.ID);

            // Three columns centered on x 0: k 4 gives column 4 % 3 - 1 = 0 and row 4 / 3 = 1, so
            // (0, -cellHeight); k 2 gives (cellWidth, 0).
            diamon_item.transform.localPosition = new Vector3((k % 3 - 1) * diamonView.grid.cellWidth, k / 3 * -diamonView.grid.cellHeight, 0);
            if (diamon_item.super != null)
            {
                diamon_item.super.SetActive(data.isSuper == 1);
            }

            if (diamon_item.nameLabel != null)
            {
                if (string.IsNullOrEmpty(data.desc))
                {
                    diamon_item.nameLabel.gameObject.SetActive(false);
                }
                else
                {
                    diamon_item.nameLabel.gameObject.SetActive(true);
                    diamon_item.nameLabel.text = data.desc;
                }
            }
        }
        // Rows are rounded up: 7 packs give (6 / 3 + 1) = 3 rows, so 3 cellHeights plus 30. With 0
        // packs integer division still gives one row, but the view is then hidden.
        diamonView.bg.height = (int)(((diamondCount - 1) / 3 + 1) * diamonView.grid.cellHeight) + space;

        diamonView.gameObject.SetActive(diamondCount != 0);
        diamonView.transform.localPosition = new Vector3(x, y, 0);
        y -= diamondCount == 0 ? 0 : diamonView.grid.cellHeight * diamondCount + 20;

        scrollView.enabled = false;
    }

    /// <summary>
    /// Index-based pool lookup that appends at most one clone per call, so index must not exceed
    /// list.Count; the callers go from 0 upward. The returned object is always activated.
    /// </summary>
    private T GetObjT<T>(List<T> list, int index, T pre, Transform parent) where T : MonoBehaviour
    {
        if (index >= list.Count)
        {
            T obj = GameObject.Instantiate(pre);
            if (parent != null)
            {
                obj.transform.SetParent(parent);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
            }
            list.Add(obj);
        }
        list[index].gameObject.SetActive(true);
        return list[index];
    }

    /// <summary>
    /// The second argument is a count: the first that many pooled objects are shown and the rest
    /// hidden, so 5 pooled with a count of 3 shows objects 0-2.
    /// </summary>
    private void SetObjState<T>(List<T> list, int index) where T : MonoBehaviour
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(i < index);
        }
    }

    private void SetBtnFun(GameObject go, System.Action<object> action, object obj)
    {
        // The lambda captures obj, so each button passes its own config ID when clicked.
        UIEventListener.Get(go).onClick = (g) => { if (action != null) { action(obj); } };
    }

    void OnClickShopItem(object obj)
    {
        // Unboxing needs a boxed int exactly, as passed from Shop_Config.ID.
        int id = (int)obj;
        ModuleManager.GetShopModule().BuyItem(id);
    }



    void OnGoldChange(object value)
    {
        object[] args = (object[])value;
        double oldGold = (double)args[0];
        double addGold = (double)args[1];
        double newGold = (double)args[2];
        GameManager.Instance.OnGoldLabelAni(lblGold, oldGold, addGold, newGold);
    }

    void OnDiamondsChange(object value)
    {
        int diamonds = (int)value;
        lblDiamond.text = diamonds.ToString();
        // The diamond gain effect draws nine depth levels above this view's panel.
        addCurrencyTween.Show(AddCurrencyTween.Currency.Diamond, this.GetComponent<UIPanel>().depth + 9);
    }

    void CloseAllItem()
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Closes through ViewManager by this view's name, then MainView subscribes its gold event
    /// again.
    /// </summary>
    private void OnBtnCloseClick()
    {
        ViewManager.GetSingleton().CloseView(GetViewName());

        MainView view = ViewManager.GetSingleton().GetView<MainView>("MainView");
        view.RegisterGoldEvent();
    }

    /// <summary>
    /// Ends at once if no gift time is left. Otherwise the label shows the TimeSpan text each
    /// second, so 3725 seconds reads 01:02:05, and at zero OnRefresh rebuilds both lists.
    /// </summary>
    private IEnumerator TimerLimitGift()
    {
        if (giftLimitTime <= 0)
            yield break;

        while (giftLimitTime > 0)
        {
            if (giftLimitLable != null)
                giftLimitLable.text = new System.TimeSpan(0, 0, giftLimitTime).ToString();
            yield return new WaitForSeconds(1);
            giftLimitTime--;
        }

        OnRefresh(null);
    }

    /// <summary>
    /// Removes the listeners that OnOpen added, so each open and close pair leaves no extra
    /// subscriptions.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
    }

    public override string GetViewName()
    {
        return "ShopGiftView";
    }

}
