/*
 * Wraps each merge item config row in MergeItemData, which parses its numeric text fields once,
 * and keeps the wrappers in load order. The gift and golden dragon level ranges are parsed from
 * "min;max" text on every read. GoldSecond turns the base earning per second into the current
 * rate, using the player's timed boosts and earning addition. The module finds rows by id, by
 * level, or by gold unlock level.
 */
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels;
using System.Globalization;

/// <summary>
/// 合成物数据
/// </summary>
public class MergeItemData : ItemDataBase
{
    private MergeItem_Item data;
    private double goldSecond;
    private double mergetExp;
    private double deleteItemValue;

    public MergeItemData(MergeItem_Item data)
    {
        Data = data;
        MergetExp = double.Parse(data.mergetExp, CultureInfo.InvariantCulture);
        DeleteItemValue = double.Parse(data.deleteItemValue, CultureInfo.InvariantCulture);
        // Every "s" is stripped before parsing, so "12s" gives 12. The other two fields must
        // already be plain invariant numbers, or parsing throws.
        goldSecond = double.Parse(data.goldSecond.Replace("s", string.Empty), CultureInfo.InvariantCulture);
    }

    public MergeItem_Item Data
    {
        get { return data; }
        set { data = value; }
    }
    /// <summary>
    /// 宝箱礼包生成范围最小等级
    /// </summary>
    public int GetGiftMinLevel
    {
        get
        {
            // giftRound is read as "min;max", so "3;7" gives 3 here and 7 in GetGiftMaxLevel. Text
            // without a ';' makes the max getter throw.
            int minLevel = int.Parse(Data.giftRound.Split(';')[0]);
            return minLevel;
        }
    }
    /// <summary>
    /// 宝箱礼包生成范围最大等级
    /// </summary>
    public int GetGiftMaxLevel
    {
        get
        {
            int maxLevel = int.Parse(Data.giftRound.Split(';')[1]);
            return maxLevel;
        }
    }

    /// <summary>
    /// 金龙生成范围最小等级
    /// </summary>
    public int GetGoldenDragonDataMinLevel
    {
        get
        {
            // treasureRound uses the same "min;max" format and is split again on every read.
            int minLevel = int.Parse(Data.treasureRound.Split(';')[0]);
            return minLevel;
        }
    }
    /// <summary>
    /// 金龙生成范围最大等级
    /// </summary>
    public int GetGoldenDragonDataMaxLevel
    {
        get
        {
            int maxLevel = int.Parse(Data.treasureRound.Split(';')[1]);
            return maxLevel;
        }
    }

    public double GoldSecond
    {
        get
        {
            double second = goldSecond;
            int numberAdd = 0;
            // The boosts add together rather than multiply: double speed gives ×2, five earning
            // gives ×5, both give ×7, and none leaves the base. EarningAddition then scales the
            // result, so base 10 with both boosts and an addition of 1.5 gives 10 × 7 × 1.5 = 105.
            if (SingletonSelf<PlayerInfo>.GetSingleton().DoubleSpeedTime > 0)
            {
                numberAdd += 2;
            }
            if (SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime > 0)
            {
                numberAdd += 5;
            }
            if (numberAdd > 0)
            {
                second *= numberAdd;
            }
            second *= SingletonSelf<PlayerInfo>.GetSingleton().EarningAddition;
            return second;
        }
    }

    public double MergetExp
    {
        get { return mergetExp; }
        set { mergetExp = value; }
    }

    public double DeleteItemValue
    {
        get { return deleteItemValue; }
        set { deleteItemValue = value; }
    }
}

/// <summary>
/// 合成物数据管理
/// </summary>
public class MergeItemModule : DataModule
{
    private IList<MergeItem_Item> list;
    public List<MergeItemData> listData = new List<MergeItemData>();

    public MergeItemModule()
    {
        list = SingletonSelf<LocalModelManager>.GetSingleton().GetMergeItem_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new MergeItemData(list[i]));
        }
    }



    public MergeItemData GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if(listData[i].Data.id == id)
            {
                return listData[i];
            }
        }
        return null;
    }

    public MergeItemData GetDataByLevel(int level)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.level == level)
            {
                return listData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 通过解锁礼包等级找Data
    /// </summary>
    /// <param name="itemLevel"></param>
    /// <returns></returns>
    public MergeItemData GetDataByUnLockLevel(int itemLevel)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            // Matches unlockLevelByGold, so it returns the first row whose gold unlock level
            // equals itemLevel. ShopItemModule uses this to report which merge level unlocks a
            // shop item.
            if (listData[i].Data.unlockLevelByGold == itemLevel)
            {
                return listData[i];
            }
        }
        return null;
    }

    public string GetName()
    {
        return "MergeItemData";
    }
}
