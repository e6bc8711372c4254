// Stands in for the xLua runtime: a Lua table seen from C#.
using KeraLua;

namespace XLua
{
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>The raw value under key, converted to T (nil gives default).</summary>
        public T Get<T>(string key)
        {
            var l = Push(key);
            try
            {
                luaEnv.translator.Get(luaEnv.L, -1, out T v);
                return v;
            }
            finally
            {
                l.Pop(2);
            }
        }

        public bool ContainsKey(string key)
        {
            var l = Push(key);
            bool found = !l.IsNil(-1);
            l.Pop(2);
            return found;
        }

        KeraLua.Lua Push(string key)
        {
            var l = KeraLua.Lua.FromIntPtr(luaEnv.L);
            l.RawGetInteger(LuaRegistry.Index, luaReference);
            LuaDLL.Lua.lua_pushstring(luaEnv.L, key);
            l.RawGet(-2);
            return l;
        }
    }
}
