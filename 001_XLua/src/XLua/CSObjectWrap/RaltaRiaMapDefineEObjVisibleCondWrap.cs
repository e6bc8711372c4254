/*
 * Gives Lua access to EObjVisibleCond. __Register puts the Destory and Fog members and a
 * __CastFrom function on the class table. __CastFrom accepts a number, which is cast to the enum,
 * or one of those two names, and raises a Lua error for anything else. Both methods find the
 * ObjectTranslator for the state L.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.EObjVisibleCond, with names registered in the enum's own
    /// spelling.
    /// </summary>
    public class RaltaRiaMapDefineEObjVisibleCondWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.EObjVisibleCond);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 3 is the two enum values plus __CastFrom; a new member needs this count raised as
		    // well as a new registration line.
		    Utils.BeginClassRegister(type, L, null, 3, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Destory", RaltaRia.MapDefine.EObjVisibleCond.Destory);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Fog", RaltaRia.MapDefine.EObjVisibleCond.Fog);
		    
		    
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
			    translator.PushRaltaRiaMapDefineEObjVisibleCond(L, (RaltaRia.MapDefine.EObjVisibleCond)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The string is matched against the exact registered spelling, so the literal here
                // has to equal the name used in RegisterObject above.
                if(LuaAPI.xlua_is_eq_str(L, 1, "Destory"))
                {
                    translator.PushRaltaRiaMapDefineEObjVisibleCond(L, RaltaRia.MapDefine.EObjVisibleCond.Destory);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Fog"))
                {
                    translator.PushRaltaRiaMapDefineEObjVisibleCond(L, RaltaRia.MapDefine.EObjVisibleCond.Fog);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.EObjVisibleCond!");
                }
            }
            else
            {
                // Any argument that is neither a number nor a string, nil included, ends up here
                // as a Lua error.
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.EObjVisibleCond! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
    }
}
