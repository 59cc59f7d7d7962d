/*
 * Holds the game's fixed settings as static members of one class: object tags, resource folder
 * paths, sprite and effect names, tip texts, timings, reward amounts and colour tables. Members
 * marked const are compiled into every caller, while the static fields can be reassigned at run
 * time. Two of those fields (InteralTime_Interal, InteralTime_None_Input_Interal) copy a const
 * when the type initialises. The static initialisers run in source
 * order before first use, and that pass also calls ViewTools.HexToColor eight times for
 * TurntableColorList. Dictionary tables such as OffLineRewardTable, keyed 1 to 6, throw
 * KeyNotFoundException through the indexer for any other key.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 本游戏参数配置类
/// </summary>
public class GameConfigSelf
{
	/// <summary>
	/// Only this tip text is a mutable static rather than a const, so it may be changed while the
	/// game runs and callers read its current value; the other Tip_ strings are fixed literals
	/// baked into callers at compile time. The static ints further down behave the same way, for
	/// example VideoRewardCD, built as 3 * 60 = 180, and RewardGoldCD, built as 5 * 60 = 300.
	/// </summary>
	public static string Tip_LackOfDiamonds = "Lack of diamonds";

	/// <summary>
	/// 格子放置物品的tag标记
	/// </summary>
	public const string CellItemTag = "CellItem";

	/// <summary>
	/// 合成物品的标记
	/// </summary>
	public const string MergeItemTag = "MergeItem";

	/// <summary>
	/// 传送带物品物品进入标记
	/// </summary>
	public const string RunwayEnter = "RunwayEnter";

	/// <summary>
	/// 传送带物品物品出去标记
	/// </summary>
	public const string RunwayEnd = "RunwayEnd";

	/// <summary>
	/// 删除合成物品的标记
	/// </summary>
	public const string DeleteMergeItem = "DeleteMergeItem";

	/// <summary>
	/// 金币动画播放完毕
	/// </summary>
	public const string GoldTweenEnd = "GoldTweenEnd";

	/// <summary>
	/// 格子数
	/// </summary>
	public const int CellMaxCount = 15;

	/// <summary>
	/// 特效的资源路径
	/// </summary>
	public const string ResourcesPath_Effect = "Prefab/Game/Effect/";

	/// <summary>
	/// UIView的资源路径
	/// </summary>
	public const string ResourcesPath_UIView = "Prefab/Game/UI/UIView/";

	/// <summary>
	/// UIItem的资源路径
	/// </summary>
	public const string ResourcesPath_UIItem = "Prefab/Game/UI/UIItem/";

	/// <summary>
	/// 音频的资源路径
	/// </summary>
	public const string ResourcesPath_Music = "Music/";

	/// <summary>
	/// 金币图标命名
	/// </summary>
	public const string GoldIconName = "UI_Icon_01";

	/// <summary>
	/// 钻石图标命名
	/// </summary>
	public const string DiamondsIconName = "UI_Icon_02";

	/// <summary>
	/// 传送带图标命名
	/// </summary>
	public const string RunwayIconName = "UI_Icon_05";


	/// <summary>
	/// 格子图标命名
	/// </summary>
	public const string CellIconName = "UI_Icon_13";


	/// <summary>
	/// 看视屏图标命名
	/// </summary>
	public const string VideoIconName = "UI_Icon_04";

	/// <summary>
	/// 锁的图标命名
	/// </summary>
	public const string LockIconName = "UI_Icon_05";

	/// <summary>
	/// 没有更多视频的提示
	/// </summary>
	public const string Tip_NoMoreViedo = "No more viedo, try later please";

	/// <summary>
	/// 已经最高级
	/// </summary>
	public const string Tip_MaxLevel = "Now is the largest rating";

	/// <summary>
	/// 空间不足
	/// </summary>
	public const string Tip_NoCell = "No More Position";

	/// <summary>
	/// 商店派送免费礼包
	/// </summary>
	public const string Tip_ShopGiftBox = "You just received your free gift box. Come back later for another!";

	/// <summary>
	/// 玩家升级解锁
	/// </summary>
	public const string Tip_LevelUp = "More space has been unlocked!";

	/// <summary>
	/// 购买成功
	/// </summary>
	public const string Tip_PurchaseSuccess = "Purchase Success";

	/// <summary>
	/// 购买失败
	/// </summary>
	public const string Tip_PurchasePurchase = "Purchase Fail";

	/// <summary>
	/// 功能解锁
	/// </summary>
	public const string Tip_UnlockedFunction = "Unlock at dragon Lv.";


	/// <summary>
	/// 金币雨特效命名
	/// </summary>
	public const string Effect_GoldRain = "Effect_GoldRain";

	/// <summary>
	/// 金币闪光特效命名
	/// </summary>
	public const string Effect_GoldShan = "Effect_GoldShan";

	/// <summary>
	/// 拖尾特效
	/// </summary>
	public const string Effect_Trailing = "Effect_tuowei";

	/// <summary>
	/// 新物品特效
	/// </summary>
	public const string Effect_NewItem = "EffectNewItem";

	/// <summary>
	/// 出售角点的特效命名
	/// </summary>
	public const string Effect_Sell = "Effect_Sell";


	/// <summary>
	/// 金币爆炸的特效命名
	/// </summary>
	public const string Effect_GoldBom = "Effect_GoldBom";


	/// <summary>
	/// 创建一个新物品的时间间隔
	/// </summary>
	public const int CreateItemMinTime = 30;

	/// <summary>
	/// 创建一个新物品的时间间隔
	/// </summary>
	public const int CreateItemMaxTime = 40;


	/// <summary>
	/// 可以进行Double 的最大次数
	/// </summary>
	public const int MaxDoubleTimeMultiple = 12;

	/// <summary>
	/// 提速 加速的次数
	/// </summary>
	public const int DoubleTime = 150;

	/// <summary>
	/// 提速 加速 消耗钻石
	/// </summary>
	public const int DoubleSpeedDiamonds = 3;

	/// <summary>
	/// 领取宝箱奖励
	/// </summary>
	public const int TreasureRewardDiamond = 3;

	/// <summary>
	/// 金币数量下限
	/// </summary>
	public const long NormalGold = 10000;

	/// <summary>
	/// 钻石数量下限
	/// </summary>
	public const int NormalDiamond = 0;

	/// <summary>
	/// 离线奖励的钻石
	/// </summary>
	public const int OffLineRewardDiamond = 5;

	/// <summary>
	/// 领取转盘的钻石奖励
	/// </summary>
	public const int TurntableRewardDiamond = 5;

	/// <summary>
	/// 购买升级所需项目
	/// </summary>
	public const int BuyLevelUpDiamond = 3;

	/// <summary>
	/// 转盘的数量
	/// </summary>
	public const int TurntableCount = 5;

	/// <summary>
	/// 视频领取的CD 时间
	/// </summary>
	public static int VideoRewardCD = 3 * 60;

	/// <summary>
	/// 领取视频奖励 最大等级物品
	/// </summary>
	public static int GetVideoMaxItemLevel = 7;

	/// <summary>
	/// 领取宝箱奖励 最大等级物品
	/// </summary>
	public const int GetTreasureRewardMaxItemLevel = 4;

	/// <summary>
	/// 领取宝箱奖励 cd 时间
	/// </summary>
	public const int TreasureRewardCD = 85;

	/// <summary>
	/// 领取宝箱奖励 cd 时间
	/// </summary>
	public const int TreasureRewardStartCD = 10;

	/// <summary>
	/// 离线奖励计算时间
	/// </summary>
	public static int OffLineRewardTime = 45;

	/// <summary>
	///5倍加成的时间
	/// </summary>
	public const int FiveEarningTime = 60;

	/// <summary>
	/// 等级超过六开放的按钮
	/// </summary>
	public const int BuyLevelUpOpenLevel = 6;

	/// <summary>
	/// 等级对应的系数
	/// </summary>
	public static Dictionary<int, float> OffLineRewardTable = new Dictionary<int, float>()
	{
		{1,0.5f},
		{2,0.4f},
		{3,0.4f},
		{4,0.3f},
		{5,0.3f},
		{6,0.1f}
	};

	/// <summary>
	/// 最大累加离线时间
	/// </summary>
	public const int MaxOffLineRewardTime = 6;

	/// <summary>
	/// 商店 toggle 派送免费礼包
	/// </summary>
	public const int ShopLimitGiftTime = 20;

	/// <summary>
	/// 转盘颜色
	/// </summary>
	public static List<Color> TurntableColorList = new List<Color>()
	{
		ViewTools.HexToColor("FF7900FF"),
		ViewTools.HexToColor("00FF4BFF"),
		ViewTools.HexToColor("DB00FFFF"),
		ViewTools.HexToColor("FF0000FF"),
		ViewTools.HexToColor("00FFFFFF"),
		ViewTools.HexToColor("F0FF00FF"),
		ViewTools.HexToColor("91FF00FF"),
		ViewTools.HexToColor("FF0064FF")
	};

	/// <summary>
	/// 解锁提示文本
	/// </summary>

	public const string FunctionUnlockText_Spin = "SPIN UNLOCK!";

	/// <summary>
	/// Banner text for unlocking boosts. Because it is a const, it is copied into each caller at
	/// compile time, so an edit changes every use at once after a rebuild, and nothing can alter it
	/// at run time.
	/// </summary>
	public const string FunctionUnlockText_Boosts = "BOOSTS UNLOCK!";

	/// <summary>
	/// Quests banner text. Like the other FunctionUnlockText_ strings it is a whole sentence,
	/// whereas Tip_UnlockedFunction ends with "Lv." and reads as finished only once a level number
	/// follows it.
	/// </summary>
	public const string FunctionUnlockText_Quests = "QUESTS UNLOCK!";

	/// <summary>
	/// New-scene banner text. All four FunctionUnlockText_ values use the same upper-case NAME
	/// UNLOCK! form, so a new feature banner matches the others only if it follows that pattern.
	/// </summary>
	public const string FunctionUnlockText_NewScene = "NEWSCENE UNLOCK!";


	/// <summary>
	/// Key into PushTable for the single push message defined here. A new push type needs its own
	/// const and a matching PushTable entry. Reading PushTable through the indexer with an unmapped
	/// key throws KeyNotFoundException, while TryGetValue returns false. PushTable is a static
	/// field, so code can also add or replace entries at run time.
	/// </summary>
	public const int Push_Game = 1001;

	/// <summary>
	/// 推送text
	/// </summary>
	public static Dictionary<int,string> PushTable = new Dictionary<int,string> ()
	{
		{ Push_Game, "Come and command your dragon army!"},

	};

	/// <summary>
	/// 进行转盘次数的间隔时间
	/// </summary>
	public static int InteralTimes = 3 * 60;


	/// <summary>
	/// 游戏阶段开关
	/// </summary>
	public static int[] GameLevelPoints = new int[]{ 4,8 };


	/// <summary>
	/// 游戏阶段开关
	/// </summary>
	public static int[] GameTimesInteral = new int[]{ 10,4,3 };

	/// <summary>
	/// 解锁场景等级
	/// </summary>
	public static int UnlockSceneDragonLevel = 8;

	/// <summary>
	/// 游戏阶段的背景颜色
	/// </summary>
	public static Color[] MainBGColors = new Color[]{ new Color (0.10980392f, 0.5294118f, 0.81960785f, 1f),
		new Color (0.654902f, 0.8156863f, 0.2627451f, 1f) };


	/// <summary>
	/// Holds two colours, the same count as MainBGColors. Each is darker in every channel than the
	/// MainBGColors entry at the same index and has alpha 0.5529412 instead of 1. The array stays
	/// mutable even though the field is static, so any caller can overwrite an element; Color is a
	/// struct, so reading an element gives a copy.
	/// </summary>
	public static Color[] MainRunBGColors = new Color[]{ new Color (0.09803922f, 0.27450982f, 0.42745098f, 0.5529412f),
		new Color (0.34509805f, 0.44313726f, 0.14509805f, 0.5529412f) };

	/// <summary>
	/// 玩家升级奖励钻石
	/// </summary>
	public static int Player_Level_Reward_Diamon = 3;

	/// <summary>
	/// 玩家升级链接额外奖励
	/// </summary>
	public static int Player_Level_Reward = 2;

	/// <summary>
	/// 表情
	/// </summary>
	public static string Player_Guide_Reward_Desc = "Get diamonds *3";

	/// <summary>
	/// 表情
	/// </summary>
	public static string Get_Reward_Desc = "Get diamonds *";

	/// <summary>
	/// 领取金币 有效时间
	/// </summary>
	public static int RewardGoldGudieSec = 180;

	/// <summary>
	/// 领取金币 活跃周期
	/// </summary>
	public static int RewardGoldCD = 5 *60;

	/// <summary>
	/// 生成物品的间隔时间
	/// </summary>
	public static int InteralTime_Interal = GameConfigSelf.CreateItemMinTime;


	/// <summary>
	/// 放置检测间隔时间
	/// </summary>
	public static int InteralTime_None_Input_Interal = GameConfigSelf.ShopLimitGiftTime;

	/// <summary>
	/// 领取钻石的下限
	/// </summary>
	public static int RewardDiamon_Interal_Min = 1;

	/// <summary>
	/// 领取钻石的间隔
	/// </summary>
	public static int RewardDiamon_Interal_Max = 3;

	/// <summary>
	/// 龙的等级达到该值 每次下线 给予钻石奖励
	/// </summary>
	public static int UnlockCheckIdleInteralDragonLvl = 100000;

}
