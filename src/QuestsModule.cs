/*
 * Builds one QuestsData per quest config row, each deriving its description, reward and progress
 * from the row and from the player's video or merge count. The module first loads the completed
 * quest ids from a ';'-separated PlayerPrefs string. It then stores the largest target count in
 * the static maxCount and subscribes to the completion event, all before building entries. The
 * static OnQuestsDataChange refreshes counts for one quest type, raises OnQuestsDataChangeEvent
 * with those entries, and asks ViewTools to recheck completion.
 */
using LocalModels;
using LocalModels.Bean;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

/// <summary>
/// 任务数据实体
/// </summary>
public class QuestsData : ItemDataBase
{
    /// <summary>
    /// This is the prefix for every received-flag key. GetSaveReceiveKey appends the quest id and
    /// the scene id to it.
    /// </summary>
    private static string saveKey { get { return PlayerPrefsTool.PlayerInfo_Quests_Item; } }
    private Quests_Item data;
    private QuestsType type;
    private string des;
    //奖励类型
    private CurrencyType rewardType;
    //奖励值
    private double rewardValue;
    //是否完成
    private bool isComplete;
    //是否领取
    private bool isReceive;
    //当前进度
    private int nowCount;

    public QuestsData( Quests_Item mData)
    {
        Data = mData;
        this.type = (QuestsType)mData.type;
        // Every "%d" in the description becomes the target count, so "Merge %d times" with a count
        // of 50 reads "Merge 50 times".
        this.des = mData.des.Replace("%d", mData.count.ToString());
        // reward is "type;value" with a 1-based type, so "2;100" gives CurrencyType value 1 and a
        // reward of 100.
        this.rewardType = (CurrencyType)(int.Parse(mData.reward.Split(';')[0]) - 1);
        this.rewardValue = double.Parse(mData.reward.Split(';')[1], CultureInfo.InvariantCulture);
        // Only Video and Merge quests read a starting count. Other types keep 0 and are not
        // complete.
        if (type == QuestsType.Video)
        {
            NowCount = SingletonSelf<PlayerInfo>.GetSingleton().VideoCount;
        }
        else if (type == QuestsType.Merge)
        {
            NowCount = SingletonSelf<PlayerInfo>.GetSingleton().MergeCount; 
        }
        // This is a cached copy, and the IsReceive getter does not use it.
        isReceive = PlayerPrefsTool.GetDataForBool(GetSaveReceiveKey(data.id), false);
    }
    #region Propertys

    public Quests_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public QuestsType Type
    {
        get { return type; }
    }
    public string Des
    {
        get { return des; }
    }

    public CurrencyType RewardType
    {
        get { return rewardType; }
    }

    public double RewardValue
    {
        get { return rewardValue; }
    }

    public bool IsComplete
    {
        get { return isComplete; }
    }

    /// <summary>
    /// The getter reads the saved flag on every call, so it always reflects the current scene's
    /// key.
    /// </summary>
    public bool IsReceive
    {
        get { return PlayerPrefsTool.GetDataForBool(GetSaveReceiveKey(data.id), false); }
        set
        {
            isReceive = value;
            if (isReceive)
            {
                // Receiving a reward sends false with OnShowQuestsNewIcon.
                EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShowQuestsNewIcon, false);
            }
            PlayerPrefsTool.SaveData(GetSaveReceiveKey(data.id), isReceive);
        }
    }

    public int NowCount
    {
        get { return nowCount; }
        set
        {
            nowCount = value;
            isComplete = false;
            // The value is clamped to the largest target among all quests before it is compared
            // with this quest's target. With maxCount 100, target 30 and value 150, it stores 100
            // and completes. Each set that reaches the target raises OnQuestsDataChange again with
            // the id, and the module keeps ids unique. Each set also resets isComplete first.
            if (nowCount > QuestsModule.maxCount)
            {
                nowCount = QuestsModule.maxCount;
            }
            if (nowCount >= data.count)
            {
                isComplete = true;
                EventDispatcher.Instance.InvokeTrigger(EventNameList.OnQuestsDataChange,Data.id);
            }
        }
    }

    public float Progress
    {
        get
        {
            // Progress is not clamped to 1, so a count of 45 with a target of 30 gives 1.5.
            float progress = (float)nowCount / (float)data.count;
            return progress;
        }
    }

    private string GetSaveReceiveKey(int id)
    {
        // For quest 3 in scene 2, this gives saveKey + "Id_3_IsReceive_2".
        string str = string.Format("{0}Id_{1}_IsReceive_{2}", saveKey, id, PlayerPrefsTool.SceneID);
        return str;
    }

    #endregion
}

/// <summary>
/// 任务数据控制
/// </summary>
public class QuestsModule : DataModule
{
    private IList<Quests_Item> list;
    public List<QuestsData> listData = new List<QuestsData>();
    List<int> listQuestsItem = new List<int>();
    public static event Action<List<QuestsData>> OnQuestsDataChangeEvent;
    public QuestsModule()
    {
        this.listQuestsItem.Clear();
        // Empty parts, such as the one after the trailing ';', are skipped. A part that is not a
        // number throws.
        string[] completeIds = PlayerPrefsTool.GetDataForString(PlayerPrefsTool.PlayerInfo_QuestsCompleteID, string.Empty).Split(';');
        for (int i = 0; i < completeIds.Length; i++)
        {
            if (!string.IsNullOrEmpty(completeIds[i]))
            {
                listQuestsItem.Add(int.Parse(completeIds[i]));
            }
        }
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnQuestsDataChange, OnDataChange);
        list = SingletonSelf<LocalModelManager>.GetSingleton().GetQuests_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            // This must run before the entries are built, because NowCount clamps with maxCount.
            // maxCount is static and in this code only grows.
            if (list[i].count > maxCount) { maxCount = list[i].count; }
        }
        for (int i = 0; i < list.Count; i++)
        {
            QuestsData data = new QuestsData(list[i]);
            listData.Add(data);
        }
    }

    /// <summary>
    /// 任务数据改变
    /// </summary>
    /// <param name="type"></param>
    public static void OnQuestsDataChange(QuestsType type)
    {
        // This is static and works on the module held by ModuleManager. Video quests that are
        // already received keep their count but are still included in the list.
        QuestsData questsData = null;
        List<QuestsData> list = new List<QuestsData>();
        for (int i = 0; i < ModuleManager.GetQuestsModule().listData.Count; i++)
        {
            questsData = ModuleManager.GetQuestsModule().listData[i];
            if(questsData.Type == type)
            {
                if(type == QuestsType.Video && !questsData.IsReceive)
                {
                    questsData.NowCount = SingletonSelf<PlayerInfo>.GetSingleton().VideoCount;
                }
                else if (type == QuestsType.Merge)
                {
                    questsData.NowCount = SingletonSelf<PlayerInfo>.GetSingleton().MergeCount;
                }
                list.Add(questsData);
            }
        }
        if (OnQuestsDataChangeEvent != null)
        {
            OnQuestsDataChangeEvent(list);
        }
        ViewTools.CheckQuestsIsComplete();
    }

    public static int maxCount = 0;

    public QuestsData GetDataByID(int ID)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.id == ID)
            {
                return listData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "QuestsData";
    }

    private void OnDataChange(object value)
    {
        // value must be a boxed int quest id, as NowCount sends. Each id is added once, and the
        // whole list is rewritten as "id;id;" every time.
        int ID = (int)value;
        if (!this.listQuestsItem.Contains(ID))
        {
            this.listQuestsItem.Add(ID);
            string completeIdsText = string.Empty;
            for (int i = 0; i < this.listQuestsItem.Count; i++)
            {
                completeIdsText = completeIdsText + this.listQuestsItem[i] + ";";
            }
            PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_QuestsCompleteID, completeIdsText);
        }
    }

    public void Clear()
    {
        // This clears the saved and in-memory completed ids, but not the received flags or the
        // entries' counts.
        PlayerPrefsTool.SaveData(PlayerPrefsTool.PlayerInfo_QuestsCompleteID, string.Empty);
        listQuestsItem.Clear();
    }

}
