/*
 * Registers ETileUseState for Lua by placing CanotUse, CanUse and InUsing on the class table
 * together with __CastFrom. __CastFrom converts a Lua number or one of those three names into the
 * enum. Other strings and other types raise a Lua error. Each method gets the ObjectTranslator for
 * the Lua state it is given.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.ETileUseState with CanotUse, CanUse and InUsing.
    /// </summary>
    public class RaltaRiaMapDefineETileUseStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.ETileUseState);
		    // Nothing instance-level is exposed, so the object-side registration is empty and
		    // closes immediately.
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CanotUse", RaltaRia.MapDefine.ETileUseState.CanotUse);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CanUse", RaltaRia.MapDefine.ETileUseState.CanUse);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "InUsing", RaltaRia.MapDefine.ETileUseState.InUsing);
		    
		    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
		    Utils.EndClassRegister(type, L, translator);
        }

        
		/// <summary>
		/// Required so that this static method can be handed to native Lua as a C function
		/// callback.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is converted with a plain enum cast, so values outside the three
			    // named members pass through unchanged rather than being rejected.
			    translator.PushRaltaRiaMapDefineETileUseState(L, (RaltaRia.MapDefine.ETileUseState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "CanotUse"))
                {
                    translator.PushRaltaRiaMapDefineETileUseState(L, RaltaRia.MapDefine.ETileUseState.CanotUse);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CanUse"))
                {
                    translator.PushRaltaRiaMapDefineETileUseState(L, RaltaRia.MapDefine.ETileUseState.CanUse);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "InUsing"))
                {
                    translator.PushRaltaRiaMapDefineETileUseState(L, RaltaRia.MapDefine.ETileUseState.InUsing);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.ETileUseState!");
                }
            }
            else
            {
                // Numbers and strings are handled above; every other Lua type lands here as an
                // error.
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.ETileUseState! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
    }
}
