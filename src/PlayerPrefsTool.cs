/*
 * Names the PlayerPrefs keys the game saves under and wraps PlayerPrefs reads and writes by value
 * type. Most keys belong to a scene: scene 1 uses the bare name and any other scene appends its
 * number, so each read of such a property first reads the current scene from storage through
 * SceneID. The Get_ methods build the same strings for a given scene without switching SceneID,
 * and must match their properties to reach the same saved value. If a key string changes in any
 * way, values already saved under the old string are no longer found.
 */
using System.Linq;
using UnityEngine;

public class PlayerPrefsTool
{
    /// <summary>
    /// Valid scene numbers; SceneID falls back to 1 when the stored number is not in this array.
    /// </summary>
    public static int[] Scenes = { 1, 2 };

    /// <summary>
    /// 切换场景时间
    /// </summary>
    public static string ChangeSceneTime = "ChangeSceneTime";
    /// <summary>
    /// 当前场景ID
    /// </summary>
    public static int SceneID
    {
        // Reads PlayerPrefs on every access, so every scene-scoped key property reflects a SceneID
        // change at once, with no cached value to refresh.
        get
        {
            // Defaults to 1 when nothing is stored.
            int id = 1;
            if (HasKey(GetSceneID))
            {
                id = GetDataForInt(GetSceneID);
                // All is true only when the stored id differs from every entry. Example: a stored
                // 3 is not in Scenes, so the getter returns 1 while the stored 3 stays in place.
                if (Scenes.All(it => it != id)) {
                    id = 1;
                }
            }
            return id;
        }
        set
        {
            // Stores any number without checking it against Scenes; only the getter masks values
            // outside that array.
            SaveData(GetSceneID, value);
        }
    }
    /// <summary>
    /// 场景切换ID
    /// </summary>
    public static string GetSceneID { get { return "SceneID_"; } }
    /// <summary>
    /// 场景解锁
    /// </summary>
    public static string Get_UnLockScene(int scene) { if (scene == 1) return "UnLockSceneID_"; else return "UnLockSceneID_" + scene; }
    /// <summary>
    /// 新手引导领奖时间
    /// </summary>
    public static string GudieRewardTime = "GudieRewardTime";
    /// <summary>
    /// 解锁物品的最大级别
    /// </summary>
    public static string UnLockItemMaxLevel { get { if (SceneID == 1) return "UnLockItemMaxLevel_"; else return "UnLockItemMaxLevel_" + SceneID; } }
    /// <summary>
    /// Scene-specific form of UnLockItemMaxLevel: scene 1 gives UnLockItemMaxLevel_ and scene 2
    /// gives UnLockItemMaxLevel_2, the same strings the property returns when that scene is
    /// current.
    /// </summary>
    public static string Get_UnLockItemMaxLevel(int scene) { if (scene == 1) return "UnLockItemMaxLevel_"; else return "UnLockItemMaxLevel_" + scene; }
    /// <summary>
    /// 玩家ID
    /// </summary>
    public static string PlayerInfo_ID { get { if (SceneID == 1) return "PlayerInfo_ID_"; else return "PlayerInfo_ID_" + SceneID; } }
    /// <summary>
    /// 玩家等级
    /// </summary>
    public static string PlayerInfo_Level { get { if (SceneID == 1) return "PlayerInfo_Level_"; else return "PlayerInfo_Level_" + SceneID; } }
    /// <summary>
    /// 玩家升级经验
    /// </summary>
    public static string PlayerInfo_NowLevelExp { get { if (SceneID == 1) return "PlayerInfo_NowLevelExp_"; else return "PlayerInfo_NowLevelExp_" + SceneID; } }
    /// <summary>
    /// 玩家弹性金币
    /// </summary>
    public static string PlayerInfo_Gold { get { if (SceneID == 1) return "PlayerInfo_Gold_"; else return "PlayerInfo_Gold_" + SceneID; } }
    /// <summary>
    /// With SceneID 2, PlayerInfo_Gold becomes PlayerInfo_Gold_2, the same string
    /// Get_PlayerInfo_Gold(2) returns, so either path reaches one saved value.
    /// </summary>
    public static string Get_PlayerInfo_Gold(int scene) { if (scene == 1) return "PlayerInfo_Gold_"; else return "PlayerInfo_Gold_" + scene; }
    /// <summary>
    /// 玩家钻石
    /// </summary>
    public static string PlayerInfo_Diamonds { get { if (SceneID == 1) return "PlayerInfo_Diamonds_"; else return "PlayerInfo_Diamonds_" + SceneID; } }
    /// <summary>
    /// 玩家用户名
    /// </summary>
    public static string PlayerInfo_UserName { get { if (SceneID == 1) return "PlayerInfo_UserName_"; else return "PlayerInfo_UserName_" + SceneID; } }

    /// <summary>
    /// 看视频的次数/次数
    /// </summary>
    public static string PlayerInfo_VideoCount { get { if (SceneID == 1) return "PlayerInfo_VideoCount_"; else return "PlayerInfo_VideoCount_" + SceneID; } }

    /// <summary>
    ///合并的次数/次数
    /// </summary>
    public static string PlayerInfo_MergeCount { get { if (SceneID == 1) return "PlayerInfo_MergeCount_"; else return "PlayerInfo_MergeCount_" + SceneID; } }
    /// <summary>
    /// 玩家每日奖励领取完成检查
    /// </summary>
    public static string PlayerInfo_RewardFinish { get { if (SceneID == 1) return "PlayerInfo_RewardFinish"; else return "PlayerInfo_RewardFinish" + SceneID; } }
    /// <summary>
    /// 玩家看视频加成15分钟检查
    /// </summary>
    public static string PlayerInfo_VideoFinish { get { if (SceneID == 1) return "PlayerInfo_VideoFinish"; else return "PlayerInfo_VideoFinish" + SceneID; } }
    /// <summary>
    /// 玩家开启任务数据
    /// </summary>
    public static string PlayerInfo_QuestsCompleteID { get { if (SceneID == 1) return "PlayerInfo_QuestsCompleteID_"; else return "PlayerInfo_QuestsCompleteID_" + SceneID; } }
    /// <summary>
    /// 玩家最大合成物品等级 (弃用)
    /// </summary>
    public static string PlayerInfo_MaxItemCount { get { if (SceneID == 1) return "PlayerInfo_MaxItemCount_"; else return "PlayerInfo_MaxItemCount_" + SceneID; } }
    /// <summary>
    /// 玩家金币加成(离开游戏)
    /// </summary>
    public static string PlayerInfo_GoldMultiple { get { if (SceneID == 1) return "PlayerInfo_GoldMultiple_"; else return "PlayerInfo_GoldMultiple_" + SceneID; } }
    /// <summary>
    /// 我们定义的金币 不走奥的数值运算
    /// </summary>
    public static string PlayerInfo_ScendGold { get { if (SceneID == 1) return "PlayerInfo_ScendGold_"; else return "PlayerInfo_ScendGold_" + SceneID; } }
    /// <summary>
    /// Matches PlayerInfo_ScendGold for the given scene; scene 1 maps to the unsuffixed name.
    /// </summary>
    public static string Get_PlayerInfo_ScendGold(int scene) { if (scene == 1) return "PlayerInfo_ScendGold_"; else return "PlayerInfo_ScendGold_" + scene; }
    /// <summary>
    /// 龙蛋队列
    /// </summary>
    public static string PlayerInfo_DragonEggQueue { get { if (SceneID == 1) return "PlayerInfo_DragonEgQqueue_"; else return "PlayerInfo_DragonEgQqueue_" + SceneID; } }
    /// <summary>
    /// Uses the exact spelling of PlayerInfo_DragonEggQueue's key; if the two strings differ by a
    /// single character, the same queue is saved under two keys.
    /// </summary>
    public static string Get_PlayerInfo_DragonEggQueue(int scene) { if (scene == 1) return "PlayerInfo_DragonEgQqueue_"; else return "PlayerInfo_DragonEgQqueue_" + scene; }
    /// <summary>
    /// 金蛋队列
    /// </summary>
    public static string PlayerInfo_GoldenDragonEggQueue { get { if (SceneID == 1) return "PlayerInfo_GoldenDragonEgQqueue_"; else return "PlayerInfo_GoldenDragonEgQqueue_" + SceneID; } }
    /// <summary>
    /// 玩家每日转盘次数
    /// </summary>
    public static string PlayerInfo_TurntableCount { get { if (SceneID == 1) return "PlayerInfo_TurntableCount_"; else return "PlayerInfo_TurntableCount_" + SceneID; } }
    /// <summary>
    /// 玩家转盘是否第一次完成
    /// </summary>
    public static string PlayerInfo_First_Turntable
    {
        get
        {
            // This key has no trailing underscore, so scene 2 gives PlayerInfo_IsFirst_Turntable2,
            // unlike underscore-separated keys such as PlayerInfo_Gold_2.
            if (SceneID == 1) return "PlayerInfo_IsFirst_Turntable"; else return "PlayerInfo_IsFirst_Turntable" + SceneID;
        }
    }
    /// <summary>
    /// 个人总收益
    /// </summary>
    public static string PlayerInfo_TotalEarnings { get { if (SceneID == 1) return "PlayerInfo_TotalEarnings_"; else return "PlayerInfo_TotalEarnings_" + SceneID; } }
    /// <summary>
    /// Per-scene form of PlayerInfo_TotalEarnings, for reaching another scene's total without
    /// changing SceneID.
    /// </summary>
    public static string Get_PlayerInfo_TotalEarnings(int scene) { if (scene == 1) return "PlayerInfo_TotalEarnings_"; else return "PlayerInfo_TotalEarnings_" + scene; }
    /// <summary>
    /// 个人转盘重置时间
    /// </summary>
    public static string Player_Turntable_Count_Reset_Day { get { if (SceneID == 1) return "Player_Turntable_Count_Reset_Day_"; else return "Player_Turntable_Count_Reset_Day_" + SceneID; } }
    /// <summary>
    /// 个人转盘抽取ID
    /// </summary>
    public static string Player_Turntable_RewardID { get { if (SceneID == 1) return "Player_Turntable_RewardID_"; else return "Player_Turntable_RewardID_" + SceneID; } }
    /// <summary>
    /// 玩家商店对应等级购买得次数
    /// </summary>
    public static string ShopItemData_BuyCount { get { if (SceneID == 1) return "ShopItemData_BuyCount_Level_"; else return "ShopItemData_BuyCount_Level_" + SceneID; } }
    /// <summary>
    /// 玩家每格子信息
    /// </summary>
    public static string Player_Cell_Info { get { if (SceneID == 1) return "Player_Cell_Info_"; else return "Player_Cell_Info_" + SceneID; } }
    /// <summary>
    /// 玩家双倍速度开始时间
    /// </summary>
    public static string Player_Double_Speed_Time { get { if (SceneID == 1) return "Player_Double_Speed_Time_"; else return "Player_Double_Speed_Time_" + SceneID; } }
    /// <summary>
    /// 玩家五倍金币开始时间
    /// </summary>
    public static string Player_Five_Earning_Time { get { if (SceneID == 1) return "Player_Five_Earning_Time"; else return "Player_Five_Earning_Time" + SceneID; } }
    /// <summary>
    /// 游戏关闭的时间
    /// </summary>
    public static string Application_Quit_Time { get { if (SceneID == 1) return "Application_Quit_Time_"; else return "Application_Quit_Time_" + SceneID; } }
    /// <summary>
    /// Per-scene form of Application_Quit_Time, giving the same string as the property when scene
    /// equals SceneID.
    /// </summary>
    public static string Get_Application_Quit_Time(int scene) { if (scene == 1) return "Application_Quit_Time_"; else return "Application_Quit_Time_" + scene; }

    /// <summary>
    /// Ignores SceneID, so one value is shared by all scenes.
    /// </summary>
    public static string UserGuide { get { return "UserGuide_ID_"; } }

    /// <summary>
    /// 设置
    /// </summary>
    public static string Option_Sound = "Option_Sound_";
    /// <summary>
    /// The Option keys are plain fields with no scene number, so sound, music and push choices
    /// carry across scenes.
    /// </summary>
    public static string Option_Music = "Option_Music_";

    public static string Option_Push = "Option_Push_";
    /// <summary>
    /// 如果已经通引导完成
    /// </summary>
    public static string GuideFinish = "GuideFinish";
    /// <summary>
    /// 现在游戏版本
    /// </summary>
    public static string NowGameVersion { get { if (SceneID == 1) return "NowGameVersion_"; else return "NowGameVersion_" + SceneID; } }
    /// <summary>
    /// 现在游戏版本是在哪一天开始进入的
    /// </summary>
    public static string NowGameVersionTime { get { if (SceneID == 1) return "NowGameVersionTime_"; else return "NowGameVersionTime_" + SceneID; } }
    /// <summary>
    /// （玩家）任务数据
    /// </summary>
    public static string PlayerInfo_Quests_Item { get { if (SceneID == 1) return "PlayerInfo_Quests_Item_"; else return "PlayerInfo_Quests_Item_" + SceneID; } }
    /// <summary>
    /// 任务数据
    /// </summary>
    public static string PlayerInfo_Quests_Reset_Day { get { if (SceneID == 1) return "PlayerInfo_Quests_Reset_Day_"; else return "PlayerInfo_Quests_Reset_Day_" + SceneID; } }
    /// <summary>
    /// 玩家购买升阶道具的概率
    /// </summary>
    public static string PlayerInfo_BuyLevelUpProbability { get { if (SceneID == 1) return "PlayerInfo_BuyLevelUpProbability_"; else return "PlayerInfo_BuyLevelUpProbability_" + SceneID; } }
    /// <summary>
    /// 玩家附赠的数据
    /// </summary>
    public static string AdditionPropData { get { if (SceneID == 1) return "AdditionPropData_"; else return "AdditionPropData_" + SceneID; } }


    #region 储存类公用方法

    /// <summary>
    /// 储存数据
    /// </summary>
    /// <param name="Key">储存的字段</param>
    /// <param name="Value">储存的数值</param>
    public static void SaveData(string Key, string Value)
    {
        // Save and read each key with one value type, since every SaveData overload maps to a
        // single typed PlayerPrefs setter.
        PlayerPrefs.SetString(Key, Value);
    }


    /// <summary>
    /// 储存数据
    /// </summary>
    /// <param name="Key">储存的字段</param>
    /// <param name="Value">储存的数值</param>
    public static void SaveData(string Key, int Value)
    {
        PlayerPrefs.SetInt(Key, Value);
    }

    /// <summary>
    /// 储存数据
    /// </summary>
    /// <param name="Key">储存的字段</param>
    /// <param name="Value">储存的数值</param>
    public static void SaveData(string Key, float Value)
    {
        // Floats are stored unchanged; GetDataForFloat returns 0f for a missing key.
        PlayerPrefs.SetFloat(Key, Value);
    }

    /// <summary>
    /// 储存数据
    /// </summary>
    /// <param name="Key">储存的字段</param>
    /// <param name="Value">储存的数值</param>
    public static void SaveData(string Key, bool Value)
    {
        // Booleans are stored as int 1 or 0 and read back through GetDataForBool.
        PlayerPrefs.SetInt(Key, Value ? 1 : 0);
    }

    /// <summary>
    /// 储存数据
    /// </summary>
    /// <param name="Key">储存的字段</param>
    /// <param name="Value">储存的数值</param>
    public static void SaveData(string Key, double Value)
    {
        // Narrowed to float before storing, so only float precision survives: 123456789.0 reads
        // back as 123456792.
        PlayerPrefs.SetFloat(Key, (float)Value);
    }
    #endregion

    #region 读取类共有方法

    /// <summary>
    /// 获得储存的数据
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static string GetDataForString(string key, string defaultValue = "")
    {
        // Returns defaultValue when the key is absent.
        var value = PlayerPrefs.GetString(key, defaultValue);
        return value;
    }


    /// <summary>
    /// 获得储存的数据
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static int GetDataForInt(string key)
    {
        // Returns 0 for a missing key, so a stored 0 and no key look alike; use HasKey to tell
        // them apart.
        var value = PlayerPrefs.GetInt(key, 0);
        return value;
    }


    /// <summary>
    /// 获得储存的数据
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static float GetDataForFloat(string key)
    {
        var value = PlayerPrefs.GetFloat(key, 0f);
        return value;
    }

    /// <summary>
    /// 获得储存的数据
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static bool GetDataForBool(string key, bool defultValue = false)
    {
        // Checks HasKey first so that a missing key gives defultValue rather than false; any
        // stored int other than 1 reads as false.
        if (PlayerPrefs.HasKey(key))
        {
            var value = PlayerPrefs.GetInt(key, 0);
            return value == 1;
        }
        return defultValue;
    }

    /// <summary>
    /// 获得储存的数据
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static double GetDataForDouble(string key)
    {
        // Reads the float written by the double overload of SaveData, widened back to double; a
        // missing key gives 0.
        var value = PlayerPrefs.GetFloat(key, 0f);
        return value;
    }


    /// <summary>
    /// 检查是否存在该字段
    /// </summary>
    /// <param name="key">需要查核的字段</param>
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }


    /// <summary>
    /// 删除指定的Key
    /// </summary>
    /// <param name="key">需要删除的字段</param>
    public static void DeleteKey(string key)
    {
        // Once a key is removed, its getters return their defaults again.
        PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// 删除所有的储存数据
    /// </summary>
    public static void ClearAllData()
    {
        // Erases every key, including the scene choice and settings, so SceneID then reads 1.
        PlayerPrefs.DeleteAll();
    }
    #endregion
}
