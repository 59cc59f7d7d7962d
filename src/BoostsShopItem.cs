/*
 * Shop entry that sells a one-off gold payout for diamonds. RefreshItem finds the widgets, stores
 * the data, and fixes the payout from the highest merge level the current board could reach. The
 * buy button then takes diamonds, adds that payout to Gold and TotalEarnings, and raises
 * OnBuyBoostsResult. The payout is computed at refresh time and not again on click. A one-second
 * cooldown blocks repeated buys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BoostsShopItem : ItemBase
{
    public enum BoostsShopItemType
    {
        Hours_4,//4小时
        Day_1,//1天
        Day_2,//2天
    }

    public BoostsShopItemType boostsShopItemType;

    UILabel lblGold;
    UILabel lblDiamond;
    UILabel lblDes;
    UIButton btnDianmond;

    UILabel lblName;

    bool isInit;

    BoostsShopData data;
    double goldValue;



    protected override void Init()
    {
        base.Init();
        // The isInit guard lets RefreshItem call Init on every refresh without searching for the
        // children again.
        if (!isInit)
        {
            lblGold = transform.Find("lblGoldNum").GetComponent<UILabel>();
            lblDiamond = transform.Find("btnBuy/Label").GetComponent<UILabel>();
            lblDes = transform.Find("lblDes").GetComponent<UILabel>();
            btnDianmond = transform.Find("btnBuy").GetComponent<UIButton>();
            lblName = transform.Find("lblName").GetComponent<UILabel>();
            isInit = true;
        }
    }


    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnDianmond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnDianmond.onClick.Clear();
    }


    public BoostsShopData Data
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

    public void RefreshItem(BoostsShopData data)
    {
        Init();
        Data = data;



        lblDes.text = data.Data.des;
        lblName.text = data.Data.name;
        lblDiamond.text = data.Data.diamond.ToString();

        int maxLevel = ViewTools.GetAllCellMaxLevel();
        var maxLevelData = ModuleManager.GetMergeItemModule().GetDataByLevel(maxLevel);
        // Payout is the max-level item's GoldSecond times Multiple. For example, 500 × 14400 =
        // 7,200,000, which GoldToString shows as "7,200K".
        goldValue = maxLevelData.GoldSecond * data.Multiple;
        lblGold.text = ViewTools.GoldToString(goldValue);
    }

    bool isCD;
    void OnBtnDiamondClick()
    {
        // Clicks are ignored for one second after a purchase.
        if (isCD)
        {
            return;
        }

        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= data.Data.diamond)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= data.Data.diamond;
            SingletonSelf<PlayerInfo>.GetSingleton().Gold += goldValue;
            SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings += goldValue;
            // Listeners receive the exact gold amount just added.
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnBuyBoostsResult, goldValue);

            lblDiamond.text = data.Data.diamond.ToString();
            isCD = true;
            StartCoroutine(YieldCDTime());

            switch (boostsShopItemType)
            {
                case BoostsShopItemType.Hours_4:
                    break;
                case BoostsShopItemType.Day_1:
                    break;
                case BoostsShopItemType.Day_2:
                    break;
                default:
                    break;
            }
        }
        else
        {
            // With too few diamonds, only the lack-of-diamonds tip appears and nothing is charged.
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }

    IEnumerator YieldCDTime()
    {
        // Ends the cooldown one second after the purchase.
        yield return new WaitForSeconds(1);
        isCD = false;
    }
}
