/*
 * Exposes objects that implement the SDK proxy interface to Lua. __Register adds four instance
 * methods to the type's object metatable and a class table whose call raises an error. Each method
 * callback takes self from stack slot 1, reads its arguments, calls the interface and pushes any
 * result. Arguments are read without type checks. Any C# exception is turned into a Lua error so
 * it never unwinds through the native call.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary> ISDKProxy的Lua绑定 </summary>
    public class XPEngineSDKISDKProxyWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XPEngine.SDK.ISDKProxy);
            // The 4 here is the method count and matches the four RegisterFunc calls below; the
            // zeros mean no metamethods, getters or setters. Only the string form of Set is bound,
            // and ClearHandler is not registered, so Lua can reach neither through this wrapper.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitializeHandler", new LuaCSFunction(_m_InitializeHandler));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Set", new LuaCSFunction(_m_Set));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Get", new LuaCSFunction(_m_Get));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetByte", new LuaCSFunction(_m_GetByte));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // An interface has no constructor, so calling the class table from Lua always raises
            // this error.
            return LuaAPI.luaL_error(L, "XPEngine.SDK.ISDKProxy does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_InitializeHandler(IntPtr L)
        {
            try
            {
                XPEngine.SDK.ISDKProxy self = (XPEngine.SDK.ISDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                self.InitializeHandler();
                return 0;
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error and does not return normally; the return only
                // satisfies the int signature. The message carries the full exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Set(IntPtr L)
        {
            try
            {
                XPEngine.SDK.ISDKProxy self = (XPEngine.SDK.ISDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                // With no type check, lua_tostring turns a number into its text and nil into null,
                // so proxy:Set("k", 5) passes "5" as the value.
                string value = LuaAPI.lua_tostring(L, 3);
                self.Set(key, value);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Get(IntPtr L)
        {
            try
            {
                XPEngine.SDK.ISDKProxy self = (XPEngine.SDK.ISDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                string defaultValue = LuaAPI.lua_tostring(L, 3);
                string result = self.Get(key, defaultValue);
                LuaAPI.lua_pushstring(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetByte(IntPtr L)
        {
            try
            {
                XPEngine.SDK.ISDKProxy self = (XPEngine.SDK.ISDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                string defaultValue = LuaAPI.lua_tostring(L, 3);
                byte[] result = self.GetByte(key, defaultValue);
                // The byte array is pushed as a Lua string, so Lua receives the raw bytes as one
                // string value.
                LuaAPI.lua_pushstring(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
