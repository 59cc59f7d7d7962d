// The dragon shop (rows, gold and diamond buys, the buy-level-up offer, the free
// video dragon, the Frugal/Greedy props, the interstitial on close) and videos with no ad to show.
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own game run, plays a script of wait, tap, show and quit lines, then
    /// checks the printed screens, the saved keys and the error stream.
    /// </summary>
    public class ShopTests
    {
        const string Main = "UIRoot/MainView(Clone)/";
        const string Shop = "UIRoot/ShopView(Clone)/";
        /// <summary>
        /// The index after '#' picks a row; in these tests row i sells the level i + 1 dragon (row
        /// 0 adds a level-1 dragon, row 3 opens the level-4 offer).
        /// </summary>
        const string Row = Shop + "GroupList/ScrollViewDragon/ShopGrid/ShopMergeItem(Clone)#";
        const string Prop = Shop + "GroupList/ScrollViewOther/OtherGrid/AdditionPropItem(Clone)#";
        const string Offer = "UIRoot/BuyLevelUpView(Clone)/";
        const string Tip = "UIRoot/TipsView(Clone)/Label";
        const string Mark = "show UIRoot/Camera\n"; // a line that splits the printed screens

        // A player past the tutorial with the given dragon level, diamonds, buy-level-up chance and
        // grid ("has,level,running;" per cell).
        static GameRun Profile(int level, int diamonds, int chance, string grid) =>
            GameRun.TutorialDone("int\tUnLockItemMaxLevel_\t" + level, "int\tPlayerInfo_Diamonds_\t" + diamonds,
                "int\tPlayerInfo_BuyLevelUpProbability_\t" + chance, "string\tPlayer_Cell_Info_\t" + grid);

        /// <summary>
        /// Counts saved cells that hold a dragon of the given level. The anchor makes each match
        /// begin at a cell's first field, so for "1,6,1;1,5,0;0;" and level 5 it counts one cell.
        /// </summary>
        static int Dragons(GameRun run, int level) => Regex.Matches(run.Saved("Player_Cell_Info_"), "(^|;)1," + level + ",").Count;

        [Fact]
        public void ShopFromStartSellsForGoldAndHandsGoldBackToMainScreen()
        {
            var run = new GameRun();
            run.Play("wait 3\ntap " + Main + "GroupBottom/BtnShop\nwait 1\nshow " + Shop + "GroupList\n" + Mark + "tap " + Row + "0/btnBuy\nwait 1\n" +
                "show " + Shop + "GroupUp\nshow " + Row + "0/btnBuy\ntap " + Shop + "btnClose\nwait 1\nshow " + Main + "GroupCell\n" + Mark +
                "tap " + Main + "GroupBottom/BtnQuickBuy\nwait 1\nshow " + Main + "GroupPlayerInfo\nquit\n");
            // Everything before the first marker is the shop as first opened, before any buy.
            string before = run.Output.Split("UIRoot/Camera")[0];
            Assert.Equal("\"100\"", run.Shown(Row + "0/btnBuy/lblPrice", before));
            Assert.Equal("[UI_Icon_01]", run.Shown(Row + "0/btnBuy/picCurrencyIcon", before));
            Assert.Equal("\"???????\"", run.Shown(Row + "1/lblName", before));
            Assert.Equal("\"?\"", run.Shown(Row + "1/btnBuy/lblUnlockLevel", before));
            Assert.Equal("(disabled)", run.Shown(Row + "1/btnBuy", before));
            // After the 100-gold buy the header reads 9,900, that is 10,000 minus 100.
            Assert.Equal("\"9,900\"", run.Shown(Shop + "GroupUp/lblGoldValue"));
            // Row 0's price has risen to 107; the lookup with no slice returns this later print,
            // not the 100 printed first.
            Assert.Equal("\"107\"", run.Shown(Row + "0/btnBuy/lblPrice"));
            // The slice between the two markers is the main grid after the shop closes, and it
            // must hold exactly one dragon.
            Assert.Single(Regex.Matches(run.Output.Split("UIRoot/Camera")[1], "/MergeItem\\(Clone\\)\n"));
            // 9,793 is 9,900 minus 107, so the quick buy charges the raised price that row 0
            // showed.
            Assert.Equal("\"9,793\"", run.Shown(Main + "GroupPlayerInfo/Group_Gold/lblGoldValue"));
        }

        [Fact]
        public void AtDragonLevelSixShopSellsForDiamondsOffersLevelUpAndSellsProps()
        {
            // Chance 100 makes the row-3 buy open the level-up offer; the grid has six cells, with
            // one level-6 and one level-5 dragon.
            var run = Profile(6, 690, 100, "1,6,1;1,5,0;0;0;0;0;");
            run.Save("int\tGameTimes_Intersti\t3");
            // Each prop tap switches to the props tab first, so the repeated taps on prop 1 are
            // three separate buys.
            string buy = "tap " + Row, other = "tap " + Shop + "GroupList/GroupButton/btnOther\ntap " + Prop;
            run.Play("wait 3\ntap " + Main + "GroupBottom/BtnShop\nwait 1\nshow " + Shop + "GroupList\n" + Mark + buy + "3/btnBuy\nwait 1\n" +
                "show " + Offer + "GroupInfo\ntap " + Offer + "GroupButton/btnDiamond\nwait 1\n" + buy + "4/btnBuy\nwait 1\n" +
                other + "1/btnBuy\n" + other + "1/btnBuy\n" + other + "1/btnBuy\n" + other + "0/btnBuy\nwait 1\ntap " + Shop + "GroupList/GroupButton/btnDragon\n" +
                buy + "4/btnBuy\nwait 0.5\nshow " + Tip + "\nshow " + Shop + "GroupList\n" +
                buy + "0/btnBuy\nwait 1\ntap " + Shop + "btnClose\nwait 1\nquit\n");
            string rows = run.Output.Split("UIRoot/Camera")[0];
            // At dragon level 6, row 4 is priced in diamonds, while row 5 stays disabled until
            // level 8.
            Assert.Equal("\"30\"", run.Shown(Row + "4/btnBuy/lblPrice", rows));
            Assert.Equal("[UI_Icon_02]", run.Shown(Row + "4/btnBuy/picCurrencyIcon", rows));
            Assert.Equal("\"8\"", run.Shown(Row + "5/btnBuy/lblUnlockLevel", rows));
            Assert.Equal("(disabled)", run.Shown(Row + "5/btnBuy", rows));
            // The offer turns the level-4 dragon just bought into a level-5 one.
            Assert.Equal("[dragon_4]", run.Shown(Offer + "GroupInfo/picNowIcon"));
            Assert.Equal("[dragon_5]", run.Shown(Offer + "GroupInfo/picNewIcon"));
            // The second row-4 buy, made after the props, fails for lack of diamonds.
            Assert.Equal("\"Lack of diamonds\"", run.Shown(Tip));
            // Row 0 now costs 70 with a 30% discount, the result of the props bought earlier.
            Assert.Equal("\"70\"", run.Shown(Row + "0/btnBuy/lblPrice"));
            Assert.Equal("\"30%\"", run.Shown(Row + "0/GroupDiscount/Sprite/lblDiscountValue"));
            Assert.Contains("Ad interstitial: shown", run.Errors);
            Assert.Equal("7", run.Saved("PlayerInfo_Diamonds_"));
            // Three level-5 dragons: the profile's own, the upgraded row-3 buy and the row-4 buy;
            // the single level-1 dragon is the 70-gold row-0 buy.
            Assert.Equal(3, Dragons(run, 5));
            Assert.Equal(1, Dragons(run, 1));

            // Restart: the Greedy prop raises income, the Frugal one keeps prices down, and the
            // buy-level-up chance (5 from the level-1 buy) survives the props being applied.
            run.Play("wait 3\nshow " + Main + "GroupPlayerInfo\nquit\n");
            Assert.Equal("\"90/sec\"", run.Shown(Main + "GroupPlayerInfo/Group_Gold/lblGoldSecond"));
            Assert.Equal("5", run.Saved("PlayerInfo_BuyLevelUpProbability_"));

            // Setting the chance back to 100 makes the next row-3 buy open the offer again.
            run.Save("int\tPlayerInfo_BuyLevelUpProbability_\t100");
            run.Play("wait 3\ntap " + Main + "GroupBottom/BtnShop\nwait 1\n" + buy + "3/btnBuy\nwait 1\ntap " + Offer + "GroupButton/btnClose\n" +
                "wait 1\n" + buy + "0/btnBuy\nwait 0.5\nshow " + Tip + "\nquit\n");
            // Closing the offer without paying keeps the plain level-4 dragon.
            Assert.Equal(1, Dragons(run, 4));
            // The six cells now hold levels 6, 5, 5, 5, 1 and 4, so the row-0 buy finds no free
            // cell.
            Assert.Equal("\"No More Position\"", run.Shown(Tip));
        }

        [Fact]
        public void VideosGiveTheFreeDragonAndTheHigherLevel()
        {
            // Level 7 with no diamonds; the shop then offers row 4's dragon for a video instead of
            // a price.
            var run = Profile(7, 0, 100, "1,7,0;1,6,0;0;0;0;0;");
            run.Play("wait 7\nshow " + Main + "GroupBottom/BtnShop\ntap " + Main + "GroupBottom/BtnShop\nwait 1\nshow " + Row + "4\n" + Mark +
                "tap " + Row + "3/btnBuy\nwait 1\ntap " + Offer + "GroupButton/btnVideo\nwait 1\ntap " + Row + "4/btnVideo\nwait 1\n" +
                "show UIRoot\nquit\n");
            // The slice before the marker holds the shop button and row 4 as first shown.
            string open = run.Output.Split("UIRoot/Camera")[0];
            Assert.Contains(Main + "GroupBottom/BtnShop/title/GameObject/picVideo", open);
            Assert.Contains(Row + "4/btnVideo", open);
            Assert.DoesNotContain(Row + "4/btnBuy", open);
            // The free video dragon is level 5.
            Assert.Equal("\"Dragon 5\"", run.Shown("UIRoot/VideoGetMergeItemView(Clone)/GroupInfo/lblName"));
            // Past the marker, the video icon on the shop button and the shop view are both gone.
            string after = run.Output.Split("UIRoot/Camera")[1];
            Assert.DoesNotContain("picVideo", after);
            Assert.DoesNotContain("ShopView", after);
            // Two level-5 dragons: the row-3 buy upgraded through the offer's video and the free
            // video dragon. With both videos played, the saved video count is 2.
            Assert.Equal(2, Dragons(run, 5));
            Assert.Equal(0, Dragons(run, 4));
            Assert.Equal("2", run.Saved("PlayerInfo_VideoCount_"));
        }

        [Fact]
        public void WithNoAdEveryVideoButtonTipsAndPaysNothing()
        {
            // The profile's level-5 dragon is the only level-5 one; any paid upgrade would add
            // another.
            var run = Profile(6, 0, 100, "1,6,0;1,5,0;0;0;0;0;");
            run.Env["GAME_NO_ADS"] = "1";
            // Each video tap is followed by a print of the tip label.
            string tip = "wait 0.5\nshow " + Tip + "\nwait 3\n";
            run.Play("wait 3\ntap " + Main + "GroupBottom/BtnDoubleSpeed\nwait 1\ntap UIRoot/DoubleSpeedView(Clone)/GroupButton/btnVideo\n" + tip +
                "show UIRoot/DoubleSpeedView(Clone)/GroupSlider\ntap UIRoot/DoubleSpeedView(Clone)/GroupButton/btnClose\n" +
                "tap " + Main + "btnSpin\nwait 1\ntap UIRoot/TurntableView(Clone)/GroupButton/btnVideo\n" + tip +
                "tap UIRoot/TurntableView(Clone)/GroupButton/btnClose\nwait 1\ntap " + Main + "GroupBottom/BtnShop\nwait 1\n" +
                "tap " + Row + "3/btnBuy\nwait 1\ntap " + Offer + "GroupButton/btnVideo\n" + tip + "show " + Offer + "GroupButton\nquit\n");
            // One tip for each of the three video buttons: double speed, the wheel and the
            // level-up offer.
            Assert.Equal(3, Regex.Matches(run.Output, Regex.Escape(Tip + "  \"No more viedo, try later please\"")).Count);
            // The failed video adds no double-speed time.
            Assert.Equal("\"00:00\"", run.Shown("UIRoot/DoubleSpeedView(Clone)/GroupSlider/lblTime"));
            // The offer is still open at quit, so no level-4 dragon is saved.
            Assert.Contains(Offer + "GroupButton/btnVideo", run.Output);
            // No video is counted.
            Assert.Equal("0", run.Saved("PlayerInfo_VideoCount_"));
            Assert.Equal("5", run.Saved("PlayerInfo_TurntableCount_"));
            Assert.Equal(0, Dragons(run, 4));
            Assert.Equal(1, Dragons(run, 5));
        }
    }
}
