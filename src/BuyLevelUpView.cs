/*
 * Offers the player a chance, after a shop purchase, to turn the bought item into a higher-level
 * one by paying diamonds or watching a rewarded ad. OnOpen receives the bought item, rolls the
 * target level from how many high-level items sit on the main board, and prices the offer from a
 * table keyed by level difference. Paying runs GetRewardResult, which marks the upgrade, plays the
 * tween and closes the view. OnClose then raises CreateMergeItem with the new level if upgraded,
 * and with the bought level otherwise. GameManager.isItemLevelUping stays true between open and
 * close.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BuyLevelUpView : ViewBase
{
    private UISprite picNewIcon;
    private UISprite picNowIcon;
    private UILabel lblName;
    private UIButton btnDiamond;
    private UIButton btnVideo;
    private UIButton btnClose;
    private UILabel lblDiamond;
    private Transform groupInfo;
    /// <summary>
    /// The item the player bought; its level is the one created on close when no upgrade happened.
    /// </summary>
    private MergeItemData buyItemData;
    /// <summary>
    /// The upgrade target picked by GetUpLevel; it is read on close only when isLevelUp is set.
    /// </summary>
    private MergeItemData newItemData;
    /// <summary>
    /// Board item counts per level, keyed by the four highest unlocked levels and rebuilt on each
    /// GetUpLevel call.
    /// </summary>
    Dictionary<int, int> dicItemList = new Dictionary<int, int>();

    /// <summary>
    /// Set only by GetRewardResult; OnOpen resets it, so each opening starts as not upgraded.
    /// </summary>
    private bool isLevelUp;
    private int diamondPrice;


    protected override void InitView()
    {
        base.InitView();
        picNewIcon = transform.Find("GroupInfo/picNewIcon").GetComponent<UISprite>();
        picNowIcon= transform.Find("GroupInfo/picNowIcon").GetComponent<UISprite>();
        lblName = transform.Find("GroupInfo/picNowIcon/lblName").GetComponent<UILabel>();
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
        lblDiamond = transform.Find("GroupButton/btnDiamond/lblMoney").GetComponent<UILabel>();
        groupInfo = transform.Find("GroupInfo");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnDiamond.onClick.Clear();
        btnVideo.onClick.Clear();
        btnClose.onClick.Clear();
    }

    public override void OnOpen(object value)
    {
        isLevelUp = false;
        buyItemData = (MergeItemData)value;
        int upLevel = GetUpLevel(buyItemData.Data.level);
        int maxLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel; //解锁等级最大的Item
        // For example, with level 10 unlocked and a level 7 purchase, the difference 3 selects the
        // price row.
        int levelDifference = maxLevel - buyItemData.Data.level;//购买项与最大级别的级数差值
        BuyLevelUpData data = ModuleManager.GetBuyLevelUpModule().GetDataByLevelDifference(levelDifference);
        diamondPrice = data.Data.Diamond;
        lblDiamond.text = data.Data.Diamond.ToString();

        MergeItemData mergeItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(upLevel);
        picNewIcon.spriteName = mergeItemData.Data.cellIconName;
        picNowIcon.spriteName = buyItemData.Data.cellIconName;

        GameManager.isItemLevelUping = true;
        btnDiamond.gameObject.SetActive(true);
        btnVideo.gameObject.SetActive(true);
        TweenElement twn = null;
        // Resets the info group's tween to its start state so the upgrade animation can play again
        // on this opening.
        twn = ViewTools.ResetTweenElement(twn, groupInfo, TweentriggerType._selected, 0);
        base.OnOpen(value);
    }

    private int GetUpLevel(int buyLevel)
    {
        // Clearing the dictionary and then seeding the four keys with zero lets the later
        // increments and lookups run without missing keys.
        dicItemList.Clear();
        int maxLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel; //解锁等级最大的Item
        dicItemList[maxLevel] = 0;
        dicItemList[maxLevel - 1] = 0;
        dicItemList[maxLevel - 2] = 0;
        dicItemList[maxLevel - 3] = 0;
        List<CellItem> listCellItem = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").listCellItem;
        // Counts only occupied board cells whose item level is one of the four seeded levels.
        for (int i = 0; i < listCellItem.Count; i++)
        {
            if (listCellItem[i].IsHaveMergeItem())
            {
                if (listCellItem[i].GetItem.mergeItemData.Data.level == maxLevel ||
                    listCellItem[i].GetItem.mergeItemData.Data.level == maxLevel - 1 ||
                    listCellItem[i].GetItem.mergeItemData.Data.level == maxLevel - 2 ||
                    listCellItem[i].GetItem.mergeItemData.Data.level == maxLevel - 3)
                {
                    dicItemList[listCellItem[i].GetItem.mergeItemData.Data.level]++;
                }
            }
        }
        int maxRange = 0;
        int minRange = 0;
        int upLevel = 0;
        // Exactly one item at the top level narrows the range according to what sits below it.
        // Zero or several top-level items use the default range of maxLevel-4 to maxLevel-2. For
        // example, maxLevel 10 with one level-10 item, one level-9 item and no level-8 item gives
        // the range 5 to 8.
        if (dicItemList[maxLevel] == 1)
        {
            if (dicItemList[maxLevel-1] == 0)
            {
                maxRange = maxLevel - 2;
                minRange = maxLevel - 4;
            }
            else
            {
                if (dicItemList[maxLevel - 2] == 0)
                {
                    maxRange = maxLevel - 2;
                    minRange = maxLevel - 5;
                }
                 else
                {
                    if (dicItemList[maxLevel - 3] == 0)
                    {
                        maxRange = maxLevel - 3;
                        minRange = maxLevel - 5;
                    }
                    else
                    {
                        maxRange = maxLevel - 3;
                        minRange = maxLevel - 6;
                    }
                }
            }
        }
        else
        {
            maxRange = maxLevel - 2;
            minRange = maxLevel - 4;
        }
        // Random.Range with int arguments excludes its upper bound, so adding 1 to maxRange makes
        // maxRange itself possible.
        upLevel = Random.Range(minRange, maxRange + 1);
        // The result is lifted to at least one level above the bought item, so buying level 8 and
        // rolling 6 yields 9.
        if (upLevel <= buyLevel)
        {
            upLevel = buyLevel + 1;
        }
        newItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(upLevel);
        return upLevel;
    }

    public override void OnClose()
    {
        base.OnClose();
        GameManager.isItemLevelUping = false;
        // The payload is the creation type followed by the level to create; the one-element
        // starting array is always replaced by one of the two branches.
        object[] objToArray = 
        {
             CreateItemType.Buy,
        };
        if (isLevelUp)
        {
            objToArray =new object[]
            {
                CreateItemType.Buy,
                newItemData.Data.level
            };
        }
        else
        {
            objToArray = new object[]
            {
                CreateItemType.Buy,
                buyItemData.Data.level
            };
        }

        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, objToArray);
    }

    private void OnBtnDiamondClick()
    {
        // Diamonds are taken before the reward coroutine starts. With too few diamonds, only a tip
        // is shown and the view stays open.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= diamondPrice)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= diamondPrice;
            StartCoroutine(GetRewardResult());
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }

    private void OnBtnVideoClick()
    {
        // This method does not start the reward itself; DoReward starts the same coroutine as the
        // diamond path.
        SDKManager.Instance.ShowRewardAd(VideoEventName.AD_BuyLevelUp);
    }

    public void DoReward()
    {
        StartCoroutine(GetRewardResult());
    }

    private IEnumerator GetRewardResult()
    {
        // Both buttons are hidden while the tween plays. After half a second the view closes, and
        // OnClose creates the upgraded item because isLevelUp is now true.
        btnDiamond.gameObject.SetActive(false);
        btnVideo.gameObject.SetActive(false);
        isLevelUp = true;
        TweenElement twn = null;
        twn = ViewTools.PlayTweenElement(twn, groupInfo, TweentriggerType._selected, 0);
        yield return new WaitForSeconds(0.5f);
        OnClose();
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }

    public override string GetViewName()
    {
        return "BuyLevelUpView";
    }
}
