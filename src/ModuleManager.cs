/// <summary>
/// 模块管理类
/// </summary>
public class ModuleManager : RegisterAble<string, DataModule>
{
    public ModuleManager()
    {
       
    }

    /// <summary>
    /// Modules are keyed by their own GetName() value.
    /// </summary>
    public void RegisterDataModule( DataModule dataModule)
    {
        this.Register(dataModule.GetName(), dataModule);
    }

    public void UnRegisterDataModule(DataModule dataModule)
    {
        this.UnRegister(dataModule.GetName());
    }
    /// <summary>
    /// The cast throws InvalidCastException if the module stored under name is not a T.
    /// </summary>
    public T GetDataModule<T>(string name) where T : DataModule
    {
        return (T)this.GetByKey(name);
    }
   

    /// <summary>
    /// Each static accessor below looks a module up by a fixed string key. The key must equal that
    /// module's GetName() result, or the lookup finds nothing.
    /// </summary>
    public static MergeItemModule GetMergeItemModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<MergeItemModule>("MergeItemData");
    }

    public static ShopItemModule GetShopModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<ShopItemModule>("Shop");
    }

    public static DownGiftModule GetDownGiftModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<DownGiftModule>("DownGiftData");
    }

    public static TreasureGiftModule GetTreasureGiftModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<TreasureGiftModule>("TreasureGiftData");
    }


    public static TurntableModule GetTurntableModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<TurntableModule>("TurntableData");
    }

    public static BoostsShopModule GetBoostsShopModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<BoostsShopModule>("BoostsShopData");
    }

    public static QuestsModule GetQuestsModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<QuestsModule>("QuestsData");
    }

    public static BuyLevelUpModule GetBuyLevelUpModule()
    {
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<BuyLevelUpModule>("BuyLevelUpData");
    }

    public static AdditionPropModule GetAdditionPropModule()
    {
        
        // This key is the module's class name, unlike the "...Data" or "Shop" keys used above.
        return SingletonSelf<ModuleManager>.GetSingleton().GetDataModule<AdditionPropModule>("AdditionPropModule");
    }

}
