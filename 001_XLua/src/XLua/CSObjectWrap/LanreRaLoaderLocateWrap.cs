/*
 * Exposes LanreRa.LoaderLocate to Lua as a set of class-level functions, getters and setters, with
 * no instance members. Sandboxes and bundle loaders are set and fetched by path through static
 * Set/Get functions, while the atlas loader, Lua loader and two decryption hooks are read and
 * assigned as static fields. Because these are static calls, arguments start at stack slot 1
 * rather than 2. Loader objects returned to Lua are pushed with PushAny, which chooses the
 * conversion from the object's runtime type instead of the declared interface. C# exceptions are
 * reported to Lua as errors.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LanreRaLoaderLocateWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LanreRa.LoaderLocate);
            // All instance counts are zero: LoaderLocate gets no instance methods or properties in
            // Lua.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
            
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The static getter and setter counts, 5 and 4, match the registrations below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 6, 5, 4);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSandbox", _m_SetSandbox_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSandbox", _m_GetSandbox_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetBundleLoader", _m_SetBundleLoader_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetBundleLoader", _m_GetBundleLoader_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetBundleLoaderModule", _m_SetBundleLoaderModule_xlua_st_);
            
			
            // BundleLoader is registered only as a getter; the other four fields are both readable
            // and writable from Lua.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AtlasLoader", _g_get_AtlasLoader);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "LuaLoader", _g_get_LuaLoader);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "BundleLoader", _g_get_BundleLoader);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "LuaLoaderDecrypt", _g_get_LuaLoaderDecrypt);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "DicBundleDecrypt", _g_get_DicBundleDecrypt);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AtlasLoader", _s_set_AtlasLoader);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "LuaLoader", _s_set_LuaLoader);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "LuaLoaderDecrypt", _s_set_LuaLoaderDecrypt);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "DicBundleDecrypt", _s_set_DicBundleDecrypt);
            
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Lua cannot construct LoaderLocate; its members are reached only through the class table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "LanreRa.LoaderLocate does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        /// <summary>
        /// Reads Path from slot 1 and the sandbox from slot 2 with no count or type check; a nil or
        /// non-string Path comes through as null, and any exception from the call returns to Lua as
        /// an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSandbox_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    string Path = LuaAPI.lua_tostring(L, 1);
                    LanreRa.ISandbox sand = (LanreRa.ISandbox)translator.GetObject(L, 2, typeof(LanreRa.ISandbox));
                    
                    LanreRa.LoaderLocate.SetSandbox( Path, sand );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Two slots holding a string-or-nil and a boolean call GetSandbox(Path, ErrLog); one
        /// string-or-nil slot calls the single-argument overload. For example GetSandbox("a", true)
        /// takes the first branch, GetSandbox("a") the second, and GetSandbox("a", "b") matches
        /// neither and raises the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSandbox_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2))
                    {
                        string Path = LuaAPI.lua_tostring(L, 1);
                        bool ErrLog = LuaAPI.lua_toboolean(L, 2);
                        
                            LanreRa.ISandbox gen_ret = LanreRa.LoaderLocate.GetSandbox( Path, ErrLog );
                            // PushAny converts by the returned object's runtime type, so Lua
                            // receives the object as its concrete type rather than as ISandbox.
                            translator.PushAny(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    if(LuaAPI.lua_gettop(L) == 1 && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING))
                    {
                        string datapath = LuaAPI.lua_tostring(L, 1);
                        
                            LanreRa.ISandbox gen_ret = LanreRa.LoaderLocate.GetSandbox( datapath );
                            translator.PushAny(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to LanreRa.LoaderLocate.GetSandbox!");
        }
        
        /// <summary>
        /// Same shape as SetSandbox: Path from slot 1 and the IBundleLoader from slot 2, neither
        /// checked before conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBundleLoader_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    string Path = LuaAPI.lua_tostring(L, 1);
                    LanreRa.IBundleLoader Loader = (LanreRa.IBundleLoader)translator.GetObject(L, 2, typeof(LanreRa.IBundleLoader));
                    
                    LanreRa.LoaderLocate.SetBundleLoader( Path, Loader );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Exactly one result is pushed for any Path, pushed by runtime type like the sandbox
        /// getter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBundleLoader_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    string Path = LuaAPI.lua_tostring(L, 1);
                    
                        LanreRa.IBundleLoader gen_ret = LanreRa.LoaderLocate.GetBundleLoader( Path );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The only callback that skips the translator lookup, since it reads just a string from
        /// slot 1 and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBundleLoaderModule_xlua_st_(RealStatePtr L)
        {
            try {
            
            
            
                {
                    string TypeCS = LuaAPI.lua_tostring(L, 1);
                    
                    LanreRa.LoaderLocate.SetBundleLoaderModule( TypeCS );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// Each static getter reads the field at access time, so Lua sees assignments made later
        /// from either C# or Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AtlasLoader(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
				    translator.PushAny(L, LanreRa.LoaderLocate.AtlasLoader);
				
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LuaLoader(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
				    translator.PushAny(L, LanreRa.LoaderLocate.LuaLoader);
				
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BundleLoader(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
				    translator.PushAny(L, LanreRa.LoaderLocate.BundleLoader);
				
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The two decryption getters use Push with the declared types, a BuilderDecrypt delegate
        /// and a Dictionary of BuilderDecrypt by string key.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LuaLoaderDecrypt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    translator.Push(L, LanreRa.LoaderLocate.LuaLoaderDecrypt);
			    
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DicBundleDecrypt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    translator.Push(L, LanreRa.LoaderLocate.DicBundleDecrypt);
			    
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static setters receive the assigned value in slot 1, not the class table, and push no
        /// results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AtlasLoader(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.LoaderLocate.AtlasLoader = (LanreRa.ISpriteAtlasLoader)translator.GetObject(L, 1, typeof(LanreRa.ISpriteAtlasLoader));
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LuaLoader(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.LoaderLocate.LuaLoader = (LanreRa.IBytesLoader)translator.GetObject(L, 1, typeof(LanreRa.IBytesLoader));
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LuaLoaderDecrypt(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // GetDelegate converts the Lua value in slot 1 into a BuilderDecrypt delegate, so
			    // a Lua function can serve as the Lua-loader decryption hook.
			    LanreRa.LoaderLocate.LuaLoaderDecrypt = translator.GetDelegate<LanreRa.BuilderDecrypt>(L, 1);
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DicBundleDecrypt(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The field is replaced by whatever GetObject yields from slot 1; entries are not
			    // merged into the existing dictionary.
			    LanreRa.LoaderLocate.DicBundleDecrypt = (System.Collections.Generic.Dictionary<string, LanreRa.BuilderDecrypt>)translator.GetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, LanreRa.BuilderDecrypt>));
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        
        
        
        
        
        
        
        
        
        
        
		
		
    }
}
