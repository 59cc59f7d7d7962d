/*
 * Loads every drop gift config row into DownGiftData wrappers. It offers two first-match lookups,
 * one by item id and one by item level.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels;

/// <summary>
/// 掉落礼包数据
/// </summary>
public class DownGiftData : ItemDataBase
{
    private DownGiftConfig_Item data;
    //礼包物品等级
    private int level;

    public DownGiftData(DownGiftConfig_Item data)
    {
        Data = data;
    }

    public DownGiftConfig_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    /// <summary>
    /// The constructor does not set Level, so it stays 0 until a caller assigns it. It is separate
    /// from Data.ItemLevel, which GetDataByLevel matches.
    /// </summary>
    public int Level
    {
        get { return level; }
        set { level = value; }
    }
}

/// <summary>
/// 礼包数据管理
/// </summary>
public class DownGiftModule : DataModule
{
    private IList<DownGiftConfig_Item> listDownGift;
    public List<DownGiftData> listDownGiftData = new List<DownGiftData>();

    public DownGiftModule()
    {
        listDownGift = SingletonSelf<LocalModelManager>.GetSingleton().GetDownGiftConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < listDownGift.Count; i++)
        {
            listDownGiftData.Add(new DownGiftData(listDownGift[i]));
        }
    }

    /// <summary>
    /// Compares against Data.itemID rather than a row id, and returns the first match or null.
    /// </summary>
    public DownGiftData GetDataByID(int itemId)
    {
        for (int i = 0; i < listDownGiftData.Count; i++)
        {
            if (itemId == listDownGiftData[i].Data.itemID)
            {
               return listDownGiftData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// If several rows share an ItemLevel, the one loaded first is returned. It returns null when
    /// none matches.
    /// </summary>
    public DownGiftData GetDataByLevel(int level)
    {
        for (int i = 0; i < listDownGiftData.Count; i++)
        {
            if (level == listDownGiftData[i].Data.ItemLevel)
            {
                return listDownGiftData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "DownGiftData";
    }
}
