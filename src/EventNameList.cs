/*
 * Lists the identifiers of game events that parts of the game raise and handle, from item dragging
 * and merging to currency, quest and scene changes; each member is only a name, with an integer
 * value set by its declaration order.
 */
using UnityEngine;

public enum EventNameList
{
	/// <summary>
	/// Takes the value 0, so it is what a default or unset EventNameList holds.
	/// </summary>
	eEventNone,
	CreateMergeItem,//生产融合物品
	OnDragItemStart,//开始拖动物品
    OnDragItemEnd,//拖动物品结束
    OnItemMerge,//融合物品
    OnGoldChange,//金币变化
    OnExpChange,//经验变化
    OnDiamondsChange,//钻石变化
    OnRunwayAddItem,//跑道上添加物品
    OnRunwayRemoveItem,//跑到上移除物品
    OnRunwayAddGoldPrompt,//跑道添加金币提示
    e_PausePlayer,//暂停/开 角色
    OnPlayerLevelUp,//角色升级
    OnCellCountChange,//细胞格子数量变化
    OnRunwayCountChange,//跑道数量变化
    OnShopItemPriceChange,//商店物品价格变化
    OnApplicationPause,//游戏暂停
    OnApplicationQuit,//游戏退出
    OnUnLockItemMaxLevelChange,//解锁物品最高等级变化
    GameTimer,//游戏计时器
    DeleteMergeItem,//删除汇聚物品
    OnViewVideo,//观看视频
    StartDoubleSpeed,//2倍加速
    RefreshShopItem,//刷新shopitem
    NoTouchEvent,//任何地方不可影响
    OnGoldTweenPlay,//金币动画播放
    RechargeSucess,//充值成功
    OnBuyBoostsResult,//购买boosts道具成功
    OnFunctionUnLock,//功能解锁
    OnReceiveQuestsReward,//领取引导任务奖励
    OnRefreshQuestsList,//刷新任务列表
    OnShowQuestsNewIcon,//飘出任务提示
    OnScendGoldChange,//灌注金币美术表现
    OnTotalEarningsChange,//统计收益变化
    OnQuestsDataChange,//任务列表数据改变
    OnRefreshSceneBtn,//刷新场景按钮
    OnChangeScene,
    OnChangeFingerState,
    OnAdditionPropChange,//嵌齿属性变化(不需要分属性 -- 美术采取数据变化频率的形式表现)
    OnAdditionPropRefresh,//刷新所有嵌齿属性
    /// <summary>
    /// Members count up from 0 in this order, so inserting one above renumbers every member after
    /// it.
    /// </summary>
    DiscountAdditionChange,//折扣速度
}
