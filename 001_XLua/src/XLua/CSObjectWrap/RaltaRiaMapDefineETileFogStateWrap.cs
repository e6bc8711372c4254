/*
 * Exposes ETileFogState to Lua as a class table holding Close, Edge and Open and a __CastFrom
 * function. __CastFrom reads its first argument: a number is cast to the enum, and a string is
 * matched against the three names. Any other input raises a Lua error. Both methods look up the
 * ObjectTranslator bound to the Lua state L.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.ETileFogState with Close, Edge and Open.
    /// </summary>
    public class RaltaRiaMapDefineETileFogStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.ETileFogState);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 4 accounts for the three members registered below plus __CastFrom.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Close", RaltaRia.MapDefine.ETileFogState.Close);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Edge", RaltaRia.MapDefine.ETileFogState.Edge);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Open", RaltaRia.MapDefine.ETileFogState.Open);
		    
		    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
		    Utils.EndClassRegister(type, L, translator);
        }

        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A numeric argument is cast without validation; for example, 5 still yields an
			    // ETileFogState even though only three names are registered.
			    translator.PushRaltaRiaMapDefineETileFogState(L, (RaltaRia.MapDefine.ETileFogState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Close"))
                {
                    translator.PushRaltaRiaMapDefineETileFogState(L, RaltaRia.MapDefine.ETileFogState.Close);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Edge"))
                {
                    translator.PushRaltaRiaMapDefineETileFogState(L, RaltaRia.MapDefine.ETileFogState.Edge);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Open"))
                {
                    translator.PushRaltaRiaMapDefineETileFogState(L, RaltaRia.MapDefine.ETileFogState.Open);
                }
                else
                {
                    // Reached when the string is none of Close, Edge or Open.
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.ETileFogState!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.ETileFogState! Expect number or string, got + " + lua_type);
            }
            
            // One result, the pushed enum, is handed back to Lua.
            return 1;
        }
    }
}
