-- The game's Lua entry: StartGame runs GameMain.Start. (Resource version 1.0.1.)
GameMain = {}

function GameMain.Start()
    print("GameMain.Start: Lua is running, resources 1.0.1")
end
