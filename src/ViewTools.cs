/*
 * Static helpers shared across views. They cover currency formatting, RGBA hex parsing, button
 * enable styling, replacing tween elements, granting rewards, shuffling lists, and estimating the
 * highest merge level the board could reach. Several helpers go through the PlayerInfo,
 * ViewManager and ModuleManager singletons or the "MainView" view, so those must exist before the
 * helpers are called. GetAllCellMaxLevel feeds BoostsShopItem's payout.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public static class ViewTools
{
    /// <summary>
    /// gold金额转换字符串，超出货币显示范围以K,M,B,T,Q,E为单位(1E=10^18)
    /// </summary>
    /// <param name="gold"></param>
    /// <returns></returns>
    public static string GoldToString(double gold)
    {
        string strGold = string.Empty;
        double ioldValue = 0;
        string unit = string.Empty;
        // Each threshold is 1000 times its divisor, so a value shows between 1,000 and 999,999 of
        // its unit. Amounts below 1,000,000 are shown raw: 999,999 stays "999,999", while
        // 1,000,000 becomes "1,000K". As a further example, 2.5e12 becomes 2500 with "B", shown as
        // "2,500B".
        if (gold >= 1E+21)
        {
            ioldValue = gold / 1E+18;
            unit = "E";
        }
        else if (gold >= 1e+18)
        {
            ioldValue = gold / 1E+15;
            unit = "Q";
        }
        else if (gold >= 1e+15)
        {
            ioldValue = gold / 1E+12;
            unit = "T";
        }
        else if (gold >= 1e+12)
        {
            ioldValue = gold / 1E+9;
            unit = "B";
        }
        else if (gold >= 1000000000)
        {
            ioldValue = gold / 1E+6;
            unit = "M";
        }
        else if (gold >= 1000000)
        {
            ioldValue = gold / 1E+3;
            unit = "K";
        }
        else
        {
            ioldValue = gold;
            unit = string.Empty;
        }
        // N0 rounds to a whole number and inserts the current culture's group separator.
        strGold = ioldValue.ToString("N0") + unit;
        return strGold;
    }

    /// <summary>
    /// 正向播放
    /// </summary>
    /// <param name="mType"></param>
    /// <param name="mGroup"></param>
    public static TweenElement PlayTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        // Each of these three clears the old element and returns a new one. The three differ only
        // in the two booleans passed to the constructor. Setting mFrom to null changes only the
        // local parameter, so the caller must keep the returned element.
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, false, true, mGroup);
    }

    /// <summary>
    /// 播放置反向播放
    /// </summary>
    /// <param name="mType"></param>
    /// <param name="mGroup"></param>
    public static TweenElement PlayReverseTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, false, false, mGroup);
    }

    /// <summary>
    /// 重置
    /// </summary>
    /// <param name="mType"></param>
    /// <param name="mGroup"></param>
    public static TweenElement ResetTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, true, false, mGroup);
    }
    /// <summary>
    /// 停掉播放
    /// </summary>
    /// <param name="mType"></param>
    public static TweenElement ClearTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        // Returns the result of DoClear for the given type and group, or null for a null element.
        // No new element is created.
        if (mFrom != null)
        {
            return mFrom.DoClear(mType, mGroup);
        }

        return null;
    }
    /// <summary>
    /// UIButton按钮状态设置
    /// </summary>
    /// <param name="sp">要处理的按钮</param>
    /// <param name="state">处理成什么状态</param>
    public static void SetBtnState(UIButton sp, bool state)
    {
        // A disabled button's UISprite gets alpha 180/255, about 0.71. The button needs a UISprite
        // on the same object.
        if (state == false)
        {
            sp.enabled = false;
            sp.GetComponent<UISprite>().color = new Color(1, 1, 1, 180f / 255);
        }
        else
        {
            sp.enabled = true;
            sp.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
        }
    }
    /// <summary>
    /// 广告领取完以后后点击触发此事件
    /// </summary>
    public static void ShowNoAD()
    {

        TipsView.ShowTips("No more viedo, try later please");

    }

    /// <summary>
    /// hex转颜色,hex为rgba格式
    /// </summary>
    /// <returns></returns>
    public static Color HexToColor(string hex)
    {
        // Expects at least eight hex digits, RRGGBBAA, with no '#'. For example, "FF800080" gives
        // (1, 0.502, 0, 0.502). Shorter strings throw from Substring, and non-hex characters throw
        // FormatException.
        byte hexR = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte hexG = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte hexB = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte hexAlpty = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);

        float colorR = hexR / 255f;
        float colorG = hexG / 255f;
        float colorB = hexB / 255f;
        float colorAlpty = hexAlpty / 255f;

        return new Color(colorR, colorG, colorB, colorAlpty);
    }

    public static void SetPurchaserLoading(bool state)
    {
        if (state)
        {
            // Opens LoadingStoreView when true and closes it by the same name when false.
            SingletonSelf<ViewManager>.GetSingleton().OpenView<LoadingStoreView>("LoadingStoreView");
        }
        else
        {
            SingletonSelf<ViewManager>.GetSingleton().CloseView("LoadingStoreView");
        }
    }


    public static void SendReward(List<RewardItem> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            SendReward(rewards[i]);
        }
    }

    public static void SendReward(RewardItem reward)
    {
        // Looks up the award row by reward id and grants reward.num of that row's item type.
        LocalModels.Bean.Item_Award award = SingletonSelf<LocalModels.LocalModelManager>.GetSingleton().GetItem_AwardModelInstance().GetElementById(reward.id);

        ItemType type = (ItemType)award.type;
        DoConsume(type, reward.num);
    }

    /// <summary>
    /// 资源增加一个数量 钻石
    /// </summary>
    /// <param name="it"></param>
    /// <param name="num"></param>
    public static void DoConsume(ItemType it, int num)
    {
        // Only Diamon changes anything. A negative num subtracts, and the result is clamped at 0,
        // so 5 + (-8) gives 0.
        switch (it)
        {
            case ItemType.Diamon:
                {
                    int val = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds + num;

                    if (val < 0) val = 0;
                    SingletonSelf<PlayerInfo>.GetSingleton().Diamonds = val;
                }
                break;


            default:
                break;
        }
    }
    /// <summary>
    /// 列表的元素随机
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="array"></param>
    /// <returns></returns>
    public static List<T> RandomList<T>(this List<T> array)
    {
        // The input is copied first, so the caller's list is unchanged. Each step takes a random
        // remaining element (Range's int max is exclusive) and removes it, which produces a
        // uniform shuffle.
        array = new List<T>(array);
        List<T> result = new List<T>();
        int count = array.Count;
        for (int i = 0; i < count; i++)
        {
            int k = UnityEngine.Random.Range(0, array.Count);
            result.Add(array[k]);
            array.RemoveAt(k);
        }
        return result;
    }

    /// <summary>
    /// 获得所有格子中最大等级
    /// </summary>
    public static int GetAllCellMaxLevel()
    {
        // Every configured level starts at 0. The counts then come from the items currently on
        // MainView's cells.
        Dictionary<int, int> levels = new Dictionary<int, int>();
        for (int i = 0; i < ModuleManager.GetMergeItemModule().listData.Count; i++)
        {
            levels[ModuleManager.GetMergeItemModule().listData[i].Data.level] = 0;
        }
        for (int i = 0; i < SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").listCellItem.Count; i++)
        {
            if (SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").listCellItem[i].IsHaveMergeItem())
            {
                levels[SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").listCellItem[i].GetItem.mergeItemData.Data.level]++;
            }
        }

        // Simulates merging pairs upward. nowLevel = i + 1 assumes the keys run 1..Count. For
        // example, three level-1 items and one level-2 item become 1 at level 1, then 2 at level
        // 2, then 1 at level 3. The top key has no next key, so its count stays.
        for (int i = 0; i < levels.Count; i++)
        {
            int nowLevel = i + 1;
            int sumbinLevel = levels[nowLevel] / 2;

            if (levels.ContainsKey(nowLevel + 1))
            {
                levels[nowLevel] -= (sumbinLevel * 2);
                levels[nowLevel + 1] += sumbinLevel;
            }
        }
        // Returns the key of the last entry enumerated with a positive count, or 1 when the board
        // is empty.
        int level = 1;
        foreach (var value in levels)
        {
            if (value.Value > 0)
            {
                level = value.Key;
            }
        }
        return level;
    }

    /// <summary>
    /// 检查所有任务是否是完成状态
    /// </summary>
    public static void CheckQuestsIsComplete()
    {
        // Sends true if any quest is complete but not yet received, otherwise false.
        bool isComp = false;
        for (int i = 0; i < ModuleManager.GetQuestsModule().listData.Count; i++)
        {
            if (ModuleManager.GetQuestsModule().listData[i].IsComplete && !ModuleManager.GetQuestsModule().listData[i].IsReceive)
            {
                isComp = true;
                break;
            }
        }
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShowQuestsNewIcon, isComp);
    }

    /// <summary>
    /// 播放钻石增加动画
    /// </summary>
    public static void GetDiamons()
    {
        // Instantiates the prefab under ViewManager and plays a diamond tween for 300. The
        // instance is destroyed after 2 seconds only when it has an AddCurrencyTween.
        GameObject prefab = ResourceManager.Load<GameObject>("Prefab/Game/Effect/AddDiamondTween");
        GameObject gameObj = GameObject.Instantiate(prefab);
        SingletonSelf<ViewManager>.GetSingleton().SetChild(gameObj.transform);

        AddCurrencyTween tween = gameObj.GetComponent<AddCurrencyTween>();
        if (tween != null)
        {
            tween.Show(AddCurrencyTween.Currency.Diamond, 300);
            GameObject.Destroy(gameObj, 2);
        }
    }
}
