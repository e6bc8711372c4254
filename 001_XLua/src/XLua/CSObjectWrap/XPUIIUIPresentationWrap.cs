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
    public class XPUIIUIPresentationWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(DALLELIA.IUIPresentation);
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdatePresentation", _m_OnUpdatePresentation);
			
			
			
            Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
            
            
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			return LuaAPI.luaL_error(L, "DALLELIA.IUIPresentation does not have a constructor!");
            
            
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnUpdatePresentation(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    DALLELIA.IUIPresentation gen_to_be_invoked = (DALLELIA.IUIPresentation)translator.FastGetCSObj(L, 1);
            
                
                    
                    {
                        
                            gen_to_be_invoked.OnUpdatePresentation(  );

                            
                            
                        
                    }
                    
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
	}
}
