/*
 * Checks the Android bridge call for an HTTP post with JSON. A malformed message only logs an
 * exception. A proper one posts its fields to the servers' HTTP port as a query string, and the
 * reply is handed back to the Java side's static list.
 */
using System.Collections;
using Xunit;

namespace ElmeTia.Tests
{
    public class JavaSideTests
    {
        [Fact]
        public void APostWithJsonReachesTheServerWithItsFieldsAndTheReplyComesBackToJavaAfterAMalformedOne()
        {
            using (GameSession game = new GameSession())
            {
                Assert.True(game.UntilShown("Btn_GuestLogin"), game.Show());
                // A malformed message is logged and the game goes on.
                game.Do("android AndroidCall_UseHttpPostWithJson notjson");
                // The command runs synchronously, so the exception is already in the log when Do
                // returns.
                Assert.Contains("[Exception]", game.Log);
                string url = "http://127.0.0.1:" + game.Servers.HttpPort + "/http";
                game.Do("android AndroidCall_UseHttpPostWithJson {\"url\":\"" + url + "\",\"order\":\"A7\",\"state\":\"done\"}");
                var java = (IList)game.GetStatic("com.unity3d.player.UnityPlayerActivity", "HttpPostData");
                Assert.True(game.Until(() => java.Count == 1), game.Show());
                Assert.Equal("order=A7&state=done", java[0]);
                // The servers record each post as its path and query.
                Assert.Contains("/http?order=A7&state=done", game.Servers.Posts);
            }
        }
    }
}
