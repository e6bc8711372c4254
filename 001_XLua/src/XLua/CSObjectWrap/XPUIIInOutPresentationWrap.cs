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
    public class XPUIIInOutPresentationWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.IInOutPresentation);
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterPresentation", _m_OnEnterPresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExitPresentation", _m_OnExitPresentation);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "DALLELIA.IInOutPresentation does not have a constructor!");
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEnterPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IInOutPresentation gen_to_be_invoked = (DALLELIA.IInOutPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnEnterPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnExitPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IInOutPresentation gen_to_be_invoked = (DALLELIA.IInOutPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnExitPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
