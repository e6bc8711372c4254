/*
 * Binds the SDK message handler to Lua through a no-argument constructor, the OnSDKCallBack
 * method, and get/set access to the sdkCallBack field. Lua can install a function as the callback
 * and then fire it by calling OnSDKCallBack with a message. Errors from C# are raised as Lua
 * errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary> SDKMsgHandler的Lua绑定 </summary>
    public class XPEngineSDKSDKMsgHandlerWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XPEngine.SDK.SDKMsgHandler);
            // Counts are one method, one getter and one setter, matching the three registrations
            // that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSDKCallBack", new LuaCSFunction(_m_OnSDKCallBack));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sdkCallBack", new LuaCSFunction(_g_get_sdkCallBack));
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sdkCallBack", new LuaCSFunction(_s_set_sdkCallBack));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class table passes the table itself as argument 1, so a top of 1
                // means no constructor arguments. SDKMsgHandler() builds an instance, while
                // SDKMsgHandler(x) has top 2 and falls through to the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    XPEngine.SDK.SDKMsgHandler instance = new XPEngine.SDK.SDKMsgHandler();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.SDK.SDKMsgHandler constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnSDKCallBack(IntPtr L)
        {
            try
            {
                XPEngine.SDK.SDKMsgHandler self = (XPEngine.SDK.SDKMsgHandler)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                string message = LuaAPI.lua_tostring(L, 2);
                // The handler calls the stored callback only if one is set; with none, the message
                // is dropped.
                self.OnSDKCallBack(message);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_sdkCallBack(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XPEngine.SDK.SDKMsgHandler self = (XPEngine.SDK.SDKMsgHandler)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.sdkCallBack);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // The return sits after the try so the pushed delegate is the single result; on an
            // exception, luaL_error has already raised.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_sdkCallBack(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XPEngine.SDK.SDKMsgHandler self = (XPEngine.SDK.SDKMsgHandler)translator.FastGetCSObj(L, 1);
                // The Lua value in slot 2 is converted to an Action<string> and replaces the field
                // outright, so a second assignment drops the first callback rather than chaining
                // it.
                self.sdkCallBack = translator.GetDelegate<Action<string>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
