/*
 * Exposes the LanreRa.ISpriteAtlasLoader interface to Lua through xLua with two instance methods,
 * Init and SetLoader, and no properties. The class creator refuses construction, so instances only
 * come from C#. Each callback takes the receiver from stack slot 1 and reports any C# exception to
 * Lua as an error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LanreRaISpriteAtlasLoaderWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LanreRa.ISpriteAtlasLoader);
            // Counts are 0 metamethods, 2 methods, and no getters or setters, matching the two
            // registrations that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLoader", _m_SetLoader);
			
            
			
            
            
            
            
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "LanreRa.ISpriteAtlasLoader does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        /// <summary>
        /// Init takes no arguments; the stack size is never checked, so extra Lua arguments are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISpriteAtlasLoader gen_to_be_invoked = (LanreRa.ISpriteAtlasLoader)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.Init(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLoader(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISpriteAtlasLoader gen_to_be_invoked = (LanreRa.ISpriteAtlasLoader)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // No type check precedes this conversion, so whatever GetObject yields for
                    // slot 2 is cast and passed on; a failed cast surfaces as a Lua error through
                    // the catch below.
                    LanreRa.IBundleLoader loader = (LanreRa.IBundleLoader)translator.GetObject(L, 2, typeof(LanreRa.IBundleLoader));
                    
                    gen_to_be_invoked.SetLoader( loader );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        
        
        
        
        
        
        
        
        
        
        
		
		
    }
}
