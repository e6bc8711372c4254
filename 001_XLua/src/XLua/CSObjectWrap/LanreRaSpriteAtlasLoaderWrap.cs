/*
 * Exposes the concrete LanreRa.SpriteAtlasLoader class to Lua through xLua, with the same Init and
 * SetLoader methods as the interface wrapper but receivers cast to the concrete type. Unlike the
 * interface wrappers, __CreateInstance builds a new instance, so Lua code can create and configure
 * a loader itself rather than only receive one from C#. Exceptions in any callback are reported to
 * Lua as errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LanreRaSpriteAtlasLoaderWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LanreRa.SpriteAtlasLoader);
            // Counts are 0 metamethods, 2 methods and no getters or setters, matching the two
            // registrations below.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLoader", _m_SetLoader);
			
            
			
            
            
            
            
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Calling the class table from Lua puts that table in slot 1, so a stack size of exactly
        /// one means no constructor arguments. For example CS.LanreRa.SpriteAtlasLoader() gives a
        /// top of 1 and pushes a new instance as one result, while passing any argument makes the
        /// top 2, skips the branch and ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
					LanreRa.SpriteAtlasLoader __cl_gen_ret = new LanreRa.SpriteAtlasLoader();
					translator.Push(L, __cl_gen_ret);
                    return 1;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LanreRa.SpriteAtlasLoader constructor!");
        }
        
		
        
		
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The receiver is cast to the concrete class; a receiver of another type throws,
			    // and the catch turns that into a Lua error.
			    LanreRa.SpriteAtlasLoader gen_to_be_invoked = (LanreRa.SpriteAtlasLoader)translator.FastGetCSObj(L, 1);
            
            
                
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
			    LanreRa.SpriteAtlasLoader gen_to_be_invoked = (LanreRa.SpriteAtlasLoader)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Slot 2 is converted without a prior type check, as in the interface wrapper,
                    // and passed straight to SetLoader.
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
