/*
 * Shows a boosts shop with three item slots, filled from the boosts shop module's list each time
 * the view opens. When a boosts purchase result event arrives, it pops up a gold reward. The
 * result listener is added in OnRegisterEvent and removed in OnCancelEvent.
 */
using UnityEngine;

public class BoostsShopView : ViewBase
{
    private bool isOpen;
    private BoostsShopItem[] boostsShopItems = new BoostsShopItem[3];


    protected override void InitView()
    {
        // The three slots are fixed children of the grid and are looked up by path before the base
        // initialization runs.
        boostsShopItems[0]=transform.Find("GroupList/Grid/BoostsShopItem").GetComponent<BoostsShopItem>();
        boostsShopItems[1] = transform.Find("GroupList/Grid/BoostsShopItem1").GetComponent<BoostsShopItem>();
        boostsShopItems[2] = transform.Find("GroupList/Grid/BoostsShopItem2").GetComponent<BoostsShopItem>();
        base.InitView();
    }
    public override void OnOpen()
    {
        base.OnOpen();
        for (int i = 0; i < ModuleManager.GetBoostsShopModule().listData.Count; i++)
        {
            // Slot i shows listData[i], so the list order decides which slot shows which entry.
            boostsShopItems[i].RefreshItem(ModuleManager.GetBoostsShopModule().listData[i]);
        }
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnBuyBoostsResult, OnBuyBoostsResult);
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnBuyBoostsResult, OnBuyBoostsResult);
    }

    private void OnBuyBoostsResult(object value)
    {
        // The event payload must be a boxed double, which is formatted as gold with a leading plus
        // sign.
        RewardView.ShowReward("UI_Icon_22", "+" + ViewTools.GoldToString((double)value), OnBtnRewardClick);
    }

    private void OnBtnRewardClick()
    {
        
    }
}
