-- 启动器：从Launcher模块的Bundle加载，启动完成后回调C#
LuaLauncher = {}

function LuaLauncher.Startup(callback)
    print("LuaLauncher.Startup")
    callback()
end
