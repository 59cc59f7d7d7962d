/*
 * Holds tuning values as public fields: spawn level points, time intervals, cooldowns, reward
 * limits and unlock levels. Fields with initializers keep those defaults when nothing overwrites
 * them, and the others start at zero or null.
 */
using UnityEngine;


/// <summary>
/// Json解析数据 保存控制物体生成
/// </summary>
[SerializeField]
public class JsonData
{
    /// <summary>
    /// 游戏视频合成等级点 根据此等级点可计算每个等级达到条件时的最大数量
    /// </summary>
    public int[] GameLevelPoints;

    /// <summary>
    /// 游戏根据数量计算时间配置
    /// </summary>
    public int[] GameTimesInteral;
    
    /// <summary>
    /// 游戏计算增长时间时附带的附加时间
    /// </summary>
    public int InteralTimes;

    /// <summary>
    /// 激励视频补充点CD时间
    /// </summary>
    public int VideoRewardCD;

    /// <summary>
    /// 提高概率可用的最大物体等级
    /// </summary>
    public int GetVideoMaxItemLevel;

    /// <summary>
    /// 离线奖励时间允许的最大小时
    /// </summary>
    public int OffLineRewardTime;

    /// <summary>
    /// 幻境解锁龙等级
    /// </summary>
    public int UnlockSceneDragonLevel;

    /// <summary>
    /// 补充点按钮指引用时间
    /// </summary>
    public int RewardGoldGudieSec;

    /// <summary>
    /// 补充点按钮CD时间
    /// </summary>
    public int RewardGoldCD;

    /// <summary>
    /// 当检测到挂机状态时结算的间隔时间
    /// </summary>
    public int InteralTime_Interal = 30;
    /// <summary>
    /// 当检测到挂机状态后结算的间隔时间
    /// </summary>
    public int InteralTime_None_Input_Interal = 20;

    /// <summary>
    /// 钻石掉落间隔
    /// </summary>
    public int RewardDiamon_Interal_Min = 1;
    /// <summary>
    /// Upper bound paired with RewardDiamon_Interal_Min; the defaults give a range of 1 to 3.
    /// </summary>
    public int RewardDiamon_Interal_Max = 3;

    /// <summary>
    /// 解锁可升级龙的等级
    /// </summary>
    public int UnlockCheckIdleInteralDragonLvl = 4;



}
