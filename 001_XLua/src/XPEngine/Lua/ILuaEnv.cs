using System;
using XLua;

namespace XPEngine.Lua
{
    /// <summary>
    /// Lua环境接口
    /// </summary>
    public interface ILuaEnv
    {
        /// <summary>
        /// Lua虚拟机
        /// </summary>
        LuaEnv LuaEnv { get; }

        /// <summary>
        /// 初始化
        /// </summary>
        void InitEnv();

        /// <summary>
        /// 启动Launcher
        /// </summary>
        void StartLauncher(Action pCallBack);

        /// <summary>
        /// 开始游戏
        /// </summary>
        void StartGame();

        /// <summary>
        /// 垃圾回收
        /// </summary>
        void GCCollect();

        /// <summary>
        /// 执行Lua上下文
        /// </summary>
        LuaTable DoLuaContext(LuaTable tbl, string luaFile);

        /// <summary>
        /// 执行Lua上下文字符串
        /// </summary>
        LuaTable DoStringLuaContext(LuaTable tbl, string luaFile, string context);

        /// <summary>
        /// 导入Lua文件
        /// </summary>
        object[] Require(string luaFile);

        /// <summary>
        /// 执行Lua字符串
        /// </summary>
        object[] DoString(string context);
    }
}
