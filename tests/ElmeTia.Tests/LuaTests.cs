/*
 * Opens the example Lua page through the UI manager's Lua extension and checks that the script's
 * Init, OnOpen and OnClose run. Its last argument reaches OnOpen as a string. A chunk that is not
 * Lua is logged, and the page in view stays.
 */
using Xunit;

namespace ElmeTia.Tests
{
    public class LuaTests
    {
        [Fact]
        public void ALuaPageOpenedThroughTheExtensionRunsItsScript()
        {
            using (GameSession game = new GameSession())
            {
                Assert.True(game.UntilShown("Btn_GuestLogin"), game.Show());
                // The last argument, '7', is what the page's OnOpen prints as "OnOpen 7".
                game.Lua("CS.XLuaWay.UI.UIManagerLuaExtension.Instance:OpenPageCoroExtend('UI/Example/UIExamplePage', true, 'UI', 'UIExamplePage', 0, nil, '7')");
                Assert.True(game.UntilShown("[UILuaPage] UIExamplePage"), game.Show());
                Assert.Contains("TextMessage: \"OnOpen 7\"", game.Show());
                Assert.Contains("UIExamplePage: Init", game.Log);

                // A new page (the login page again) closes it: the script's OnClose runs.
                game.Do("android AndroidCall_ToReLogin x");
                Assert.True(game.UntilShown("[UILoginPage]"), game.Show());
                Assert.DoesNotContain("[UILuaPage]", game.Show());
                Assert.Contains("UIExamplePage: OnClose", game.Log);

                // A word reaches the script as a string, not as a name to look up.
                game.Lua("CS.XLuaWay.UI.UIManagerLuaExtension.Instance:OpenPageCoroExtend('UI/Example/UIExamplePage', true, 'UI', 'UIExamplePage', 0, nil, 'seven')");
                Assert.True(game.UntilShown("TextMessage: \"OnOpen seven\""), game.Show());
                game.Do("android AndroidCall_ToReLogin x");
                Assert.True(game.UntilShown("[UILoginPage]"), game.Show());

                // SafeDoString logs the Lua error instead of throwing, so the login page stays up.
                game.Lua("this is not Lua");
                Assert.Contains("XLuaManager, Lua error", game.Log);
                Assert.Contains("[UILoginPage]", game.Show());
            }
        }
    }
}
