/*
 * Checks the ranking list against the players the servers hold, and shows that a settings switch
 * persists across a new start. That second start reuses the same install folder and servers in a
 * fresh load context, so only what the program wrote to disk can carry the setting over.
 */
using System.Linq;
using ElmeTia.Servers;
using Xunit;

namespace ElmeTia.Tests
{
    public class RankingSettingsTests
    {
        [Fact]
        public void TheRankingListShowsTheServersPlayersInOrderWithThePlayersOwnRank()
        {
            using (var servers = GameSession.StartServers())
            using (GameSession game = new GameSession(servers))
            {
                // Seeds three other players on the servers with scores of 50000, 30000 and 10000
                // before the guest logs in.
                foreach (long score in new long[] { 50000, 30000, 10000 })
                    servers.State.PlayerFor("other" + score, "m" + score).Score = score;
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                // The guest is the one player whose Session starts with "s".
                Player me = servers.State.Players.Single(p => p.Session.StartsWith("s"));

                game.Do("click UIWidgetRankingListMicro/BtnOpen");
                Assert.True(game.UntilShown("[UIWidgetRankingListShow]"), game.Show());
                string shown = game.Show();
                // Calling PlayerFor with the same arguments gives back the player seeded above.
                Player first = servers.State.PlayerFor("other50000", "m50000");
                Assert.Contains("Rank1/TextNickName: \"" + first.NickName + "\"", shown);
                // Ranks 1 to 3 show an icon image, and from rank 4 on a number image.
                Assert.Contains("Rank1/ImageRankIcon: image RankIcon1", shown);
                // The guest must rank third, so its score has to fall between 30000 and 10000.
                Assert.Contains("Rank3/TextNickName: \"" + me.NickName + "\"", shown);
                Assert.Contains("Rank4/ImageRankNum: image RankNum4", shown);
                Assert.Contains("MainUserInRankGO", shown);
                // The player's own rank, 3, is shown as sprite 3.
                Assert.Contains("VCNMainUserRankNum/text: \"<sprite=3>\"", shown);
            }
        }

        [Fact]
        public void ASwitchTurnedOffStaysOffAfterANewStart()
        {
            using (var servers = GameSession.StartServers())
            {
                string dir;
                using (GameSession game = new GameSession(servers))
                {
                    // The folder is kept so the second session starts as the same install.
                    dir = game.Dir;
                    game.LoginAsGuest();
                    game.Do("click BtnSetting");
                    Assert.True(game.UntilShown("VSTMusic/Right_GO"), game.Show());
                    game.Do("click VSTMusic/BtnSwitch");
                    // Right_GO marks the switch on and Left_GO marks it off.
                    Assert.True(game.UntilShown("VSTMusic/Left_GO"), game.Show());
                }
                // A new GameSession loads the program afresh with new statics, so only files under
                // dir can keep the switch off.
                using (GameSession again = new GameSession(servers, dir))
                {
                    again.LoginAsGuest();
                    again.Do("click BtnSetting");
                    Assert.True(again.UntilShown("[UIWndAppSetting]"), again.Show());
                    Assert.Contains("VSTMusic/Left_GO", again.Show());
                    // Sound effects stay on: only the music switch was changed.
                    Assert.Contains("VSTSoundEffect/Right_GO", again.Show());
                }
            }
        }
    }
}
