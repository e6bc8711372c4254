/*
 * Lets Lua read the RoleMat enum's Normal and Grab members from a class table and convert numbers
 * or those two names into RoleMat through __CastFrom. An unknown name or an unsupported argument
 * type raises a Lua error. Both methods use the ObjectTranslator for the Lua state L.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class SimRoleMatWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(Sim.RoleMat);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 3 equals the two members plus __CastFrom; keep it matched to the registrations.
		    Utils.BeginClassRegister(type, L, null, 3, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Normal", Sim.RoleMat.Normal);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Grab", Sim.RoleMat.Grab);
		    
		    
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
			    // The integer goes through a plain enum cast, so a number matching neither member
			    // is still accepted and pushed.
			    translator.PushSimRoleMat(L, (Sim.RoleMat)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Normal"))
                {
                    translator.PushSimRoleMat(L, Sim.RoleMat.Normal);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Grab"))
                {
                    translator.PushSimRoleMat(L, Sim.RoleMat.Grab);
                }
                else
                {
                    // The string was neither Normal nor Grab.
                    return LuaAPI.luaL_error(L, "invalid string for Sim.RoleMat!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for Sim.RoleMat! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
    }
}
