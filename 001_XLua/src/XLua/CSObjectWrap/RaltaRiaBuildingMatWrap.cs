using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Exposes RaltaRia.BuildingMat to Lua as a class table of named values plus a __CastFrom
    /// converter.
    /// </summary>
    public class RaltaRiaBuildingMatWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.BuildingMat);
		    // No instance methods, getters or setters are registered for values of this type.
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The count of 5 covers the four names plus __CastFrom. Raise it when a value is
		    // added.
		    Utils.BeginClassRegister(type, L, null, 5, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Normal", RaltaRia.BuildingMat.Normal);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OutLine", RaltaRia.BuildingMat.OutLine);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Grab", RaltaRia.BuildingMat.Grab);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TreeWave", RaltaRia.BuildingMat.TreeWave);
		    
		    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
		    Utils.EndClassRegister(type, L, translator);
        }

        
		/// <summary>
		/// Lets native Lua code call this static method on ahead-of-time compiled platforms.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Integers are cast without checking them against the four names, so an unnamed
			    // integer still comes back as this type.
			    translator.PushRaltaRiaBuildingMat(L, (RaltaRia.BuildingMat)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Normal"))
                {
                    translator.PushRaltaRiaBuildingMat(L, RaltaRia.BuildingMat.Normal);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "OutLine"))
                {
                    translator.PushRaltaRiaBuildingMat(L, RaltaRia.BuildingMat.OutLine);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Grab"))
                {
                    translator.PushRaltaRiaBuildingMat(L, RaltaRia.BuildingMat.Grab);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "TreeWave"))
                {
                    translator.PushRaltaRiaBuildingMat(L, RaltaRia.BuildingMat.TreeWave);
                }
                else
                {
                    // Matching is exact and case-sensitive. luaL_error raises a Lua error and does
                    // not return normally.
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.BuildingMat!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.BuildingMat! Expect number or string, got + " + lua_type);
            }
            
            // The converted enum is the single value left for Lua.
            return 1;
        }
    }
}
