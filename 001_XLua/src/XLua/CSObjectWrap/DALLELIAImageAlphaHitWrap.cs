#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class DALLELIAImageAlphaHitWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.ImageAlphaHit);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
			
			
			
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AlphaValue", _g_get_AlphaValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AlphaValue", _s_set_AlphaValue);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			
            
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    if(LuaAPI.lua_gettop(L) == 1)
                {
					DALLELIA.ImageAlphaHit __cl_gen_ret = new DALLELIA.ImageAlphaHit();
					translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to DALLELIA.ImageAlphaHit constructor!");
            
        }
        
		
        
        		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AlphaValue(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                DALLELIA.ImageAlphaHit gen_to_be_invoked = (DALLELIA.ImageAlphaHit)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.AlphaValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AlphaValue(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                DALLELIA.ImageAlphaHit gen_to_be_invoked = (DALLELIA.ImageAlphaHit)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AlphaValue = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
	}
}
