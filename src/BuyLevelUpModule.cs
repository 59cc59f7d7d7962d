/*
 * Loads every buy-upgrade config row into thin BuyLevelUpData wrappers and finds a row by its
 * level difference.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels;

/// <summary>
/// 购买升级数据
/// </summary>
public class BuyLevelUpData : ItemDataBase
{
    private BuyUpLevelConfig_Item data;
    public BuyLevelUpData(BuyUpLevelConfig_Item data)
    {
        this.data = data;
    }

    public BuyUpLevelConfig_Item Data
    {
        get { return data; }
    }
}

/// <summary>
/// 购买升级数据容器
/// </summary>
public class BuyLevelUpModule : DataModule
{
    /// <summary>
    /// The raw rows are used only to build listData in the constructor.
    /// </summary>
    private IList<BuyUpLevelConfig_Item> list;
    public List<BuyLevelUpData> listData = new List<BuyLevelUpData>();

    public BuyLevelUpModule()
    {
        list = SingletonSelf<LocalModelManager>.GetSingleton().GetBuyUpLevelConfig_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new BuyLevelUpData(list[i]));
        }
    }

    /// <summary>
    /// Returns the first row, in load order, whose LevelDifference equals the argument. It returns
    /// null when none matches, so callers must check.
    /// </summary>
    public BuyLevelUpData GetDataByLevelDifference(int levelDifference)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if(listData[i].Data.LevelDifference == levelDifference)
            {
                return listData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "BuyLevelUpData";
    }
}
