/*
 * Covers the guest login: home shows the server's name and coins, a server-dropped link leads back
 * to login, and nothing is sent while the agreement is unticked.
 */
using System.Linq;
using Xunit;

namespace ElmeTia.Tests
{
    public class LoginTests
    {
        [Fact]
        public void GuestLoginReachesHomeWithThePlayersNameAndCoins()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Servers.Player p = game.Servers.State.Players.Single();
                Assert.True(game.UntilShown("\"" + p.NickName + "\""), game.Show());
                string home = game.Show();
                Assert.Contains("VScoreBar/TextCoin: \"" + p.Score + "\"", home);
                Assert.Contains("VGiftBar/TextCoin: \"" + p.Present + "\"", home);
                // The login link must have received command 0x000100.
                Assert.Contains((uint)0x000100, game.Servers.Login.Received);
            }
        }

        [Fact]
        public void ALoginLinkTheServerClosesIsSeenAtOnceAndItsBoxLeadsBackToLogin()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                // Asks the servers to close this player's login link, keyed by its GameID.
                game.Servers.Command("drop " + game.Servers.State.Players.Single().GameID);
                // Well within the link's 20 s heartbeat: the closed socket itself is noticed.
                Assert.True(game.UntilShown("已经失去了和服务器的连接，需要重新登录", 5f), game.Show());
                game.Do("click BtnOK");
                // The box's OK goes back to the login page.
                Assert.True(game.UntilShown("Btn_GuestLogin"), game.Show());
            }
        }

        [Fact]
        public void WithTheAgreementUntickedNothingIsSent()
        {
            using (GameSession game = new GameSession())
            {
                Assert.True(game.UntilShown("Btn_GuestLogin"), game.Show());
                game.Do("click Btn_GuestLogin");
                Assert.True(game.UntilShown("请阅读并同意《游戏许可及服务协议》"), game.Show());
                // Waits a second of game time, so a send that would come late still shows below.
                game.Wait(1f);
                Assert.Empty(game.Servers.Login.Received);
                // Neither a message nor even a connection reached the login server.
                Assert.Empty(game.Servers.Login.Conns);
            }
        }
    }
}
