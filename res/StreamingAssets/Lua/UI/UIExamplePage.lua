-- An example Lua screen: its page (UILuaPage) runs Init once, OnOpen on each open, OnClose on close.
UIExamplePage = {}

local function Say(text)
    CS.UnityEngine.Debug.Log('UIExamplePage: ' .. text)
    local page = CS.UnityEngine.GameObject.Find('UIExamplePage')
    if page ~= nil then
        page.transform:Find('TextMessage'):GetComponent('Text').text = text
    end
end

function UIExamplePage.Init()
    Say('Init')
end

function UIExamplePage.OnOpen(arg)
    Say('OnOpen ' .. tostring(arg))
end

function UIExamplePage.OnClose(arg)
    Say('OnClose')
end
