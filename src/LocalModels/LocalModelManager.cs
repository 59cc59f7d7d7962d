/*
 * Hands out one model per data table, each made on first request and kept, so every file is
 * parsed once per run.
 */
using LocalModels.Model;

namespace LocalModels
{
    public class LocalModelManager : SingletonSelf<LocalModelManager>
    {
        private MergeItem_ItemModel mergeItem_Item;
        private Player_ItemModel player_Item;
        private Shop_ItemModel shop_Item;
        private DownGiftConfig_ItemModel downGiftConfig_Item;
        private GoldenDragonEggGiftConfig_ItemModel goldenDragonEggGiftConfig_Item;
        private TreasureGiftConfig_ItemModel treasureGiftConfig_Item;
        private TurntableConfig_ItemModel turntableConfig_Item;
        private BoostsShop_ItemModel boostsShop_Item;
        private BuyUpLevelConfig_ItemModel buyUpLevelConfig_Item;
        private Quests_ItemModel quests_Item;
        private AdditionProp_ItemModel additionProp_Item;
        private Item_AwardModel item_Award;
        private Shop_ConfigModel shop_Config;
        private Shop_PointModel shop_Point;
        private Scene_OpenModel scene_Open;
        private Item_TypeModel item_Type;

        public LocalModelManager()
        {
        }

        public MergeItem_ItemModel GetMergeItem_ItemModelInstance() => mergeItem_Item ??= new MergeItem_ItemModel();
        public Player_ItemModel GetPlayer_ItemModelInstance() => player_Item ??= new Player_ItemModel();
        public Shop_ItemModel GetShop_ItemModelInstance() => shop_Item ??= new Shop_ItemModel();
        public DownGiftConfig_ItemModel GetDownGiftConfig_ItemModelInstance() => downGiftConfig_Item ??= new DownGiftConfig_ItemModel();
        public GoldenDragonEggGiftConfig_ItemModel GetGoldenDragonEggGiftConfig_ItemModelInstance() => goldenDragonEggGiftConfig_Item ??= new GoldenDragonEggGiftConfig_ItemModel();
        public TreasureGiftConfig_ItemModel GetTreasureGiftConfig_ItemModelInstance() => treasureGiftConfig_Item ??= new TreasureGiftConfig_ItemModel();
        public TurntableConfig_ItemModel GetTurntableConfig_ItemModelInstance() => turntableConfig_Item ??= new TurntableConfig_ItemModel();
        public BoostsShop_ItemModel GetBoostsShop_ItemModelInstance() => boostsShop_Item ??= new BoostsShop_ItemModel();
        public BuyUpLevelConfig_ItemModel GetBuyUpLevelConfig_ItemModelInstance() => buyUpLevelConfig_Item ??= new BuyUpLevelConfig_ItemModel();
        public Quests_ItemModel GetQuests_ItemModelInstance() => quests_Item ??= new Quests_ItemModel();
        public AdditionProp_ItemModel GetAdditionProp_ItemModelInstance() => additionProp_Item ??= new AdditionProp_ItemModel();
        public Item_AwardModel GetItem_AwardModelInstance() => item_Award ??= new Item_AwardModel();
        public Shop_ConfigModel GetShop_ConfigModelInstance() => shop_Config ??= new Shop_ConfigModel();
        public Shop_PointModel GetShop_PointModelInstance() => shop_Point ??= new Shop_PointModel();
        public Scene_OpenModel GetScene_OpenModelInstance() => scene_Open ??= new Scene_OpenModel();
        public Item_TypeModel GetItem_TypeModelInstance() => item_Type ??= new Item_TypeModel();
    }
}
