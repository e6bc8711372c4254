/*
 * Exposes the LanreRa.ISandbox interface to Lua through xLua. __Register fills the type's
 * metatable with four instance methods and a read-only ResList property, and installs a class
 * creator that refuses construction. Each callback looks up the ObjectTranslator for the Lua
 * state, takes the receiver from stack slot 1 and arguments from slot 2 on, calls the C# member,
 * and returns how many results it pushed. Any C# exception is caught and reported to Lua as an
 * error instead of escaping the callback.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LanreRaISandboxWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LanreRa.ISandbox);
            // The last four arguments size the tables for metamethods, methods, getters and
            // setters, and match the 0, 4, 1 and 0 registrations below, so adding a member means
            // updating these counts too.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 1, 0);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitData", _m_InitData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Add", _m_Add);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Exists", _m_Exists);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FullPath", _m_FullPath);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResList", _g_get_ResList);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The class table gets only the creator; no static functions, getters or setters are
		    // registered for this type.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The type is an interface, so calling it from Lua always raises an error; instances reach
        /// Lua only when C# hands them over, for example as the result of LoaderLocate.GetSandbox.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "LanreRa.ISandbox does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        /// <summary>
        /// Picks one of two overloads by stack size and argument types: three slots (receiver,
        /// string or nil, boolean) pass both values, two slots call InitData with MultBundle false.
        /// For example obj:InitData("a", 1) has three slots but slot 3 is a number, so neither
        /// branch matches and the call ends with the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitData(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISandbox gen_to_be_invoked = (LanreRa.ISandbox)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                    {
                        // A nil Path passes the check above and arrives in C# as null.
                        string Path = LuaAPI.lua_tostring(L, 2);
                        bool MultBundle = LuaAPI.lua_toboolean(L, 3);
                        
						gen_to_be_invoked.InitData( Path, MultBundle );
                        
                        
                        
                        return 0;
                    }
                    if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string Path = LuaAPI.lua_tostring(L, 2);
                        
						gen_to_be_invoked.InitData( Path, false );
                        
                        
                        
                        return 0;
                    }
                }
                
            }
            catch(Exception __gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error text carries the
                // exception type, message and stack trace after the 'c# exception:' prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when no overload branch matched, so a bad call gives a Lua error naming
            // the method instead of doing nothing.
            return LuaAPI.luaL_error(L, "invalid arguments to LanreRa.ISandbox.InitData!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Add(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    // Unlike the other methods, the receiver is fetched inside the block; the
                    // effect is the same.
                    LanreRa.ISandbox gen_to_be_invoked = (LanreRa.ISandbox)translator.FastGetCSObj(L, 1);
                    // The string branch is tested first, so a nil argument goes to Add(string) as
                    // null rather than to the list overload.
                    if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string Name = LuaAPI.lua_tostring(L, 2);
                        
						gen_to_be_invoked.Add( Name );
                        
                        
                        
                        return 0;
                    }
                    // Any other value the translator can convert to List<string> goes to the list
                    // overload; anything else falls through to the error below.
                    if(LuaAPI.lua_gettop(L) == 2&& translator.Assignable<System.Collections.Generic.List<string>>(L, 2))
                    {
                        System.Collections.Generic.List<string> Names = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                        
						gen_to_be_invoked.Add( Names );
                        
                        
                        
                        return 0;
                    }
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to LanreRa.ISandbox.Add!");
        }
        
        /// <summary>
        /// No count or type check here: slot 2 is read as a string whatever it holds, and per the
        /// Lua C API a value that is neither string nor number comes through as null. Exactly one
        /// boolean result is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Exists(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISandbox gen_to_be_invoked = (LanreRa.ISandbox)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    string Name = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.Exists( Name );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as Exists: slot 2 is read as a string without checks and the single string
        /// result from FullPath is pushed, returning 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FullPath(RealStatePtr L)
        {
            try {
			
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISandbox gen_to_be_invoked = (LanreRa.ISandbox)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    string Path = LuaAPI.lua_tostring(L, 2);
                    
                        string gen_ret = gen_to_be_invoked.FullPath( Path );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// Reads ResList on every access and pushes it with Push, which chooses the conversion from
        /// the declared type; since no setter is registered, Lua can only read it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ResList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LanreRa.ISandbox gen_to_be_invoked = (LanreRa.ISandbox)translator.FastGetCSObj(L, 1);
			    translator.Push(L, gen_to_be_invoked.ResList);
			    
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        
        
        
        
		
		
    }
}
