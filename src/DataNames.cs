/// <summary>
/// Holds fixed string keys naming the game's data tables. Each value spells its own constant name,
/// and being const, it is copied into calling code when that code compiles.
/// </summary>
public class DataNames
{
    public const string MergeItemData = "MergeItemData";

    /// <summary>
    /// Unlike the other keys, this value carries no Data suffix; it is exactly Shop.
    /// </summary>
    public const string Shop = "Shop";

    public const string DownGiftData = "DownGiftData";

    public const string TreasureGiftData = "TreasureGiftData";

    public const string TurntableData = "TurntableData";

    public const string BoostsShopData = "BoostsShopData";

    public const string QuestsData = "QuestsData";

    public const string BuyLevelUpData = "BuyLevelUpData";

    public const string AdditionPropModule = "AdditionPropModule";
}
