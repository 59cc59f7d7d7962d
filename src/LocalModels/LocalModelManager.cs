/*
 * Hands out one model per data table, made with the manager and kept; a model reads its file on
 * first use, so every file is parsed once per run.
 */
using LocalModels.Model;

namespace LocalModels
{
    /// <summary>
    /// One shared manager (via SingletonSelf) owns one model object per table, and each getter
    /// returns that same object. Callers such as Scenes.BuildGame therefore see whatever rows the
    /// model has already loaded.
    /// </summary>
    public class LocalModelManager : SingletonSelf<LocalModelManager>
    {
        /// <summary>
        /// The field initializers run when the manager is constructed, in declaration order, before
        /// the empty constructor body. Creating the models here does not by itself read any table
        /// file.
        /// </summary>
        private MergeItem_ItemModel mergeItem_Item = new MergeItem_ItemModel();
        private Player_ItemModel player_Item = new Player_ItemModel();
        private Shop_ItemModel shop_Item = new Shop_ItemModel();
        private DownGiftConfig_ItemModel downGiftConfig_Item = new DownGiftConfig_ItemModel();
        private GoldenDragonEggGiftConfig_ItemModel goldenDragonEggGiftConfig_Item = new GoldenDragonEggGiftConfig_ItemModel();
        private TreasureGiftConfig_ItemModel treasureGiftConfig_Item = new TreasureGiftConfig_ItemModel();
        private TurntableConfig_ItemModel turntableConfig_Item = new TurntableConfig_ItemModel();
        private BoostsShop_ItemModel boostsShop_Item = new BoostsShop_ItemModel();
        private BuyUpLevelConfig_ItemModel buyUpLevelConfig_Item = new BuyUpLevelConfig_ItemModel();
        private Quests_ItemModel quests_Item = new Quests_ItemModel();
        private AdditionProp_ItemModel additionProp_Item = new AdditionProp_ItemModel();
        private Item_AwardModel item_Award = new Item_AwardModel();
        private Shop_ConfigModel shop_Config = new Shop_ConfigModel();
        private Shop_PointModel shop_Point = new Shop_PointModel();
        private Scene_OpenModel scene_Open = new Scene_OpenModel();

        /// <summary>
        /// All setup is in the field initializers above, so this body has nothing to do.
        /// </summary>
        public LocalModelManager()
        {
        }

        /// <summary>
        /// This getter and each one below returns the same field every call and never creates a new
        /// model.
        /// </summary>
        public MergeItem_ItemModel GetMergeItem_ItemModelInstance()
        {
            return mergeItem_Item;
        }

        public Player_ItemModel GetPlayer_ItemModelInstance()
        {
            return player_Item;
        }

        public Shop_ItemModel GetShop_ItemModelInstance()
        {
            // Scenes.BuildGame counts this model's rows to size GameManager's dragon position
            // list.
            return shop_Item;
        }

        public DownGiftConfig_ItemModel GetDownGiftConfig_ItemModelInstance()
        {
            return downGiftConfig_Item;
        }

        public GoldenDragonEggGiftConfig_ItemModel GetGoldenDragonEggGiftConfig_ItemModelInstance()
        {
            return goldenDragonEggGiftConfig_Item;
        }

        public TreasureGiftConfig_ItemModel GetTreasureGiftConfig_ItemModelInstance()
        {
            return treasureGiftConfig_Item;
        }

        public TurntableConfig_ItemModel GetTurntableConfig_ItemModelInstance()
        {
            return turntableConfig_Item;
        }

        public BoostsShop_ItemModel GetBoostsShop_ItemModelInstance()
        {
            return boostsShop_Item;
        }

        public BuyUpLevelConfig_ItemModel GetBuyUpLevelConfig_ItemModelInstance()
        {
            return buyUpLevelConfig_Item;
        }

        public Quests_ItemModel GetQuests_ItemModelInstance()
        {
            return quests_Item;
        }

        public AdditionProp_ItemModel GetAdditionProp_ItemModelInstance()
        {
            return additionProp_Item;
        }

        public Item_AwardModel GetItem_AwardModelInstance()
        {
            return item_Award;
        }

        public Shop_ConfigModel GetShop_ConfigModelInstance()
        {
            return shop_Config;
        }

        public Shop_PointModel GetShop_PointModelInstance()
        {
            return shop_Point;
        }

        /// <summary>
        /// Like every getter here, it does no null check; the field is set once by its initializer
        /// and never reassigned in this class.
        /// </summary>
        public Scene_OpenModel GetScene_OpenModelInstance()
        {
            return scene_Open;
        }
    }
}
