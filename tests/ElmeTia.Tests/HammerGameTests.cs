/*
 * Plays inside a room against servers run in-process, then checks the client against the servers'
 * own state: the player list, the link to game server 0 and room 100's seats. EnterRoom takes a
 * new guest from the login page to a room with holes on the map. TapUntil taps holes until a
 * condition holds. Each test reads or sets server state while the client keeps running frames.
 * Those writes are taken under Link.StateLock.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class HammerGameTests
    {
        /// <summary>
        /// Fails the test through Assert unless both the game page and at least one hole object
        /// show, so later taps always have something to hit.
        /// </summary>
        private static void EnterRoom(GameSession game)
        {
            game.LoginAsGuest();
            game.Do("click BtnEnter01");
            Assert.True(game.UntilShown("[UIBasicGamePage]"), game.Show());
            // The page can show before its map is built, so this waits for the holes separately.
            Assert.True(game.UntilShown("BGManager/GameMap/Hole"), game.Show());
        }

        /// <summary>Taps every hole until the condition holds.</summary>
        private static bool TapUntil(GameSession game, System.Func<bool> cond)
        {
            // Each frame of Until runs one sweep over all holes, for up to 30 real seconds. A
            // sweep stops early once the condition holds.
            return game.Until(() =>
            {
                // Holes are numbered from 1 up to ServerHost.Holes inclusive, so every hole the
                // servers place is tried in each sweep.
                for (int h = 1; h <= ServerHost.Holes && !cond(); h++) game.Do("tap Hole" + h);
                return cond();
            }, 30);
        }

        [Fact]
        public void TappingAMonsterSendsUserFireAndTheCatchPaysWhatTheServerComputed()
        {
            using (GameSession game = new GameSession())
            {
                EnterRoom(game);
                // Single holds because this session started its own servers, and the guest is
                // their only player.
                Player p = game.Servers.State.Players.Single();
                Link room = game.Servers.Games[0];
                // Taps until the room's game link has received command 0x020000 at least once.
                Assert.True(TapUntil(game, () => room.Received.Contains(0x020000)), game.Show());

                // Hits go on until one catches: the score shown is then the server's.
                long before = p.Score;
                // before is read after the first hit went out. A higher server score then means a
                // later hit caught something.
                Assert.True(TapUntil(game, () => p.Score > before), game.Show());
                // (A hit still on its way may move it once more.)
                Assert.True(game.Until(() => game.Show().Contains("m_viewMPI/Score: \"" + p.Score + "\"")), game.Show() + "\nserver: " + p.Score);
            }
        }

        [Fact]
        public void WithTooFewCoinsAHitSendsNothing()
        {
            using (GameSession game = new GameSession())
            {
                EnterRoom(game);
                Player p = game.Servers.State.Players.Single();
                Seat seat = game.Servers.Rooms[100].Seats.Single();
                // Takes the same lock as the servers' own code, so the score change and the
                // message go out together.
                lock (Link.StateLock)
                {
                    p.Score = 0;
                    // Zeroes the score on the server and pushes it to this client as command
                    // 0x01FF01 over its seat's connection, keeping insure and present as they are.
                    seat.Conn.Send(0x01FF01, new gameServer.misc.s2c.UserScore { userID = p.UserID, score = 0, insure = p.Insure, present = p.Present });
                }
                // Waits for the client to show 0, so the taps below surely meet an empty purse.
                Assert.True(game.UntilShown("m_viewMPI/Score: \"0\""), game.Show());
                // Taps until the client says its coins are too few for this hammer multiplier.
                Assert.True(TapUntil(game, () => game.Show().Contains("当前金币不足以使用该倍数的锤子")), game.Show());
                // No hit may have reached the game link at all, which proves the client refused
                // locally.
                Assert.DoesNotContain((uint)0x020000, game.Servers.Games[0].Received);
            }
        }

        [Fact]
        public void AQuickStartSeatsAtTheTypedTableOnlyOnceAndNextTableMovesOn()
        {
            // Table 3 and chair 2 are typed into the quick-start fields before the start button is
            // pressed.
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                game.Do("type UIIF_Table 3");
                game.Do("type UIIF_Chair 2");
                game.Do("click UIBtn_QuickStartGame");
                // The room board must name table 3 of the beginners' room, as typed.
                Assert.True(game.UntilShown("UITextRoomBoard: \"新手场 第3桌\""), game.Show());
                game.Do("click m_btnGameMenu");
                game.Do("click UIBtn_NextTable");
                // After Next Table from the game menu, the board shows table 0 and not the typed 3
                // again.
                Assert.True(game.UntilShown("UITextRoomBoard: \"新手场 第0桌\""), game.Show());
            }
        }

        [Fact]
        public void ANewcomersBetShowsToThoseSeatedAndAGiftToTheirSeatCostsItsPriceAndReachesThem()
        {
            // Both sessions share one set of servers. Disposal stops them only after both sessions
            // have quit, since sessions given servers never stop them.
            using (var servers = GameSession.StartServers())
            using (GameSession a = new GameSession(servers))
            using (GameSession b = new GameSession(servers, deviceId: "second-device"))
            {
                EnterRoom(a);
                EnterRoom(b);
                // The first guest is named 游客1001, so pb is the second guest, the one signed in on
                // b.
                Player pb = servers.State.Players.Single(p => p.NickName != "游客1001");
                Assert.True(b.UntilShown("/m_uiUserName: \"游客1001\""), b.Show());
                // Takes the seat's path from b's view of the first guest, e.g. the line "
                // X/m_uiUserName: "游客1001"" gives "X".
                string seat = b.Show().Split('\n').First(l => l.Contains("/m_uiUserName: \"游客1001\"")).Trim().Split('/')[0];
                long before = pb.Score;
                // Those seated first see the newcomer's bet.
                Assert.True(a.UntilShown("/m_uiHammerMult: \"1\""), a.Show());

                // b opens the seated first guest's info and sends them a gift from there.
                b.Do("click " + seat + "/BtnOpenInfo");
                Assert.True(b.UntilShown("Gift2/m_textScoreCoin: \"500\""), b.Show());
                b.Do("click Gift2/m_btnUse");
                // The price is taken from the sender pb. A 500 gift on a score of 10000 leaves
                // 9500 on the server, and the client must then show that same value.
                Assert.True(b.Until(() => pb.Score == before - 500), b.Show());
                Assert.True(b.UntilShown("m_viewMPI/Score: \"" + (before - 500) + "\""), b.Show());
                // a's log must load an asset under UI/GameCharm/CharmItemFX/, which shows the gift
                // arrived on the receiver's side.
                Assert.True(a.Until(() => a.Log.Contains("UI/GameCharm/CharmItemFX/")), a.Log);
                // Lets the effect run for a second, so an exception raised while it plays also
                // fails the test.
                a.Wait(1);
                Assert.DoesNotContain("[Exception]", a.Log);
            }
        }
    }
}
