// Player level up and feature unlock, the back key's quit dialog, offline
// earnings and double speed, each played from a new player's start.
using System.Linq;
using Xunit;

namespace Tests
{
    public class ProgressTests
    {
        const string Main = "UIRoot/MainView(Clone)/";
        const string Buy = "tap " + Main + "GroupBottom/BtnQuickBuy\n";
        const string Gold = Main + "GroupPlayerInfo/Group_Gold/lblGoldValue";

        static string Merge(int from, int to) =>
            $"drag {Main}GroupCell/CellItem(Clone)#{from}/MergeItem(Clone) {Main}GroupCell/CellItem(Clone)#{to}/MergeItem(Clone)\nwait 1\n";

        // Six buys fill the six cells; three merges of level-1 dragons give 30 exp: player level 2.
        static readonly string ToLevelTwo = "wait 3\n" + string.Concat(Enumerable.Repeat(Buy, 6)) + "wait 2\n"
            + Merge(0, 1) + "tap UIRoot/UnLockNewMergeView(Clone)/btnClose\n" + Merge(2, 3) + Merge(4, 5);
        // Level 2 opens cell 6; four buys fill cells 0, 2, 4, 6; merges make the first level-3 dragon (Quests unlock).
        static readonly string ToQuestsUnlock = "tap UIRoot/LevelUpView(Clone)/btnClose\nwait 2\n" + string.Concat(Enumerable.Repeat(Buy, 4))
            + "wait 2\n" + Merge(0, 2) + Merge(4, 6) + Merge(1, 3) + "tap UIRoot/UnLockNewMergeView(Clone)/btnClose\nwait 1\n";
        // 60 exp at level 2: player level 3 (5 diamonds, 1000 gold, a cell and a runway slot). Level-2 dragon left in cell 2.
        static readonly string ToLevelThree = "tap UIRoot/FunctionUnLockView(Clone)/GroupBackGround/picMask\nwait 2\n" + Merge(5, 6);
        static readonly string LevelThree = ToLevelTwo + ToQuestsUnlock + ToLevelThree + "tap UIRoot/LevelUpView(Clone)/btnClose\nwait 2\n";
        const string RunCellTwo = "drag " + Main + "GroupCell/CellItem(Clone)#2/MergeItem(Clone) " + Main + "GroupRunway/Enter\nwait 1\n";

        static string[] Screens(GameRun run) => ("\n" + run.Output).Split("\nPlaySoundManager\n");

        static int Seconds(string shown) => int.Parse(shown.Trim('"').Split(':')[0]) * 60 + int.Parse(shown.Trim('"').Split(':')[1]);

        static double Number(string shown) => double.Parse(shown.Trim('"', '+').Replace(",", ""));

        // Moves the saved quit time back, as if the player had been away that long.
        static void AwayFor(GameRun run, int seconds) =>
            run.Save("string\tApplication_Quit_Time_\t" + (long.Parse(run.Saved("Application_Quit_Time_")) - seconds));

        [Fact]
        public void LevelUpShowsGainsPaysAndUnlocksAndQuestsUnlockShowsItsButton()
        {
            var run = GameRun.TutorialDone();
            run.Play(ToLevelTwo + "show\n" + ToQuestsUnlock + "show\n" + ToLevelThree + "show\ntap UIRoot/LevelUpView(Clone)/btnClose\nwait 2\nshow\nquit\n");
            var s = Screens(run);
            Assert.Equal(5, s.Length);
            Assert.Equal("\"2\"", run.Shown("UIRoot/LevelUpView(Clone)/GroupLevel/picBg/lblLevel", s[1]));
            Assert.Equal("\"+1\"", run.Shown("UIRoot/LevelUpView(Clone)/GroupReward/RewardItem1/picTitle/lblTitle", s[1]));
            Assert.Equal("[UI_Icon_13]", run.Shown("UIRoot/LevelUpView(Clone)/GroupReward/RewardItem1/picBg/picRewardIconPark", s[1]));
            Assert.Equal("\"500\"", run.Shown("UIRoot/LevelUpView(Clone)/GroupReward/RewardItem2/lblRewardValue", s[1]));
            Assert.Equal("\"2\"", run.Shown(Main + "GroupPlayerInfo/picLevelBg/lblLevelValue", s[1]));
            Assert.Equal("\"9,785\"", run.Shown(Gold, s[1]));
            Assert.DoesNotContain(Main + "GroupCell/CellItem(Clone)#6", s[1]);

            Assert.Contains(Main + "GroupCell/CellItem(Clone)#6/MergeItem(Clone)", s[2]);
            Assert.Equal("\"QUESTS UNLOCK!\"", run.Shown("UIRoot/FunctionUnLockView(Clone)/GroupUnLockFunction/lblText", s[2]));
            Assert.Equal("[UI_Icon_Quests]", run.Shown("UIRoot/FunctionUnLockView(Clone)/GroupUnLockFunction/picIcon", s[2]));
            Assert.DoesNotContain(Main + "GroupBottom/BtnTask", s[2]);

            Assert.Equal("\"3\"", run.Shown("UIRoot/LevelUpView(Clone)/GroupLevel/picBg/lblLevel", s[3]));
            Assert.Equal("[UI_Icon_13]", run.Shown("UIRoot/LevelUpView(Clone)/GroupReward/RewardItem1/picBg/picRewardIconPark", s[3]));
            Assert.Contains("UIRoot/LevelUpView(Clone)/GroupReward/RewardItem2/picBg/picRewardIconRunway", s[3]);
            Assert.Contains(Main + "GroupBottom/BtnTask", s[3]);
            Assert.DoesNotContain("UIRoot/FunctionUnLockView(Clone)", s[3]);

            Assert.DoesNotContain("UIRoot/LevelUpView(Clone)", s[4]);
            Assert.Equal("\"5\"", run.Shown(Main + "GroupPlayerInfo/lblDiamondsValue", s[4]));
            Assert.Equal("\"0/4\"", run.Shown(Main + "GroupRunway/lblRunwayCount", s[4]));
            Assert.Contains(Main + "GroupCell/CellItem(Clone)#7", s[4]);
            Assert.Equal("3", run.Saved("PlayerInfo_Level_"));
            Assert.Equal("5", run.Saved("PlayerInfo_Diamonds_"));
        }

        [Fact]
        public void BackKeyAsksNoClosesYesQuitsWithStateSaved()
        {
            var run = GameRun.TutorialDone();
            const string quit = "UIRoot/QuitView(Clone)";
            run.Play("wait 3\nback\nshow\ntap " + quit + "/GroupButton/btnNo\nwait 0.5\nshow\n" + Buy + "wait 1\nback\ntap " + quit
                + "/GroupButton/btnYes\nwait 1\nshow\n");
            var s = Screens(run);
            Assert.Equal(3, s.Length);
            Assert.Contains(quit + "/GroupButton/btnYes", s[1]);
            Assert.DoesNotContain(quit, s[2]);
            Assert.Contains(Main + "GroupBottom/BtnQuickBuy", s[2]);
            Assert.Equal("9900", run.Saved("PlayerInfo_Gold_"));
            Assert.NotNull(run.Saved("Application_Quit_Time_"));
            Assert.Contains("1,1,0", run.Saved("Player_Cell_Info_"));
        }
        [Fact]
        public void OfflineEarningsPayOnceThreeTimesForDiamondsOrFiveTimesForAVideo()
        {
            const string view = "UIRoot/OffLineRewardView(Clone)/";
            var run = GameRun.TutorialDone();
            run.Play(LevelThree + RunCellTwo + "quit\n");
            Assert.Equal("4", run.Saved("PlayerInfo_ScendGold_"));
            double gold = double.Parse(run.Saved("PlayerInfo_Gold_")), total = double.Parse(run.Saved("PlayerInfo_TotalEarnings_") ?? "0");
            // Each step: time away, the button pressed, the multiplier paid, the diamonds left after it.
            foreach (var (button, times, diamonds) in new[] { ("GroupButton/btnDiamond", 3, "0"), ("GroupButton/btnMovie", 5, "0"), ("btnClose", 1, "0") })
            {
                AwayFor(run, 1000);
                run.Play("wait 3\nshow\ntap " + view + "GroupButton/btnDiamond\nwait 0.5\nshow\ntap " + view + button + "\nwait 1\nshow\nquit\n");
                var s = Screens(run);
                // 1000 s (and the few seconds between the runs) at 4 gold/s, half of it in the first hour.
                double offered = Number(run.Shown(view + "GroupInfo/lblGold", s[1]));
                Assert.InRange(offered, 2000, 2040);
                Assert.Equal(offered * 3, Number(run.Shown(view + "GroupButton/btnDiamond/Diamon_Reward", s[1])));
                Assert.Equal(offered * 5, Number(run.Shown(view + "GroupButton/btnMovie/AD_Reward", s[1])));
                if (times != 3)
                {
                    Assert.Equal("\"Lack of diamonds\"", run.Shown("UIRoot/TipsView(Clone)/Label", s[2]));
                    Assert.Contains(view + "btnClose", s[2]);
                }
                Assert.DoesNotContain(view, s[3]);
                Assert.DoesNotContain("Exception", run.Errors);
                double newGold = double.Parse(run.Saved("PlayerInfo_Gold_")), newTotal = double.Parse(run.Saved("PlayerInfo_TotalEarnings_") ?? "0");
                // The runner on the runway also earns 31 gold a lap while the run lasts.
                Assert.InRange(newGold - gold - offered * times, 0, 62);
                Assert.InRange(newTotal - total - offered * times, 0, 62);
                Assert.Equal(diamonds, run.Saved("PlayerInfo_Diamonds_"));
                (gold, total) = (newGold, newTotal);
            }

            // Under 45 s away: no offer, the gold is added at once.
            AwayFor(run, 30);
            run.Play("wait 3\nshow\nquit\n");
            Assert.DoesNotContain("OffLineRewardView", run.Output);
            Assert.InRange(double.Parse(run.Saved("PlayerInfo_Gold_")) - gold, 60, 130);

            // Two runners saved (levels 3 and 2, 13 gold/s): the offer counts both.
            run.Save("string\tPlayer_Cell_Info_\t1,3,1;1,2,1;");
            AwayFor(run, 1000);
            run.Play("wait 3\nshow " + view + "GroupInfo\nquit\n");
            Assert.InRange(Number(run.Shown(view + "GroupInfo/lblGold")), 6500, 6630);
        }

        [Fact]
        public void DoubleSpeedBuysTimeCountsDownAndRunnersLapTwiceAsFast()
        {
            const string view = "UIRoot/DoubleSpeedView(Clone)/";
            var run = GameRun.TutorialDone();
            string elevenVideos = string.Concat(Enumerable.Repeat("tap " + view + "GroupButton/btnVideo\n", 11));
            run.Play(LevelThree + RunCellTwo + "show\nwait 31\nshow\ntap " + Main + "GroupBottom/BtnDoubleSpeed\ntap " + view
                + "GroupButton/btnDiamond\nwait 2.5\nshow\ntap " + view + "GroupButton/btnDiamond\ntap " + view + "GroupButton/btnVideo\nwait 1\nshow\n"
                + elevenVideos + "wait 1\nshow\ntap " + view + "GroupButton/btnClose\nwait 0.1\nshow\nwait 31\nshow\nquit\n");
            var s = Screens(run);
            Assert.Equal(8, s.Length);
            // One level-2 runner: a lap every 7.75 s paying 31 gold (4 in 31 s); with double speed twice the laps at
            // twice the gold.
            double normal = Number(run.Shown(Gold, s[2])) - Number(run.Shown(Gold, s[1]));
            Assert.InRange(normal / 31, 3, 5);
            Assert.Equal("\"02:28\"", run.Shown(view + "GroupSlider/lblTime", s[3]));
            Assert.Equal("\"2\"", run.Shown(Main + "GroupPlayerInfo/lblDiamondsValue", s[3]));
            Assert.Equal("\"Lack of diamonds\"", run.Shown("UIRoot/TipsView(Clone)/Label", s[4]));
            Assert.Equal("\"2\"", run.Shown(Main + "GroupPlayerInfo/lblDiamondsValue", s[4]));
            Assert.Equal("\"04:57\"", run.Shown(view + "GroupSlider/lblTime", s[4]));
            Assert.Equal("\"29:59\"", run.Shown(view + "GroupSlider/lblTime", s[5]));
            Assert.DoesNotContain(view, s[6]);
            // The capped 1800 s count down on the main screen's button: 31 s later, 31 s less.
            int before = Seconds(run.Shown(Main + "GroupBottom/BtnDoubleSpeed", s[6])), after = Seconds(run.Shown(Main + "GroupBottom/BtnDoubleSpeed", s[7]));
            Assert.InRange(before, 1797, 1799);
            Assert.InRange(before - after, 30, 32);
            double fast = Number(run.Shown(Gold, s[7])) - Number(run.Shown(Gold, s[6]));
            Assert.InRange(fast / 62, 7, 9);
        }
    }
}
