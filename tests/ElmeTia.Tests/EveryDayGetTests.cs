/*
 * Plays the daily rewards and VIP windows as a guest and checks the server's Player record against
 * the screen. Server state is changed under Link.StateLock and pushed to the client with
 * PushScore. The test then clicks through the EveryDayGet tabs: VIP salary, sign-in award and
 * benefit coins. The second test pages the VIP info window and opens the store from it.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class EveryDayGetTests
    {
        [Fact]
        public void TheVipSalaryIsGrantedOnceASignedDayIsMarkedTakenAndABenefitClaimGreysItsButton()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                lock (Link.StateLock)
                {
                    // Member order 1 makes the player VIP1, and the salary row then offers its Get
                    // sprite.
                    p.MemberOrder = 1;
                    game.Servers.PushScore(p);
                }
                game.Do("click BtnEveryDayGet");
                Assert.True(game.UntilShown("m_VIPSalary/VIP1/ImageBtn: image SpriteGet"), game.Show());
                long before = p.Score;
                game.Do("click VIP1/BtnGet");
                Assert.True(game.UntilShown("[UIwidgetGetItems]"), game.Show());
                Assert.Equal(before + 1000, p.Score);
                Assert.True(game.UntilShown("m_VIPSalary/VIP1/ImageBtn: image SpriteHasGeted"), game.Show());

                // Counts claims of code 0x000402 at the login server, so a second click can be
                // shown to send none and pay nothing.
                int claims = game.Servers.Login.Received.Count(c => c == 0x000402);
                game.Do("click VIP1/BtnGet");
                game.Wait(1f);
                Assert.Equal(claims, game.Servers.Login.Received.Count(c => c == 0x000402));
                Assert.Equal(before + 1000, p.Score);

                game.Do("click TabSignAward/BtnClick");
                Assert.True(game.UntilShown("Day1/m_textAward: \"200\""), game.Show());
                Assert.DoesNotContain("Day1/m_imageSigned", game.Show());
                game.Do("click Day1/m_btnGet");
                Assert.True(game.UntilShown("Day1/m_imageSigned"), game.Show());
                Assert.Equal(1, p.SignedDays);

                // Benefit coins: under the line the button offers Get; a claim tops the coins up
                // and the button follows the new total.
                lock (Link.StateLock)
                {
                    p.Score = 1000;
                    game.Servers.PushScore(p);
                }
                // Waiting for the bar to show 1000 makes sure the client has the new total before
                // the benefit tab is opened.
                Assert.True(game.UntilShown("VScoreBar/TextCoin: \"1000\""), game.Show());
                game.Do("click TabBenefitScoreCoin/BtnClick");
                Assert.True(game.UntilShown("CurVISBtn/ImageBtn: image SpriteGet"), game.Show());
                game.Do("click CurVISBtn/BtnGet");
                Assert.True(game.UntilShown("CurVISBtn/ImageBtn: image SpriteGrey"), game.Show());
                // After the claim, coins plus insured coins come to 6000, whatever their split.
                Assert.Equal(6000, p.Score + p.Insure);
            }
        }

        [Fact]
        public void TheVipInfoWindowPagesToItsLastPageAndPayOpensTheStore()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                game.Do("click BtnVIPInfos");
                Assert.True(game.UntilShown("VIP1: image VIP1"), game.Show());
                Assert.DoesNotContain("BtnLeft", Window(game));
                // Four clicks from VIP1 reach VIP5, the last page.
                for (int i = 0; i < 4; i++) game.Do("click UIWndVIPInfos/BtnRight");
                Assert.True(game.UntilShown("VIP5: image VIP5"), game.Show());
                Assert.DoesNotContain("BtnRight", Window(game));
                game.Do("click UIWndVIPInfos/BtnPay");
                Assert.True(game.UntilShown("[UIWndStore]"), game.Show());
            }
        }

        /// <summary>
        /// Cuts the screen text down to the VIP info window's own lines, from its header to the
        /// next line that starts with a bracket.
        /// </summary>
        private static string Window(GameSession game) { return game.Show().Split("[UIWndVIPInfos]")[1].Split("\n[")[0]; }
    }
}
