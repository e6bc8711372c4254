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
    public class DALLELIAInOutPresentationWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.InOutPresentation);
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 1, 1, -1);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterPresentation", _m_OnEnterPresentation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExitPresentation", _m_OnExitPresentation);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "InOut", _g_get_InOut);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "InOut", _s_set_InOut);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			
            
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			return LuaAPI.luaL_error(L, "DALLELIA.InOutPresentation does not have a constructor!");
            
            
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnEnterPresentation(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    DALLELIA.InOutPresentation gen_to_be_invoked = (DALLELIA.InOutPresentation)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            
            
            
            
                {
                    
                    gen_to_be_invoked.OnEnterPresentation( eventData );
                    
                    
                }
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnExitPresentation(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    DALLELIA.InOutPresentation gen_to_be_invoked = (DALLELIA.InOutPresentation)translator.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)translator.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            
            
            
            
                {
                    
                    gen_to_be_invoked.OnExitPresentation( eventData );
                    
                    
                }
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_InOut(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                DALLELIA.InOutPresentation gen_to_be_invoked = (DALLELIA.InOutPresentation)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.InOut);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_InOut(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                DALLELIA.InOutPresentation gen_to_be_invoked = (DALLELIA.InOutPresentation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.InOut = (DALLELIA.BaseInOut)translator.GetObject(L, 2, typeof(DALLELIA.BaseInOut));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
	}
}
