-- The Lua host's part, as an example: at start it opens the example Lua screen through
-- UIManagerLuaExtension, as the game's Lua would. Copy it into the persistent Lua folder
-- (run/persistent/Lua/) to run it; the login page replaces the screen, which closes it.
HotfixMain = {}

function HotfixMain.Start()
    CS.XLuaWay.UI.UIManagerLuaExtension.Instance:OpenPageCoroExtend(
        'UI/Example/UIExamplePage', true, 'UI', 'UIExamplePage', 0,
        function(go) CS.UnityEngine.Debug.Log('example page opened: ' .. go.name) end,
        'hello from Lua')
end
