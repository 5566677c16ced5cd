/*
 * Walks a guest through the first-pay pack three times: billed but unpaid, then an unpaid notify
 * posted from the Java stub, then a paid purchase. Payment traffic is read from static lists on
 * the UnityPlayerActivity stub, and grants are read from the server's Player and Product records.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class StoreTests
    {
        [Fact]
        public void UnpaidGrantsNothingAndAPaidPurchaseGrantsPopsTheRewardsAndHidesTheOneTimePack()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                long before = p.Score;

                game.Do("click BtnFirstPay");
                Assert.True(game.UntilShown("[UIWndPayGiftPack]"), game.Show());
                game.Do("click BtnBuy");
                var billed = (System.Collections.IList)game.GetStatic("com.unity3d.player.UnityPlayerActivity", "PayOrders");
                // The one-second wait gives any wrong grant time to land before Score and Bought
                // are checked.
                Assert.True(game.Until(() => billed.Count == 1), game.Show());
                game.Wait(1f);
                Assert.Equal(before, p.Score);
                Assert.Empty(p.Bought);

                // The order's notify address, posted from the Java side, gets nothing paid.
                string paid = "http://127.0.0.1:" + game.Servers.HttpPort + "/paid";
                // Uses the ID of the order just created, so the server sees a known order that was
                // never paid.
                game.Do("android AndroidCall_UseHttpPostWithJson {\"url\":\"" + paid + "\",\"orderID\":\"" + game.Servers.Orders.Last().ID + "\"}");
                var java = (System.Collections.IList)game.GetStatic("com.unity3d.player.UnityPlayerActivity", "HttpPostData");
                Assert.True(game.Until(() => java.Count == 1), game.Show());
                Assert.Equal("unpaid", java[0]);
                Assert.Equal(before, p.Score);

                // Both the Java stub and the servers are switched, so the next purchase completes
                // as paid.
                game.SetStatic("com.unity3d.player.UnityPlayerActivity", "PaysForTest", true);
                game.Servers.PaysForTest = true;
                game.Do("click BtnFirstPay");
                game.Do("click BtnBuy");
                Assert.True(game.UntilShown("[UIwidgetGetItems]"), game.Show());
                Product pack = game.Servers.Products.Single(x => x.ID == 100);
                Assert.Equal(before + pack.Gold, p.Score);
                // Polled, because the pack's button may leave the screen only after the rewards
                // pop.
                Assert.True(game.Until(() => !game.Show().Contains("BtnFirstPay")), game.Show());
                Assert.Contains("BtnNewPlayerBuy", game.Show());
            }
        }
    }
}
