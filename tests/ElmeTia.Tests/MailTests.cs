/*
 * Takes a mail's award through the mailbox and checks the server's record: the score grows by the
 * mail's gold and the mail goes away. A second take fails once that mail has been removed on the
 * server, and the score stays the same.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class MailTests
    {
        [Fact]
        public void TakingAMailsAwardGrantsItAndRemovesItAndASecondTakeIsRefused()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                Player p = game.Servers.State.Players.Single();
                // The first mail with a nonzero mailType is the one the first list item opens and
                // takes.
                var mail = p.Mails.First(m => m.mailType != 0);
                long before = p.Score;

                // "#1" picks the first item of that name in the list.
                game.Do("click UIItemPrefab(Clone)#1/BtnOpen");
                Assert.True(game.UntilShown("[UIWndMailContent]"), game.Show());
                game.Do("click BtnGet");
                Assert.True(game.UntilShown("[UIwidgetGetItems]"), game.Show());
                // The server has already paid once the items widget shows. From a score of 1000
                // and gold of 200, it must read 1200.
                Assert.Equal(before + mail.gold, p.Score);
                Assert.DoesNotContain(mail, p.Mails);
                Assert.True(game.UntilShown("VScoreBar/TextCoin: \"" + p.Score + "\""), game.Show());

                // The other mail is taken elsewhere first: the server refuses this take.
                var other = p.Mails.First(m => m.mailType != 0);
                game.Do("click BtnMailBox");
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                // The mailbox reopened from home no longer lists the taken mail's title.
                Assert.DoesNotContain(mail.title, game.Show());
                // Only one award mail is left, so the item name needs no index.
                game.Do("click UIItemPrefab(Clone)/BtnOpen");
                Assert.True(game.UntilShown("[UIWndMailContent]"), game.Show());
                // The mail is removed under the servers' lock while its window is open, so the Get
                // below asks for a mail that is gone.
                lock (Link.StateLock) p.Mails.Remove(other);
                long after = p.Score;
                game.Do("click BtnGet");
                Assert.True(game.UntilShown("请求失败"), game.Show());
                // The refused take leaves the score as it was before the click.
                Assert.Equal(after, p.Score);
            }
        }
    }
}
