/*
 * Drives a guest through the climbing tower against locally started servers and checks both ends
 * of a level. StartLevel1 logs in, opens the tower room and enters the first level once it shows
 * as enterable, stopping at the countdown widget. The tests then read the server's Player record
 * for the outcome and the screen text from Show for what the client displays. TowerSeconds is set
 * on the servers to decide whether the level can still be won or runs out.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class ClimbTowerTests
    {
        /// <summary>
        /// Path of the enter button on the first level item in the room page.
        /// </summary>
        private const string Level1 = "m_itemPrefab(Clone)#1/Level1/m_btnEnter";

        private static void StartLevel1(GameSession game)
        {
            game.LoginAsGuest();
            game.Do("click BtnClimbTower");
            Assert.True(game.UntilShown("[UIClimbTowerRoomPage]"), game.Show());
            Assert.True(game.UntilShown("Level1/m_image: image m_canEnter"), game.Show());
            game.Do("click " + Level1);
            Assert.True(game.UntilShown("[UIWidgetClimbCountDown]"), game.Show());
        }

        [Fact]
        public void ALevelWonPaysThePrizeOnceAndMovesThePlayerToTheNextLevelInTheLevelsAndRankings()
        {
            using (var servers = GameSession.StartServers())
            using (GameSession game = new GameSession(servers))
            {
                servers.TowerSeconds = 600;
                StartLevel1(game);
                Player p = servers.State.Players.Single();
                Assert.True(game.Until(() =>
                {
                    // Each time the condition is polled, this taps every hole in turn and stops as
                    // soon as the server moves the player to scene 2.
                    for (int h = 1; h <= ServerHost.Holes && p.TowerScene == 1; h++) game.Do("tap Hole" + h);
                    return p.TowerScene == 2;
                }, 60), game.Show());
                Assert.True(game.UntilShown("[UIWidgetClimbTowerLevelSuccess]"), game.Show());
                // The prize is counted once: the page ends at the server's coins.
                Assert.True(game.UntilShown("m_viewMPI/Score: \"" + p.Score + "\""), game.Show() + "\nserver: " + p.Score);

                game.Do("click m_btnGameMenu");
                game.Do("click UIBtn_Exit");
                Assert.True(game.UntilShown("[UIClimbTowerRoomPage]"), game.Show());
                Assert.True(game.UntilShown("Level2/m_image: image m_canEnter"), game.Show());
                Assert.Contains("Level1/m_image: image m_passState", game.Show());
                game.Do("click UIWidgetClimbTowerRankingListMicro/BtnOpen");
                Assert.True(game.UntilShown("TodayList/Rank1/TextLevel: \"第2关\""), game.Show());
            }
        }

        [Fact]
        public void ALevelLostOffersReplay()
        {
            using (var servers = GameSession.StartServers())
            using (GameSession game = new GameSession(servers))
            {
                servers.TowerSeconds = 2;
                StartLevel1(game);
                Assert.True(game.UntilShown("[UIWidgetClimbTowerLevelFail]"), game.Show());
                Assert.Equal(1, servers.State.Players.Single().TowerScene);
                // Raised again before the replay so the replayed level does not run out at once
                // and bring the fail widget back.
                servers.TowerSeconds = 600;
                Assert.True(game.UntilShown("m_btnReplay: button"), game.Show());
                game.Do("click m_btnReplay");
                var received = game.Servers.Games[3].Received;
                // The replay shows up as a second receipt of code 0x020103 at the fourth game
                // server. The list is counted under a lock on itself.
                Assert.True(game.Until(() => { lock (received) return received.Count(c => c == 0x020103) >= 2; }), game.Show());
                Assert.True(game.Until(() => !game.Show().Contains("[UIWidgetClimbTowerLevelFail]")), game.Show());
                Assert.Contains("m_tmpTextLevel: \"1\"", game.Show());
            }
        }
    }
}
