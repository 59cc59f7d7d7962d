/*
 * Keeps the player profile in PlayerPrefsTool keys, so most property getters re-read storage on
 * every call; only maxLevelExp, runwayCount, cellCount and the two multipliers live in fields and
 * are rebuilt by Init. Init must run after the level table source, FunctionsTable and the modules
 * are ready. It seeds a new profile, restores unlocks, applies the daily resets, loads the level
 * table, derives the runway, cell and experience caps, drains timed boosts by the time away and
 * sets the multipliers. Setters broadcast through EventDispatcher, and reaching MaxLevelExp in
 * NowLevelExp cascades into the Level setter, which refreshes the derived caps.
 */
using DG.Tweening;
using LocalModels.Bean;
using Local.DataStorage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// 玩家信息类  用于储存玩家的信息
/// </summary>
public class PlayerInfo : SingletonSelf<PlayerInfo>
{
    /// <summary>
    /// 当前等级最大经验
    /// </summary>
    private double maxLevelExp;

    /// <summary>
    /// 玩家等级改变可得的跑道数
    /// </summary>
    private int runwayCount;

    /// <summary>
    /// 玩家当前拥有的格子
    /// </summary>
    private int cellCount;
    /// <summary>
    /// 模型
    /// </summary>
    public IList<Player_Item> listPlayerTemp;

    /// <summary>
    /// In-memory copy of UnLockMaxItemLevel; Init, OnResetScene and the UnLockMaxItemLevel setter
    /// all refresh it, so it only goes stale if the stored value changes some other way.
    /// </summary>
    public int maxDragonLvl;

    /// <summary>
    /// 五连击的buff剩余时间
    /// </summary>
    private int fiveEarningTime;

    /// <summary>
    /// 收益加成
    /// </summary>
    private float earningAddition = 1;

    /// <summary>
    /// 花销减少加成
    /// </summary>
    private float discountAddition = 1;

    /// <summary>
    /// 构造函数
    /// </summary>
    public PlayerInfo()
    {
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    public void Init()
    {
        // A missing ID key marks a first launch: the profile gets an ID from GameManager's time
        // and starting balances of 10000 gold and 0 diamonds, firing the usual change events.
        // Existing profiles skip this and keep their balances.
        if (!PlayerPrefsTool.HasKey(PlayerPrefsTool.PlayerInfo_ID))
        {
            Id = GameManager.Instance.GetTime();
            Gold = GameConfigSelf.NormalGold;
            Diamonds = GameConfigSelf.NormalDiamond;
        }

        // Unlocks every function whose unlock level is at or below the stored maximum item level.
        // The UnLockMaxItemLevel setter only unlocks an exact match, so this pass is what restores
        // earlier unlocks after a restart.
        foreach (KeyValuePair<Function, FunctionUnLock> item in GameManager.Instance.FunctionsTable)
        {
            if (UnLockMaxItemLevel >= item.Value.unLockLevel)
            {
                item.Value.isUnLock = true;
            }
        }

        string nowTimeStr = string.Empty;
        // The stamp uses the UTC date with no zero padding, e.g. month 3 and day 5 give
        // "_m:3_d:5", so daily resets happen at the UTC day boundary.
        DateTime time = DateTime.Now.ToUniversalTime();
        nowTimeStr = string.Format("y:{0}_m:{1}_d:{2}", time.Year, time.Month, time.Day);

        // Both resets compare this stamp only for inequality with the saved one, so any change of
        // day, even a clock set backwards, triggers a reset.
        InitTurntableCount(nowTimeStr);
        InitQuests(nowTimeStr);

        // The Level setter and GetDataByLevel both read listPlayerTemp, so nothing that uses them
        // may run before this line.
        listPlayerTemp = LocalModels.LocalModelManager.GetSingleton().GetPlayer_ItemModelInstance().GetAllElements();

        // Both counts come straight from the current level's row, which must exist or these lines
        // throw. Unlike the Level setter, this does not keep a higher earlier runway count.
        RunwayCount = GetDataByLevel(Level).runwayCount;
        CellCount = GetDataByLevel(Level).cellCount;


        // The cap for this level is the row's cumulative exp minus the previous row's, e.g. "300"
        // and "100" give 200. Level 1 has no level-0 row, so its whole exp value is used.
        // double.Parse throws on non-numeric exp text.
        if (GetDataByLevel(Level - 1) != null)
        {
            MaxLevelExp = double.Parse(GetDataByLevel(Level).exp, CultureInfo.InvariantCulture) - double.Parse(GetDataByLevel(Level - 1).exp, CultureInfo.InvariantCulture);
        }
        else
        {
            MaxLevelExp = double.Parse(GetDataByLevel(Level).exp, CultureInfo.InvariantCulture);
        }




        // The gap between GetTimeForScend and the saved quit time is subtracted from both boost
        // timers so time away also uses them up, clamped at 0. For example, 120 left and a gap of
        // 90 leave 30, while a gap of 200 leaves 0. Without a parsable quit time nothing is
        // subtracted.
        long nowTime = GameManager.Instance.GetTimeForScend();
        long appQuitTime = 0;
        if (long.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Application_Quit_Time, string.Empty), out appQuitTime))
        {
            long delta = nowTime - appQuitTime;
            DoubleSpeedTime -= (int)delta;
            if (DoubleSpeedTime < 0)
            {
                DoubleSpeedTime = 0;
            }
            FiveEarningTime -= (int)(delta);
            if (FiveEarningTime < 0)
            {
                FiveEarningTime = 0;
            }
        }

        maxDragonLvl = UnLockMaxItemLevel;

        InitAddition();
    }

    /// <summary>
    /// 初始化加成
    /// </summary>
    private void InitAddition()
    {
        // Earning bonus becomes a multiplier above 1 (an addition of 0.2 gives 1.2) and discount a
        // factor below 1 (0.2 gives 0.8). With no discount data, DiscountAddition keeps its field
        // value, 1 on a fresh instance.
        EarningAddition = 1 + ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Earning).Data.Addition;
        AdditionPropData discountData = ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Discount);
        if(discountData != null)
        {
            DiscountAddition = 1 - discountData.Data.Addition;
        }
    }

    /// <summary>
    /// 加载新场景修改一些相应数值
    /// </summary>
    public void OnResetScene()
    {
        // Only maxDragonLvl is refreshed here; the runway, cell and experience caps are left as
        // they were.
        maxDragonLvl = UnLockMaxItemLevel;
    }

    /// <summary>
    /// Refills to 5 spins when the saved reset stamp differs from today's, and also when no spin
    /// count has ever been saved; otherwise the remaining count carries over. Saving the stamp with
    /// the refill limits it to once per day.
    /// </summary>
    public void InitTurntableCount(string nowTimeStr)
    {
        if (PlayerPrefsTool.HasKey(PlayerPrefsTool.PlayerInfo_TurntableCount))
        {
            string lastResetTimeStr = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Player_Turntable_Count_Reset_Day, string.Empty);
            if (!lastResetTimeStr.Equals(nowTimeStr))
            {
                TurntableCount = GameConfigSelf.TurntableCount;
                PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Turntable_Count_Reset_Day, nowTimeStr);
            }
        }
        else
        {
            TurntableCount = GameConfigSelf.TurntableCount;
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Turntable_Count_Reset_Day, nowTimeStr);
        }
    }

    /// <summary>
    /// On a new day this zeroes the video and merge counters and every quest's progress and claimed
    /// flag, then calls the module's Clear and stamps the day. The counters are reset inside the
    /// loop, so each pass fires their quest notices again, and with an empty quest list they are
    /// not reset at all.
    /// </summary>
    public void InitQuests(string nowTimeStr)
    {
        string lastResetTimeStr = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_Quests_Reset_Day, string.Empty);
        if (!lastResetTimeStr.Equals(nowTimeStr))
        {
            for (int i = 0; i < ModuleManager.GetQuestsModule().listData.Count; i++)
            {                
                VideoCount = 0;
                MergeCount = 0;
                ModuleManager.GetQuestsModule().listData[i].NowCount = 0;
                ModuleManager.GetQuestsModule().listData[i].IsReceive = false;
            }
            ModuleManager.GetQuestsModule().Clear();
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_Quests_Reset_Day, nowTimeStr);
        }
    }

    #region Property
    /// <summary>
    /// 玩家ID
    /// </summary>
    public long Id
    {
        get
        {
            // Returns 0 when the key is missing or its text is not a valid long.
            long idLong = 0;
            if (long.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_ID, string.Empty), out idLong))
            {
                return idLong;
            }
            return 0;
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_ID, value.ToString());
        }
    }

    /// <summary>
    /// 玩家等级
    /// </summary>
    public int Level
    {
        get
        {
            // A stored 0 is reported as level 1, so a fresh profile starts at level 1.
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_Level) == 0 ? 1 :
                PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_Level);
        }
        set
        {
            // Values above the leveL of the table's last row are ignored entirely, with no save
            // and no event, so that row's level is the ceiling.
            if (value <= listPlayerTemp[listPlayerTemp.Count - 1].leveL)
            {
                PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_Level, value);
                // Runway count only ever grows, while cell count follows the new row even if it is
                // lower.
                if(GetDataByLevel(value).runwayCount > RunwayCount)
                {
                    RunwayCount = GetDataByLevel(value).runwayCount;
                }
                CellCount = GetDataByLevel(value).cellCount;

                if (GetDataByLevel(value - 1) != null)
                {
                    MaxLevelExp = double.Parse(GetDataByLevel(value).exp, CultureInfo.InvariantCulture) - double.Parse(GetDataByLevel(value - 1).exp, CultureInfo.InvariantCulture);
                }
                else
                {
                    MaxLevelExp = double.Parse(GetDataByLevel(value).exp, CultureInfo.InvariantCulture);
                }

                // Resetting to 0 drops any overflow: 250 exp against a 200 cap levels up once and
                // leaves 0, not 50. Since NowLevelExp only calls Level++ when value >=
                // MaxLevelExp, this assignment does not recurse unless the new cap is 0 or less.
                NowLevelExp = 0;

                // Fired after storage and caps are updated, so listeners read the new level and
                // caps.
                EventDispatcher.Instance.InvokeTrigger(EventNameList.OnPlayerLevelUp, value);
                SDKManager.LogEvent("Player_Level", value.ToString());
            }
        }
    }

    /// <summary>
    /// 当前等级下总经验
    /// </summary>
    public double NowLevelExp
    {
        get
        {
            // Empty text means never saved and reads as 0. Other text goes through double.Parse,
            // which throws on non-numeric content.
            string value = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_NowLevelExp, string.Empty);
            if (value == string.Empty)
            {
                return 0;
            }
            else
            {
                return double.Parse(value);
            }

        }
        set
        {
            // Saves and announces the raw value first, then one Level++ when it reaches the cap. A
            // level-up then saves 0 and fires OnExpChange again. At the top level the increment is
            // ignored, so experience can stay at or above the cap.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_NowLevelExp, value.ToString());
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnExpChange, value);
            if (value >= MaxLevelExp)
            {
                Level++;
            }
        }
    }

    /// <summary>
    /// 当前等级最大经验
    /// </summary>
    public double MaxLevelExp
    {
        get
        {
            return maxLevelExp;
        }
        set
        {
            maxLevelExp = value;

        }
    }

    /// <summary>
    /// 给与玩家金币
    /// </summary>
    public double Gold
    {
        get
        {
            double gold = 0;
            if (double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_Gold, string.Empty), out gold))
            {
                return gold;
            }
            return 0;
        }
        set
        {
            // The old value is read before saving so listeners receive old, change and new; going
            // from 1000 to 1500 sends {1000, 500, 1500}.
            double recordValue = Gold;
            double deltaValue = value - recordValue;
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_Gold, value.ToString());
            object[] objs = { recordValue, deltaValue, value };
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnGoldChange, objs);
        }
    }

    /// <summary>
    /// Per-scene gold lives under its own key from Get_PlayerInfo_Gold(scene), apart from Gold, and
    /// reads 0 when missing or unparsable.
    /// </summary>
    public double Get_Gold(int scene)
    {
        double gold = 0;
        if (double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Get_PlayerInfo_Gold(scene), string.Empty), out gold))
        {
            return gold;
        }
        return 0;
    }

    /// <summary>
    /// With isAdd the amount is added to the stored value, e.g. stored 40 and amount 10 save 50; without
    /// it amount replaces the value. No event fires.
    /// </summary>
    public void Set_Gold(int scene, double amount, bool isAdd = false)
    {
        double gold = amount;
        if (isAdd) { gold += Get_Gold(scene); }
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_PlayerInfo_Gold(scene), gold.ToString());
    }

    /// <summary>
    /// 钻石
    /// </summary>
    public int Diamonds
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_Diamonds);
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_Diamonds, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDiamondsChange, value);
        }
    }

    /// <summary>
    /// 玩家名字
    /// </summary>
    public string UserName
    {
        get
        {
            return PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_UserName, string.Empty);
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_UserName, value);
        }
    }

    /// <summary>
    /// 金币倍率
    /// </summary>
    public double GoldMultiple
    {
        get
        {
            return PlayerPrefsTool.GetDataForDouble(PlayerPrefsTool.PlayerInfo_GoldMultiple);
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_GoldMultiple, value);
        }
    }




    /// <summary>
    /// 跑道数量
    /// </summary>
    public int RunwayCount
    {
        get
        {
            return runwayCount;
        }
        // Kept in memory only and rebuilt from the level table by Init; the event fires on every
        // assignment, even with an unchanged value.
        set
        {
            runwayCount = value;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRunwayCountChange, value);          
        }
    }

    /// <summary>
    /// 当前玩家境界下可解锁的物体
    /// </summary>
    public int UnLockMaxItemLevel
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.UnLockItemMaxLevel) == 0 ? 1
                : PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.UnLockItemMaxLevel);
        }
        set
        {
            // Only the first function whose unlock level equals the new value is unlocked and
            // announced. Levels skipped over, or a second function with the same level, wait for
            // Init's at-or-below pass on the next launch.
            foreach (var item in GameManager.Instance.FunctionsTable)
            {
                if (item.Value.unLockLevel == value)
                {
                    item.Value.isUnLock = true;
                    EventDispatcher.Instance.InvokeTrigger(EventNameList.OnFunctionUnLock, item.Key);
                    break;
                }
            }
            PlayerPrefsTool.SaveData(PlayerPrefsTool.UnLockItemMaxLevel, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnUnLockItemMaxLevelChange, value);

            maxDragonLvl = value;
        }
    }

    public int Get_UnLockMaxItemLevel(int scene)
    {
        // Like UnLockMaxItemLevel, a stored 0 for the scene reads as 1.
        return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Get_UnLockItemMaxLevel(scene)) == 0 ? 1 
            : PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Get_UnLockItemMaxLevel(scene));
    }

    /// <summary>
    /// 当前玩家能够生产蛋的最大数
    /// </summary>
    public int CellCount
    {
        get
        {
            return cellCount;
        }
        set
        {
            // The event fires only on an increase; the field is updated either way, so a decrease
            // is silent.
            if (value > cellCount)
            {
                EventDispatcher.Instance.InvokeTrigger(EventNameList.OnCellCountChange, value);
            }
            cellCount = value;
        }
    }

    /// <summary>
    /// 当前玩家拥有的二倍速时间
    /// </summary>
    public int DoubleSpeedTime
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Player_Double_Speed_Time);
        }
        set
        {
            // No clamping here; Init is what keeps it from going below 0 after time away.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Double_Speed_Time, value);
        }
    }

    /// <summary>
    /// 五连击的buff剩余时间
    /// </summary>
    public int FiveEarningTime
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Player_Five_Earning_Time);
        }
        set
        {
            fiveEarningTime = value;
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Player_Five_Earning_Time, value);
        }
    }

    /// <summary>
    /// Reads a per-scene value under the key from Get_PlayerInfo_ScendGold(scene); missing or
    /// unparsable text gives 0.
    /// </summary>
    public double Get_ScendGold(int scene)
    {
        double gold = 0;
        if (double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Get_PlayerInfo_ScendGold(scene), string.Empty), out gold))
        {
            return gold;
        }
        return 0;
    }

    public double ScendGold
    {
        get
        {
            double gold = 0;
            if (double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_ScendGold, string.Empty), out gold))
            {                
                return gold;
            }
            return 0;
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_ScendGold, value.ToString());
        }
    }

    /// <summary>
    /// 玩家孵化龙蛋队列
    /// </summary>
    public int DragonEggQueue
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_DragonEggQueue);
        }
        set
        {
            // Values above 1 are stored as 1, while negative values pass through unchanged.
            if(value > 1)
            {
                value = 1;
            }
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_DragonEggQueue, value);
        }
    }

    /// <summary>
    /// Unlike DragonEggQueue, the per-scene queue has no cap of 1; with isAdd, num is added to the
    /// stored count.
    /// </summary>
    public void Set_DragonEggQueue(int scene, int num, bool isAdd = false)
    {
        int count = num;
        if (isAdd) { count += PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.Get_PlayerInfo_DragonEggQueue(scene)); }
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_PlayerInfo_DragonEggQueue(scene), count);
    }

    /// <summary>
    /// 玩家孵化金龙蛋队列
    /// </summary>
    public int GoldenDragonEggQueue
    {
        get
        {
            return PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_GoldenDragonEggQueue);
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_GoldenDragonEggQueue, value);
        }
    }

    /// <summary>
    /// 转盘次数
    /// </summary>
    public int TurntableCount
    {
        get
        {
            // Clamped to 0 on both read and write, so decrementing from 0 stays at 0.
            int count = PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_TurntableCount);
            if (count < 0)
            {
                count = 0;
            }
            return count;
        }
        set
        {
            if (value < 0)
            {
                value = 0;
            }
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_TurntableCount, value);
        }
    }

    /// <summary>
    /// 玩家看视频总数
    /// </summary>
    public int VideoCount
    {
        get
        {
            int count = PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_VideoCount);
            return count;
        }
        set
        {
            // Every write, even of the same value, notifies QuestsModule for Video quests, so an
            // increment both saves and updates quest progress.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_VideoCount, value);
            QuestsModule.OnQuestsDataChange(QuestsType.Video);
        }
    }

    /// <summary>
    /// 合并总次数
    /// </summary>
    public int MergeCount
    {
        get
        {
            int count = PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_MergeCount);
            return count;
        }
        set
        {
            // Same pattern as VideoCount, notifying Merge-type quests.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_MergeCount, value);
            QuestsModule.OnQuestsDataChange(QuestsType.Merge);
        }
    }

    /// <summary>
    /// 玩家点击总收益
    /// </summary>
    public double TotalEarnings
    {
        get
        {
            double count = 0;
            if(double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_TotalEarnings, string.Empty), out count))
            {
                return count;
            }
            return 0;
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_TotalEarnings, value.ToString());
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnTotalEarningsChange, value);
        }
    }

    public double Get_TotalEarnings(int scene)
    {
        double gold = 0;
        if (double.TryParse(PlayerPrefsTool.GetDataForString(PlayerPrefsTool.Get_PlayerInfo_TotalEarnings(scene), string.Empty), out gold))
        {
            return gold;
        }
        return 0;
    }

    /// <summary>
    /// With isAdd, amount is added to the stored per-scene total; otherwise it replaces it. No event
    /// fires, unlike TotalEarnings.
    /// </summary>
    public void Set_TotalEarnings(int scene, double amount, bool isAdd = false)
    {
        double total = amount;
        if (isAdd) { total += Get_TotalEarnings(scene); }
        PlayerPrefsTool.SaveData(PlayerPrefsTool.Get_PlayerInfo_TotalEarnings(scene), total.ToString());
    }

    /// <summary>
    /// 购买升级按钮下的物体 高价值附带升级概率
    /// </summary>
    public int BuyLevelUpProbability
    {
        get
        {
            int count = PlayerPrefsTool.GetDataForInt(PlayerPrefsTool.PlayerInfo_BuyLevelUpProbability);
            return count;
        }
        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_BuyLevelUpProbability, value);
        }
    }

    /// <summary>
    /// 收益加成
    /// </summary>
    public float EarningAddition
    {
        get
        {
            // Reads come from the field only, so after a restart the value is whatever
            // InitAddition computes.
            return earningAddition;
        }
        set
        {            
            earningAddition = value;
        }
    }

    /// <summary>
    /// 花销减少加成
    /// </summary>
    public float DiscountAddition
    {
        get
        {
            return discountAddition;
        }
        set
        {
            discountAddition = value;
            // The event carries no payload, so listeners have to read DiscountAddition themselves.
            EventDispatcher.Instance.InvokeTrigger(EventNameList.DiscountAdditionChange, null);
        }
    }

    #endregion



    /// <summary>
    /// 根据玩家等级获取玩家单行数据
    /// </summary>
    /// <param name="level">玩家等级</param>
    public Player_Item GetDataByLevel(int level)
    {
        // Linear scan for an exact leveL match that returns the first match, or null when no row
        // has that level. Level 0 gives null, which is how the cap code recognises the first
        // level.
        for (int i = 0; i < listPlayerTemp.Count; i++)
        {
            if (level == listPlayerTemp[i].leveL)
            {                
                return listPlayerTemp[i];
            }
        }
        return null;
    }
}
