/*
 * Shop row for one addition prop. OnRefresh stores the data and lays out the row: the name, a
 * description with a percentage, and either a percent label (Discount) or a colour swatch
 * (Earning). It also shows one of three states: locked, owned, or buyable. The buy button spends
 * diamonds and writes a multiplier into PlayerInfo. OnRefresh must run before any click, because
 * RefreshDiamon and OnBtnBuyClick read the stored data.
 */
using UnityEngine;

public class AdditionPropItem : ItemBase
{
    UISprite picIcon;
    UILabel lblName;
    UILabel lblDes;
    UILabel lblPrice;
    GameObject objHave;
    GameObject objLock;

    UIButton btnBuy;
    UISprite picColor;
    UILabel lblValue;


    AdditionPropData data;
    /// <summary>
    /// Children are found by fixed hierarchy paths. If a child is renamed, Find returns null and
    /// the GetComponent call on it throws.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        picIcon = transform.Find("picIcon").GetComponent<UISprite>();
        lblName = transform.Find("lblName").GetComponent<UILabel>();
        lblDes = transform.Find("lblDes").GetComponent<UILabel>();
        lblPrice = transform.Find("btnBuy/lblPrice").GetComponent<UILabel>();
        btnBuy = transform.Find("btnBuy").GetComponent<UIButton>();
        objHave = transform.Find("ObjHave").gameObject;
        objLock = transform.Find("ObjLock").gameObject;
        picColor = transform.Find("picColor").GetComponent<UISprite>();
        lblValue = transform.Find("lblValue").GetComponent<UILabel>();
    }


    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // The handler added here is removed by Clear in OnCancelEvent. Clear also drops any other
        // handlers on the same button.
        btnBuy.onClick.Add(new EventDelegate(OnBtnBuyClick));
    }
    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnBuy.onClick.Clear();
    }



    public AdditionPropData Data
    {
        get
        {
            return data;
        }
    }

    public void OnRefresh(AdditionPropData data)
    {
        this.data = data;
        lblName.text = data.Data.Name;
        // Addition is a fraction, and the cast truncates toward zero. For example, 0.157 becomes
        // 15 and is shown as "15%".
        int val = (int)(data.Data.Addition * 100);
        lblDes.text = data.Data.Des + val + "%";
        picIcon.spriteName = data.Data.Icon;
        // A type other than Discount or Earning leaves picColor and lblValue as they were.
        if (data.Type == AdditionPropType.Discount)
        {
            picColor.gameObject.SetActive(false);
            lblValue.gameObject.SetActive(true);
            lblValue.text = val.ToString() + "%";
        }
        else if (data.Type == AdditionPropType.Earning)
        {
            picColor.gameObject.SetActive(true);
            lblValue.gameObject.SetActive(false);
            picColor.color = ViewTools.HexToColor(data.Data.Color);
        }
        // Locked shows only the lock. Unlocked and owned shows the owned marker. Unlocked and not
        // owned shows the buy button with its price.
        if (data.IsUnlock)
        {
            objLock.SetActive(false);
            if (data.IsHave)
            {
                btnBuy.gameObject.SetActive(false);
                objHave.SetActive(true);
            }
            else
            {
                btnBuy.gameObject.SetActive(true);
                objHave.SetActive(false);
                RefreshDiamon(null);
            }
        }
        else
        {
            objLock.SetActive(true);
            objHave.SetActive(false);
            btnBuy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the diamond price only while the prop is unlocked and not yet owned.
    /// </summary>
    void RefreshDiamon(object value)
    {
        if (Data.IsUnlock && !Data.IsHave)
        {
            lblPrice.text = Data.Data.UnlockSpend.ToString();
        }
    }

    void OnBtnBuyClick()
    {
        if (data.IsUnlock && !data.IsHave)
        {
            // The purchase needs Diamonds >= UnlockSpend. When the player is short, nothing
            // happens and no tip is shown.
            if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= data.Data.UnlockSpend)
            {
                SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= data.Data.UnlockSpend;
                if (data.Type == AdditionPropType.Discount)
                {
                    SDKManager.LogEvent("Frugal", data.Data.Level.ToString());
                    // Discount stores 1 - Addition, so 0.2 gives a 0.8 price multiplier. Earning
                    // stores 1 + Addition, so 0.2 gives 1.2.
                    SingletonSelf<PlayerInfo>.GetSingleton().DiscountAddition = 1 - data.Data.Addition;
                }
                else if (data.Type == AdditionPropType.Earning)
                {
                    SDKManager.LogEvent("Greedy", data.Data.Level.ToString());
                    SingletonSelf<PlayerInfo>.GetSingleton().EarningAddition = 1 + data.Data.Addition;
                }
                // Marking the prop owned makes a second click fail the IsHave check, so it cannot
                // be bought twice.
                data.IsHave = true;
            }
        }

    }
}
