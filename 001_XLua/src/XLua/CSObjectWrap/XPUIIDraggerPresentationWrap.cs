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
    public class XPUIIDraggerPresentationWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.IDraggerPresentation);
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnBeginDragPresentation", _m_OnBeginDragPresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDragPresentation", _m_OnDragPresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDropPresentation", _m_OnDropPresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEndDragPresentation", _m_OnEndDragPresentation);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "DALLELIA.IDraggerPresentation does not have a constructor!");
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnBeginDragPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IDraggerPresentation gen_to_be_invoked = (DALLELIA.IDraggerPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnBeginDragPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDragPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IDraggerPresentation gen_to_be_invoked = (DALLELIA.IDraggerPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnDragPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDropPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IDraggerPresentation gen_to_be_invoked = (DALLELIA.IDraggerPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnDropPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnEndDragPresentation(RealStatePtr L)
        {
            try {
                
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                DALLELIA.IDraggerPresentation gen_to_be_invoked = (DALLELIA.IDraggerPresentation)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                    
                    gen_to_be_invoked.OnEndDragPresentation( _eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
