/*
 * Wraps every boost shop config row in a BoostsShopData that parses its multiple text once, and
 * keeps the wrappers in load order for lookup by id.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels;
using System.Globalization;

/// <summary>
/// 倍数商店数据
/// </summary>
public class BoostsShopData : ItemDataBase
{
    private BoostsShop_Item data;
    private double multiple;

    public BoostsShopData(BoostsShop_Item data)
    {
        Data = data;
        // Every "s" is removed before parsing with the invariant culture, so "2s" becomes 2.0 and
        // "1.5" stays 1.5. Text that is still not a number throws here.
        multiple = double.Parse(data.multiple.Replace("s", string.Empty), CultureInfo.InvariantCulture);
    }

    public BoostsShop_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    public double Multiple
    {
        get { return multiple; }
    }
}

/// <summary>
/// 倍数商店数据管理
/// </summary>
public class BoostsShopModule : DataModule
{
    private IList<BoostsShop_Item> list;
    public List<BoostsShopData> listData = new List<BoostsShopData>();

    public BoostsShopModule()
    {
        list = SingletonSelf<LocalModelManager>.GetSingleton().GetBoostsShop_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new BoostsShopData(list[i]));
        }
    }

    /// <summary>
    /// Scans in load order and returns the first row with a matching id, or null when none matches.
    /// </summary>
    public BoostsShopData GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.id == id)
            {
                return listData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "BoostsShopData";
    }
}
