/*
 * Exposes RaltaRia.MapEvent to Lua through xLua. __Register fills the instance method, getter and
 * setter tables and the class table with static callbacks. Instance callbacks read the MapEvent
 * from Lua stack slot 1 and any argument from slot 2. Each callback is marked MonoPInvokeCallback
 * so native Lua can call it, and each one catches any exception and raises it again as a Lua
 * error. Each callback returns the number of results it left on the stack: 1 for construction,
 * queries and getters, 0 for actions and setters.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Binds RaltaRia.MapEvent to Lua: construction, the enable switch, the touch and click
    /// handlers, the editing-object members, and the C2L callback members that scripts assign Lua
    /// functions to.
    /// </summary>
    public class RaltaRiaMapEventWrap 
	{
        /// <summary>
        /// Publishes the wrapper into one Lua state. It registers the instance members first and
        /// then the class table holding the constructor and New. The RegisterFunc calls depend on
        /// the tables that each Begin call prepares, so they must stay between their Begin and End
        /// calls.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator bound to this Lua state converts objects and delegates in both
			// directions. Every callback below looks it up again from L in the same way instead of
			// keeping it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(RaltaRia.MapEvent);
			// The 13, 11 and 11 match the method, getter and setter registrations that follow.
			// Keep them in step when you add or remove a member.
			Utils.BeginObjectRegister(type, L, translator, 0, 13, 11, 11, -1);
			
			
			// Methods are registered under their C# names. Lua calls them with colon syntax, such
			// as map:Init(), which puts the MapEvent in slot 1, where each callback reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMapEventEnabled", _m_SetMapEventEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIsSingleTouch", _m_GetIsSingleTouch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTouchStart", _m_OnTouchStart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClickMapObjectHandler", _m_OnClickMapObjectHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLiftMapObjectHandler", _m_OnLiftMapObjectHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDropMapObjectHandler", _m_OnDropMapObjectHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClickGroundHandler", _m_OnClickGroundHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClickFogHandler", _m_OnClickFogHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnClickMapObjectInFogHandler", _m_OnClickMapObjectInFogHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLongPressObjectHandler", _m_OnLongPressObjectHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTouchStartHandler", _m_OnTouchStartHandler);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnTouchEndHandler", _m_OnTouchEndHandler);
			
			
			// The getter and setter names are the same, so reading and writing one property name
			// from Lua reach the paired _g_get_ and _s_set_ callbacks.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "TempEditingObject", _g_get_TempEditingObject);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EditingObject", _g_get_EditingObject);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClickMapObjectC2L", _g_get_ClickMapObjectC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LiftMapObjectC2L", _g_get_LiftMapObjectC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DropMapObjectC2L", _g_get_DropMapObjectC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClickMapObjectInFogC2L", _g_get_ClickMapObjectInFogC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClickGroundC2L", _g_get_ClickGroundC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClickFogC2L", _g_get_ClickFogC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LongPressObjectC2L", _g_get_LongPressObjectC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TouchStartC2L", _g_get_TouchStartC2L);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TouchEndC2L", _g_get_TouchEndC2L);
			
			// The C2L setters store a delegate built from a Lua value. Each setter below names the
			// delegate type it requires, and those types differ between members.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TempEditingObject", _s_set_TempEditingObject);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EditingObject", _s_set_EditingObject);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ClickMapObjectC2L", _s_set_ClickMapObjectC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LiftMapObjectC2L", _s_set_LiftMapObjectC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DropMapObjectC2L", _s_set_DropMapObjectC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ClickMapObjectInFogC2L", _s_set_ClickMapObjectInFogC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ClickGroundC2L", _s_set_ClickGroundC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ClickFogC2L", _s_set_ClickFogC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LongPressObjectC2L", _s_set_LongPressObjectC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TouchStartC2L", _s_set_TouchStartC2L);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TouchEndC2L", _s_set_TouchEndC2L);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance is the handler that runs when Lua calls the class itself, as in
		    // RaltaRia.MapEvent(). New is a separate static function registered next.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			// New is the only named static function on the class table, and it takes a Transform
			// argument.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "New", _m_New_xlua_st_);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// Creates a MapEvent with its parameterless constructor and pushes it to Lua as the single
		/// result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// The check requires exactly one value on the stack. Lua passes the called table
				// itself as that value. RaltaRia.MapEvent(x) gives a count of 2, skips this block
				// and reaches the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					RaltaRia.MapEvent gen_ret = new RaltaRia.MapEvent();
					translator.Push(L, gen_ret);
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// An exception from the constructor or from the push becomes a Lua error that
				// carries the exception text. The managed exception therefore never unwinds
				// through the native Lua frames that called this callback.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the count check fails. No object is created in that case.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapEvent constructor!");
            
        }
		
		/// <summary>
		/// Static factory called with dot syntax, as RaltaRia.MapEvent.New(t). There is no self
		/// value, so the Transform sits in slot 1 and not in slot 2.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_New_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The argument count is not checked. Slot 1 is always read as a Transform, and any
                // further arguments are ignored.
                UnityEngine.Transform __cl_gen_arg0 = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                
                    // The object that New returns is pushed as the one result this callback
                    // reports.
                    RaltaRia.MapEvent gen_ret = RaltaRia.MapEvent.New( __cl_gen_arg0 );
                    translator.Push(L, gen_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Forwards one flag to SetMapEventEnabled and pushes nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetMapEventEnabled(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    // The flag follows Lua truthiness, not Lua type. Only false and nil give
                    // false, so map:SetMapEventEnabled(0) enables. Calling
                    // map:SetMapEventEnabled() with no argument reads an empty slot and passes
                    // false.
                    bool __cl_gen_arg0 = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetMapEventEnabled( __cl_gen_arg0 );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Init takes no arguments. Any values passed after the MapEvent are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.Init(  );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reports the C# result as a Lua boolean. The return of 1 tells Lua that one value was
        /// pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIsSingleTouch(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    
                    bool gen_ret = gen_to_be_invoked.GetIsSingleTouch(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// OnTouchStart is the only method here that chooses its call by argument count and type.
        /// It accepts either a MapObjectBase or no argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTouchStart(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
			    // The count includes the MapEvent in slot 1. map:OnTouchStart(obj) gives 2, and
			    // map:OnTouchStart() gives 1.
			    int gen_param_count = LuaAPI.lua_gettop(L);
			
                
                // Both the count and the type in slot 2 must fit. map:OnTouchStart("x") has a
                // count of 2 but fails Assignable, and because its count is not 1 either, it ends
                // at the invalid-arguments error.
                if(gen_param_count == 2&& translator.Assignable<RaltaRia.MapObjectBase>(L, 2)) 
                {
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnTouchStart( __cl_gen_arg0 );
                    
                    
                    return 0;
                }
                // A call with only the MapEvent on the stack is forwarded as OnTouchStart(null).
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.OnTouchStart( null );
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when neither branch returned. Exceptions thrown inside the branches are
            // reported by the catch above instead.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapEvent.OnTouchStart!");
        }
        
        /// <summary>
        /// Unlike OnTouchStart, this handler reads slot 2 with no count or Assignable check.
        /// Whatever is there goes straight to GetObject and the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnClickMapObjectHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
                
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnClickMapObjectHandler( __cl_gen_arg0 );
                    
                    
                    
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the click handler: one MapObjectBase from slot 2, read without checks, and
        /// no result pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnLiftMapObjectHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
                
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnLiftMapObjectHandler( __cl_gen_arg0 );
                    
                    
                    
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Drop counterpart of the lift handler, with the same unchecked read of slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDropMapObjectHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
                
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnDropMapObjectHandler( __cl_gen_arg0 );
                    
                    
                    
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no object argument. Only the MapEvent in slot 1 is read, and any extra values are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnClickGroundHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.OnClickGroundHandler(  );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Like the ground click, this reads only slot 1 and forwards no argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnClickFogHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.OnClickFogHandler(  );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Only slot 1 is read. Unlike OnClickMapObjectHandler, the in-fog click handler is called
        /// without any object argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnClickMapObjectInFogHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.OnClickMapObjectInFogHandler(  );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads one MapObjectBase from slot 2 without a count or type check, like the click, lift
        /// and drop handlers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnLongPressObjectHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
                
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnLongPressObjectHandler( __cl_gen_arg0 );
                    
                    
                    
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Unlike OnTouchStart, there is no count-based branch here. Slot 2 is always read as a
        /// MapObjectBase.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTouchStartHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
            
            
                
                    RaltaRia.MapObjectBase __cl_gen_arg0 = (RaltaRia.MapObjectBase)translator.GetObject(L, 2, typeof(RaltaRia.MapObjectBase));
                    
                    gen_to_be_invoked.OnTouchStartHandler( __cl_gen_arg0 );
                    
                    
                    
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The end of a touch takes no object, so only the MapEvent in slot 1 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnTouchEndHandler(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.OnTouchEndHandler(  );
                    
                    
                    
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getters receive the object in slot 1 and push the current property value as their one
        /// result. The return 1 sits after the try, so it runs only when no exception was raised.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TempEditingObject(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TempEditingObject);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same pattern as TempEditingObject, applied to the EditingObject member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EditingObject(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EditingObject);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes whatever ClickMapObjectC2L currently holds, so Lua can read back the callback
        /// that is installed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ClickMapObjectC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ClickMapObjectC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the current LiftMapObjectC2L value, on the same path as the other C2L getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LiftMapObjectC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LiftMapObjectC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the current DropMapObjectC2L value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DropMapObjectC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DropMapObjectC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ClickMapObjectInFogC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ClickMapObjectInFogC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the current ClickGroundC2L value. Its setter uses MapEventClickC2L and not
        /// MapEventC2L.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ClickGroundC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ClickGroundC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ClickFogC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ClickFogC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the current LongPressObjectC2L value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LongPressObjectC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LongPressObjectC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TouchStartC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TouchStartC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Last of the eleven getters; it pushes the current TouchEndC2L value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TouchEndC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TouchEndC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters take the object from slot 1 and the new value from slot 2. They push nothing, so
        /// they report 0 results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TempEditingObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted as a MapDynamicObject and then cast. An InvalidCastException
                // from the cast is reported through the catch as a Lua error.
                gen_to_be_invoked.TempEditingObject = (RaltaRia.MapDynamicObject)translator.GetObject(L, 2, typeof(RaltaRia.MapDynamicObject));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion and cast as TempEditingObject, applied to EditingObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EditingObject(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.EditingObject = (RaltaRia.MapDynamicObject)translator.GetObject(L, 2, typeof(RaltaRia.MapDynamicObject));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Plain assignment replaces the current delegate instead of adding to it. Through this
        /// path, ClickMapObjectC2L holds only the value assigned most recently.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ClickMapObjectC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                // GetDelegate builds a MapClickObjectC2L from the Lua value in slot 2. Only this
                // member uses that delegate type.
                gen_to_be_invoked.ClickMapObjectC2L = translator.GetDelegate<RaltaRia.MapClickObjectC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LiftMapObjectC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                // Lift, drop, in-fog click, long press, touch start and touch end all use
                // MapEventC2L, so one delegate type serves those six members.
                gen_to_be_invoked.LiftMapObjectC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces DropMapObjectC2L with a MapEventC2L built from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DropMapObjectC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DropMapObjectC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces ClickMapObjectInFogC2L with a MapEventC2L built from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ClickMapObjectInFogC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ClickMapObjectInFogC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ClickGroundC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                // The ground and fog clicks share MapEventClickC2L. This delegate type differs
                // from the ones the object callbacks use.
                gen_to_be_invoked.ClickGroundC2L = translator.GetDelegate<RaltaRia.MapEventClickC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces ClickFogC2L with a MapEventClickC2L, matching the ground-click setter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ClickFogC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ClickFogC2L = translator.GetDelegate<RaltaRia.MapEventClickC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces LongPressObjectC2L with a MapEventC2L built from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LongPressObjectC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LongPressObjectC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces TouchStartC2L with a MapEventC2L built from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TouchStartC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TouchStartC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Last of the eleven setters. It replaces TouchEndC2L and reports 0 results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TouchEndC2L(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    RaltaRia.MapEvent gen_to_be_invoked = (RaltaRia.MapEvent)translator.FastGetCSObj(L, 1);
                // As with the other C2L setters, a later assignment overwrites this one instead of
                // adding to it.
                gen_to_be_invoked.TouchEndC2L = translator.GetDelegate<RaltaRia.MapEventC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
