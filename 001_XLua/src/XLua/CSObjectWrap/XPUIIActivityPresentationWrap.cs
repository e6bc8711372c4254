#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;
using UnityEngine;
using DALLELIA;
namespace XLua.CSObjectWrap
{
    public class XPUIIActivityPresentationWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.IActivityPresentation);
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnActivePresentation", _m_OnActivePresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDeactivePresentation", _m_OnDeactivePresentation);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "DALLELIA.IActivityPresentation does not have a constructor!");
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnActivePresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IActivityPresentation gen_to_be_invoked = (DALLELIA.IActivityPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.OnActivePresentation(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDeactivePresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IActivityPresentation gen_to_be_invoked = (DALLELIA.IActivityPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.OnDeactivePresentation(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
