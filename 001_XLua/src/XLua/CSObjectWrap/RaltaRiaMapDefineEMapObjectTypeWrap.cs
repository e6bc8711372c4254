/*
 * Registers EMapObjectType with Lua. Its two members are stored by name on the class table next to
 * a __CastFrom function, which converts a Lua number or one of the two names into the enum. Both
 * methods find the ObjectTranslator for the given Lua state before using it.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.EMapObjectType with its Static and Dynamic values.
    /// </summary>
    public class RaltaRiaMapDefineEMapObjectTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.EMapObjectType);
		    // The enum has no instance methods, getters or setters to expose, so the object side
		    // is opened with zero counts and closed with null entries.
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 3 covers Static, Dynamic and the __CastFrom function placed on the class table.
		    Utils.BeginClassRegister(type, L, null, 3, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Static", RaltaRia.MapDefine.EMapObjectType.Static);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Dynamic", RaltaRia.MapDefine.EMapObjectType.Dynamic);
		    
		    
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
			    // An integer is cast directly without a range check, so a number outside the two
			    // defined values still produces an EMapObjectType.
			    translator.PushRaltaRiaMapDefineEMapObjectType(L, (RaltaRia.MapDefine.EMapObjectType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Static"))
                {
                    translator.PushRaltaRiaMapDefineEMapObjectType(L, RaltaRia.MapDefine.EMapObjectType.Static);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Dynamic"))
                {
                    translator.PushRaltaRiaMapDefineEMapObjectType(L, RaltaRia.MapDefine.EMapObjectType.Dynamic);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.EMapObjectType!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.EMapObjectType! Expect number or string, got + " + lua_type);
            }
            
            // Returns the single value pushed by the branch that matched.
            return 1;
        }
    }
}
