/// <summary>
/// Holds fixed string keys, one per screen. Each value repeats its constant's name letter for
/// letter. Being const, the strings are built into calling code when it compiles, so a changed
/// value reaches other assemblies only after they are rebuilt.
/// </summary>
public class ViewName
{
    public const string MainView = "MainView";

    public const string ShopView = "ShopView";

    public const string ShopGiftView = "ShopGiftView";

    public const string DoubleSpeedView = "DoubleSpeedView";

    public const string LevelUpView = "LevelUpView";

    /// <summary>
    /// The capital L in OffLine is part of the stored string, not only the identifier.
    /// </summary>
    public const string OffLineRewardView = "OffLineRewardView";

    /// <summary>
    /// UnLock keeps its capital L inside the value, as FunctionUnLockView does.
    /// </summary>
    public const string UnLockNewMergeView = "UnLockNewMergeView";

    public const string NewUserGuideView = "NewUserGuideView";

    public const string TipsView = "TipsView";

    public const string LoadingStoreView = "LoadingStoreView";

    public const string QuitView = "QuitView";

    public const string VideoGetMergeItemView = "VideoGetMergeItemView";

    public const string TreasureBoxView = "TreasureBoxView";

    public const string ComingSoonView = "ComingSoonView";

    public const string MenuView = "MenuView";

    public const string RewardView = "RewardView";

    public const string FunctionUnLockView = "FunctionUnLockView";

    public const string BuyLevelUpView = "BuyLevelUpView";

    public const string TurntableView = "TurntableView";

    public const string QuestsView = "QuestsView";

    /// <summary>
    /// A distinct key from QuestsView above: singular Quest, followed by Data.
    /// </summary>
    public const string QuestDataView = "QuestDataView";

    public const string SettingView = "SettingView";
}
