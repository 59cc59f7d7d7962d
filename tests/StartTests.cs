// The boot into the main screen, the saved profile coming back, and the GDPR gate.
using Xunit;

namespace Tests
{
    public class StartTests
    {
        const string Main = "UIRoot/MainView(Clone)/";

        [Fact]
        public void FirstBootShowsNewProfileAndSecondBootRestoresIt()
        {
            // A fresh run with no saved profile.
            var run = new GameRun();
            // The first show prints the new profile; the quick buy then spends gold and places a
            // dragon.
            run.Play("wait 3\nshow\ntap UIRoot/MainView(Clone)/GroupBottom/BtnQuickBuy\nwait 1\nquit\n");
            Assert.Equal("\"10,000\"", run.Shown(Main + "GroupPlayerInfo/Group_Gold/lblGoldValue"));
            Assert.Equal("\"0\"", run.Shown(Main + "GroupPlayerInfo/lblDiamondsValue"));
            Assert.Equal("\"1\"", run.Shown(Main + "GroupPlayerInfo/picLevelBg/lblLevelValue"));
            Assert.Equal("\"0/sec\"", run.Shown(Main + "GroupPlayerInfo/Group_Gold/lblGoldSecond"));
            // The grid has exactly six cells, #0 to #5.
            Assert.Contains(Main + "GroupCell/CellItem(Clone)#5", run.Output);
            Assert.DoesNotContain(Main + "GroupCell/CellItem(Clone)#6", run.Output);
            Assert.Contains("UIRoot/NewUserGuideView\n", run.Output);
            Assert.DoesNotContain("LoadingView", run.Output);
            // The saved 9,900 is 10,000 minus 100 for the quick buy.
            Assert.Equal("9900", run.Saved("PlayerInfo_Gold_"));
            string grid = run.Saved("Player_Cell_Info_");
            // The quick-bought level-1 dragon sits in the first cell and is not running.
            Assert.StartsWith("1,1,0", grid);

            // Playing again on the same run boots from the keys the first play saved.
            run.Play("wait 3\nshow\nquit\n");
            Assert.Equal("\"9,900\"", run.Shown(Main + "GroupPlayerInfo/Group_Gold/lblGoldValue"));
            Assert.Equal(grid, run.Saved("Player_Cell_Info_"));
            // The restored grid puts a dragon back in cell 0.
            Assert.Contains(Main + "GroupCell/CellItem(Clone)#0/MergeItem(Clone)", run.Output);
        }

        [Fact]
        public void GdprPanelHoldsTheLoadUntilConsent()
        {
            var run = new GameRun();
            // This setting makes the boot show the GDPR panel.
            run.Env["GAME_IN_EUROPE"] = "1";
            run.Play("wait 2\nshow\ntap LoadingView/gdpr/btnStart\nwait 3\nshow\nquit\n");
            // The first print of the consent button marks the point where the panel was shown.
            int consent = run.Output.IndexOf("LoadingView/gdpr/btnStart");
            Assert.True(consent >= 0);
            // Until consent nothing under UIRoot has loaded, so the main screen waits for the tap.
            Assert.DoesNotContain("UIRoot", run.Output.Substring(0, consent));
            Assert.Contains(Main + "GroupCell", run.Output.Substring(consent));
            Assert.Equal("1", run.Saved("GDPR"));

            // With consent saved as 1, the next boot skips the panel.
            run.Play("wait 3\nshow\nquit\n");
            Assert.DoesNotContain("LoadingView/gdpr", run.Output);
            Assert.Contains(Main + "GroupCell", run.Output);
        }
    }
}
