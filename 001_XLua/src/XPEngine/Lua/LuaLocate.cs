/*
 * Hands out one ILuaEnv, resolved from DependencyResolver on first use.
 */
namespace XPEngine.Lua
{
    public static class LuaLocate
    {
        static ILuaEnv lua;
        /// <summary>
        /// Lua脚本
        /// </summary>
        public static ILuaEnv Lua { get { return lua ?? (lua = DependencyResolver.GetService<ILuaEnv>()); } }
    }
}
