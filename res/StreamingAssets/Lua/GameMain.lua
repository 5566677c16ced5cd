-- The game's Lua entry: StartGame runs GameMain.Start.
GameMain = {}

function GameMain.Start()
    print("GameMain.Start: Lua is running")
end
