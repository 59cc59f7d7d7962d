/*
 * Builds two in-memory lookup lists from config tables, one of treasure gift rows and one of
 * golden dragon egg gift rows, each row wrapped in a data object. The constructor pulls every row
 * once through the LocalModelManager singleton, so later lookups never go back to the loader. Each
 * finder scans its list in table order and returns the first match, or null when none matches, so
 * callers must check for null.
 */
using LocalModels;
using LocalModels.Bean;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GoldenDragonEggGiftData : ItemDataBase
{
    LocalModels.Bean.GoldenDragonEggGiftConfig_Item data;
    /// <summary>
    /// Starts at 0. The constructor never sets it, and it is separate from Data.ItemLevel.
    /// </summary>
    private int level;
    public GoldenDragonEggGiftData(LocalModels.Bean.GoldenDragonEggGiftConfig_Item data)
    {
        this.Data = data;
    }
    public LocalModels.Bean.GoldenDragonEggGiftConfig_Item Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
        }
    }
}
public class TreasureGiftData : ItemDataBase
{
    LocalModels.Bean.TreasureGiftConfig_Item data;
    public TreasureGiftData(LocalModels.Bean.TreasureGiftConfig_Item data)
    {
        this.Data = data;
    }
    public LocalModels.Bean.TreasureGiftConfig_Item Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
        }
    }


}
public class TreasureGiftModule:DataModule
{
    public List<TreasureGiftData> listData = new List<TreasureGiftData>();
    private IList<LocalModels.Bean.TreasureGiftConfig_Item> listTreasureGiftData;
    public List<GoldenDragonEggGiftData> listGoldenDragonData = new List<GoldenDragonEggGiftData>();
    private IList<LocalModels.Bean.GoldenDragonEggGiftConfig_Item> listGoldenDragon;
    public TreasureGiftModule()
    {
        // Rows are wrapped in table order, so listData index i pairs with the i-th returned
        // element. Each wrapper holds a reference to the row object, not a copy.
        listTreasureGiftData = SingletonSelf<LocalModelManager>.GetSingleton().GetTreasureGiftConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < listTreasureGiftData.Count; i++)
        {
            listData.Add(new TreasureGiftData(listTreasureGiftData[i]));
        }
        listGoldenDragon = SingletonSelf<LocalModelManager>.GetSingleton().GetGoldenDragonEggGiftConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < listGoldenDragon.Count; i++)
        {
            listGoldenDragonData.Add(new GoldenDragonEggGiftData( listGoldenDragon[i]));
        }
    }
    public TreasureGiftData GetTreasureGiftDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (id == listData[i].Data.id)
            {
                return listData[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first row whose cellCount equals the argument. For example, if two rows both
    /// have cellCount 12, the earlier one in the table wins, and a count that no row has gives
    /// null.
    /// </summary>
    public TreasureGiftData GetTreasureGiftDataByCellCount(int cellCount)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (cellCount == listData[i].Data.cellCount)
            {
                return listData[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Matches on the row's itemID field, not its id, so the argument must be an item id. The first
    /// match in table order is returned.
    /// </summary>
    public GoldenDragonEggGiftData GetGoldenDragonDataByID(int itemId)
    {
        for (int i = 0; i < listGoldenDragonData.Count; i++)
        {
            if (itemId == listGoldenDragonData[i].Data.itemID)
            {
                return listGoldenDragonData[i];
            }
        }
        return null;
    }
    public GoldenDragonEggGiftData GetGoldenDragonDataByLevel(int level)
    {
        for (int i = 0; i < listGoldenDragonData.Count; i++)
        {
            if (level == listGoldenDragonData[i].Data.ItemLevel)
            {
                return listGoldenDragonData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "TreasureGiftData";
    }
}
