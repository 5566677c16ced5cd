using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class EveryDayGetTests
    {
        [Fact]
        public void TheVipSalaryIsGrantedOnceAndASignedDayIsMarkedTaken()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                lock (Link.StateLock)
                {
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
            }
        }
    }
}
