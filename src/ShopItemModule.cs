/*
 * ShopItemData pairs a shop config row with its merge item and keeps a per-level buy count in
 * PlayerPrefs. It prices a purchase either in gold, growing with each buy, or at a fixed diamond
 * cost. ShopItemModule loads every shop row and decides how a shop item level can be bought from
 * the player's highest unlocked merge level. It also wraps the paid-shop tables: store product
 * ids, configs split into gift and diamond lists, reward strings parsed into RewardItem lists, and
 * purchases sent to PaymentManager. A timed limited gift is tracked by a saved start time.
 */
using System.Collections;
using System.Collections.Generic;
using LocalModels.Bean;
using LocalModels;
using DG.Tweening;
using System;
using System.Globalization;

/// <summary>
/// 合成物商店物数据
/// </summary>
public class ShopItemData : ItemDataBase
{
    private Shop_Item data;
    private double firstPrice;
    private double goldPrice;

    public ShopItemData(Shop_Item data)
    {
        Data = data;
        // firstPrice is parsed once. goldPrice only holds the last gold price computed by Price.
        firstPrice = double.Parse(data.firstPrice, CultureInfo.InvariantCulture);
        goldPrice = firstPrice;
    }

    public int BuyCount
    {
        get
        {
          // The key uses the merge item level rather than the shop row id, so rows that point at
          // the same level share one count.
          return PlayerPrefsTool.GetDataForInt(string.Format("{0}{1}", PlayerPrefsTool.ShopItemData_BuyCount, this.GetMergeItemData.Data.level));
        }
        set
        {
            PlayerPrefsTool.SaveData(string.Format("{0}{1}", PlayerPrefsTool.ShopItemData_BuyCount, this.GetMergeItemData.Data.level), value);
            // Raises OnShopItemPriceChange with this entry, so that anything listening can reprice
            // it.
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShopItemPriceChange, this);
        }
    }

    public double Price(ShopUnLockType type)
    {
        if (type == ShopUnLockType.Gold)
        {
            // On the first purchase the price is the base price times DiscountAddition, without
            // rounding.
            if (BuyCount == 0)
            {
                goldPrice = firstPrice;
                goldPrice *= SingletonSelf<PlayerInfo>.GetSingleton().DiscountAddition;
            }
            else
            {
                double value = 0f;
                if (this.GetMergeItemData.Data.level == 1)
                {
                    // The price grows by 1.07 per buy for level 1 and by 1.175 otherwise. It is
                    // computed in float, discounted, and rounded to a whole number. With
                    // firstPrice 100, level 1, BuyCount 2 and a discount of 1, it gives 1.07² ×
                    // 100 ≈ 114.49, which rounds to 114.
                    value = UnityEngine.Mathf.Pow(1.07f, BuyCount) * firstPrice;
                }
                else
                {
                    value = UnityEngine.Mathf.Pow(1.175f, BuyCount) * firstPrice;
                }
                value *= SingletonSelf<PlayerInfo>.GetSingleton().DiscountAddition;
                goldPrice = Math.Round(value, 0, MidpointRounding.AwayFromZero);
            }
            return goldPrice;
        }
        else if (type == ShopUnLockType.Diamonds)
        {
            // The diamond price comes straight from the row. Any other type returns 0.
            return Data.diamondBuy;
        }
        return 0d;
    }

    public Shop_Item Data
    {
        get { return data; }
        set { data = value; }
    }
    public MergeItemData GetMergeItemData
    {
        // Looks up the merge item by the row's itemID on every read.
        get { return ModuleManager.GetMergeItemModule().GetDataByID(data.itemID); }
    }
}


/// <summary>
/// One parsed reward entry, holding an item id and an amount.
/// </summary>
public class RewardItem
{
    public int id;
    public int num;
}

/// <summary>
/// 合成物商店数据控制
/// </summary>
public class ShopItemModule : DataModule
{
    private IList<Shop_Item> list;
    public List<ShopItemData> listData = new List<ShopItemData>();

    public ShopItemModule()
    {
        list = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_ItemModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new ShopItemData(list[i]));
        }
    }
   
    public ShopItemData GetDataByID(int id)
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

    /// <summary>
    /// Compares shopItemLevel with the gold and diamond unlock levels of the player's highest
    /// unlocked merge level. With UnLockMaxItemLevel 10, whose row has unlockLevelByGold 7 and
    /// unlockLevelByDiamond 8: level 6 gives Gold and returns 7, level 8 gives Diamonds and returns
    /// 8, level 9 gives None, and level 12 gives Lock.
    /// </summary>
    public int GetCanBuyMaxLevel(out ShopUnLockType unLockType, int shopItemLevel)
    {
        //用金币解锁
        int unLockMaxLevelByGold = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel).Data.unlockLevelByGold;
        //用钻石解锁
        int unLockMaxLevelByDiamond = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel).Data.unlockLevelByDiamond;
        //可以用金币解锁
        if (unLockMaxLevelByGold >= shopItemLevel)
        {
            // Returns the gold unlock limit, not the shop item level.
            unLockType = ShopUnLockType.Gold;
            return unLockMaxLevelByGold;
        }
        else if (unLockMaxLevelByDiamond >= shopItemLevel)//可以用钻石解锁
        {
            unLockType = ShopUnLockType.Diamonds;
            return unLockMaxLevelByDiamond;
        }
        else//都不行
        {
            if (shopItemLevel > SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel)//判定锁不锁
            {
                unLockType = ShopUnLockType.Lock;
                // In the Lock and None cases, it returns the merge level whose gold unlock level
                // equals shopItemLevel. If there is none, it falls back to the level of the last
                // loaded merge row.
                int unLockLevel = ModuleManager.GetMergeItemModule().listData[ModuleManager.GetMergeItemModule().listData.Count - 1].Data.level;
                if (ModuleManager.GetMergeItemModule().GetDataByUnLockLevel(shopItemLevel) != null)
                {
                    unLockLevel = ModuleManager.GetMergeItemModule().GetDataByUnLockLevel(shopItemLevel).Data.level;
                }
                return unLockLevel;
            }
            else
            {
                int unLockLevel = ModuleManager.GetMergeItemModule().listData[ModuleManager.GetMergeItemModule().listData.Count - 1].Data.level;
                if (ModuleManager.GetMergeItemModule().GetDataByUnLockLevel(shopItemLevel) != null)
                {
                    unLockLevel = ModuleManager.GetMergeItemModule().GetDataByUnLockLevel(shopItemLevel).Data.level;
                }
                unLockType = ShopUnLockType.None;
                return unLockLevel;
            }
        }
    }

    #region 付费项目
    public string GetName()
    {
        return "Shop";
    }
    /// <summary>
    /// Collects the non-empty Android product ids of every shop point, in table order.
    /// </summary>
    public static string[] GetAdroidIDs()
    {
        var tempStrs = new List<string>();
        var tempShopPoints = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_PointModelInstance().GetAllElements();
        for (int i = 0; i < tempShopPoints.Count; i++)
        {
            if (!string.IsNullOrEmpty(tempShopPoints[i].androidIDs))
            {
                tempStrs.Add(tempShopPoints[i].androidIDs);
            }
        }

        return tempStrs.ToArray();
    }
    /// <summary>
    /// 这种方式只获取了iOS商品ID，如果作者信息都是放在Android上，这里获取到的会是空数组
    /// </summary>
    public static string[] GetIOSIDs()
    {
        // Works like GetAdroidIDs but reads iosIDs.
        var tempStrs = new List<string>();
        var tempShopPoints = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_PointModelInstance().GetAllElements();
        for (int i = 0; i < tempShopPoints.Count; i++)
        {
            if (!string.IsNullOrEmpty(tempShopPoints[i].iosIDs))
            {
                tempStrs.Add(tempShopPoints[i].iosIDs);
            }
        }

        return tempStrs.ToArray();
    }

    public static Shop_Point GetShopPointByID(int ID)
    {
        var tempShopPoint = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_PointModelInstance().GetElementById(ID);
        return tempShopPoint;
    }

    public Shop_Config GetShopConfigByID(int ID)
    {
        var tempShopConfig = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_ConfigModelInstance().GetElementById(ID);
        return tempShopConfig;
    }

    /// <summary>
    /// rewardIDs is "id.num|id.num", so "5.100|7.2" gives (5, 100) and (7, 2). Parts with fewer
    /// than two '.' fields are skipped, extra fields are ignored, non-numeric fields throw, and
    /// null or empty text gives an empty list.
    /// </summary>
    public List<RewardItem> GetShopRewardItems(string rewardIDs)
    {
        var temp = new List<RewardItem>();
        if (!string.IsNullOrEmpty(rewardIDs))
        {
            var tempIDs = rewardIDs.Split('|');
            for (int i = 0; i < tempIDs.Length; i++)
            {
                var tempItemInfos = tempIDs[i].Split('.');
                if (tempItemInfos.Length < 2)
                {
                    continue;
                }

                var tempReward = new RewardItem();
                tempReward.id = int.Parse(tempItemInfos[0]);
                tempReward.num = int.Parse(tempItemInfos[1]);

                temp.Add(tempReward);
            }
        }


        return temp;
    }

    public Item_Award GetItem_AwardByID(int ID)
    {
        var tempItemAward = SingletonSelf<LocalModelManager>.GetSingleton().GetItem_AwardModelInstance().GetElementById(ID);
        return tempItemAward;
    }

    /// <summary>
    /// Passes each reward to ViewTools in list order.
    /// </summary>
    public void SendReward(List<RewardItem> rewards)
    {
        for (var i = 0; i < rewards.Count; i++)
        {
            ViewTools.SendReward(rewards[i]);
        }
    }

    public void GetShopConfigs(out List<Shop_Config> gift, out List<Shop_Config> diamon)
    {
        gift = new List<Shop_Config>();
        diamon = new List<Shop_Config>();
        var tempConfigs = SingletonSelf<LocalModelManager>.GetSingleton().GetShop_ConfigModelInstance().GetAllElements();
        for (int i = 0;i < tempConfigs.Count;i++)
        {
            // Only GIFT and DIAMON configs are collected. The other listed types and any unlisted
            // values are dropped.
            switch (tempConfigs[i].type)
            {
                case (int)Shop_Config.ItemType.ADBLOCK:
                    break;
                case (int)Shop_Config.ItemType.GIFT:
                    gift.Add(tempConfigs[i]);
                    break;  
                case (int)Shop_Config.ItemType.DIAMON:
                    diamon.Add(tempConfigs[i]);
                    break;  
                case (int)Shop_Config.ItemType.ROMADNOMGIFT:
                    break;
                case (int)Shop_Config.ItemType.stationRaceGold:
                    break;
                case (int)Shop_Config.ItemType.stationRaceDiamond:
                    break;
            }
        }
    }

    public void BuyItem(int ID)
    {
        // Unknown ids are ignored. Only payment purchases act here, and the ruby and ad cases do
        // nothing.
        var tempConfig = this.GetShopConfigByID(ID);
        if (tempConfig == null)
        {
            return;
        }

        switch (tempConfig.getWay)
        {
            case (int)Shop_Config.BuyType.BuyByPayment:
                PaymentManager.Instance. BuyShopItem(ID);
                break;
            case (int)Shop_Config.BuyType.BuyByRuby:
                break;
            case (int)Shop_Config.BuyType.AD:
                break;
        }
    }

    public const string LimitGiftTimeStartKey = "SHOP_Limit_Gift_Time_Start";
    /// <summary>
    /// The length of the limited gift, in seconds.
    /// </summary>
    public const int LimitGiftTotalTime = 20;
    public bool IsOpenLimitGift()
    {
        return this.GetLeftLimitGiftTime() > 0;
    }

    public void SetLimitGiftState(bool on)
    {
        if (on)
        {
            // Saves the start as a DateTime.Now tick string, so turning the gift on again restarts
            // the timer.
            UnityEngine.PlayerPrefs.SetString(LimitGiftTimeStartKey, DateTime.Now.Ticks.ToString());
        }
        else
        {
            UnityEngine.PlayerPrefs.DeleteKey(LimitGiftTimeStartKey);
        }
    }
    public int GetLeftLimitGiftTime()
    {
        if (!UnityEngine.PlayerPrefs.HasKey(LimitGiftTimeStartKey))
        {
            return 0;
        }

        // Returns the seconds left from the saved start in whole seconds: a start 5.7 s ago gives
        // 20 - 5 = 15.
        var tempStartTimeStr = UnityEngine.PlayerPrefs.GetString(LimitGiftTimeStartKey, DateTime.Now.Ticks.ToString());
        var tempStartTime = long.Parse(tempStartTimeStr);
        var tempCurTime = DateTime.Now.Ticks;
        var tempDif = tempCurTime - tempStartTime;
        var tempTimeSpan = new TimeSpan(tempDif);
        var tempDifSeconds = (int)tempTimeSpan.TotalSeconds;
        if (tempDifSeconds >= LimitGiftTotalTime)
        {
            // At 20 seconds or more the key is deleted, so reading the time left can also end the
            // gift.
            this.SetLimitGiftState(false);
            return 0;
        }

        return LimitGiftTotalTime - tempDifSeconds;
    }

    #endregion

}
