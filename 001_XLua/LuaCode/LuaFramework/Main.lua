-- 游戏主入口：启动器之后从热更目录加载

function StartGame()
    print("StartGame")
end

-- 每帧更新，time为启动以来的真实秒数
function Update(time)
    RealTime = time
end
