// Stands in for the xLua runtime: a C# handle on a Lua value held in the registry.
namespace XLua
{
    public abstract class LuaBase
    {
        protected internal int luaReference;
        protected internal LuaEnv luaEnv;

        public LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        /// <summary>The reference is released on the next LuaEnv.Tick (finalizers run off the main thread).</summary>
        ~LuaBase()
        {
            luaEnv.Release(luaReference);
        }
    }
}
