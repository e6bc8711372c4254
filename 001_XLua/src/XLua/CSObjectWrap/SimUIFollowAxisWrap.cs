/*
 * Makes UIFollowAxis available to Lua as a class table holding All, FollowX and FollowY and a
 * __CastFrom function. __CastFrom converts its first argument, a number or one of those three
 * names, into the enum. Any other argument raises a Lua error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class SimUIFollowAxisWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(Sim.UIFollowAxis);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 4 is the three axis values plus the __CastFrom entry.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "All", Sim.UIFollowAxis.All);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FollowX", Sim.UIFollowAxis.FollowX);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FollowY", Sim.UIFollowAxis.FollowY);
		    
		    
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
			    // A numeric argument is cast directly; C# does not reject values outside the three
			    // named members, so these are pushed as-is.
			    translator.PushSimUIFollowAxis(L, (Sim.UIFollowAxis)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The names are checked in order; a string matching none of them falls through to
                // the error below.
                if(LuaAPI.xlua_is_eq_str(L, 1, "All"))
                {
                    translator.PushSimUIFollowAxis(L, Sim.UIFollowAxis.All);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "FollowX"))
                {
                    translator.PushSimUIFollowAxis(L, Sim.UIFollowAxis.FollowX);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "FollowY"))
                {
                    translator.PushSimUIFollowAxis(L, Sim.UIFollowAxis.FollowY);
                }
                else
                {
                    return LuaAPI.luaL_error(L, "invalid string for Sim.UIFollowAxis!");
                }
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for Sim.UIFollowAxis! Expect number or string, got + " + lua_type);
            }
            
            // Returns one value to Lua: the pushed enum.
            return 1;
        }
    }
}
