/*
 * Covers launch: the login page shows once the version reply arrives, and with no platform server
 * a retry box appears instead.
 */
using Xunit;

namespace ElmeTia.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void LaunchOpensTheLoginPageAfterTheVersionReply()
        {
            using (GameSession game = new GameSession())
            {
                Assert.True(game.UntilShown("Btn_GuestLogin"), game.Show());
                string shown = game.Show();
                Assert.Contains("[UILoginPage]", shown);
                // The agreement toggle starts unticked.
                Assert.Contains("ToggleRead: toggle off", shown);
            }
        }

        [Fact]
        public void WithNoPlatformServerTheRetryBoxShowsAndRetries()
        {
            using (GameSession game = new GameSession(platformUp: false))
            {
                Assert.True(game.UntilShown("连接服务器失败"), game.Show());
                game.Do("click BtnOK");
                // Pressing OK retries the connection, which fails again and shows the box again.
                // The login page never opens.
                Assert.True(game.UntilShown("连接服务器失败"), game.Show());
                Assert.DoesNotContain("[UILoginPage]", game.Show());
            }
        }
    }
}
