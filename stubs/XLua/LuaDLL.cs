// Stands in for the xLua runtime: the LuaDLL.Lua calls the wrappers make, handed to KeraLua (Lua 5.4).
using System;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static partial class Lua
    {
        static KeraLua.Lua S(IntPtr L) => KeraLua.Lua.FromIntPtr(L);

        public static int lua_gettop(IntPtr L) => S(L).GetTop();
        public static void lua_settop(IntPtr L, int top) => S(L).SetTop(top);
        public static void lua_pushvalue(IntPtr L, int idx) => S(L).PushCopy(idx);
        public static void lua_remove(IntPtr L, int idx) => S(L).Remove(idx);
        public static LuaTypes lua_type(IntPtr L, int idx) => (LuaTypes)S(L).Type(idx);
        public static bool lua_isnil(IntPtr L, int idx) => S(L).IsNil(idx);
        public static bool lua_isfunction(IntPtr L, int idx) => S(L).IsFunction(idx);
        public static bool lua_toboolean(IntPtr L, int idx) => S(L).ToBoolean(idx);
        public static double lua_tonumber(IntPtr L, int idx) => S(L).ToNumber(idx);
        public static byte[] lua_tobytes(IntPtr L, int idx) => S(L).ToBuffer(idx, false);
        public static void lua_pushboolean(IntPtr L, bool b) => S(L).PushBoolean(b);
        public static void lua_pushnumber(IntPtr L, double n) => S(L).PushNumber(n);
        public static void xlua_pushinteger(IntPtr L, int n) => S(L).PushInteger(n);
        public static void xlua_pushasciistring(IntPtr L, string s) => lua_pushstring(L, s);
        public static void lua_getref(IntPtr L, int reference) => S(L).RawGetInteger(LuaRegistry.Index, reference);
        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errFunc) => (int)S(L).PCall(nArgs, nResults, errFunc);

        /// <summary>A string or number as text (UTF-8); null for other values.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            byte[] bytes = S(L).ToBuffer(idx, false);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static void lua_pushstring(IntPtr L, string s) => lua_pushstring(L, s == null ? null : Encoding.UTF8.GetBytes(s));

        public static void lua_pushstring(IntPtr L, byte[] s)
        {
            if (s == null) S(L).PushNil();
            else S(L).PushBuffer(s);
        }

        /// <summary>Lua 5.4 gives no integer for 2.5, so a float is truncated here.</summary>
        public static int xlua_tointeger(IntPtr L, int idx)
        {
            var l = S(L);
            return l.IsInteger(idx) ? (int)l.ToInteger(idx) : (int)l.ToNumber(idx);
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string s) => S(L).Type(idx) == LuaType.String && lua_tostring(L, idx) == s;

        /// <summary>With the key on top: replaces it by t[key] (metamethods run under pcall); 0 on success.</summary>
        public static int xlua_pgettable(IntPtr L, int idx) => CallHelper(L, idx, "pget", 2, 1);

        /// <summary>With key and value on top: t[key] = value (metamethods run under pcall), both popped; 0 on success.</summary>
        public static int xlua_psettable(IntPtr L, int idx) => CallHelper(L, idx, "pset", 3, 0);

        /// <summary>Calls the Lua helper with the table at idx and the nArgs - 1 values on top, under pcall.</summary>
        static int CallHelper(IntPtr L, int idx, string helper, int nArgs, int nResults)
        {
            var l = S(L);
            idx = l.AbsIndex(idx);
            ObjectTranslatorPool.Instance.Find(L).PushHelper(l, helper);
            l.Insert(-nArgs);
            l.PushCopy(idx);
            l.Insert(-nArgs);
            return (int)l.PCall(nArgs, nResults, 0);
        }

        public static int load_error_func(IntPtr L, int reference)
        {
            lua_getref(L, reference);
            return lua_gettop(L);
        }

        /// <summary>
        /// No longjmp through managed frames: the message is left on top and -1 returned; the
        /// translator's dispatcher turns that into a Lua error raised from Lua code.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            lua_pushstring(L, message);
            return -1;
        }
    }
}
