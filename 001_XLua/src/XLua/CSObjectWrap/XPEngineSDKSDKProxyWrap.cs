/*
 * Lets Lua create and drive the concrete SDK proxy through a constructor and seven instance
 * methods, one of which sets a listener. Set, Get and GetByte check the argument count and types
 * so a call may omit the trailing string, matching the optional parameters in C#. The other
 * methods read their arguments without checks. Each callback takes self from stack slot 1 and
 * forwards to the SDKProxy instance, which hands key/value work to its inner ISDKProxy. Each
 * pushes at most one result, and bad arguments and C# exceptions both end in luaL_error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary> SDKProxy的Lua绑定 </summary>
    public class XPEngineSDKSDKProxyWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XPEngine.SDK.SDKProxy);
            // Seven is the method count and equals the RegisterFunc calls below; no getters,
            // setters or metamethods are registered.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSDKListener", new LuaCSFunction(_m_SetSDKListener));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Set", new LuaCSFunction(_m_Set));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Get", new LuaCSFunction(_m_Get));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetByte", new LuaCSFunction(_m_GetByte));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "QuitGame", new LuaCSFunction(_m_QuitGame));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeviceNotch", new LuaCSFunction(_m_DeviceNotch));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDeviceId", new LuaCSFunction(_m_GetDeviceId));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary> 参数为nil或字符串 </summary>
        private static bool IsStringOrNil(IntPtr L, int index)
        {
            // Accepts nil or a true string only. A number fails the LUA_TSTRING test even though
            // lua_tostring could convert it, so proxy:Set("k", 5) is rejected.
            return LuaAPI.lua_isnil(L, index) || LuaAPI.lua_type(L, index) == LuaTypes.LUA_TSTRING;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When no arguments are given, only the class table is on the stack, so top 1
                // means a plain constructor call. Creating the instance runs SDKProxy's
                // constructor, which picks the editor or device proxy and initializes its handler.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    XPEngine.SDK.SDKProxy instance = new XPEngine.SDK.SDKProxy();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.SDK.SDKProxy constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetSDKListener(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)translator.FastGetCSObj(L, 1);
                // Converts the Lua value in slot 2 into an Action<string>; SDKProxy stores it
                // under SDKKey.SDKCallBack through its inner proxy.
                Action<string> listener = translator.GetDelegate<Action<string>>(L, 2);
                self.SetSDKListener(listener);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Set(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int top = LuaAPI.lua_gettop(L);
                // Overloads are chosen by stack height: top 3 is self, key and value. For example,
                // proxy:Set("k", "v") has top 3 and calls Set("k", "v").
                if (top == 3 && IsStringOrNil(L, 2) && IsStringOrNil(L, 3))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    string value = LuaAPI.lua_tostring(L, 3);
                    self.Set(key, value);
                    return 0;
                }
                // Top 2 means the value was left out, so null is passed just as the C# default
                // would be: proxy:Set("k") calls Set("k", null).
                if (top == 2 && IsStringOrNil(L, 2))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    self.Set(key, null);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when neither branch matched, such as with a number key or four arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.SDK.SDKProxy.Set!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Get(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int top = LuaAPI.lua_gettop(L);
                // Same count-based dispatch as Set; proxy:Get("k", "d") passes "d" as the default.
                if (top == 3 && IsStringOrNil(L, 2) && IsStringOrNil(L, 3))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    string defaultValue = LuaAPI.lua_tostring(L, 3);
                    string result = self.Get(key, defaultValue);
                    LuaAPI.lua_pushstring(L, result);
                    return 1;
                }
                // proxy:Get("k") has top 2 and passes a null default.
                if (top == 2 && IsStringOrNil(L, 2))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    string result = self.Get(key, null);
                    LuaAPI.lua_pushstring(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.SDK.SDKProxy.Get!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetByte(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int top = LuaAPI.lua_gettop(L);
                if (top == 3 && IsStringOrNil(L, 2) && IsStringOrNil(L, 3))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    string defaultValue = LuaAPI.lua_tostring(L, 3);
                    byte[] result = self.GetByte(key, defaultValue);
                    // The returned bytes go to Lua as a single string value.
                    LuaAPI.lua_pushstring(L, result);
                    return 1;
                }
                // An omitted default becomes null, as in Get.
                if (top == 2 && IsStringOrNil(L, 2))
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    byte[] result = self.GetByte(key, null);
                    LuaAPI.lua_pushstring(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.SDK.SDKProxy.GetByte!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_QuitGame(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Calls Application.Quit through the proxy; nothing is pushed back.
                self.QuitGame();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_DeviceNotch(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // The result comes from the screen's height-to-width ratio. For 2340×1080 the
                // ratio is about 2.17, which is at least 1.97, and the height 2340 is at least
                // 1.9, so true is pushed. For 1920×1080 the ratio is about 1.78, so false is
                // pushed.
                bool result = self.DeviceNotch();
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetDeviceId(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKProxy self = (XPEngine.SDK.SDKProxy)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Pushes SystemInfo.deviceUniqueIdentifier as a Lua string.
                string result = self.GetDeviceId();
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
