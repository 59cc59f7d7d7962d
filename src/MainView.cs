/*
 * Runs the main screen of a merge game: a grid of cells that hold merge items, a runway where
 * placed items earn gold per second, and the labels, buttons, hint finger and transition
 * animations around them. InitView looks up every widget by path and starts YildInit, which builds
 * the cells and one frame later restores their contents from PlayerPrefs. OnRegisterEvent and
 * OnCancelEvent pair EventDispatcher handlers that redraw labels, move items on and off the runway
 * and rewrite the saved cell string through SaveCellData. OnOpen runs YieldOnOpen over several
 * frames to settle guide progress, offline and turntable rewards and function unlocks. CheckGudie
 * and OnFingerSlider animate picFinger towards a suggested action while the player is idle. The
 * handlers share listCellItem, listMergeRunItem, listRunwayIcon, quickBuyShopData and
 * newUnLockCell.
 */
using DG.Tweening;
using LocalModels.Bean;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainView : ViewBase
{
    /// <summary>
    /// True while the lucky-bonus OffLineRewardView opened by IdleFuncBuyDragonShop is showing; its
    /// close callback sets it back to false, and IsCanGudie blocks every idle hint while it is
    /// true.
    /// </summary>
    private bool isInRewardGold = false;

    #region 获取组件
    UIButton btnShop;// 商店按钮
    UIButton btnDoubleSpeed;// 双倍奖励按钮
    UIButton btnQuickBuy; // 快速购买基础格子龙
    UIButton btnSpin;//转盘按钮
    UISprite picNewIcon;//New图标
    UIButton btnCareer;//生涯按钮
    UIButton btnTask; // 任务按钮
    UILabel lblGold;// 玩家金币
    UILabel lblDiamonds;// 玩家钻石
    UILabel lblName;// 玩家名字
    UILabel lblLevel;// 玩家等级
    Transform GroupRunway;//跑道的组
    Transform runwayEnd;//跑道的终点
    UILabel lblGoldSecond;// 玩家每秒产出
    CellGrid GroupCell;// 格子组
    UILabel lblRunwayCount;// 跑道上限数量
    UISprite sliderExp;// 经验进度条
    UISprite picDelete;// 删除图片
    Transform runwayParent;//跑道父级对象
    UIGrid runwayGrid;// 跑道
    GameObject groupTweenDoubleSpeedDragon;//双倍飞龙组
    GameObject groupTweenDoubleSpeed;//双倍奖励过度动画组
    GameObject groupGold;//金币组
    public GameObject effectGoldRain;//金币雨
    GameObject objVideoReward;//视频奖励
    UISprite picFinger;//指引手
    public UIPanel effectPanel;//效果面板
    GameObject groupTreasure;//宝箱
    GameObject groupTreasureGroup1;//宝箱1
    GameObject groupTreasureGroup2;//宝箱2
    UIButton btnTreasure;//宝箱按钮
    GameObject groupTweenFiveEarning;//五倍收益过渡动画
    GameObject groupTweenFiveEarningItem;//五倍收益龙
    GameObject groupTweenGoldenDragonEgg;//黄金龙蛋过渡动画 
    GameObject groupTweenGoldenDragonEggItem;//黄金龙蛋龙
    GameObject groupLevelUpReward;//玩家升级解锁奖励组
    /// <summary>
    /// Played by GetOffLineGold to fly gold into the counter.
    /// </summary>
    AddCurrencyTween offLineGoldTween;
    GameObject groupFunctionUnLock;//功能解锁提示
    UISprite picFunctionUnLockIcon;//功能解锁图标
    /// <summary>
    /// Exactly two reward slots; SetLevelUpRewardItem fills index 0 and 1 from its two parallel
    /// arrays.
    /// </summary>
    private LevelUpRewardItem[] rewardItemArray = new LevelUpRewardItem[2];
    /// <summary>
    /// Captured once in InitView so that each level-up reward tween starts from the slot's layout
    /// position, however far an earlier tween moved it.
    /// </summary>
    private Vector3[] rewardItemStartPosArray = new Vector3[2];
    /// <summary>
    /// One sprite per runway slot, added lazily by RefreshRunwayCount and then only hidden, never
    /// removed; index 0 is the slot that the runway-unlock animation targets.
    /// </summary>
    private List<UISprite> listRunwayIcon = new List<UISprite>();



    #region Debug
    GameObject groupDebug;
    UIInput lblInputLevel;
    UIButton btnBuy;
    UIButton btnAddGold;
    UIButton btnAddDebugDiamond;
    #endregion


    UIButton btnAddDiamon;//充值按钮
    /// <summary>
    /// Two buttons; index i switches to scene i + 1 through SetSceneState.
    /// </summary>
    UIButton[] btnScenes;
    /// <summary>
    /// Replayed from the start each time OnCreateMergeItem handles a dropped egg, whether or not a
    /// free cell was found.
    /// </summary>
    TweenPosition twnBird;
    UITexture picMainBg;
    UITexture picMainRunBg;

    UIButton btnSetting;
    /// <summary>
    /// When false, the debug widgets are never looked up or wired, so btnBuy, btnAddGold,
    /// btnAddDebugDiamond and lblInputLevel stay null and every debug handler checks this flag
    /// first.
    /// </summary>
    private bool isDebugTools = false;

    #endregion

    /// <summary>
    /// One runway copy per merge item currently running; its Count is compared with
    /// PlayerInfo.RunwayCount to decide whether another item may enter and how many slot icons are
    /// drawn as filled.
    /// </summary>
    private List<MergeRunItem> listMergeRunItem = new List<MergeRunItem>();
    /// <summary>
    /// All CellMaxCount cells in creation order; the list index equals CellItem.CellIndex and the
    /// record position in the saved cell string, so reordering this list would scramble restored
    /// layouts.
    /// </summary>
    public List<CellItem> listCellItem = new List<CellItem>();

    /// <summary>
    /// Set by OnRefreshCellInfo when a new cell is unlocked and kept locked until YieldUnLock
    /// releases it and nulls this field; RefreshLevelUpRewardItem reads it as the tween target, so
    /// the cell-count handler must run before the reward item is shown.
    /// </summary>
    private CellItem newUnLockCell;//刚解锁的格子

    /// <summary>
    /// Built by SetEvent on every level-up and invoked at most once by OnPlayerLevelUp, which then
    /// nulls it; if UnLockNewMergeView is visible at that moment the callback is left here for
    /// other code to call.
    /// </summary>
    public Action<int> openLevelUpViewEvent;//升级事件
    #region Unity 自带方法
    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }
    protected override void InitView()
    {
        base.InitView();

        // Every lookup below is by hierarchy path, so renaming a child in the prefab makes Find
        // return null and the chained GetComponent call throw.
        btnSetting = transform.Find("GroupPlayerInfo/picLevelBg/btnSetting").GetComponent<UIButton>();
        btnShop = transform.Find("GroupBottom/BtnShop").GetComponent<UIButton>();
        btnTask = transform.Find("GroupBottom/BtnTask").GetComponent<UIButton>();
        btnQuickBuy = transform.Find("GroupBottom/BtnQuickBuy").GetComponent<UIButton>();
        btnDoubleSpeed = transform.Find("GroupBottom/BtnDoubleSpeed").GetComponent<UIButton>();
        btnSpin = transform.Find("btnSpin").GetComponent<UIButton>();
        picNewIcon = transform.Find("GroupBottom/BtnTask/picNewIcon").GetComponent<UISprite>();
        btnCareer = transform.Find("GroupPlayerInfo/picLevelBg").GetComponent<UIButton>();
        lblGold = transform.Find("GroupPlayerInfo/Group_Gold/lblGoldValue").GetComponent<UILabel>();
        groupGold = transform.Find("GroupPlayerInfo/Group_Gold").gameObject;
        lblDiamonds = transform.Find("GroupPlayerInfo/lblDiamondsValue").GetComponent<UILabel>();
        lblName = transform.Find("GroupPlayerInfo/lblName").GetComponent<UILabel>();
        lblLevel = transform.Find("GroupPlayerInfo/picLevelBg/lblLevelValue").GetComponent<UILabel>();
        lblGoldSecond = transform.Find("GroupPlayerInfo/Group_Gold/lblGoldSecond").GetComponent<UILabel>();
        GroupCell = transform.Find("GroupCell").GetComponent<CellGrid>();
        lblRunwayCount = transform.Find("GroupRunway/lblRunwayCount").GetComponent<UILabel>();
        sliderExp = transform.Find("GroupPlayerInfo/sliderExp/picSliderFg").GetComponent<UISprite>();
        picDelete = transform.Find("GroupBottom/picDelete").GetComponent<UISprite>();
        // Assigning a tag that is not defined in the project's tag list throws in Unity, so
        // "DeleteMergeItem", "RunwayEnd" and "RunwayEnter" must exist there.
        picDelete.tag = "DeleteMergeItem";
        runwayGrid = transform.Find("GroupRunway/Grid").GetComponent<UIGrid>();
        runwayParent = transform.Find("GroupRunway/runwayParent");
        // Placed at the first runway point in world space; every MergeRunItem is parented here at
        // local zero, so this is where runway copies start.
        runwayParent.position = GameManager.Instance.runwayPoint[0].position;
        GroupRunway = transform.Find("GroupRunway");
        runwayEnd = transform.Find("GroupRunway/End");
        runwayEnd.tag = "RunwayEnd";
        // The runway end gets its trigger collider at runtime rather than from the prefab.
        runwayEnd.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        transform.Find("GroupRunway/Enter").tag = "RunwayEnter";

        groupTweenDoubleSpeedDragon = transform.Find("GroupDoubleSpeedAni/GroupDragon").gameObject;
        groupTweenDoubleSpeed = transform.Find("GroupDoubleSpeedAni").gameObject;

        groupTweenFiveEarning = transform.Find("GroupFiveEarningAni").gameObject;
        groupTweenFiveEarningItem = transform.Find("GroupFiveEarningAni/GroupDragon").gameObject;
        groupTweenGoldenDragonEgg = transform.Find("GroupGoldenDragonEggAni").gameObject;
        groupTweenGoldenDragonEggItem = transform.Find("GroupGoldenDragonEggAni/GroupDragon").gameObject;

        effectGoldRain = transform.Find("GroupEffect/Effect_GoldRain").gameObject;
        objVideoReward = transform.Find("GroupBottom/BtnShop/title/GameObject/picVideo").gameObject;
        picFinger = transform.Find("GroupFinger/picFinger").GetComponent<UISprite>();
        effectPanel = transform.Find("EffectPanel").GetComponent<UIPanel>();
        groupTreasure = transform.Find("GroupTreasure").gameObject;
        groupTreasureGroup1 = transform.Find("GroupTreasure/Group_Box_Move/Group_Box_Part/Group1").gameObject;// 转盘1
        groupTreasureGroup2 = transform.Find("GroupTreasure/Group_Box_Move/Group_Box_Part/Group2").gameObject;// 转盘2
        btnTreasure = transform.Find("GroupTreasure/Group_Box_Move/Group_Box_Part").GetComponent<UIButton>();
        // Inspector values: the box waits hidden; its show tween (group 2) ends in TreasureTween1, its leave tween (group 3) in TreasureTween3.
        UITweener boxShow = groupTreasure.GetComponent<TweenScale>();
        UITweener boxLeave = groupTreasure.GetComponent<TweenAlpha>();
        boxShow.triggerType = TweentriggerType._selected;
        boxLeave.triggerType = TweentriggerType._selected;
        boxShow.triggerGroup = 2;
        boxLeave.triggerGroup = 3;
        // Disabled so neither tween plays on its own; they start only through
        // ViewTools.PlayTweenElement with group 2 or 3.
        boxShow.enabled = false;
        boxLeave.enabled = false;
        EventDelegate.Add(boxShow.onFinished, TreasureTween1);
        EventDelegate.Add(boxLeave.onFinished, TreasureTween3);
        // Stays hidden until ShowTreasureReward(true) activates it.
        groupTreasure.SetActive(false);
        groupLevelUpReward = transform.Find("GroupLevelUpReward").gameObject;
        rewardItemArray[0] = transform.Find("GroupLevelUpReward/RewardItem1").GetComponent<LevelUpRewardItem>();
        rewardItemStartPosArray[0] = rewardItemArray[0].transform.localPosition;
        rewardItemArray[1] = transform.Find("GroupLevelUpReward/RewardItem2").GetComponent<LevelUpRewardItem>();
        rewardItemStartPosArray[1] = rewardItemArray[1].transform.localPosition;
        offLineGoldTween = transform.Find("GroupEffect/AddCurrencyTween").GetComponent<AddCurrencyTween>();
        groupFunctionUnLock = transform.Find("GroupFunctionUnLock").gameObject;
        picFunctionUnLockIcon = transform.Find("GroupFunctionUnLock/picIcon").GetComponent<UISprite>();
        if (isDebugTools)
        {
            groupDebug = transform.Find("GroupDebug").gameObject;
            btnBuy = transform.Find("GroupDebug/btnBuy").GetComponent<UIButton>();
            lblInputLevel = transform.Find("GroupDebug/Sprite").GetComponent<UIInput>();
            btnAddGold = transform.Find("GroupDebug/btnAddGold").GetComponent<UIButton>();
            btnAddDebugDiamond = transform.Find("GroupDebug/btnAddDiamond").GetComponent<UIButton>();
            groupDebug.SetActive(true);
        }
        btnAddDiamon = transform.Find("GroupPlayerInfo/piclDiamondBg/btnAddDiamon").GetComponent<UIButton>();
        twnBird = transform.Find("GroupBird").GetComponent<TweenPosition>();
        // Hidden at start even though OnRegisterEvent still wires its click handler.
        btnAddDiamon.gameObject.SetActive(false);
        // Both scene buttons start hidden; CheckSceneBtn decides which to show on each open.
        btnScenes = new UIButton[2];
        for (int i = 0; i < btnScenes.Length; i++)
        {
            btnScenes[i] = transform.Find("Anchor_BottomRight/BtnScene" + (i + 1)).GetComponent<UIButton>();
            btnScenes[i].gameObject.SetActive(false);
        }
        picMainBg = transform.Find("GroupBackGround/picMainBg").GetComponent<UITexture>();
        picMainRunBg = transform.Find("GroupRunway/picMainRunBg").GetComponent<UITexture>();

        // The coroutine lets one frame pass between creating the cells and restoring their items.
        StartCoroutine(YildInit());
    }

    /// <summary>
    /// Ignores the payload and always hides the hint finger.
    /// </summary>
    private void OnChangeFingerState(object obj)
    {
        SetPicFingerState(false);
    }

    /// <summary>
    /// 是否开启指引
    /// </summary>
    /// <returns></returns>
    private bool IsCanGudie()
    {
        // Hints are allowed only when neither reward view is open, no lucky bonus is in progress
        // and no scripted guide step is active, which is NowGuideID 0.
        return !OffLineRewardView.isOpen && !RewardView.isOpen && !isInRewardGold && GameManager.Instance.guideView.NowGuideID == 0;
    }
    /// <summary>
    /// 是否换场景时间
    /// </summary>
    /// <returns></returns>
    private bool IsChangeSceneSecs()
    {
        // True only for 1 to 60; for example 45 gives true, while 0 or 75 gives false.
        int secs = GameManager.OffsetLevealScene();
        return !(secs == 0 || secs > 60);
    }
    /// <summary>
    /// 是否有转盘的免费次数
    /// </summary>
    /// <returns></returns>
    private bool IsHasFreeTimeForTurntable()
    {
        // Needs both a remaining free spin and the Spin function unlocked.
        return SingletonSelf<PlayerInfo>.GetSingleton().TurntableCount > 0 && GameManager.Instance.GetFunctionUnLock(Function.Spin).isUnLock;
    }
    /// <summary>
    /// 是否冷却时间到
    /// </summary>
    /// <returns></returns>
    private bool IsInRewardGoldCDTime()
    {
        // True while the value lies in 1 to RewardGoldCD; 0 or anything above the cooldown counts
        // as outside it, which lets CheckGudie offer the shop or lucky bonus again.
        int secs = GameManager.GetGudieRewardTime();
        return !(secs == 0 || secs > GameConfigSelf.RewardGoldCD);
    }
    /// <summary>
    /// 是否能在商店里购买比现在最高级高2级而且金币消耗的单体宝箱
    /// </summary>
    /// <returns></returns>
    private bool IsCanBuyMaxDragonInShop()
    {
        // The target is the level stored as unlockLevelByGold on the entry for the highest
        // unlocked level; its gold price decides, unless GameManager's isVideoReward flag is set,
        // which makes the result true regardless of gold.
        int buyLevel = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel).Data.unlockLevelByGold;
        MergeItemData mData = ModuleManager.GetMergeItemModule().GetDataByLevel(buyLevel);
        ShopItemData sData = ModuleManager.GetShopModule().GetDataByID(mData.Data.id);
        return SingletonSelf<PlayerInfo>.GetSingleton().Gold >= sData.Price(ShopUnLockType.Gold) || GameManager.Instance.isVideoReward;
    }
    /// <summary>
    /// 是否能在商店里购买龙
    /// </summary>
    /// <returns></returns>
    private bool IsCanBuyDragon()
    {
        // Quick-buy level is the highest unlocked level minus 9, floored at 1: level 12 gives 3,
        // level 5 gives 1. RefreshQuickBuyItem uses the same formula, so the button state matches
        // the item it shows.
        int buyLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel - 9;
        if (buyLevel < 1)
            buyLevel = 1;
        MergeItemData mData = ModuleManager.GetMergeItemModule().GetDataByLevel(buyLevel);
        ShopItemData sData = ModuleManager.GetShopModule().GetDataByID(mData.Data.id);
        return SingletonSelf<PlayerInfo>.GetSingleton().Gold >= sData.Price(ShopUnLockType.Gold);
    }
    /// <summary>
    /// 可以合并的龙的数量
    /// </summary>
    /// <returns></returns>
    private int GetIdleDragon()
    {
        // Counts items that are neither boxes nor running, whatever their level.
        return GetNormalMergeItem().Count;
    }
    /// <summary>
    /// 有多少空闲格子
    /// </summary>
    /// <returns></returns>
    private int GetEmptyNum()
    {
        return GetNullCellItem().Count;
    }
    /// <summary>
    /// 拥有多高级的龙
    /// </summary>
    /// <returns></returns>
    private int GetMaxDragonLevel()
    {
        return SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
    }
    /// <summary>
    /// 检查指引
    /// </summary>
    /// <param name="value"></param>
    public void CheckGudie(float value)
    {
        // GameManager is told about the idle value before any gating, so it is updated even when
        // hints are suppressed.
        GameManager.Instance.NoneInput(value);
        if (!IsCanGudie())
        {
            return;
        }

        // At or below 3 the finger is hidden and nothing else is chosen.
        if (value <= 3f)
        {
            picFinger.gameObject.SetActive(false);
            return;
        }

        // A finger already on screen is left alone, so its path is not replaced until something
        // hides it.
        if (picFinger.gameObject.activeSelf)
        {
            return;
        }

        int maxLevel = GetMaxDragonLevel();
        bool forShow = true;

        // Tiers by highest unlocked level: up to 5 points at quick buy or a merge; 6 and 7 offer
        // the shop or lucky bonus when outside the reward cooldown, otherwise the spin after 5; 8
        // and above offer the shop at once, otherwise a random hint after 5.
        if (maxLevel <= 5)
        {
            if (value >= 3f)
            {
                IdleFuncEmptyNum();
            }
            else
            {
                forShow = false;
            }
        }
        else if (maxLevel >= 6 && maxLevel < 8)
        {
            if (!IsInRewardGoldCDTime())
            {
                if (value >= 5f)
                {
                    // False means the lucky bonus view was opened instead, so the finger must stay
                    // hidden.
                    forShow = IdleFuncBuyDragonShop();
                }
                else
                {
                    forShow = false;
                }
            }
            else
            {
                if (value >= 5f)
                {
                    IdleFuncTurnTable();
                }
                else
                {
                    forShow = false;
                }
            }
        }
        //指引场景，合并龙，转盘随机出现
        else
        {
            if (!IsInRewardGoldCDTime())
            {
                forShow = IdleFuncBuyDragonShop();
            }
            else
            {
                if (value >= 5f)
                {
                    // Each of the three hints has the same chance.
                    List<Action> list = new List<Action> { IdleFuncScene, IdleFuncIdleDragon, IdleFuncTurnTable };
                    int index = UnityEngine.Random.Range(0, list.Count);
                    list[index]();
                }
                else
                {
                    forShow = false;
                }
            }
        }
        // When a hint method already activated the finger, this repeats the state; when the lucky
        // bonus path ran, false keeps it hidden.
        picFinger.gameObject.SetActive(forShow);

    }
    /// <summary>
    /// 转盘事件
    /// </summary>
    private void IdleFuncTurnTable()
    {
        if (IsHasFreeTimeForTurntable())
        {
            // The paths are fixed local coordinates in this view; the (-140,-446) to (-170,-400)
            // path is the fallback that several hint methods share.
            PlayGudieAnim(new Vector3(-273, -560), new Vector3(-307, -560));
        }
        else
        {
            PlayGudieAnim(new Vector3(-140, -446), new Vector3(-170, -400));
        }
    }
    /// <summary>
    /// 场景切换
    /// </summary>
    private void IdleFuncScene()
    {
        if (IsChangeSceneSecs())
        {
            PlayGudieAnim(new Vector3(200, -570), new Vector3(250, -570));
        }
        else
        {
            // Outside the scene window the hint falls back to a merge or spin hint with equal
            // chance.
            List<Action> list = new List<Action> { IdleFuncIdleDragon, IdleFuncTurnTable };
            int index = UnityEngine.Random.Range(0, list.Count);
            list[index]();
        }
    }
    /// <summary>
    /// 如果空置位大于等于2 就购买单体
    /// </summary>
    private void IdleFuncEmptyNum()
    {
        int emptyCount = GetEmptyNum();
        // Two or more free cells point at quick buy; fewer point at a merge instead.
        if (emptyCount >= 2)
        {
            IdleFuncBuyDragonQuick();
        }
        else
        {
            IdleFuncIdleDragon();
        }
    }

    /// <summary>
    /// 买能买的最高级单体龙
    /// </summary>
    private void IdleFuncBuyDragonQuick()
    {
        if (IsCanBuyDragon())
        {
            PlayGudieAnim(new Vector3(-22, -452), new Vector3(-22, -400));
        }
        else
        {
            PlayGudieAnim(new Vector3(-140, -446), new Vector3(-170, -400));
        }
    }

    /// <summary>
    /// 如果没有空置位，把最高级的置位合并
    /// </summary>
    private void IdleFuncIdleDragon()
    {
        int idleCount = GetIdleDragon();
        // At least two merge-ready items are needed, which also guarantees GetMaxLevelItem has a
        // non-empty list; the path runs from the highest-level item's cell to the runway entrance.
        if (idleCount >= 2)
        {
            MergeItem item = GetMaxLevelItem();
            PlayGudieAnim(item.transform.parent.localPosition, transform.Find("GroupRunway/Enter").localPosition);
        }
        else
        {
            PlayGudieAnim(new Vector3(-140, -446), new Vector3(-170, -400));
        }
    }

    /// <summary>
    /// 如果宝箱刷新冷却到，展示商店里最高级的可购买单体 如果钱不够 显示小手点击免费建议框 
    /// 如果刷新冷却到，展示普通单体，或者能购买的最高的单体
    /// </summary>
    private bool IdleFuncBuyDragonShop()
    {
        if (IsCanBuyMaxDragonInShop())
        {
            PlayGudieAnim(new Vector3(186, -448), new Vector3(140, -400));
            return true;
        }

        // When the shop item is out of reach, a gold bonus is granted instead: RewardGoldGudieSec
        // times the per-second gold of the highest unlocked level, for example 60 × 25 = 1500.
        GameManager.GetGudieReward();
        // Set before the view opens and cleared only by its close callback, so hints stay off for
        // as long as the bonus view is up.
        isInRewardGold = true;
        int level = GetMaxDragonLevel();
        MergeItemData mData = ModuleManager.GetMergeItemModule().GetDataByLevel(level);
        double rewardGold = GameConfigSelf.RewardGoldGudieSec * mData.GoldSecond;
        OffLineRewardView reward = SingletonSelf<ViewManager>.GetSingleton().OpenView<OffLineRewardView>("OffLineRewardView", null);
        reward.InitMenu(rewardGold, () =>
        {
            isInRewardGold = false;
        }, "LUCKY BONUS");
        // Hides any finger left from an earlier hint before returning false.
        SetPicFingerState(false);
        return false;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    private void PlayGudieAnim(Vector3 from, Vector3 to)
    {
        // If the finger is already visible the new path is ignored and the running animation keeps
        // playing.
        if (!picFinger.gameObject.activeSelf)
        {
            picFinger.gameObject.SetActive(true);
            // Reset comes before from and to are changed, so playback starts at the new start
            // point.
            picFinger.GetComponent<TweenPosition>().ResetToBeginning();
            picFinger.GetComponent<TweenPosition>().from = from;
            picFinger.GetComponent<TweenPosition>().to = to;
            picFinger.GetComponent<TweenPosition>().PlayForward();
        }
    }

    /// <summary>
    /// 设置手指状态
    /// </summary>
    /// <param name="state"></param>
    private void SetPicFingerState(bool state)
    {
        picFinger.gameObject.SetActive(state);
    }


    /// <summary>
    /// 协同方法初始化
    /// </summary>
    /// <returns></returns>
    IEnumerator YildInit()
    {
        // Destroys any old cells and builds the full grid with lock states before saved items are
        // restored.
        OnInstantiateCell();

        // One frame passes so the grid layout started in OnRefreshCellInfo is in place before
        // items are parented to cells.
        yield return null;

        ReadCellData();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Every listener added here has a matching removal in OnCancelEvent; GameTimer gets two
        // handlers, and OnGoldChange is also removed and re-added by the shop and task clicks and
        // RegisterGoldEvent.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.CreateMergeItem, OnCreateMergeItem);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnItemMerge, OnItemMerge);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnExpChange, OnExpChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRunwayAddItem, OnRunwayAddItem);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRunwayRemoveItem, OnRunwayRemoveItem);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRunwayAddGoldPrompt, OnShowAddGoldPrompt);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnPlayerLevelUp, OnPlayerLevelUp);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnCellCountChange, OnCellCountChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRunwayCountChange, OnRunwayCountChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnApplicationQuit, OnApplicationQuit_);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnUnLockItemMaxLevelChange, OnUnLockItemMaxLevelChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnShopItemPriceChange, OnShopItemPriceChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.GameTimer, RefreshDoubleSpeedTime);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDragItemStart, OnDragStart);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDragItemEnd, OnDragEnd);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.DeleteMergeItem, OnDeleteMergeItem);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.NoTouchEvent, OnFingerSlider);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.GameTimer, GameTimer);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldTweenPlay, OnGlodGroupTween);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnFunctionUnLock, OnFunctionUnLock);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnShowQuestsNewIcon, ShowNewIcon);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRefreshSceneBtn, RefreshSceneBtn);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnChangeFingerState, OnChangeFingerState);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnAdditionPropChange, OnAdditionPropChange);

        #region 触发器注册
        // Click delegates are added here and removed with Clear in OnCancelEvent.
        btnShop.onClick.Add(new EventDelegate(OnBtnShopClick));
        btnTask.onClick.Add(new EventDelegate(OnBtnTaskClick));
        btnDoubleSpeed.onClick.Add(new EventDelegate(OnBtnDoubleSpeedClick));
        btnQuickBuy.onClick.Add(new EventDelegate(OnBtnQuickBuyClick));
        btnTreasure.onClick.Add(new EventDelegate(OnBtnTreasureClick));
        btnSpin.onClick.Add(new EventDelegate(OnBtnTurntableClick));
        btnCareer.onClick.Add(new EventDelegate(OnBtnCareerClick));
        if (isDebugTools)
        {
            btnBuy.onClick.Add(new EventDelegate(OnBtnDebugBuyClick));
            btnAddGold.onClick.Add(new EventDelegate(OnBtnDebugAddGoldClick));
            btnAddDebugDiamond.onClick.Add(new EventDelegate(OnBtnDebugAddDiamondClick));
        }
        btnAddDiamon.onClick.Add(new EventDelegate(OnClickAddDiamon));
        btnScenes[0].onClick.Add(new EventDelegate(OnClickBtnScene1));
        btnScenes[1].onClick.Add(new EventDelegate(OnClickBtnScene2));
        btnSetting.onClick.Add(new EventDelegate(OnClickSetting));
        #endregion
    }

    /// <summary>
    /// 删除事件
    /// </summary>
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.CreateMergeItem, OnCreateMergeItem);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnItemMerge, OnItemMerge);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnExpChange, OnExpChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRunwayAddItem, OnRunwayAddItem);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRunwayRemoveItem, OnRunwayRemoveItem);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRunwayAddGoldPrompt, OnShowAddGoldPrompt);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnPlayerLevelUp, OnPlayerLevelUp);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnCellCountChange, OnCellCountChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRunwayCountChange, OnRunwayCountChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnApplicationQuit, OnApplicationQuit_);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnUnLockItemMaxLevelChange, OnUnLockItemMaxLevelChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnShopItemPriceChange, OnShopItemPriceChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.GameTimer, RefreshDoubleSpeedTime);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDragItemStart, OnDragStart);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDragItemEnd, OnDragEnd);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.DeleteMergeItem, OnDeleteMergeItem);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.NoTouchEvent, OnFingerSlider);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.GameTimer, GameTimer);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldTweenPlay, OnGlodGroupTween);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnFunctionUnLock, OnFunctionUnLock);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnShowQuestsNewIcon, ShowNewIcon);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRefreshSceneBtn, RefreshSceneBtn);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnChangeFingerState, OnChangeFingerState);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnAdditionPropChange, OnAdditionPropChange);

        #region 触发器删除
        // Clear drops every delegate on each button, including any added elsewhere.
        btnShop.onClick.Clear();
        btnTask.onClick.Clear();
        btnDoubleSpeed.onClick.Clear();
        btnQuickBuy.onClick.Clear();
        btnTreasure.onClick.Clear();
        btnSpin.onClick.Clear();
        btnCareer.onClick.Clear();
        if (isDebugTools)
        {
            btnBuy.onClick.Clear();
            btnAddGold.onClick.Clear();
            btnAddDebugDiamond.onClick.Clear();
        }
        btnScenes[0].onClick.Clear();
        btnScenes[1].onClick.Clear();
        btnSetting.onClick.Clear();
        #endregion
    }

    /// <summary>
    /// 界面开启时
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
        // The treasure art variant follows SceneID: 1 shows group 1, 2 shows group 2, any other
        // value hides both.
        groupTreasureGroup1.SetActive(PlayerPrefsTool.SceneID == 1);
        groupTreasureGroup2.SetActive(PlayerPrefsTool.SceneID == 2);
        // Gold rain is hidden when no five-earning time is left; YieldOnOpen turns it back on if
        // time remains.
        if (SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime == 0)
        {
            effectGoldRain.SetActive(false);
        }
        CheckSceneBtn();
        StartCoroutine(YieldOnOpen());
    }


    /// <summary>
    /// 新手引导
    /// </summary>
    IEnumerator YieldOnOpen()
    {
        // Work is spread over frames: refresh quick buy, then hide the loading screen and fill the
        // HUD, then settle guide state, then grant rewards and check unlocks.
        GameManager.Instance.CheckSceneOpen();
        OnRefreshGameInfo();
        
        yield return null;

        GameManager.Instance.objLoading.SetActive(false);

        OnRefreshPlayerInfo();

        yield return null;
        ShopVideoRewardTitle(false);
        // If the first guide step has already played, the whole guide is marked finished and every
        // step is marked played; otherwise the guide starts at step 1.
        if (GameManager.Instance.guideView.listGuide[0].IsPlay)
        {
            if (!PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.GuideFinish, false))
            {
                PlayerPrefsTool.SaveData(PlayerPrefsTool.GuideFinish, true);
            }
            bool giveLevelReward = false;
            for (int i = 0; i < GameManager.Instance.guideView.listGuide.Count; i++)
            {
                // The flag is set if any step from index 8 on is still unplayed while the player's
                // level equals Player_Level_Reward; DoConsume then runs once with
                // Player_Level_Reward_Diamon, however many steps matched.
                if (i >= 8 && !GameManager.Instance.guideView.listGuide[i].IsPlay && SingletonSelf<PlayerInfo>.GetSingleton().Level == GameConfigSelf.Player_Level_Reward)
                {
                    giveLevelReward = true;
                }
                GameManager.Instance.guideView.listGuide[i].IsPlay = true;
            }
            if (giveLevelReward)
            {
                ViewTools.DoConsume(ItemType.Diamon, GameConfigSelf.Player_Level_Reward_Diamon);
            }
        }
        else
        {
            GameManager.Instance.guideView.StartGuide(1);
        }

        yield return null;

        // Offline and turntable rewards are handled only once the last guide step has played, so a
        // player still inside the guide gets neither on this open.
        if (GameManager.Instance.guideView.listGuide[GameManager.Instance.guideView.listGuide.Count - 1].IsPlay)
        {
            OnOffLineReward();
            CheckTurntableReward();
        }
        if (SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime > 0)
        {
            effectGoldRain.SetActive(true);
        }
        CheckFunctionUnlock();
        CheckBtnState();
        ViewTools.CheckQuestsIsComplete();
    }

    /// <summary>
    /// 离线奖励
    /// </summary>
    public void OnOffLineReward()
    {
        // Zero gold does nothing; an absence of at least OffLineRewardTime seconds shows
        // OffLineRewardView with the amount, and a shorter one credits gold and total earnings at
        // once without a view.
        long offlinetime = 0;
        double gold = GetOffLineReward(out offlinetime);

        if (gold > 0)
        {
            if (offlinetime >= GameConfigSelf.OffLineRewardTime)
            {
                OffLineRewardView view = SingletonSelf<ViewManager>.GetSingleton().OpenView<OffLineRewardView>("OffLineRewardView");
                view.RefreshUI(gold);
            }
            else
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Gold += gold;
                SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings += gold;
            }
        }

    }

    /// <summary>
    /// Applies a turntable reward stored in PlayerPrefs and then resets the stored id to 0, so each
    /// stored reward is granted once; ids outside 1 to 6 are cleared without any grant.
    /// </summary>
    private void CheckTurntableReward()
    {
        int rewardID = PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Player_Turntable_RewardID);
        if (rewardID > 0)
        {
            switch (rewardID)
            {
                case 1:
                    SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime += GameConfigSelf.DoubleTime;
                    break;
                case 2:
                    SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime += GameConfigSelf.FiveEarningTime;
                    break;
                case 3:
                    SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue += 4;
                    break;
                case 4:
                    SingletonSelf<PlayerInfo>.GetSingleton().Diamonds += 20;
                    break;
                case 5:
                case 6:
                    // Ids 5 and 6 pay gold from the highest level found in the cells times a boost
                    // multiple: id 5 uses boost 2, id 6 uses boost 1; for example GoldSecond 40 ×
                    // Multiple 300 = 12000.
                    int level = ViewTools.GetAllCellMaxLevel();
                    MergeItemData mdata = ModuleManager.GetMergeItemModule().GetDataByLevel(level);
                    int boostID = 0;
                    if (rewardID == 5)
                    {
                        boostID = 2;
                    }
                    else
                    {
                        boostID = 1;
                    }
                    double gold = mdata.GoldSecond * ModuleManager.GetBoostsShopModule().GetDataByID(boostID).Multiple;
                    SingletonSelf<PlayerInfo>.GetSingleton().Gold += gold;
                    break;
            }
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Turntable_RewardID, 0);
        }
    }

    /// <summary>
    /// 生成新手引导龙
    /// </summary>
    /// <param name="level"></param>
    /// <param name="index"></param>
    public void CreateGuideItem(int level, int index, bool isBox)
    {
        // The value is placed where the Buy path of CreateMergeItem reads an item ID; the cell at
        // index is used without checking that it is free or unlocked.
        object[] data = new object[2];
        data[0] = CreateItemType.Buy;
        data[1] = level;
        CreateMergeItem(data, listCellItem[index], isBox);
    }

    /// <summary>
    /// 检查快速购买按钮状态
    /// </summary>
    public void CheckBtnState()
    {
        // CheckBtnState is public and can run before InitView has assigned the button, so a null
        // button is skipped.
        if (btnQuickBuy == null)
        {
            return;
        }
        ViewTools.SetBtnState(btnQuickBuy, IsCanBuyDragon());
    }

    /// <summary>
    /// Rebuilds all cells from the prefab, then locks those beyond the player's CellCount without
    /// the unlock animation.
    /// </summary>
    private void OnInstantiateCell()
    {
        for (int i = 0; i < listCellItem.Count; i++)
        {
            Destroy(listCellItem[i].gameObject);
        }
        listCellItem.Clear();

        for (int i = 0; i < GameConfigSelf.CellMaxCount; i++)
        {
            CellItem item = Instantiate(ResourceManager.Load<CellItem>("Prefab/Game/UI/UIItem/" + "CellItem"));
            // Setting transform.parent keeps the world transform, so scale and local position are
            // reset to the cell grid's space right after.
            item.transform.parent = GroupCell.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.CellIndex = i;
            listCellItem.Add(item);
        }
        OnRefreshCellInfo(false, SingletonSelf<PlayerInfo>.GetSingleton().CellCount);
    }


    /// <summary>
    /// 刷新格子信息
    /// </summary>
    /// <param name="isUnLock"></param>
    /// <param name="cellCount"></param>
    private void OnRefreshCellInfo(bool isUnLock, int cellCount)
    {
        // 枷锁格子
        for (int i = 0; i < listCellItem.Count; i++)
        {
            // Cells with an index at or above cellCount are locked: with 12 cells and a count of
            // 6, cells 0 to 5 are open and 6 to 11 locked.
            listCellItem[i].IsLock = false;
            if (i >= cellCount)
            {
                listCellItem[i].IsLock = true;
            }
        }
        // 刷新位置
        GroupCell.Execute();
        // 解锁动画
        if (isUnLock)
        {
            // The last free, unlocked cell in index order is taken as the newly unlocked one and
            // locked again, so it stays closed until YieldUnLock opens it after the reward tween.
            List<CellItem> list = GetNullCellItem();
            newUnLockCell = list[list.Count - 1];
            newUnLockCell.IsLock = true;
        }
        // 更新碰撞的大小
        for (int i = 0; i < listCellItem.Count; i++)
        {
            // Only active cells get their collider resized to the grid's current cell width and
            // height.
            if (listCellItem[i].gameObject.activeSelf)
            {
                listCellItem[i].GetComponent<BoxCollider>().size = new Vector3(GroupCell.cellWidth, GroupCell.cellHeight, 1);
            }
        }

    }

    /// <summary>
    /// 刷新游戏信息
    /// </summary>
    private void OnRefreshGameInfo()
    {
        // Reuses the max-level handler, which ignores its argument, to refresh the quick-buy item.
        OnUnLockItemMaxLevelChange(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel);
    }

    /// <summary>
    /// 刷新玩家信息
    /// </summary>
    private void OnRefreshPlayerInfo()
    {
        lblName.text = SingletonSelf<PlayerInfo>.GetSingleton().UserName;
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        lblDiamonds.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        // Experience fill is current over required, for example 30 / 120 = 0.25.
        float sliderValue = (float)SingletonSelf<PlayerInfo>.GetSingleton().NowLevelExp / (float)SingletonSelf<PlayerInfo>.GetSingleton().MaxLevelExp;
        sliderExp.fillAmount = sliderValue;
        lblLevel.text = SingletonSelf<PlayerInfo>.GetSingleton().Level.ToString();
        // Both flags false rebuilds every runway icon and writes the occupancy label.
        RefreshRunwayCount(false, false);
        CheckBtnState();
    }

    #endregion

    #region 事件方法

    /// <summary>
    /// 合并成功
    /// </summary>
    /// <param name="mData"></param>
    private void OnItemMerge(object mData)
    {
        // The payload is the merged MergeItem; its MergetExp is added to the player's experience
        // before the new layout is saved.
        MergeItem item = (MergeItem)mData;
        SingletonSelf<PlayerInfo>.GetSingleton().NowLevelExp += item.mergeItemData.MergetExp;
        SaveCellData();
        Debug.Log(SingletonSelf<PlayerInfo>.GetSingleton().MergeCount);
    }
    /// <summary>
    /// 金币改变
    /// </summary>
    /// <param name="value"></param>
    private void OnGoldChange(object value)
    {
        // The payload must be an object array of three doubles: old gold, added gold and new gold.
        object[] args = (object[])value;
        double oldGold = (double)args[0];
        double addGold = (double)args[1];
        double newGold = (double)args[2];
        GameManager.Instance.OnGoldLabelAni(lblGold, oldGold, addGold, newGold);
        UITweener twn = lblGold.GetComponent<UITweener>();
        // The pulse restarts only when it is not already playing, so rapid gold changes do not
        // keep resetting it.
        if (!twn.enabled)
        {
            twn.ResetToBeginning();
            twn.PlayForward();
        }
        CheckBtnState();
    }
    /// <summary>
    /// 经验改变
    /// </summary>
    /// <param name="value"></param>
    private void OnExpChange(object value)
    {
        // The payload is the new experience as a double, divided by the required amount for the
        // bar.
        double exp = (double)value;
        float sliderValue = (float)exp / (float)SingletonSelf<PlayerInfo>.GetSingleton().MaxLevelExp;
        sliderExp.fillAmount = sliderValue;
    }
    /// <summary>
    /// 钻石改变
    /// </summary>
    /// <param name="value"></param>
    private void OnDiamondsChange(object value)
    {
        int diamonds = (int)value;
        lblDiamonds.text = diamonds.ToString();
    }
    /// <summary>
    /// 创建合并球
    /// </summary>
    /// <param name="mData">创建类型和数据</param>
    private void OnCreateMergeItem(object mData)
    {

        // A random free, unlocked cell receives the item; with none free the egg is counted in
        // DragonEggQueue for CheckDragonQueue to place later.
        List<CellItem> list = GetNullCellItem();
        if (list.Count > 0)
        {
            
            int index = UnityEngine.Random.Range(0, list.Count);
            CreateMergeItem(mData, list[index], true);
        }
        else
        {
            SingletonSelf<PlayerInfo>.GetSingleton().DragonEggQueue++;
        }
        twnBird.ResetToBeginning();
        twnBird.PlayForward();
    }

    /// <summary>
    /// 获取空闲格子
    /// </summary>
    /// <returns></returns>
    public List<CellItem> GetNullCellItem()
    {
        List<CellItem> list = new List<CellItem>();
        for (int i = 0; i < listCellItem.Count; i++)
        {
            // A cell counts as free only when it holds no item and is unlocked.
            if (!listCellItem[i].IsHaveMergeItem() && !listCellItem[i].IsLock)//如果这个格子没有放龙 并且为解锁可以放
            {
                list.Add(listCellItem[i]);
            }

        }
        return list;
    }

    /// <summary>
    /// data[0] picks the path: Down always makes a box, and data[1] is the egg type that chooses a
    /// golden or normal random level; any other type treats data[1] as an item ID. Missing data
    /// creates nothing.
    /// </summary>
    private void CreateMergeItem(object mData, CellItem cellItem, bool isBox = false)
    {
        MergeItemData mergeItemData = null;
        bool isBuy = false;
        object[] data = (object[])mData;
        bool isGolden = false;
        if ((CreateItemType)data[0] == CreateItemType.Down)
        {
            isBox = true;
            isGolden = (DragonEggType)data[1] == DragonEggType.Golden;
            mergeItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(isGolden ? GetRandomGoldDragonEggLevel() : GetRandomMergeItemLevel());
            isBuy = false;
        }
        else
        {
            mergeItemData = ModuleManager.GetMergeItemModule().GetDataByID((int)data[1]);
            isBuy = true;
        }
        if (mergeItemData != null)
        {
            CreateMergeItem(mergeItemData, cellItem.transform, isBox, isBuy, isGolden);
        }

    }

    /// <summary>
    /// 获取一个随机到掉落龙等级
    /// </summary>
    /// <returns></returns>
    private int GetRandomMergeItemLevel()
    {
        // Builds a weighted pick over levels GetGiftMinLevel to GetGiftMaxLevel: gift row x is
        // assigned level min + x - 1, and each level gets (int)(weight / total × 100) entries.
        // Weights 50, 30, 20 over levels 3 to 5 give 50, 30 and 20 entries; a level whose share is
        // under 1% gets none.
        MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel);

        int minLevel = data.GetGiftMinLevel;
        int maxLevel = data.GetGiftMaxLevel;

        List<DownGiftData> listGift = new List<DownGiftData>();

        int totalWeight = 0;

        for (int x = 1, y = minLevel; y <= maxLevel; x++, y++)
        {
            DownGiftData gift = ModuleManager.GetDownGiftModule().GetDataByLevel(x);
            gift.Level = y;
            totalWeight += gift.Data.weight;
            listGift.Add(gift);
        }

        List<int> listLv = new List<int>();

        for (int i = 0; i < listGift.Count; i++)
        {
            float value = listGift[i].Data.weight / (float)totalWeight;
            for (int j = 0; j < (int)(value * 100); j++)
            {
                listLv.Add(listGift[i].Level);
            }
        }
        // The list is shuffled and then indexed at random; the shuffle does not change the odds.
        listLv = ViewTools.RandomList<int>(listLv);
        int index = UnityEngine.Random.Range(0, listLv.Count);
        return listLv[index];
    }
    /// <summary>
    /// 实例化合并球
    /// </summary>
    /// <param name="data">龙data</param>
    /// <param name="parent">父物体</param>
    /// <param name="isBox">是否掉落的龙蛋</param>
    /// <param name="isBuy">是否购买</param>
    /// <param name="isGolden">是否黄金龙蛋</param>
    /// <returns></returns>
    MergeItem CreateMergeItem(MergeItemData data, Transform parent, bool isBox, bool isBuy, bool isGolden)
    {
        // Instantiates a MergeItem prefab under the cell and fills it with the given data; the new
        // layout is saved afterwards.
        MergeItem item = Instantiate(ResourceManager.Load<MergeItem>("Prefab/Game/UI/UIItem/" + "MergeItem"));

        if (isBox)
        {
            // For dropped boxes, from is the position captured before parenting (y set to 1000),
            // to is the cell origin, and the fall takes 1 s after a 0.5 s delay on curve
            // TweenArray[0].
            item.transform.localPosition = new Vector3(0, 1000, 0);
            TweenPosition tween = item.gameObject.AddComponent<TweenPosition>();
            tween.from = tween.transform.position;
            item.transform.parent = parent;
            tween.to = Vector3.zero;
            tween.delay = 0.5f;
            tween.animationCurve = GameManager.Instance.TweenArray[0];
            tween.duration = 1;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        else
        {
            item.transform.parent = parent;
            item.transform.localPosition = Vector3.zero;
        }
        item.transform.localScale = Vector3.one;
        item.RefreshItem(data, isBox, isBuy, isGolden);
        // ReadCellData has already copied the saved string into a local before it creates items,
        // so these intermediate saves during a restore do not change what it reads.
        SaveCellData();
        return item;

    }

    /// <summary>
    /// 跑道添加龙
    /// </summary>
    /// <param name="value"></param>
    private void OnRunwayAddItem(object value)
    {
        // When the runway is full the call is silently ignored and the item keeps its current
        // state.
        if (listMergeRunItem.Count < SingletonSelf<PlayerInfo>.GetSingleton().RunwayCount)
        {
            if (GameManager.Instance.guideView.NowGuideID != 0)
            {
                // Guide step 4 disables UI camera input and waits in YieldStartGuide before
                // starting step 5; any active guide step is closed here.
                if (GameManager.Instance.guideView.NowGuideID == 4)
                {
                    GameManager.Instance.uicamera.enabled = false;
                    StartCoroutine(YieldStartGuide());
                }
                GameManager.Instance.guideView.CloseGuide(GameManager.Instance.guideView.NowGuideID);
            }
            PlaySoundManager.Instance.PlayAudio("runway_In");
            MergeItem mItem = (MergeItem)value;
            // Marks the source item as running, which excludes it from merge hints and records it
            // as running in the saved cell string.
            mItem.IsRunState = true;
            MergeRunItem item = Instantiate(ResourceManager.Load<MergeRunItem>("Prefab/Game/UI/UIItem/" + "MergeRunItem"));
            item.SetData(mItem.mergeItemData);
            item.transform.parent = runwayParent;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            listMergeRunItem.Add(item);
            RefreshGoldSecond();
            RefreshRunwayCount(true, false);
            SaveCellData();
        }
    }
    IEnumerator YieldStartGuide()
    {
        // The wait is half the speed value of item ID 2, after which input is re-enabled and guide
        // step 5 starts.
        yield return new WaitForSeconds(ModuleManager.GetMergeItemModule().GetDataByID(2).Data.speed * 0.5f);
        GameManager.Instance.uicamera.enabled = true;
        GameManager.Instance.guideView.StartGuide(5);
    }


    /// <summary>
    /// 跑道移除龙
    /// </summary>
    /// <param name="value"></param>
    private void OnRunwayRemoveItem(object value)
    {
        // The first active runway copy whose data ID matches is sent back and removed; copies of
        // the same ID are interchangeable here. Gold per second, icons and save are refreshed even
        // when none matched.
        MergeItem item = (MergeItem)value;
        for (int i = 0; i < listMergeRunItem.Count; i++)
        {
            if (listMergeRunItem[i].gameObject.activeSelf && listMergeRunItem[i].mData.Data.id == item.mergeItemData.Data.id)
            {
                PlaySoundManager.Instance.PlayAudio("runway_Out");
                // The runway copy is given the cell item's world position to return to.
                listMergeRunItem[i].OnBack(item.transform.position);
                listMergeRunItem.RemoveAt(i);
                break;
            }
        }
        RefreshGoldSecond();
        RefreshRunwayCount(true, false);
        SaveCellData();
    }

    /// <summary>
    /// 刷新每秒金币
    /// </summary>
    private void RefreshGoldSecond()
    {
        // Sums per-second gold of all running items and rounds half away from zero: 12.5 + 3 =
        // 15.5 becomes 16. The result is stored as PlayerInfo.ScendGold, which GetOffLineReward
        // uses, and broadcast as formatted text.
        double goldSecond = 0;
        for (int i = 0; i < listMergeRunItem.Count; i++)
        {
            goldSecond += listMergeRunItem[i].mData.GoldSecond;
        }
        double value = Math.Round(goldSecond, 0, MidpointRounding.AwayFromZero);
        lblGoldSecond.text = string.Format("{0}/sec", ViewTools.GoldToString(value));
        SingletonSelf<PlayerInfo>.GetSingleton().ScendGold = value;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnScendGoldChange, ViewTools.GoldToString(value));
    }

    /// <summary>
    /// 销毁跑道上的物体
    /// </summary>
    /// <param name="obj"></param>
    public void OnDeleteRunwayItem(GameObject obj)
    {
        // Destroys the runway object and saves the cell layout.
        Destroy(obj);
        SaveCellData();
    }

    /// <summary>
    /// 展示加金币提示动画
    /// </summary>
    /// <param name="value"></param>
    private void OnShowAddGoldPrompt(object value)
    {
        // The payload is the earned gold as a double; a pooled prompt and a pooled burst appear at
        // the runway end, and the burst's depth is set relative to the prompt's panel.
        PlaySoundManager.Instance.PlayAudio("runway_Finish");
        UITweener twn = runwayEnd.GetComponent<UITweener>();
        twn.ResetToBeginning();
        twn.PlayForward();
        Transform prompt = PoolManager.instance.poolEffect.Spwan("AddGoldPrompt", this.runwayEnd, Vector3.zero, Quaternion.identity, "Prefab/Game/UI/UIItem/");
        prompt.GetComponent<AddGoldPrompt>().lblText.text = string.Format("+{0}", ViewTools.GoldToString((double)value));
        Transform goldBomb = PoolManager.instance.poolEffect.DoSpawnNew("Effect_GoldBom", this.runwayEnd, new Vector3(0, 0, -1), 1);
        goldBomb.GetComponent<UIPanelSort>().SetDepth(prompt.GetComponent<UIPanel>(), 1);
    }

    bool isOpenLevelUpView = false;
    /// <summary>
    /// 玩家等级提升
    /// </summary>
    /// <param name="value"></param>
    private void OnPlayerLevelUp(object value)
    {
        // A fresh callback is built before the checks, and the bar restarts at zero for the new
        // level.
        SetEvent();
        int level = (int)value;
        lblLevel.text = level.ToString();
        float sliderValue = 0 / (float)SingletonSelf<PlayerInfo>.GetSingleton().MaxLevelExp;
        sliderExp.fillAmount = sliderValue;
        // The level-up view opens now only when UnLockNewMergeView is missing or hidden; otherwise
        // the callback waits in openLevelUpViewEvent.
        if (SingletonSelf<ViewManager>.GetSingleton().GetView<UnLockNewMergeView>("UnLockNewMergeView") == null || !SingletonSelf<ViewManager>.GetSingleton().GetView<UnLockNewMergeView>("UnLockNewMergeView").gameObject.activeSelf)
        {
            if (openLevelUpViewEvent != null)
            {
                openLevelUpViewEvent(level);
                openLevelUpViewEvent = null;
            }

        }
    }

    private void SetEvent()
    {
        // Overwrites any callback still pending; when run it opens LevelUpView and credits that
        // level's gold and diamond rewards, skipping values that are zero or less.
        openLevelUpViewEvent = (level) =>
        {
            SingletonSelf<ViewManager>.GetSingleton().OpenView<LevelUpView>("LevelUpView");

            Player_Item levelData = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(level);
            if (levelData.rewardGold > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Gold += levelData.rewardGold;
            }
            if (levelData.rewardDiamond > 0)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Diamonds += levelData.rewardDiamond;
            }
        };
    }

    /// <summary>
    /// 拥有格子数量改变
    /// </summary>
    /// <param name="value"></param>
    private void OnCellCountChange(object value)
    {
        // The payload is the new cell count; the unlock flag makes the newest free cell the
        // animated one.
        OnRefreshCellInfo(true, (int)value);
        SaveCellData();
    }

    /// <summary>
    /// 拥有跑道数量改变
    /// </summary>
    /// <param name="value"></param>
    private void OnRunwayCountChange(object value)
    {
        // With isUnLock true the label is not updated here and icon 0 is hidden, because
        // YieldUnLock writes the label and shows the icon when the reward arrives.
        RefreshRunwayCount(false, true);
        SaveCellData();
    }


    /// <summary>
    /// 解锁最大的龙等级改变
    /// </summary>
    /// <param name="value"></param>
    private void OnUnLockItemMaxLevelChange(object value)
    {
        // The payload is cast but not used; the refresh reads the level from PlayerInfo.
        int v = (int)value;
        RefreshQuickBuyItem();

    }

    /// <summary>
    /// 刷新快速购买物体
    /// </summary>
    private void RefreshQuickBuyItem()
    {
        // Same level formula as IsCanBuyDragon; the icon, the gold price and quickBuyShopData are
        // updated together, and click and price-change handling depend on that stored data.
        int buyLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel - 9;
        if (buyLevel < 1)
            buyLevel = 1;
        MergeItemData mData = ModuleManager.GetMergeItemModule().GetDataByLevel(buyLevel);
        ShopItemData sData = ModuleManager.GetShopModule().GetDataByID(mData.Data.id);
        btnQuickBuy.transform.Find("picIcon").GetComponent<UISprite>().spriteName = mData.Data.cellIconName;
        btnQuickBuy.transform.Find("lblMoney").GetComponent<UILabel>().text = ViewTools.GoldToString(sData.Price(ShopUnLockType.Gold));
        quickBuyShopData = sData;
        CheckBtnState();
    }

    /// <summary>
    /// 购买商店物品价格改变
    /// </summary>
    /// <param name="value"></param>
    private void OnShopItemPriceChange(object value)
    {

        ShopItemData sData = (ShopItemData)value;
        // Only a price change for the current quick-buy item triggers a refresh.
        if (quickBuyShopData != null && sData.Data.id == quickBuyShopData.Data.id)
        {
            RefreshQuickBuyItem();
        }
    }

    /// <summary>
    /// 拖拽开始事件
    /// </summary>
    /// <param name="value"></param>
    private void OnDragStart(object value)
    {
        // Highlights every other cell holding an item of the same level that is not a box and not
        // running, and enlarges the delete icon at full opacity as a drop target.
        MergeItem mergeItem = (MergeItem)value;
        for (int i = 0; i < listCellItem.Count; i++)
        {
            if (listCellItem[i].IsHaveMergeItem() && listCellItem[i].CellIndex != mergeItem.GetCellItem.CellIndex
                && listCellItem[i].GetItem.mergeItemData.Data.level == mergeItem.mergeItemData.Data.level
                && !listCellItem[i].GetItem.IsBox && !listCellItem[i].GetItem.IsRunState)
            {
                listCellItem[i].SetHight(true);
            }
        }
        picDelete.alpha = 1;
        picDelete.transform.localScale = new Vector3(1.2f, 1.2f, 0);
    }
    /// <summary>
    /// 拖拽结束事件
    /// </summary>
    /// <param name="value"></param>
    private void OnDragEnd(object value)
    {
        // Clears highlights on every cell and restores the delete icon to alpha 0.7 and unit
        // scale.
        for (int i = 0; i < listCellItem.Count; i++)
        {
            listCellItem[i].SetHight(false);
        }
        picDelete.alpha = 0.7f;
        picDelete.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 删除合成列表中的龙
    /// </summary>
    /// <param name="value"></param>
    private void OnDeleteMergeItem(object value)
    {
        // Credits the item's DeleteItemValue to gold and total earnings and plays the sell effect;
        // this method does not destroy the item itself.
        PlaySoundManager.Instance.PlayAudio("delete_Dragon");
        MergeItem item = (MergeItem)value;
        SingletonSelf<PlayerInfo>.GetSingleton().Gold += item.mergeItemData.DeleteItemValue;
        SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings += item.mergeItemData.DeleteItemValue;
        Transform effect = PoolManager.instance.poolEffect.DoSpawnNew("Effect_Sell", picDelete.transform, new Vector3(0, 50, -1), 1.7f);
        effect.GetComponent<UIPanelSort>().SetDepth(this.transform.GetComponent<UIPanel>(), 1);
        SaveCellData();
    }

    private void OnApplicationQuit_(object value)
    {
        // Saves the layout when the quit event fires.
        SaveCellData();
    }
    /// <summary>
    /// 保存格子数据
    /// </summary>
    private void SaveCellData()
    {
        // Writes one record per cell ending in ';': "0" for empty or locked cells, else
        // "1,level,running". Three cells holding level 4, nothing and a running level 7 give
        // "1,4,0;0;1,7,1;". The level is stored, not the item ID.
        string cellInfo = string.Empty;
        for (int i = 0; i < listCellItem.Count; i++)
        {
            string data = string.Empty;
            // 是否放龙
            data += listCellItem[i].IsHaveMergeItem() ? "1" : "0";
            if (listCellItem[i].IsHaveMergeItem())
            {
                data += "," + listCellItem[i].GetItem.mergeItemData.Data.level + ",";
                //是否位于跑道
                data += listCellItem[i].GetItem.IsRunState ? "1" : "0";
            }
            data += ";";
            cellInfo += data;
        }
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Cell_Info, cellInfo);
    }

    /// <summary>
    /// 读取格子数据
    /// </summary>
    private void ReadCellData()
    {
        // Record i is restored into listCellItem[i]; the empty string after the final ';' is
        // skipped, and running items are collected so they can be put back on the runway
        // afterwards.
        string cellInfo = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Player_Cell_Info, string.Empty);
        string[] cells = cellInfo.Split(';');
        List<MergeItem> runItems = new List<MergeItem>();
        for (int i = 0; i < cells.Length; i++)
        {
            if (cells[i] != string.Empty)
            {
                string[] data = cells[i].Split(',');
                if (data[0] == "1")//如果这个格子有龙
                {
                    MergeItemData mData = ModuleManager.GetMergeItemModule().GetDataByLevel(int.Parse(data[1]));
                    // Restored items are created as neither boxes nor bought, so they appear in
                    // place without the drop tween.
                    MergeItem mitem = CreateMergeItem(mData, listCellItem[i].transform, false, false, false);
                    mitem.IsRunState = data[2] == "1";
                    if (mitem.IsRunState)
                    {
                        runItems.Add(mitem);
                    }
                }
            }
        }

        StartCoroutine(YildAddRunItem(runItems));
    }

    IEnumerator YildAddRunItem(List<MergeItem> list)
    {
        // All runway additions happen in the same frame, each still limited by the runway
        // capacity; the wait afterwards only delays the end of the coroutine.
        for (int i = 0; i < list.Count; i++)
        {
            OnRunwayAddItem(list[i]);
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// 初次加载时给跑道添加龙
    /// </summary>
    /// <param name="cellInfo"></param>
    /// <param name="i"></param>
    /// <returns></returns>
    IEnumerator YildAddItemForRunway(string[] cellInfo, int i)
    {
        // Waits one second and does nothing else.
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// 注册金币事件
    /// </summary>
    public void RegisterGoldEvent()
    {
        // The label is set to current gold first, since changes made while the listener was
        // removed by the shop or task click were not shown.
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
    }

    #endregion

    #region BtnClick

    /// <summary>
    /// 按钮点击 商店
    /// </summary>
    void OnBtnShopClick()
    {
        SDKManager.LogEvent("Btn_Shop", string.Empty);
        // The gold listener is removed while the shop is open so the label is not animated
        // underneath; RegisterGoldEvent adds it back.
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
      
        SingletonSelf<ViewManager>.GetSingleton().OpenView<ShopView>("ShopView");
    }

    /// <summary>
    /// 任务按钮点击 
    /// </summary>
    void OnBtnTaskClick()
    {
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        
        SingletonSelf<ViewManager>.GetSingleton().OpenView<QuestsView>("QuestsView");
    }

    /// <summary>
    /// Set by RefreshQuickBuyItem; null until the first refresh, in which case clicks only play the
    /// click sound.
    /// </summary>
    ShopItemData quickBuyShopData;
    /// <summary>
    /// 快速购买事件点击
    /// </summary>
    void OnBtnQuickBuyClick()
    {
        // A purchase needs quick-buy data, enough gold and a free cell; the price is deducted and
        // BuyCount raised, and only a failed click plays the plain click sound.
        bool canBuy = false;
        if (quickBuyShopData != null)
        {
            double price = quickBuyShopData.Price(ShopUnLockType.Gold);
            if (SingletonSelf<PlayerInfo>.GetSingleton().Gold >= price)
            {
                List<CellItem> list = GetNullCellItem();
                if (list.Count > 0)
                {
                    canBuy = true;
                    PlaySoundManager.Instance.PlayAudio("buy_Dragon");
                    SingletonSelf<PlayerInfo>.GetSingleton().Gold -= price;
                    SDKManager.LogEvent("Get_Dragon", string.Empty);
                    quickBuyShopData.BuyCount++;
                    int index = UnityEngine.Random.Range(0, list.Count);
                    // While guide steps 1 and 2 are unplayed, item ID 1 goes into cells 0 and 1
                    // instead of the random free cell, and the guide advances to the next step.
                    if (!GameManager.Instance.guideView.GetUserGuide(1).IsPlay)
                    {
                        object[] data = new object[2];
                        data[0] = CreateItemType.Buy;
                        data[1] = 1;
                        CreateMergeItem(data, listCellItem[0]);
                        GameManager.Instance.guideView.CloseGuide(1);
                        GameManager.Instance.guideView.StartGuide(2);
                    }
                    else if (!GameManager.Instance.guideView.GetUserGuide(2).IsPlay)
                    {
                        object[] data = new object[2];
                        data[0] = CreateItemType.Buy;
                        data[1] = 1;
                        CreateMergeItem(data, listCellItem[1]);
                        GameManager.Instance.guideView.CloseGuide(2);
                        GameManager.Instance.guideView.StartGuide(3);
                    }
                    else
                    {
                        object[] data = new object[2];
                        data[0] = CreateItemType.Buy;
                        data[1] = quickBuyShopData.Data.itemID;
                        CreateMergeItem(data, list[index]);

                    }
                    
                    // The HUD refresh also re-checks the quick-buy button against the reduced
                    // gold.
                    OnRefreshPlayerInfo();
                }
                else
                {
                    TipsView.ShowTips("No More Position");
                }

            }
        }
        if (!canBuy)
        {
            PlaySoundManager.Instance.PlayAudio("click_Btn");
        }

    }


    /// <summary>
    /// 刷新双倍奖励时间
    /// </summary>
    /// <param name="value"></param>
    private void RefreshDoubleSpeedTime(object value)
    {
        // Runs on every GameTimer tick; while time remains, runway items run at double speed and
        // the label shows mm:ss, so 125 s shows "02:05" and 6000 s shows "100:00".
        if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > 0)
        {
            for (int i = 0; i < listMergeRunItem.Count; i++)
            {
                listMergeRunItem[i].RefreshDoubleSpeedTime(true);
            }
            int secs = SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime;
            int minutes = secs / 60;
            int seconds = secs % 60;
            string timeText = string.Empty;
            if (minutes < 10)
            {
                timeText += "0" + minutes;
            }
            else { timeText += minutes; }
            timeText += ":";
            if (seconds < 10)
            {
                timeText += "0" + seconds;
            }
            else { timeText += seconds; }

            btnDoubleSpeed.transform.GetComponentInChildren<UILabel>().text = timeText;
        }
        else
        {
            for (int i = 0; i < listMergeRunItem.Count; i++)
            {
                listMergeRunItem[i].RefreshDoubleSpeedTime(false);
            }
            // With no time left, runway items return to normal speed and the label shows its idle
            // text.
            btnDoubleSpeed.transform.GetComponentInChildren<UILabel>().text = "SPEED×2";
        }
    }

    /// <summary>
    /// 刷新跑道数量
    /// </summary>
    private void RefreshRunwayCount(bool isRunCountChange, bool isUnLock)
    {
        // isRunCountChange true means only occupancy changed, so the icon rebuild is skipped;
        // isUnLock true skips the label and hides icon 0 for the unlock animation.
        if (!isUnLock)
        {
            lblRunwayCount.text = string.Format("{0}/{1}", listMergeRunItem.Count, SingletonSelf<PlayerInfo>.GetSingleton().RunwayCount);
        }
        // Every icon is tinted with the colour of the current Earning addition property.
        string color = ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Earning).Data.Color;
        if (!isRunCountChange)
        {

            for (int i = 0; i < listRunwayIcon.Count; i++)
            {
                listRunwayIcon[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < SingletonSelf<PlayerInfo>.GetSingleton().RunwayCount; i++)
            {
                UISprite runwaySprite = null;
                if (i >= listRunwayIcon.Count)//如果跑道数量大于现有的数量 增加图标数量
                {
                    // Icons are added to the grid only when the runway has more slots than
                    // existing icons; hidden ones are reused first.
                    runwaySprite = NGUITools.AddSprite(runwayGrid.gameObject, GameManager.Instance.atlas_UI, "jiau_03");
                    runwaySprite.width = 44;
                    runwaySprite.height = 22;
                    runwaySprite.name = i.ToString();
                    listRunwayIcon.Add(runwaySprite);
                }
                else
                {
                    runwaySprite = listRunwayIcon[i];
                    listRunwayIcon[i].gameObject.SetActive(true);
                }
                runwaySprite.depth = 10;
                runwaySprite.color = ViewTools.HexToColor(color);
            }

            // Asks the grid to lay out the icons again after any were shown, hidden or added.
            runwayGrid.repositionNow = true;
            if (isUnLock)
            {
                listRunwayIcon[0].gameObject.SetActive(false);
            }
        }


        int index = 0;
        // Filled sprites are assigned from the last icon backwards: with 5 icons and 2 running
        // items, icons 4 and 3 get "jiau_03" and 0 to 2 get "jiau_07".
        for (int i = listRunwayIcon.Count - 1; i >= 0; i--)
        {
            if (index < listMergeRunItem.Count)
            {
                listRunwayIcon[i].color = ViewTools.HexToColor(color);
                listRunwayIcon[i].spriteName = "jiau_03";
                index++;
            }
            else
            {
                listRunwayIcon[i].color = ViewTools.HexToColor(color);
                listRunwayIcon[i].spriteName = "jiau_07";
            }
        }
        SaveCellData();
    }
    /// <summary>
    /// 获取离线奖励
    /// </summary>
    /// <returns></returns>
    private double GetOffLineReward(out long offLineTimeSpan)
    {
        // A missing quit time defaults to the current time, giving a span and reward of 0; a
        // stored value that does not parse also returns 0. The span is capped at
        // MaxOffLineRewardTime hours.
        double gold = 0;
        //读取上一次退出游戏的时间
        long quitTime = 0;
        offLineTimeSpan = 0;
        long currentTimeForScend = GameManager.Instance.GetTimeForScend();
        if (long.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Application_Quit_Time, currentTimeForScend.ToString()), out quitTime))
        {
            //离线时间差
            long timeSpan = currentTimeForScend - quitTime;
            int maxOffLineTime = GameConfigSelf.MaxOffLineRewardTime * 60 * 60;
            if (timeSpan > maxOffLineTime)
            {
                timeSpan = maxOffLineTime;
            }
            offLineTimeSpan = timeSpan;

            gold = 0;
            int timeForSumed = 0;
            // Table keys are cumulative hour limits read in enumeration order, which must be
            // ascending: each tier lasts its key minus the hours already counted and pays seconds
            // × ScendGold × value. With {1:1.0, 3:0.5}, ScendGold 10 and 2 h away: 3600 × 10 =
            // 36000, then 3600 × 10 × 0.5 = 18000, 54000 in all.
            foreach (var item in GameConfigSelf.OffLineRewardTable)
            {
                int time = item.Key * 60 * 60;
                time = time - timeForSumed;
                timeForSumed += time;
                if (timeSpan >= time)
                {
                    double reward = time * SingletonSelf<PlayerInfo>.GetSingleton().ScendGold * item.Value;
                    gold += Math.Round(reward, 0, MidpointRounding.AwayFromZero);
                    timeSpan = timeSpan - time;
                }
                else
                {
                    double reward = timeSpan * SingletonSelf<PlayerInfo>.GetSingleton().ScendGold * item.Value;
                    gold += Math.Round(reward, 0, MidpointRounding.AwayFromZero);
                    break;
                }
            }

        }
        return gold;

    }
    /// <summary>
    /// 双倍奖励过渡动画开启
    /// </summary>
    public void OpenDoubleSpeedTween()
    {
        // Activates both groups, restarts the group tween and the tween element group 0, then
        // resets the dragon and moves it to x -750 so it starts off to the left; the dragon and
        // the group are hidden separately by the two methods below.
        PlaySoundManager.Instance.PlayAudio("double_Speed");
        groupTweenDoubleSpeedDragon.SetActive(true);
        groupTweenDoubleSpeed.SetActive(true);
        UITweener twn = groupTweenDoubleSpeed.GetComponent<UITweener>();
        twn.ResetToBeginning();
        twn.PlayForward();
        ViewTools.PlayTweenElement(null, groupTweenDoubleSpeed.transform, TweentriggerType._selected, 0); groupTweenDoubleSpeedDragon.GetComponent<UITweener>().ResetToBeginning();
        groupTweenDoubleSpeedDragon.transform.localPosition = new Vector3(-750, groupTweenDoubleSpeedDragon.transform.localPosition.y, 0);

    }

    /// <summary>
    /// 双倍龙过渡动画结束
    /// </summary>
    public void OnDoubleSpeedDragonTweenEnd()
    {
        groupTweenDoubleSpeedDragon.SetActive(false);
    }
    /// <summary>
    /// 关闭双倍奖励动画组
    /// </summary>
    public void CloseDoubleSpeedTween()
    {
        groupTweenDoubleSpeed.SetActive(false);
    }

    /// <summary>
    /// 金币动画组
    /// </summary>
    /// <param name="value"></param>
    void OnGlodGroupTween(object value)
    {

        // Restarts the gold group's pulse whenever the gold tween event fires.
        UITweener twn = groupGold.GetComponent<UITweener>();
        twn.ResetToBeginning();
        twn.PlayForward();
    }

    public void GetOffLineGold()
    {
        // Drawn nine depth steps above this panel so the effect appears over the HUD.
        offLineGoldTween.Show(AddCurrencyTween.Currency.Gold, this.transform.GetComponent<UIPanel>().depth + 9);
    }

    /// <summary>
    /// Deactivates the given object after the delay.
    /// </summary>
    IEnumerator YieldCloseEffect(GameObject effect, float time)
    {
        yield return new WaitForSeconds(time);
        effect.SetActive(false);

    }
    /// <summary>
    /// 双倍收益按钮点击
    /// </summary>
    void OnBtnDoubleSpeedClick()
    {
        SDKManager.LogEvent("Btn_DoubleSpeed", string.Empty);
        SingletonSelf<ViewManager>.GetSingleton().OpenView<DoubleSpeedView>("DoubleSpeedView");
    }

    /// <summary>
    /// 指引部分   拖动方法
    /// </summary>
    /// <param name="value"></param>
    void OnFingerSlider(object value)
    {
        // The payload is cast to float; below 15, or with every runway slot in use, the finger is
        // hidden; otherwise, with at least one merge-ready item, OpenFingerTween is tried.
        if ((float)value < 15 || listMergeRunItem.Count == SingletonSelf<PlayerInfo>.GetSingleton().RunwayCount)
        {
            picFinger.gameObject.SetActive(false);
        }
        else
        {
            if (listMergeRunItem.Count <= 2 && GetNormalMergeItem().Count > 0)
            {
                if ((float)value >= 15)
                {
                    OpenFingerTween();
                }

            }
            else if (listMergeRunItem.Count > 2 && GetNormalMergeItem().Count > 0)
            {
                if ((float)value >= 15)
                {
                    OpenFingerTween();
                   
                }
            }

        }
    }


    void OpenFingerTween()
    {
        // Plays only after the final guide step and only when the finger is hidden, along a path
        // from the highest-level merge-ready item's cell to the runway entrance.
        if (GameManager.Instance.guideView.listGuide[GameManager.Instance.guideView.listGuide.Count - 1].IsPlay && !picFinger.gameObject.activeSelf)
        {
            picFinger.gameObject.SetActive(true);
            MergeItem item = GetMaxLevelItem();
            picFinger.GetComponent<TweenPosition>().ResetToBeginning();
            picFinger.GetComponent<TweenPosition>().from = item.transform.parent.localPosition;
            picFinger.GetComponent<TweenPosition>().to = transform.Find("GroupRunway/Enter").localPosition;
            picFinger.GetComponent<TweenPosition>().PlayForward();
        }
    }



    /// <summary>
    /// Collects items that are neither boxes nor running, in cell order.
    /// </summary>
    List<MergeItem> GetNormalMergeItem()
    {
        List<MergeItem> itemList = new List<MergeItem>();
        // 不是box 不在跑道上的龙
        for (int i = 0; i < listCellItem.Count; i++)
        {
            if (listCellItem[i].GetItem != null && !listCellItem[i].GetItem.IsBox && !listCellItem[i].GetItem.IsRunState)
                itemList.Add(listCellItem[i].GetItem);
        }
        return itemList;
    }

    /// <summary>
    /// Returns the first item of the highest level in cell order, since ties do not replace it; the
    /// list must not be empty because index 0 is read first.
    /// </summary>
    MergeItem GetMaxLevelItem()
    {
        List<MergeItem> itemList = GetNormalMergeItem();
        MergeItem item = itemList[0];
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].mergeItemData.Data.level > item.mergeItemData.Data.level)
            {
                item = itemList[i];
            }
        }
        return item;
    }
    #endregion
    public override string GetViewName()
    {
        return "MainView";
    }

    public void ShopVideoRewardTitle(bool isShow)
    {
        objVideoReward.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 显示宝箱按钮
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowTreasureReward(bool isShow)
    {
        // Logs only when showing; tween group 0 is reset and group 2, the show tween whose finish
        // calls TreasureTween1, is played.
        groupTreasure.SetActive(isShow);
        if (isShow)
        {
            SDKManager.LogEvent("Box_Show", string.Empty);
        }
        TweenElement element = null;
        element = ViewTools.ResetTweenElement(element, groupTreasure.transform, TweentriggerType._selected, 0);
        element = ViewTools.PlayTweenElement(element, groupTreasure.transform, TweentriggerType._selected, 2);
    }

    public void TreasureTween1()
    {
        TweenElement element = null;
        element = ViewTools.PlayTweenElement(element, groupTreasure.transform, TweentriggerType._selected, 1);
        // After the show tween, group 1 plays and a 30 second timer starts; when it ends, group 3
        // plays, and that leave tween's finish calls TreasureTween3.
        treasureTweenCoroutine = StartCoroutine(YieldTreasureTween2());
    }

    public IEnumerator YieldTreasureTween2()
    {
        yield return new WaitForSeconds(30);
        TweenElement element = null;
        element = ViewTools.PlayTweenElement(element, groupTreasure.transform, TweentriggerType._selected, 3);
    }
    /// <summary>
    /// Handle of the 30 second timer, kept so that leaving or tapping can stop it.
    /// </summary>
    Coroutine treasureTweenCoroutine;
    public void TreasureTween3()
    {
        // Hides the box, clears GameManager's treasure flag, restarts its cooldown and stops the
        // pending timer.
        ShowTreasureReward(false);
        GameManager.Instance.isTreasureReward = false;
        GameManager.Instance.TreasureRewardCD = GameConfigSelf.TreasureRewardCD;
        // 关闭2的协程方法,取消对宝箱的隐藏计时
        if (treasureTweenCoroutine != null)
        {
            StopCoroutine(treasureTweenCoroutine);
            treasureTweenCoroutine = null;
        }

    }

    /// <summary>
    /// 宝箱按钮点击
    /// </summary>
    private void OnBtnTreasureClick()
    {
        // Tapping hides the box and stops the timer so the leave tween cannot fire later, then
        // opens the box view and resets the same GameManager flag and cooldown as TreasureTween3.
        ShowTreasureReward(false);
        if (treasureTweenCoroutine != null)
        {
            StopCoroutine(treasureTweenCoroutine);
            treasureTweenCoroutine = null;
        }

        SDKManager.LogEvent("Box_Tap", string.Empty);
        SingletonSelf<ViewManager>.GetSingleton().OpenView<TreasureBoxView>("TreasureBoxView");
        GameManager.Instance.isTreasureReward = false;
        GameManager.Instance.TreasureRewardCD = GameConfigSelf.TreasureRewardCD;
    }

    /// <summary>
    /// 转盘按钮点击
    /// </summary>
    private void OnBtnTurntableClick()
    {
        SingletonSelf<ViewManager>.GetSingleton().OpenView<TurntableView>("TurntableView");
    }

    /// <summary>
    /// 五倍过度动画开启
    /// </summary>
    public void OpenFiveEarningTween()
    {
        // Turning the effect off and on again restarts the gold rain even when it is already
        // active.
        effectGoldRain.SetActive(false);
        effectGoldRain.SetActive(true);
        PlaySoundManager.Instance.PlayAudio("double_Speed");
        groupTweenFiveEarning.SetActive(true);
        groupTweenFiveEarningItem.SetActive(true);
        UITweener twn = groupTweenFiveEarning.GetComponent<UITweener>();
        twn.ResetToBeginning();
        twn.PlayForward();
        ViewTools.PlayTweenElement(null, groupTweenFiveEarning.transform, TweentriggerType._selected, 0); groupTweenFiveEarningItem.GetComponent<UITweener>().ResetToBeginning();
        groupTweenFiveEarningItem.transform.localPosition = new Vector3(-750, groupTweenFiveEarningItem.transform.localPosition.y, 0);
    }

    /// <summary>
    /// 五倍过度动画结束
    /// </summary>
    public void OnDoubleFiveEarningTweenEnd()
    {
        groupTweenFiveEarningItem.SetActive(false);
    }

    /// <summary>
    /// 关闭五倍过度动画
    /// </summary>
    public void CloseFiveEarningTween()
    {
        groupTweenFiveEarning.SetActive(false);
    }

    /// <summary>
    /// 黄金龙蛋动画开启
    /// </summary>
    public void OpenGoldenDragonTween()
    {
        PlaySoundManager.Instance.PlayAudio("double_Speed");
        groupTweenGoldenDragonEgg.SetActive(true);
        groupTweenGoldenDragonEggItem.SetActive(true);
        UITweener twn = groupTweenGoldenDragonEgg.GetComponent<UITweener>();
        twn.ResetToBeginning();
        twn.PlayForward();
        ViewTools.PlayTweenElement(null, groupTweenGoldenDragonEgg.transform, TweentriggerType._selected, 0);
        groupTweenGoldenDragonEggItem.GetComponent<UITweener>().ResetToBeginning();
        groupTweenGoldenDragonEggItem.transform.localPosition = new Vector3(-750, groupTweenGoldenDragonEggItem.transform.localPosition.y, 0);
    }

    public void OnGoldenDragonTweenEnd()
    {
        groupTweenGoldenDragonEggItem.SetActive(false);
    }

    /// <summary>
    /// 关闭黄金龙蛋动画
    /// </summary>
    public void CloseGoldenDragonTween()
    {
        groupTweenGoldenDragonEgg.SetActive(false);
    }

    /// <summary>
    /// 获取一个随机到黄金蛋礼包等等
    /// </summary>
    /// <returns></returns>
    private int GetRandomGoldDragonEggLevel()
    {
        // Same weighted pick as GetRandomMergeItemLevel, but over the golden level range and the
        // golden egg gift table: row x is level min + x - 1 and gets (int)(share × 100) entries.
        MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel);

        int minLevel = data.GetGoldenDragonDataMinLevel;
        int maxLevel = data.GetGoldenDragonDataMaxLevel;

        List<GoldenDragonEggGiftData> listGift = new List<GoldenDragonEggGiftData>();

        int totalWeight = 0;

        for (int x = 1, y = minLevel; y <= maxLevel; x++, y++)
        {
            GoldenDragonEggGiftData gift = ModuleManager.GetTreasureGiftModule().GetGoldenDragonDataByLevel(x);
            gift.Level = y;
            totalWeight += gift.Data.weight;
            listGift.Add(gift);
        }

        List<int> listLv = new List<int>();

        for (int i = 0; i < listGift.Count; i++)
        {
            float value = listGift[i].Data.weight / (float)totalWeight;
            for (int j = 0; j < (int)(value * 100); j++)
            {
                listLv.Add(listGift[i].Level);
            }
        }
        listLv = ViewTools.RandomList<int>(listLv);
        int index = UnityEngine.Random.Range(0, listLv.Count);
        return listLv[index];
    }


    /// <summary>
    /// 龙蛋队列检查
    /// </summary>
    public void CheckDragonQueue()
    {
        // Places at most one queued egg per call, only when a free cell exists; golden eggs are
        // served before normal ones.
        List<CellItem> list = GetNullCellItem();

        if (list.Count > 0)
        {

            DragonEggType type = DragonEggType.Normal;
            bool isCanCreate = false;
            if (SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue > 0)
            {
                // This level is drawn only to check that data exists before the queue is
                // decremented; CreateMergeItem's Down path draws its own level.
                MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(GetRandomGoldDragonEggLevel());
                if (data != null)
                {
                    SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue--;
                    isCanCreate = true;
                    type = DragonEggType.Golden;
                }
            }
            else if (SingletonSelf<PlayerInfo>.GetSingleton().DragonEggQueue > 0)
            {
                MergeItemData data = ModuleManager.GetMergeItemModule().GetDataByLevel(GetRandomMergeItemLevel());
                if (data != null)
                {
                    SingletonSelf<PlayerInfo>.GetSingleton().DragonEggQueue--;
                    isCanCreate = true;
                    type = DragonEggType.Normal;
                }
            }
            if (isCanCreate)
            {

                int index = UnityEngine.Random.Range(0, list.Count);
                object[] data = new object[2];
                data[0] = CreateItemType.Down;
                data[1] = type;
                CreateMergeItem(data, list[index]);
            }
        }
    }

    /// <summary>
    /// 游戏计时器
    /// </summary>
    /// <param name="value"></param>
    private void GameTimer(object value)
    {
        // Recomputes gold per second on each tick and hides the gold rain once five-earning time
        // reaches 0.
        RefreshGoldSecond();
        if (SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime == 0)
        {
            effectGoldRain.SetActive(false);
        }
    }

    /// <summary>
    /// 设置升级奖励的物体
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void SetLevelUpRewardItem(LevelUpRewardType[] type, int[] value)
    {
        // Both arrays need at least two entries; each reward slot is handled on its own.
        groupLevelUpReward.SetActive(true);
        RefreshLevelUpRewardItem(0, type[0], value[0]);
        RefreshLevelUpRewardItem(1, type[1], value[1]);


    }

    /// <summary>
    /// 刷新解锁奖励的物体运动状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="type"></param>
    /// <param name="value"></param>
    private void RefreshLevelUpRewardItem(int index, LevelUpRewardType type, int value)
    {
        // Only cell and runway unlocks animate; any other type hides the slot. The cell target is
        // newUnLockCell and the runway target is icon 0, so the count-change handlers must have
        // run first.
        if (type == LevelUpRewardType.CellUnLock || type == LevelUpRewardType.RunwayUnLock)
        {
            rewardItemArray[index].gameObject.SetActive(true);
            rewardItemArray[index].RefreshItem(type, value);
            TweenPosition twnPos = rewardItemArray[index].GetComponent<TweenPosition>();
            TweenScale twn = rewardItemArray[index].GetComponent<TweenScale>();
            twn.ResetToBeginning();
            twnPos.from = rewardItemStartPosArray[index];
            Transform target = null;
            if (type == LevelUpRewardType.CellUnLock)
            {
                target = newUnLockCell.transform;
            }
            else
            {
                target = listRunwayIcon[0].transform;
            }
            // A temporary object converts the target's position into groupLevelUpReward's local
            // space: placed beside the target, re-parented with its world position kept, read,
            // then destroyed.
            GameObject go = new GameObject();
            go.transform.parent = target.parent;
            go.transform.localPosition = target.localPosition;
            go.transform.parent = groupLevelUpReward.transform;
            twnPos.to = go.transform.localPosition;
            Destroy(go);
            twnPos.ResetToBeginning();
            twnPos.PlayForward();
            twn.PlayForward();
            // One YieldUnLock runs per animated slot; whichever ends first hides the reward group.
            StartCoroutine(YieldUnLock(type));
        }
        else
        {
            rewardItemArray[index].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 格子解锁成功
    /// </summary>
    /// <returns></returns>
    private IEnumerator YieldUnLock(LevelUpRewardType type)
    {
        // After one second the new cell is unlocked and its first child pulses, or the runway
        // label and icon 0 are restored and pulse, with a 1 to 1.3 scale tween added on first use.
        yield return new WaitForSeconds(1);
        TweenScale twn = null;
        if (type == LevelUpRewardType.CellUnLock)
        {
            newUnLockCell.IsLock = false;
            twn = newUnLockCell.transform.GetChild(0).GetComponent<TweenScale>();
            newUnLockCell = null;

        }
        else
        {
            lblRunwayCount.text = string.Format("{0}/{1}", listMergeRunItem.Count, SingletonSelf<PlayerInfo>.GetSingleton().RunwayCount);
            listRunwayIcon[0].gameObject.SetActive(true);
            if (listRunwayIcon[0].GetComponent<TweenScale>() == null)
            {
                twn = listRunwayIcon[0].gameObject.AddComponent<TweenScale>();
                twn.from = Vector3.one;
                twn.to = new Vector3(1.3f, 1.3f, 1.3f);
                twn.animationCurve = GameManager.Instance.TweenArray[1];
            }
            else
            {
                twn = listRunwayIcon[0].GetComponent<TweenScale>();
            }


        }
        twn.ResetToBeginning();
        twn.PlayForward();
        groupLevelUpReward.SetActive(false);
    }
    /// <summary>
    /// debug按钮点击
    /// </summary>
    private void OnBtnDebugBuyClick()
    {
        // Parses the input as an item ID for the Buy path and places the item in the first free
        // cell.
        if (isDebugTools)
        {
            List<CellItem> list = GetNullCellItem();
            if (list.Count > 0 && !string.IsNullOrEmpty(lblInputLevel.value))
            {
                object[] data = new object[2];
                data[0] = CreateItemType.Buy;
                data[1] = int.Parse(lblInputLevel.value);
                CreateMergeItem(data, list[0]);
            }
        }
    }

    private void OnBtnDebugAddGoldClick()
    {
        if (isDebugTools && !string.IsNullOrEmpty(lblInputLevel.value))
        {
            // Adds the input, parsed as a number, to gold; the diamond handler below does the same
            // with an integer.
            SingletonSelf<PlayerInfo>.GetSingleton().Gold += double.Parse(lblInputLevel.value);
        }
    }

    private void OnBtnDebugAddDiamondClick()
    {
        if (isDebugTools && !string.IsNullOrEmpty(lblInputLevel.value))
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds += int.Parse(lblInputLevel.value);
        }
    }

    private void OnClickSetting()
    {
        SingletonSelf<ViewManager>.GetSingleton().OpenView<SettingView>("SettingView");
    }

    private void OnClickBtnScene1()
    {
        SetSceneState(1);
    }

    private void OnClickBtnScene2()
    {
        SetSceneState(2);
    }

    /// <summary>
    /// 检查解锁场景
    /// </summary>
    public void CheckSceneBtn()
    {
        // Button i is shown when scene index i exists, scene i + 1 is not the current scene and
        // GameManager reports it unlocked; shown buttons pop in from zero scale.
        for (int i = 0; i < btnScenes.Length; i++)
        {
            if (i >= PlayerPrefsTool.Scenes.Length)
            {
                btnScenes[i].gameObject.SetActive(false);
            }
            else
            {
                btnScenes[i].gameObject.SetActive((i + 1) != PlayerPrefsTool.SceneID && GameManager.Instance.IsUnlockScene(PlayerPrefsTool.Scenes[i]));
            }

        }
        for (int i = 0; i < btnScenes.Length; i++)
        {
            if (btnScenes[i].gameObject.activeSelf)
            {
                TweenScale t = btnScenes[i].GetComponent<TweenScale>();
                btnScenes[i].transform.localScale = Vector3.zero;
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
    }
    /// <summary>
    /// 设置当前场景
    /// </summary>
    /// <param name="scene"></param>
    private void SetSceneState(int scene)
    {
        // The view closes before GameManager switches scenes.
        OnClose();
        GameManager.Instance.GoToScene(scene);
        GameManager.ChangeScene();
    }
    /// <summary>
    /// 买钻石点击
    /// </summary>
    private void OnClickAddDiamon()
    {
        SingletonSelf<ViewManager>.GetSingleton().OpenView<ShopGiftView>("ShopGiftView");
    }

    /// <summary>
    /// 功能解锁
    /// </summary>
    /// <param name="value"></param>
    private void OnFunctionUnLock(object value)
    {
        // Stores a callback that opens FunctionUnLockView for this function and opens it at once
        // only when neither UnLockNewMergeView nor LevelUpView is visible; otherwise the stored
        // callback is left for others to call.
        Function function = (Function)value;
        ShowFunctionUnLockTweenEvent = () =>
        {
            SingletonSelf<ViewManager>.GetSingleton().OpenView<FunctionUnLockView>("FunctionUnLockView",function);
        };
        if (SingletonSelf<ViewManager>.GetSingleton().GetView<UnLockNewMergeView>("UnLockNewMergeView") == null || !SingletonSelf<ViewManager>.GetSingleton().GetView<UnLockNewMergeView>("UnLockNewMergeView").gameObject.activeSelf)
        {
            if (SingletonSelf<ViewManager>.GetSingleton().GetView<LevelUpView>("LevelUpView") == null || !SingletonSelf<ViewManager>.GetSingleton().GetView<LevelUpView>("LevelUpView").gameObject.activeSelf)
            {
                SingletonSelf<ViewManager>.GetSingleton().OpenView<FunctionUnLockView>("FunctionUnLockView", function);
            }
      
        }
        TweenPosition tp = groupFunctionUnLock.GetComponentInChildren<TweenPosition>();
        // The fly-in target is the matching button; Boosts leaves the target unchanged.
        switch (function)
        {
            case Function.Boosts:
                break;
            case Function.Spin:
                tp.to = btnSpin.transform.localPosition;
                break;
            case Function.Quests:
                tp.to = btnTask.transform.localPosition;
                break;
            case Function.NewScene:
                tp.to = btnScenes[0].transform.localPosition;
                break;
        }
    }

    public Action ShowFunctionUnLockTweenEvent;

    private string functionUnLockIconName;
    /// <summary>
    /// 显示解锁动画
    /// </summary>
    /// <param name="iconName"></param>
    public void ShowFunctionUnLockTween(string iconName)
    {
        // Sets the icon, plays tween group 0 and schedules the hide.
        picFunctionUnLockIcon.spriteName = iconName;
        this.groupFunctionUnLock.SetActive(true);
        ViewTools.PlayTweenElement(null, groupFunctionUnLock.transform, TweentriggerType._selected, 0);
        StartCoroutine(YildCloseFunctionUnlock());
    }

    private IEnumerator YildCloseFunctionUnlock()
    {
        // Waits for the fly tween's duration, then hides the group and refreshes button visibility
        // so the unlocked button appears when the icon arrives.
        TweenPosition tp = groupFunctionUnLock.GetComponentInChildren<TweenPosition>();
        yield return new WaitForSeconds(tp.duration);
        this.groupFunctionUnLock.SetActive(false);
        CheckFunctionUnlock();
    }

    /// <summary>
    /// 检查解锁功能
    /// </summary>
    private void CheckFunctionUnlock()
    {
        // Spin and Quests buttons follow the unlock state in GameManager's function table.
        btnSpin.gameObject.SetActive(GameManager.Instance.FunctionsTable[Function.Spin].isUnLock);
        btnTask.gameObject.SetActive(GameManager.Instance.FunctionsTable[Function.Quests].isUnLock);
    }

    /// <summary>
    /// 设置任务new图标
    /// </summary>
    /// <param name="value"></param>
    private void ShowNewIcon(object value)
    {
        // The payload is a bool that shows or hides the quests new icon.
        picNewIcon.gameObject.SetActive((bool)value);
    }


    private void OnBtnCareerClick()
    {

    }

    //刷新场景按钮
    private void RefreshSceneBtn(object value)
    {
        CheckSceneBtn();
    }

    private void OnAdditionPropChange(object value)
    {
        int index = 0;
        // Recolours the runway icons for the new Earning property, using the same back-to-front
        // fill rule as RefreshRunwayCount but without rebuilding icons or saving.
        string color = ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Earning).Data.Color;
        for (int i = listRunwayIcon.Count - 1; i >= 0; i--)
        {
            if (index < listMergeRunItem.Count)
            {
                listRunwayIcon[i].color = ViewTools.HexToColor(color);
                listRunwayIcon[i].spriteName = "jiau_03";
                index++;
            }
            else
            {
                listRunwayIcon[i].color = ViewTools.HexToColor(color);
                listRunwayIcon[i].spriteName = "jiau_07";
            }
        }
    }
}
