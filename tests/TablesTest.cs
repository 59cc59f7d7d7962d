// Loads the data tables through LocalModelManager and checks the values the game's code relies on.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LocalModels;
using LocalModels.Bean;
using Xunit;

namespace Tests
{
    public class TablesTest
    {
        private static double Number(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static int[] Range(string s)
        {
            int[] r = s.Split(';').Select(int.Parse).ToArray();
            Assert.Equal(2, r.Length);
            Assert.InRange(r[0], 1, r[1]);
            return r;
        }

        private static void Hex8(string s)
        {
            Assert.Matches("^[0-9A-Fa-f]{8}$", s);
        }

        // Each of slots 1..span must exist and get at least one copy in the weighted draw.
        private static void Weights(IList<int> levels, IList<int> weights, int span)
        {
            for (int x = 1; x <= span; x++)
            {
                Assert.Contains(x, levels);
            }
            var slots = Enumerable.Range(1, span).Select(x => weights[levels.IndexOf(x)]).ToList();
            Assert.All(slots, w => Assert.True((int)(w / (float)slots.Sum() * 100) >= 1));
        }

        [Fact]
        public void TablesMeetTheGamesRules()
        {
            LocalModelManager tables = LocalModelManager.GetSingleton();

            // Dragons: id == level == 1..N in order, numeric strings parse, ranges stay inside the table.
            var dragons = tables.GetMergeItem_ItemModelInstance().GetAllElements();
            int n = dragons.Count;
            Assert.InRange(n, 10, 20);
            var down = tables.GetDownGiftConfig_ItemModelInstance().GetAllElements();
            var golden = tables.GetGoldenDragonEggGiftConfig_ItemModelInstance().GetAllElements();
            for (int i = 0; i < n; i++)
            {
                MergeItem_Item d = dragons[i];
                int level = i + 1;
                Assert.Equal(level, d.id);
                Assert.Equal(level, d.level);
                Assert.True(d.speed > 0);
                int[] drop = Range(d.giftRound);
                int[] treasure = Range(d.treasureRound);
                Assert.True(drop[1] <= n && treasure[1] <= n);
                Weights(down.Select(x => x.ItemLevel).ToList(), down.Select(x => x.weight).ToList(), drop[1] - drop[0] + 1);
                Weights(golden.Select(x => x.ItemLevel).ToList(), golden.Select(x => x.weight).ToList(), treasure[1] - treasure[0] + 1);
                Assert.True(Number(d.mergetExp) >= 0 && Number(d.deleteItemValue) > 0);
                Assert.True(Number(d.goldSecond.Replace("s", string.Empty)) > 0);
                Assert.InRange(d.unlockLevelByGold, i == 0 ? 1 : dragons[i - 1].unlockLevelByGold, d.unlockLevelByDiamond);
                Assert.InRange(d.unlockLevelByDiamond, 1, level);
                Assert.InRange(d.videoGetLevel, 1, level);
                Assert.InRange(d.speedValue, 0, 1000);
                Assert.InRange(d.earningValue, 0, 1000);
                Hex8(d.trailingColor);
            }

            // Shop: one row per dragon, id == itemID (the main view looks rows up by dragon id).
            var shop = tables.GetShop_ItemModelInstance().GetAllElements();
            Assert.Equal(n, shop.Count);
            Assert.All(shop, s => Assert.Equal(s.id, s.itemID));
            Assert.All(shop, s => Assert.True(Number(s.firstPrice) > 0 && s.diamondBuy > 0));
            Assert.Equal(100, Number(shop[0].firstPrice));

            // Player levels 1..M, rising cumulative exp, cells 4..15, at least four diamond milestones.
            var players = tables.GetPlayer_ItemModelInstance().GetAllElements();
            for (int i = 0; i < players.Count; i++)
            {
                Assert.Equal(i + 1, players[i].leveL);
                Assert.True(i == 0 || Number(players[i].exp) > Number(players[i - 1].exp));
                Assert.True(players[i].runwayCount >= (i == 0 ? 1 : players[i - 1].runwayCount));
                Assert.InRange(players[i].cellCount, 4, 15);
            }
            Assert.True(players.Count(p => p.rewardDiamond > 0) >= 4);
            // The tutorial's two merges (to dragon 2, then dragon 3) reach player level 2.
            Assert.True(Number(dragons[1].mergetExp) + Number(dragons[2].mergetExp) >= Number(players[0].exp));

            // Wheel: exactly ids 1..6 in order; both weight columns usable.
            var wheel = tables.GetTurntableConfig_ItemModelInstance().GetAllElements();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, wheel.Select(w => w.id));
            Assert.True(wheel.Sum(w => w.DiamondProbability) > 0 && wheel.Sum(w => w.VideoProbability) > 0);

            // Boosts: at most 3 rows, ids 1 and 2 present, multiple numeric.
            var boosts = tables.GetBoostsShop_ItemModelInstance().GetAllElements();
            Assert.InRange(boosts.Count, 2, 3);
            Assert.NotNull(boosts.FirstOrDefault(b => b.id == 1));
            Assert.NotNull(boosts.FirstOrDefault(b => b.id == 2));
            Assert.All(boosts, b => Assert.True(Number(b.multiple.Replace("s", string.Empty)) > 0));

            // Buy-level-up rows for every level difference; treasure rows for 0..15 empty cells.
            var buyUp = tables.GetBuyUpLevelConfig_ItemModelInstance().GetAllElements();
            Assert.All(Enumerable.Range(0, n), d => Assert.Contains(buyUp, b => b.LevelDifference == d));
            var treasure2 = tables.GetTreasureGiftConfig_ItemModelInstance().GetAllElements();
            Assert.All(Enumerable.Range(0, 16), c => Assert.Contains(treasure2, t => t.cellCount == c && t.dragonWeight + t.earningWeight > 0));

            // Quests of both kinds, positive targets, "code;value" rewards (1 gold, 2 diamonds).
            var quests = tables.GetQuests_ItemModelInstance().GetAllElements();
            Assert.Contains(quests, q => q.type == (int)QuestsType.Video);
            Assert.Contains(quests, q => q.type == (int)QuestsType.Merge);
            Assert.All(quests, q => Assert.True(q.count > 0 && q.des != null));
            Assert.All(quests, q => Assert.Contains(int.Parse(q.reward.Split(';')[0]), new[] { 1, 2 }));
            Assert.All(quests, q => Assert.True(Number(q.reward.Split(';')[1]) > 0));

            // Addition props: both kinds, levels 1.. per kind, an Earning level 1, 8-hex colours.
            var props = tables.GetAdditionProp_ItemModelInstance().GetAllElements();
            foreach (AdditionPropType kind in new[] { AdditionPropType.Earning, AdditionPropType.Discount })
            {
                var levels = props.Where(p => p.AdditionType == (int)kind).Select(p => p.Level).ToList();
                Assert.Equal(Enumerable.Range(1, levels.Count), levels);
            }
            Assert.Contains(props, p => p.AdditionType == (int)AdditionPropType.Earning && p.Level == 1);
            Assert.All(props, p => Hex8(p.Color));
            Assert.All(props, p => Assert.InRange(p.Addition, 0f, 0.99f));

            // Two worlds: row 0 is world 1, the others unlock worlds of PlayerPrefsTool.Scenes.
            var scenes = tables.GetScene_OpenModelInstance().GetAllElements();
            Assert.Equal(new[] { 1, 2 }, scenes.Select(s => s.scene));

            // Shop configs: every diamond pack and paid gift points at a Shop_Point and at existing awards.
            var configs = tables.GetShop_ConfigModelInstance().GetAllElements();
            int diamon = (int)Shop_Config.ItemType.DIAMON;
            int gift = (int)Shop_Config.ItemType.GIFT;
            Assert.Contains(configs, c => c.type == diamon);
            foreach (Shop_Config c in configs.Where(c => c.type == diamon || c.type == gift))
            {
                Assert.Equal((int)Shop_Config.BuyType.BuyByPayment, c.getWay);
                Shop_Point point = tables.GetShop_PointModelInstance().GetElementById(c.pointID);
                Assert.NotNull(point);
                Assert.False(string.IsNullOrEmpty(point.pricename) || string.IsNullOrEmpty(point.androidIDs));
                string[] rewards = c.rewardID.Split('|');
                Assert.NotEmpty(rewards);
                foreach (string[] r in rewards.Select(r => r.Split('.')))
                {
                    Item_Award award = tables.GetItem_AwardModelInstance().GetElementById(int.Parse(r[0]));
                    Assert.True(int.Parse(r[1]) > 0);
                    Assert.NotNull(award);
                    Assert.True(c.type != diamon || award.type == (int)ItemType.Diamon);
                }
            }
        }
    }
}
