/*
 * Exposes MoveDoneState to Lua through a class table holding Complete and Interrupted and a
 * __CastFrom function. __CastFrom turns a Lua number or one of the two names into the enum and
 * raises a Lua error on anything else. Both methods use the ObjectTranslator found for the Lua
 * state.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static entry points; nothing creates instances of it.
    /// </summary>
    public class SimGameDefineMoveDoneStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(Sim.GameDefine.MoveDoneState);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 3 is the two members plus the __CastFrom function registered below.
		    Utils.BeginClassRegister(type, L, null, 3, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Complete", Sim.GameDefine.MoveDoneState.Complete);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Interrupted", Sim.GameDefine.MoveDoneState.Interrupted);
		    
		    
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
			    // The number is cast with no range check, so an integer such as 4 still becomes a
			    // MoveDoneState value.
			    translator.PushSimGameDefineMoveDoneState(L, (Sim.GameDefine.MoveDoneState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "Complete"))
                {
                    translator.PushSimGameDefineMoveDoneState(L, Sim.GameDefine.MoveDoneState.Complete);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Interrupted"))
                {
                    translator.PushSimGameDefineMoveDoneState(L, Sim.GameDefine.MoveDoneState.Interrupted);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for Sim.GameDefine.MoveDoneState!");
                }
            }
            else
            {
                // Nil, tables, booleans and other non-number, non-string arguments fail here.
                return LuaAPI.luaL_error(L, "invalid lua type for Sim.GameDefine.MoveDoneState! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
    }
}
