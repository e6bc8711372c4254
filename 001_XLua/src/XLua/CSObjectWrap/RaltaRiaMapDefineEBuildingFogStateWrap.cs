/*
 * Exposes the EBuildingFogState enum to Lua. __Register builds the class table, storing each of
 * the three members under its name and adding a __CastFrom function. __CastFrom turns a Lua number
 * or member-name string back into the enum value. Both methods look up the ObjectTranslator tied
 * to the same Lua state L, and Lua code can reach __CastFrom only after __Register has put it on
 * the class table.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.EBuildingFogState, with AllInFog, PartEdgeFog and
    /// AllOutFog plus __CastFrom.
    /// </summary>
    public class RaltaRiaMapDefineEBuildingFogStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.EBuildingFogState);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The 4 matches the entries placed on the class table below: three enum values plus
		    // __CastFrom. Keep it in step whenever a member is added or removed.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AllInFog", RaltaRia.MapDefine.EBuildingFogState.AllInFog);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PartEdgeFog", RaltaRia.MapDefine.EBuildingFogState.PartEdgeFog);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AllOutFog", RaltaRia.MapDefine.EBuildingFogState.AllOutFog);
		    
		    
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
			    // The integer is cast straight to the enum, and C# enum casts do not check range,
			    // so a value such as 7 is pushed even when no named member holds it.
			    translator.PushRaltaRiaMapDefineEBuildingFogState(L, (RaltaRia.MapDefine.EBuildingFogState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "AllInFog"))
                {
                    translator.PushRaltaRiaMapDefineEBuildingFogState(L, RaltaRia.MapDefine.EBuildingFogState.AllInFog);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PartEdgeFog"))
                {
                    translator.PushRaltaRiaMapDefineEBuildingFogState(L, RaltaRia.MapDefine.EBuildingFogState.PartEdgeFog);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "AllOutFog"))
                {
                    translator.PushRaltaRiaMapDefineEBuildingFogState(L, RaltaRia.MapDefine.EBuildingFogState.AllOutFog);
                }
                else
                {
                    // Reached when the string equals none of the three literals above, so Lua gets
                    // an error instead of a value.
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.EBuildingFogState!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.EBuildingFogState! Expect number or string, got + " + lua_type);
            }
            
            // Tells Lua that one result, the value pushed above, is on the stack.
            return 1;
        }
    }
}
