/*
 * Drives a guest session through the safe box and the gift-coin exchange, checking each step both
 * on screen and in the server's Player record. A deposit must move 5000 from Score to Insure. A
 * withdrawal larger than the server-side balance must change nothing. The exchange must empty
 * Present and credit Score once, then be refused.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class SafeBoxTests
    {
        [Fact]
        public void ADepositMovesCoinsIntoTheBoxAnOverdrawChangesNothingAndGiftCoinsExchangeAtTheShownRate()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                long coins = p.Score;

                game.Do("click BtnSafeBox");
                Assert.True(game.UntilShown("[UIWndSafeBox]"), game.Show());
                game.Do("type SliderSaveCoin 5000");
                game.Do("click BtnSaveCoin");
                Assert.True(game.UntilShown("TextUserBankCoin: \"5000\""), game.Show());
                Assert.Equal(coins - 5000, p.Score);
                Assert.Equal(5000, p.Insure);

                // The box holds less now than the window last heard (spent elsewhere).
                lock (Link.StateLock) p.Insure = 1000;
                game.Do("type SliderGetCoin 5000");
                game.Do("click BtnGetCoin");
                Assert.True(game.UntilShown("没有足够的金币"), game.Show());
                Assert.Equal(1000, p.Insure);
                Assert.Equal(coins - 5000, p.Score);

                // The gift coins exchange at the rate the window shows; with none left it is refused.
                game.Do("close UIWndSafeBox");
                game.Do("click BtnExchangeScoreCoin");
                Assert.True(game.UntilShown("TextScoreCoin: \"10000\""), game.Show());
                game.Do("click BtnExchange");
                // Score was coins - 5000 after the deposit, and adding the 10000 shown gives coins
                // + 5000.
                Assert.True(game.UntilShown("VScoreBar/TextCoin: \"" + (coins + 5000) + "\""), game.Show());
                Assert.Equal(0, p.Present);
                game.Do("click BtnExchange");
                Assert.True(game.UntilShown("请求失败"), game.Show());
                Assert.Equal(coins + 5000, p.Score);
            }
        }
    }
}
