/*
 * Runs two end-to-end farm scenarios through a GameSession. Each logs in as a guest, waits for the
 * mailbox window, then opens the farm page through UI commands. It then checks both the rendered
 * UI text and the server-side player state. The first test buys the first creature kind into hole
 * 1 and feeds it; the second sets farm experience to the top level's maxExp before opening the
 * farm.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class FarmTests
    {
        [Fact]
        public void BuyingIntoAnEmptyHolePutsTheCreatureThereAndFeedingRaisesItsWeightAndLowersTheFeedShown()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                // Single() requires exactly one player after guest login, and this object's Score,
                // Creatures and Items are read directly afterwards.
                Player p = game.Servers.State.Players.Single();
                game.Do("click BtnFarm");
                Assert.True(game.UntilShown("[UIFarmSelfPage]"), game.Show());

                game.Do("tap FarmHole1");
                Assert.True(game.UntilShown("[UIWndBuyMonster]"), game.Show());
                var kind = game.Servers.Farm.mList.First();
                // Score is captured before the buy click so the later assertion can check that
                // exactly kind.price was deducted.
                long before = p.Score;
                game.Do("click m_vFarmMonsterInfo/m_btnBuy");
                // Waiting for the creature to appear in the hole makes sure the purchase finished
                // before score and creature state are checked.
                Assert.True(game.UntilShown("FarmHole1/Monster"), game.Show());
                Assert.Equal(before - kind.price, p.Score);
                Assert.Equal(1, p.Creatures.Single().holeID);
                Assert.True(game.UntilShown("m_vSCBar/TextCoin: \"" + p.Score + "\""), game.Show());

                var feed = game.Servers.Farm.feedList.First();
                game.Do("click Feed1/m_btnClick");
                game.Do("tap FarmHole1");
                Assert.True(game.UntilShown("[UIWndFeedItemNumSelect]"), game.Show());
                game.Do("click m_btnAdd");
                game.Do("click m_btnOK");
                // Polling for any weight gain waits for the feeding to land before the exact
                // values are asserted.
                Assert.True(game.Until(() => p.Creatures.Single().weight > kind.baseWeight), game.Show());
                // One press of m_btnAdd makes the amount two, so weight rises by 2 * addWeight and
                // the item count, expected to start at 20, falls to 18.
                Assert.Equal(kind.baseWeight + 2 * feed.addWeight, p.Creatures.Single().weight);
                Assert.Equal(20 - 2, p.Items[feed.itemID]);
                // The picker closes and the feed bar shows what is left.
                Assert.True(game.UntilShown("Feed1/m_tmpuNum: \"<sprite=1><sprite=8>\""), game.Show());
                Assert.True(game.Until(() => !game.Show().Contains("[UIWndFeedItemNumSelect]")), game.Show());
                Assert.DoesNotContain("[Exception]", game.Log);
            }
        }

        [Fact]
        public void AFarmPastItsTopLevelOpensAtThatLevelWithItsHoles()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                var top = game.Servers.Farm.expList.Last();
                // Setting FarmExp to the last expList entry's maxExp puts the player at that
                // level's upper bound, where the page is expected to show that entry's level.
                p.FarmExp = top.maxExp;
                game.Do("click BtnFarm");
                Assert.True(game.UntilShown("[UIFarmSelfPage]"), game.Show());
                Assert.True(game.UntilShown("m_textLv: \"" + top.level + "\""), game.Show());
                // Tapping the hole named by the top level's last holeID checks that this level's
                // holes exist and open the buy window.
                game.Do("tap FarmHole" + top.holeID.Last());
                Assert.True(game.UntilShown("[UIWndBuyMonster]"), game.Show());
                Assert.DoesNotContain("[Exception]", game.Log);
            }
        }
    }
}
