// The world switch and the screens the game does not open itself (with the store) run in
// this test process on the host's own scene builders, path lookup and tap, through the boot scene
// (LoadingView, which a world switch needs); the sponsored splash runs the host. Statics persist
// per process: the InProcessGame collection keeps in-process games apart; this test works before or
// after GlueTests.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    [Collection("InProcessGame")]
    public class WorldTests
    {
        const string Main = "UIRoot/MainView(Clone)/";

        // The object the start program finds at a path, or null when it is not there or not shown.
        static GameObject Find(string path)
        {
            var found = Program.Find(new[] { "show", path }, 1);
            return found != null && found.activeInHierarchy ? found : null;
        }

        static string Label(string path) => Find(path).GetComponents<UILabel>()[0].text;

        static void Tap(string path) => Program.Tap(Find(path));

        static string Saved(string key) => PlayerPrefs.GetString(key, "0");

        static PlayerInfo Player => SingletonSelf<PlayerInfo>.GetSingleton();

        [Fact]
        public void WorldSwitchAndScreensOpenedByCallers()
        {
            // Used when no in-process game ran before (the save folder is fixed at first use).
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
            // A world-1 player who finished the tutorial and owns two level-8 dragons on the runway.
            PlayerPrefs.SetString("PlayerInfo_ID_", "1");
            PlayerPrefs.SetString("PlayerInfo_Gold_", "50000");
            PlayerPrefs.SetInt("PlayerInfo_Level_", 2);
            PlayerPrefs.SetInt("UnLockItemMaxLevel_", 8);
            PlayerPrefs.SetString("Player_Cell_Info_", "1,8,1;1,8,1;");
            for (int id = 1; id <= 11; id++)
            {
                PlayerPrefs.SetInt("UserGuide_ID_" + id, 1);
            }
            SceneManager.RegisterBuilder(0, Scenes.BuildBoot);
            SceneManager.RegisterBuilder(1, Scenes.BuildGame);
            SceneManager.LoadScene(0);
            InProcessGame.Wait(3);

            Assert.NotNull(Find(Main + "Anchor_BottomRight/BtnScene2"));
            Assert.Null(Find(Main + "Anchor_BottomRight/BtnScene1"));
            Assert.Equal("2", Label(Main + "GroupPlayerInfo/picLevelBg/lblLevelValue"));
            Tap(Main + "Anchor_BottomRight/BtnScene2");
            InProcessGame.Wait(3);
            Assert.Equal(2, PlayerPrefs.GetInt("SceneID_"));
            Assert.Equal("10,000", Label(Main + "GroupPlayerInfo/Group_Gold/lblGoldValue"));
            Assert.Equal("1", Label(Main + "GroupPlayerInfo/picLevelBg/lblLevelValue"));
            Assert.Null(Find(Main + "GroupCell/CellItem(Clone)#0/MergeItem(Clone)"));
            Assert.NotNull(Find(Main + "Anchor_BottomRight/BtnScene1"));
            Assert.StartsWith("1,8,1;1,8,1;", Saved("Player_Cell_Info_"));

            // A rewarded video after the switch pays once (150 s of double speed), not once per GameManager ever made.
            Tap(Main + "GroupBottom/BtnDoubleSpeed");
            Tap("UIRoot/DoubleSpeedView(Clone)/GroupButton/btnVideo");
            InProcessGame.Wait(0.2);
            Assert.InRange(Player.DoubleSpeedTime, 149, 150);

            // World 1 was left 1000 s ago: its gold and total earnings rise by gold/sec x 1000, added to what
            // it had, and an egg per 35 s waits in its queue.
            double gold = double.Parse(Saved("PlayerInfo_Gold_")), total = double.Parse(Saved("PlayerInfo_TotalEarnings_"));
            double perSecond = double.Parse(Saved("PlayerInfo_ScendGold_"));
            Assert.True(perSecond > 0);
            PlayerPrefs.SetString("Application_Quit_Time_", (GameManager.Instance.GetTimeForScend() - 1000).ToString());
            Tap(Main + "Anchor_BottomRight/BtnScene1");
            Assert.InRange(double.Parse(Saved("PlayerInfo_Gold_")) - gold, perSecond * 1000, perSecond * 1001);
            Assert.InRange(double.Parse(Saved("PlayerInfo_TotalEarnings_")) - total, perSecond * 1000, perSecond * 1001);
            Assert.Equal(1000 / 35, PlayerPrefs.GetInt("PlayerInfo_DragonEgQqueue_"));
            InProcessGame.Wait(3);
            Assert.Equal(1, PlayerPrefs.GetInt("SceneID_"));
            Assert.Equal("2", Label(Main + "GroupPlayerInfo/picLevelBg/lblLevelValue"));
            Assert.NotNull(Find(Main + "GroupCell/CellItem(Clone)#0/MergeItem(Clone)"));
            Assert.Equal("10000", Saved("PlayerInfo_Gold_2"));

            // Screens only a caller opens. Boosts shop: too few diamonds -> tip; else gold for diamonds.
            var views = SingletonSelf<ViewManager>.GetSingleton();
            views.OpenView<BoostsShopView>("BoostsShopView");
            const string boost = "UIRoot/BoostsShopView(Clone)/GroupList/Grid/BoostsShopItem/";
            Tap(boost + "btnBuy");
            Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Label("UIRoot/TipsView(Clone)/Label"));
            Player.Diamonds = 100;
            var offer = ModuleManager.GetBoostsShopModule().listData[0];
            double before = Player.Gold, goldValue = ModuleManager.GetMergeItemModule().GetDataByLevel(ViewTools.GetAllCellMaxLevel()).GoldSecond * offer.Multiple;
            Tap(boost + "btnBuy");
            Assert.Equal(100 - offer.Data.diamond, Player.Diamonds);
            Assert.True(Player.Gold - before >= goldValue);
            Assert.Equal("+" + Label(boost + "lblGoldNum"), Label("UIRoot/RewardView(Clone)/RewardItem/lblItemNum"));
            views.CloseView("BoostsShopView");

            // Diamond packs through the store stand-in: unpaid -> "Purchase Fail", paid -> the pack's diamonds.
            var gift = views.OpenView<ShopGiftView>("ShopGiftView");
            var pack = gift.GetComponentsInChildren<Shop_Diamon_Item>().First(p => p.gameObject.activeInHierarchy);
            int diamonds = Player.Diamonds;
            pack.btn.gameObject.SendMessage("OnClick");
            Assert.Equal("Purchase Fail", Label("UIRoot/TipsView(Clone)/Label"));
            Assert.Equal(diamonds, Player.Diamonds);
            Billing.Store.Paid = true;
            pack.btn.gameObject.SendMessage("OnClick");
            Billing.Store.Paid = false;
            Assert.Equal(diamonds + int.Parse(pack.numGetLabel.text), Player.Diamonds);
            Assert.Equal((diamonds + int.Parse(pack.numGetLabel.text)).ToString(), Label("UIRoot/ShopGiftView(Clone)/GroupUp/lblDiamondsValue"));
            Assert.Null(Find("UIRoot/LoadingStoreView(Clone)"));
            // The diamonds' fly-in hides when it ends, and plays and hides again on the next purchase.
            const string flyIn = "UIRoot/ShopGiftView(Clone)/AddCurrencyTween";
            InProcessGame.Wait(2);
            Assert.Null(Find(flyIn));
            Billing.Store.Paid = true;
            pack.btn.gameObject.SendMessage("OnClick");
            Billing.Store.Paid = false;
            Assert.NotNull(Find(flyIn));
            InProcessGame.Wait(2);
            Assert.Null(Find(flyIn));
            Tap("UIRoot/ShopGiftView(Clone)/GroupClose/btnClose");
            Assert.Null(Find("UIRoot/ShopGiftView(Clone)"));

            // Career: opens on its options tab; the stats tab shows gold/sec and total earnings; options toggles save.
            views.OpenView<CareerView>("CareerView");
            const string career = "UIRoot/CareerView(Clone)/";
            Assert.Equal("2", Label(career + "GroupInfo/picLevelBg/lblLevel"));
            Assert.Equal(Player.Diamonds.ToString(), Label(career + "GroupUp/lblDiamondsValue"));
            Assert.NotNull(Find(career + "GroupView/OptionsView"));
            Assert.Null(Find(career + "GroupView/StatsView"));
            Tap(career + "GroupButton/btnInfo");
            Assert.Null(Find(career + "GroupView/OptionsView"));
            Assert.Equal(ViewTools.GoldToString(Player.TotalEarnings), Label(career + "GroupView/StatsView/GroupEarning/Total/lblGoldValue"));
            Assert.Equal(ViewTools.GoldToString(Player.ScendGold), Label(career + "GroupView/StatsView/GroupEarning/PerSec/lblGoldValue"));
            Tap(career + "GroupButton/btnSetting");
            Tap(career + "GroupView/OptionsView/GroupInfo/GroupSound/toogle");
            Assert.Equal(0, PlayerPrefs.GetInt("Option_Sound_"));
            Assert.Equal("ON", Label(career + "GroupView/OptionsView/GroupInfo/GroupSound/toogle/lblText"));
            Tap(career + "GroupView/OptionsView/GroupInfo/GroupSound/toogle");
            Assert.Equal(1, PlayerPrefs.GetInt("Option_Sound_"));
            Tap(career + "btnClose");
            Assert.Null(Find("UIRoot/CareerView(Clone)"));

            // Menu: with Spin, Boosts and Quests unlocked its buttons show.
            views.OpenView<MenuView>("MenuView", 0);
            InProcessGame.Wait(0.1);
            Assert.All(new[] { "btnQuests", "btnSpin", "btnBoosts" }, button => Assert.NotNull(Find("UIRoot/MenuView(Clone)/GroupButton/" + button)));
            views.CloseView("MenuView");
            Assert.Null(Find("UIRoot/MenuView(Clone)"));

            // The purchase wait screen closes itself after 60 s.
            views.OpenView<LoadingStoreView>("LoadingStoreView");
            InProcessGame.Wait(59);
            Assert.NotNull(Find("UIRoot/LoadingStoreView(Clone)"));
            InProcessGame.Wait(2);
            Assert.Null(Find("UIRoot/LoadingStoreView(Clone)"));
        }
    
        [Fact]
        public void SponsoredSplashCountsDownAndKeepsItsShowRules()
        {
            var run = new GameRun();
            Directory.CreateDirectory(run.SaveDir);
            File.WriteAllText(Path.Combine(run.SaveDir, "splash.png"), "image");
            var installed = Path.Combine(run.SaveDir, "first_install.marker");
            File.WriteAllText(installed, "");
            File.SetLastWriteTime(installed, DateTime.Now.AddDays(-3));
            var settings = Path.Combine(run.SaveDir, "splash.txt");
            File.WriteAllText(settings, "showEnable=1\nstayTime=5\nclickLink=http://ad.example/x\npackageName=ad.x\nmaxShowTimes=3\n");
            run.Env["GAME_SPLASH"] = settings;
            const string count = "show Canvas/btnSkip/CountdownText\n";
            run.Play(count + "wait 1.5\n" + count + "wait 3\n" + count + "wait 1.5\nshow\nquit\n", "--splash");
            var shown = run.Output.Split('\n').Where(l => l.StartsWith("Canvas/btnSkip/CountdownText")).Select(l => l.Split('"')[1]);
            Assert.Equal(new[] { "5", "4", "1" }, shown);
            Assert.DoesNotContain("Canvas", run.Output.Split("CountdownText  \"1\"")[1]);
            Assert.Contains(Main + "GroupCell", run.Output);

            run.Play("wait 1\ntap Canvas/btnSkip\nwait 1\nshow\nquit\n", "--splash");
            Assert.DoesNotContain("Canvas", run.Output);
            Assert.Contains(Main + "GroupCell", run.Output);
            run.Play("tap Canvas/SplashImage\nwait 1\nshow\nquit\n", "--splash");
            Assert.Contains("OpenUrl: http://ad.example/x", run.Errors);
            Assert.Contains(Main + "GroupCell", run.Output);
            Assert.Equal("3", run.Saved("splash_show_times"));

            // Daily cap reached, then a 30-minute interval, then settings off: straight to scene 1, loaded once
            // (GameManager logs its sort line once per game scene), nothing counted.
            foreach (var next in new[] { "maxShowTimes=3", "showInterval=30", null })
            {
                File.WriteAllText(settings, "showEnable=1\nstayTime=5\n" + next);
                if (next == null)
                {
                    run.Env.Remove("GAME_SPLASH");
                }
                run.Play("wait 6\nshow\nquit\n", "--splash");
                Assert.DoesNotContain("Canvas", run.Output);
                Assert.Contains(Main + "GroupCell", run.Output);
                Assert.Single(Regex.Matches(run.Errors, "  1  2  3  4  5"));
                Assert.Equal("3", run.Saved("splash_show_times"));
            }
        }
    }
}
