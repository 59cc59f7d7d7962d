/*
 * Buys a shop configuration's pack through the store with the product id of its Shop_Point row,
 * showing the store's busy view meanwhile. A paid purchase hands out the pack's rewards; either
 * way a tip tells the player how it ended.
 */
using LocalModels.Bean;

public class PaymentManager
{
    public static readonly PaymentManager Instance = new PaymentManager();

    public void BuyShopItem(int shopConfigId)
    {
        ShopItemModule shop = ModuleManager.GetShopModule();
        Shop_Config config = shop.GetShopConfigByID(shopConfigId);
        string productId = ShopItemModule.GetShopPointByID(config.pointID).androidIDs;
        ViewTools.SetPurchaserLoading(true);
        Billing.Store.Purchase(productId, paid =>
        {
            if (paid)
            {
                shop.SendReward(shop.GetShopRewardItems(config.rewardID));
                TipsView.ShowTips(GameConfigSelf.Tip_PurchaseSuccess);
            }
            else
            {
                TipsView.ShowTips(GameConfigSelf.Tip_PurchasePurchase);
            }
            ViewTools.SetPurchaserLoading(false);
        });
    }
}
