/*
 * One row of the merge-item shop list. OnRefresh lays the row out for the buy state the shop
 * module reports for the item's level: gold, diamonds, ad, locked or not yet unlocked. A purchase
 * needs an empty board cell, spends the currency and raises the item's BuyCount. It then raises
 * CreateMergeItem, except that a gold purchase may open BuyLevelUpView instead. unLockType, set by
 * OnRefresh, drives the price, the purchase branch and the button state. Gold and discount
 * listeners live only while the row is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopMergeItem : ItemBase
{
    private UISprite picIcon;
    private UILabel lblSpeed;
    private UILabel lblEarning;
    private UIButton btnBuy;
    private UILabel lblName;
    private UILabel lblPrice;
    private UISprite picCurrencyIcon;
    private UISprite picBtnBg;
    private UISprite sliderEarning;
    private UISprite sliderSpeed;
    private UISprite picDragon;
    private UILabel lblUnlockLevel;
    private GameObject groupSliderUnLock;

    /// <summary>
    /// The buy state from the last OnRefresh; it starts as None, which CheckBtnState ignores.
    /// </summary>
    private ShopUnLockType unLockType = ShopUnLockType.None;
    private ShopItemData mData;
    private UILabel lblMark;
    private UIButton btnVideo;
    private GameObject objUp;
    private GameObject objDown;
    private GameObject groupDiscount;
    private UILabel lblDiscountValue;
    /// <summary>
    /// The row position and list length from the last OnRefresh, kept so that
    /// DiscountAdditionChange can redraw the row with the same values.
    /// </summary>
    private int index;
    private int count;
    private bool isFree;

    protected override void Init ()
    {
		base.Init ();
        picIcon = transform.Find ("picIcon").GetComponent<UISprite> ();
        lblSpeed = transform.Find ("lblSpeed").GetComponent<UILabel> ();
        lblEarning = transform.Find ("lblEarning").GetComponent<UILabel> ();
        btnBuy = transform.Find ("btnBuy").GetComponent<UIButton> ();
        lblName = transform.Find ("lblName").GetComponent<UILabel> ();
        picDragon = transform.Find ("btnBuy/picDragon").GetComponent<UISprite> ();
        lblPrice = transform.Find ("btnBuy/lblPrice").GetComponent<UILabel> ();
        lblUnlockLevel = transform.Find ("btnBuy/lblUnlockLevel").GetComponent<UILabel> ();
        picCurrencyIcon = transform.Find ("btnBuy/picCurrencyIcon").GetComponent<UISprite> ();
        picBtnBg = transform.Find ("btnBuy").GetComponent<UISprite> ();
        groupSliderUnLock = transform.Find ("groupSliderUnLock").gameObject;
        sliderSpeed = transform.Find ("sliderSpeed/picSliderFg").GetComponent<UISprite> ();
        sliderEarning = transform.Find ("sliderEarning/picSliderFg").GetComponent<UISprite> ();
        lblMark = transform.Find ("lblMark").GetComponent<UILabel> ();
        btnVideo = transform.Find ("btnVideo").GetComponent<UIButton> ();
        objUp = transform.Find ("GroupObj/objUp").gameObject;
        objDown = transform.Find ("GroupObj/objDown").gameObject;
        groupDiscount = transform.Find ("GroupDiscount").gameObject;
        lblDiscountValue = transform.Find ("GroupDiscount/Sprite/lblDiscountValue").GetComponent<UILabel> ();
    }
    protected override void OnRegisterEvent ()
    {
        base.OnRegisterEvent ();
        btnBuy.onClick.Add (new EventDelegate (OnBtnBuyClick));
        btnVideo.onClick.Add (new EventDelegate (OnBtnVideo));
        EventDispatcher.Instance.AddListenerTrigger (EventNameList.OnShopItemPriceChange, OnShopItemPriceChange);
    }

    protected override void OnCancelEvent ()
    {
        base.OnCancelEvent ();
        EventDispatcher.Instance.RemoveListenerTrigger (EventNameList.OnShopItemPriceChange, OnShopItemPriceChange);
    }

    protected override void OnEnable ()
    {
        base.OnEnable ();
        EventDispatcher.Instance.AddListenerTrigger (EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger (EventNameList.DiscountAdditionChange, DiscountAdditionChange);
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        EventDispatcher.Instance.RemoveListenerTrigger (EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger (EventNameList.DiscountAdditionChange, DiscountAdditionChange);
    }

    private void OnGoldChange (object value)
    {
        // Gold changes only affect rows in the Gold state, since CheckBtnState returns early for
        // all other states.
        CheckBtnState ();
    }

    private void DiscountAdditionChange (object value)
    {
        OnRefresh (MData, index, count);
    }

    public ShopItemData MData
    {
        get {
            return mData;
        }
        set {
            mData = value;
        }
    }

    public void OnRefresh (ShopItemData itemData, int index, int count)
    {
        // The icon offset comes from a per-position table in GameManager, so index must fall
        // within listDrogonPos.
        picIcon.transform.localPosition = GameManager.Instance.listDrogonPos [index];
        this.index = index;
        this.count = count;
        // The up marker is hidden on the first row and the down marker on the last; with count 1,
        // both are hidden.
        objUp.SetActive (index != 0);
        objDown.SetActive (index != count - 1);
        MData = itemData;
        unLockType = ShopUnLockType.None;
        MergeItemData mergeData = itemData.GetMergeItemData;
        // Stats are read on a 0 to 1000 scale, so a speedValue of 250 fills a quarter of the bar.
        sliderSpeed.fillAmount = mergeData.Data.speedValue / 1000f;
        sliderEarning.fillAmount = mergeData.Data.earningValue / 1000f;
        lblName.text = mergeData.Data.name;

        int unlockLevelByGold = ModuleManager.GetMergeItemModule ()
            .GetDataByLevel (SingletonSelf<PlayerInfo>.GetSingleton ().UnLockMaxItemLevel).Data.unlockLevelByGold;
        // This call also writes unLockType. The returned level is used only by the Lock and None
        // cases, for the gray preview icon and the level label.
        int unlockLevel = ModuleManager.GetShopModule ()
            .GetCanBuyMaxLevel (out unLockType, mergeData.Data.level);
        // Both groups are hidden before the switch, so only the Gold case can show the discount
        // and only the Lock case shows the unlock slider.
        groupSliderUnLock.SetActive (false);
        groupDiscount.SetActive (false);
        switch (unLockType) {
        case ShopUnLockType.Gold:
            picIcon.atlas = GameManager.Instance.atlas_Dragon;
            picIcon.spriteName = mergeData.Data.cellIconName;
            lblPrice.text = ViewTools.GoldToString (itemData.Price (unLockType));
            picCurrencyIcon.spriteName = "UI_Icon_01";
            picCurrencyIcon.gameObject.SetActive (true);
            btnBuy.isEnabled = true;
            picDragon.gameObject.SetActive (false);
            lblUnlockLevel.gameObject.SetActive (false);
            lblMark.gameObject.SetActive (false);
            CheckBtnState ();
            // The discount badge appears only while a discount addition is active; an Addition of
            // 0.15 shows 15%.
            AdditionPropData data = ModuleManager.GetAdditionPropModule ().GetNowAdditionPropData (AdditionPropType.Discount);
            groupDiscount.SetActive (data != null);
            if (data != null) {
                lblDiscountValue.text = (data.Data.Addition * 100).ToString ("G7") + "%";
            }
            break;
        case ShopUnLockType.Diamonds:
            picIcon.atlas = GameManager.Instance.atlas_Dragon;

            picIcon.spriteName = mergeData.Data.cellIconName;
            // Diamond prices are shown as plain numbers, while gold prices go through the gold
            // formatter.
            lblPrice.text = itemData.Price (unLockType).ToString ();
            picCurrencyIcon.spriteName = "UI_Icon_02";
            picCurrencyIcon.gameObject.SetActive (true);
            lblUnlockLevel.gameObject.SetActive (false);
            picDragon.gameObject.SetActive (false);
            lblMark.gameObject.SetActive (false);
            btnBuy.isEnabled = true;
            CheckBtnState ();
            break;
        case ShopUnLockType.Ads:
            picIcon.atlas = GameManager.Instance.atlas_Dragon;

            picIcon.spriteName = mergeData.Data.cellIconName;
            // Ad rows show a free label instead of a numeric price, and CheckBtnState leaves the
            // button alone for this state.
            lblPrice.text = "FREE!";
            picCurrencyIcon.spriteName = "UI_Icon_04";
            picCurrencyIcon.gameObject.SetActive (true);
            btnBuy.isEnabled = true;
            picDragon.gameObject.SetActive (false);
            lblUnlockLevel.gameObject.SetActive (false);
            lblMark.gameObject.SetActive (false);
            CheckBtnState ();
            break;
        // Locked rows hide the name and the unlock level and draw gray icons from the gray atlas;
        // the buy button is disabled.
        case ShopUnLockType.Lock:
            lblName.text = "???????";
            picIcon.atlas = GameManager.Instance.atlas_Dragon_Gray;
            picIcon.spriteName = mergeData.Data.grayIconName;
            lblMark.gameObject.SetActive (true);
            picDragon.gameObject.SetActive (true);
            picDragon.gameObject.SetActive (true);
            picDragon.spriteName = ModuleManager.GetMergeItemModule ().GetDataByLevel (unlockLevel).Data.grayIconName;
            lblPrice.text = string.Empty;
            lblUnlockLevel.text = "?";
            lblUnlockLevel.gameObject.SetActive (true);
            picCurrencyIcon.spriteName = "UI_Icon_05";
            picCurrencyIcon.gameObject.SetActive (true);
            btnBuy.isEnabled = false;
            groupSliderUnLock.SetActive (true);
            break;
        // Rows in the None state keep the normal icon but show the unlock level number and a
        // disabled buy button.
        case ShopUnLockType.None:
            picIcon.atlas = GameManager.Instance.atlas_Dragon;

            picIcon.spriteName = mergeData.Data.cellIconName;
            lblMark.gameObject.SetActive (false);
            picDragon.gameObject.SetActive (true);
            picDragon.gameObject.SetActive (true);
            picDragon.spriteName = ModuleManager.GetMergeItemModule ().GetDataByLevel (unlockLevel).Data.grayIconName;
            lblPrice.text = string.Empty;
            lblUnlockLevel.gameObject.SetActive (true);
            lblUnlockLevel.text = unlockLevel.ToString ();
            picCurrencyIcon.spriteName = "UI_Icon_05";
            picCurrencyIcon.gameObject.SetActive (true);
            btnBuy.isEnabled = false;
            break;
        }
    }
    /// <summary>
    /// Shows either the video button or the buy button, never both at once.
    /// </summary>
    public void SetBtnVideoActive (bool isVideoActive)
    {
        isFree = true;
        btnVideo.gameObject.SetActive (isVideoActive);
        btnBuy.gameObject.SetActive (!isVideoActive);
    }
    private void OnShopItemPriceChange (object value)
    {
        ShopItemData changedData = (ShopItemData)value;
        // Every row receives this event, so only the row whose data id matches updates its label,
        // and only the Gold state uses the gold formatter.
        if (changedData.Data.id == MData.Data.id) {
            if (unLockType == ShopUnLockType.Gold)
                lblPrice.text = ViewTools.GoldToString (changedData.Price (unLockType));
            else
                lblPrice.text = changedData.Price (unLockType).ToString ();
        }
    }

    private void OnBtnVideo ()
    {
        List<CellItem> nullCellItem = SingletonSelf<ViewManager>.GetSingleton ().GetView<MainView> ("MainView").GetNullCellItem ();
        // 有空格子才可以生成
        if (nullCellItem.Count > 0) {
            // With a free cell, the row switches back to its buy button. ShopView is then told
            // which item the ad is for and that a video was clicked, and only after that is the ad
            // requested.
            btnBuy.gameObject.SetActive (true);
            btnVideo.gameObject.SetActive (false);
            SingletonSelf<ViewManager>.GetSingleton ().GetView<ShopView> ("ShopView").OnVideoRewardItemID (MData.Data.itemID);
            SingletonSelf<ViewManager>.GetSingleton ().GetView<ShopView> ("ShopView").isClickVideo = true;
            SDKManager.Instance.ShowRewardAd (VideoEventName.AD_ShopBuyDragon);
        } else
            TipsView.ShowTips ("No More Position");
    }

    private void OnBtnBuyClick ()
    {
        // The price is read before the purchase; once BuyCount rises, the label is refreshed from
        // a new Price call.
        double price = MData.Price (unLockType);
        bool createItemBuy = false;
        List<CellItem> nullCellItem = SingletonSelf<ViewManager>.GetSingleton ().GetView<MainView> ("MainView").GetNullCellItem ();
        // 有空格子才可以生成
        if (nullCellItem.Count > 0) {
            // Only the Gold and Diamonds states can buy here; for any other state nothing is spent
            // and the click sound plays.
            if (unLockType == ShopUnLockType.Gold) {
                // With too little gold, nothing happens beyond the click sound, and the button
                // state check at the end runs again.
                if (SingletonSelf<PlayerInfo>.GetSingleton ().Gold >= price) {
                    PlaySoundManager.Instance.PlayAudio ("buy_Dragon");
                    createItemBuy = true;
                    SingletonSelf<PlayerInfo>.GetSingleton ().Gold -= price;
                    MData.BuyCount++;
                    lblPrice.text = ViewTools.GoldToString (MData.Price (unLockType));
                    // When the level-up offer opens, no item is created here; BuyLevelUpView
                    // creates it when it closes.
                    if (!CheckBuyLevelUp (MData.GetMergeItemData)) {
                        object[] objToArray = {
                            CreateItemType.Buy,
                            MData.GetMergeItemData.Data.level
                        };
                        EventDispatcher.Instance.InvokeTrigger (EventNameList.CreateMergeItem, objToArray);
                    }

                    SDKManager.LogEvent ("Shop_Dragon", MData.GetMergeItemData.Data.level.ToString ());
                }
            }
            else if (unLockType == ShopUnLockType.Diamonds) {
                if (SingletonSelf<PlayerInfo>.GetSingleton ().Diamonds >= price) {
                    createItemBuy = true;
                    // The double price is cast to int so it can be subtracted from the integer
                    // diamond count.
                    SingletonSelf<PlayerInfo>.GetSingleton ().Diamonds -= (int)price;
                    MData.BuyCount++;
                    object[] objToArray = {
                        CreateItemType.Buy,
                        MData.GetMergeItemData.Data.level
                    };
                    EventDispatcher.Instance.InvokeTrigger (EventNameList.CreateMergeItem, objToArray);
                    lblPrice.text = MData.Price (unLockType).ToString ();
                    SDKManager.LogEvent ("Shop_Dragon", MData.GetMergeItemData.Data.level.ToString ());
                    SDKManager.LogEvent ("Dia_ShopGetDragon", string.Empty);
                }
                else {
                    TipsView.ShowTips (GameConfigSelf.Tip_LackOfDiamonds);
                }
            }
        }
        else
            TipsView.ShowTips ("No More Position");
        // createItemBuy only picks the sound. A successful gold buy has already played its own
        // sound, and a successful diamond buy plays none.
        if (!createItemBuy)
            PlaySoundManager.Instance.PlayAudio ("click_Btn");
        CheckBtnState ();
    }
    private bool CheckBuyLevelUp (MergeItemData buyItem)
    {
        bool isShowBuyLevelUp = false;
        // Below the configured unlocked level, the offer never appears and the probability is left
        // unchanged.
        if (SingletonSelf<PlayerInfo>.GetSingleton ().UnLockMaxItemLevel < GameConfigSelf.BuyLevelUpOpenLevel) {
            return isShowBuyLevelUp;
        }
        int buyLevel = buyItem.Data.level;

        // BuyLevelUpProbability acts as a percentage chance. For a value of 30, the list holds 30
        // ones and 70 zeros, so the pick returns 1 about 30 times in 100. At 100 or more, the list
        // holds only ones and the offer always opens.
        if (SingletonSelf<PlayerInfo>.GetSingleton ().BuyLevelUpProbability > 0) {
            List<int> list = new List<int> ();

            for (int i = 0; i < SingletonSelf<PlayerInfo>.GetSingleton ().BuyLevelUpProbability; i++) {
                list.Add (1);
            }
            for (int i = 0; i < 100 - SingletonSelf<PlayerInfo>.GetSingleton ().BuyLevelUpProbability; i++) {
                list.Add (0);
            }
            list = ViewTools.RandomList<int> (list);
            int index = Random.Range (0, list.Count);
            int result = list [index];
            if (result == 1) {
                // A hit resets the chance to zero and opens the offer with the bought item; a miss
                // raises the chance through AddProbability.
                SingletonSelf<PlayerInfo>.GetSingleton ().BuyLevelUpProbability = 0;
                SingletonSelf<ViewManager>.GetSingleton ().OpenView<BuyLevelUpView> ("BuyLevelUpView",buyItem);
                isShowBuyLevelUp = true;
            }
            else {
                AddProbability (buyLevel);
                isShowBuyLevelUp = false;
            }
        }
        else {
            // At zero no roll is made, so the first purchase after a hit can only build the chance
            // back up.
            AddProbability (buyLevel);
            isShowBuyLevelUp = false;
        }
        return isShowBuyLevelUp;
    }
    private void AddProbability (int buyLevel)
    {
        int unLockMaxLevel = SingletonSelf<PlayerInfo>.GetSingleton ().UnLockMaxItemLevel;
        // The step comes from the same level-difference table that prices the offer. For example,
        // unlocked level 12 and bought level 9 look up difference 3. A missing row adds nothing.
        int difference = unLockMaxLevel - buyLevel;
        BuyLevelUpData data = ModuleManager.GetBuyLevelUpModule ().GetDataByLevelDifference (difference);
        if (data != null) {
            SingletonSelf<PlayerInfo>.GetSingleton ().BuyLevelUpProbability += data.Data.AddProbability;
        }
    }
    private void CheckBtnState ()
    {
        // Only the Gold state compares the balance. Diamonds rows stay active and the purchase
        // itself reports a shortage, while the Ads, Lock and None states return without touching
        // the button.
        if (unLockType == ShopUnLockType.None || btnBuy == null) {
            return;
        }
        bool isBtnActive = true;
        if (unLockType == ShopUnLockType.Gold) {
            isBtnActive = SingletonSelf<PlayerInfo>.GetSingleton ().Gold >= MData.Price (unLockType);
        }
        else if (unLockType == ShopUnLockType.Diamonds) {
            isBtnActive = true;
        }
        else {
            return;
        }
        ViewTools.SetBtnState (btnBuy, isBtnActive);
    }
}
