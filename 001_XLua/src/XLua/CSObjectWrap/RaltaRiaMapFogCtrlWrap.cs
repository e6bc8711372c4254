/*
 * Exposes RaltaRia.MapFogCtrl to Lua through xLua by registering native callbacks on the type's
 * object metatable and class table. __Register runs first and wires each Lua-visible name to one
 * static callback here. Each instance callback follows the same path: it finds the
 * ObjectTranslator bound to the Lua state, casts stack slot 1 to the receiver, converts the later
 * slots to C# argument types, invokes the member and pushes any results. Any C# exception is
 * caught and raised as a Lua error carrying the exception text, so Lua code sees a failed call
 * rather than a crash. The three coordinate conversions take a ref Vector2Int, so they return two
 * Lua values and also write the updated vector back into the argument slot.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using System.Collections.Generic;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;


    /// <summary>
    /// Lua binding for RaltaRia.MapFogCtrl. Each callback reads its arguments off the Lua stack,
    /// calls the matching member, pushes any results back and reports how many values it pushed.
    /// </summary>
    public class RaltaRiaMapFogCtrlWrap 
    {
        /// <summary>
        /// Builds the instance side first (methods, getters, setter), then the class side
        /// (constructor and static New); Lua code can only reach members that are registered here.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is per Lua state and owns the mapping between Lua values and C#
			// objects that every callback below relies on.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(RaltaRia.MapFogCtrl);
			// The trailing counts match the registrations that follow: no metamethods, 18 methods,
			// 4 getters and 1 setter; keep them in step when a member is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 18, 4, 1);
			
			
			
			
			
            // Lua names equal the C# names, so Lua calls these with colon syntax, e.g. fog:Init(w,
            // h, ext), which puts the object in slot 1 as every callback expects.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitHeightMap", _m_InitHeightMap);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFogVisible", _m_SetFogVisible);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RoleOpenFogEnd", _m_RoleOpenFogEnd);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitFogByByteData", _m_InitFogByByteData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenFogByRole", _m_OpenFogByRole);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenFogByRadius", _m_OpenFogByRadius);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenFogByAreaList", _m_OpenFogByAreaList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFogSwitch", _m_SetFogSwitch);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFogColor", _m_SetFogColor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSubFogSwitch", _m_SetSubFogSwitch);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSubFogColor", _m_SetSubFogColor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSubFogTop", _m_SetSubFogTop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TilePos2FogPos", _m_TilePos2FogPos);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FogPos2TilePos", _m_FogPos2TilePos);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "WorldPos2FogPos", _m_WorldPos2FogPos);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckIsWorldPosFogRrange", _m_CheckIsWorldPosFogRrange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckObjRangeFromFog", _m_CheckObjRangeFromFog);
            
			// Getters are reached by plain field access from Lua; MapFog, FogTexSizeW and
			// FogTexSizeH have no setter entry, so assigning to them from Lua is not routed to C#.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapFog", _g_get_MapFog);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FogTexSizeW", _g_get_FogTexSizeW);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FogTexSizeH", _g_get_FogTexSizeH);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RoleOpenFogPointsC2L", _g_get_RoleOpenFogPointsC2L);
            
			// RoleOpenFogPointsC2L is the only property that Lua can both read and assign.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "RoleOpenFogPointsC2L", _s_set_RoleOpenFogPointsC2L);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance is handed over as the constructor used when Lua calls the class
			// itself; New is added as a class-level function next to it.
			Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "New", _m_New_xlua_st_);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
		/// <summary>
		/// The attribute marks the method as a native callback so it can be passed to Lua on
		/// ahead-of-time compiled platforms; every callback in this class carries it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Calling the class table through Lua's __call passes the table itself as the
                // first value, so a stack size of exactly 1 means the caller supplied no
                // arguments, e.g. RaltaRia.MapFogCtrl().
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    RaltaRia.MapFogCtrl gen_ret = new RaltaRia.MapFogCtrl();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not 1; an exception from the constructor is
            // reported by the catch above instead.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapFogCtrl constructor!");
            
        }
        
        /// <summary>
        /// Static factory: it is called with dot syntax, so there is no receiver and the Transform
        /// argument sits in slot 1 rather than slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_New_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // If slot 1 holds something that is not a Transform, the cast throws and the
                    // catch below turns it into a Lua error.
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    
                        RaltaRia.MapFogCtrl gen_ret = RaltaRia.MapFogCtrl.New( _parent );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // One value, the new controller, is left on the stack for Lua.
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			// FastGetCSObj fetches the object behind slot 1; calling with dot instead of colon
			// syntax shifts every argument by one slot and makes this cast or the later
			// conversions fail.
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Width and height come from slots 2 and 3 as integers.
                    int _w = LuaAPI.xlua_tointeger(L, 2);
                    int _h = LuaAPI.xlua_tointeger(L, 3);
                    // FogExtend is not a Lua primitive, so it is read through the translator,
                    // which fills the out variable from slot 4.
                    RaltaRia.MapDefine.FogExtend _fogExtend;translator.Get(L, 4, out _fogExtend);
                    
                    gen_to_be_invoked.Init( _w, _h, _fogExtend );
                    
                    
                    
                    // Init returns nothing, so zero values are reported back to Lua.
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitHeightMap(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			// Same receiver lookup as Init; the argument order below is fixed by stack position,
			// not by name.
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    int _md = LuaAPI.xlua_tointeger(L, 2);
                    // The Vector4 in slot 3 is converted by the translator, the same way the
                    // Vector3 and Color arguments elsewhere are read.
                    UnityEngine.Vector4 _fieldOfView2World;translator.Get(L, 3, out _fieldOfView2World);
                    // lua_tonumber yields a double that is narrowed to float, so a value like 0.1
                    // reaches the method as the nearest float, not the exact double.
                    float _height = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.InitHeightMap( _md, _fieldOfView2World, _height );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetFogVisible(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
                // Uses Lua truthiness: only nil and false give false, so passing 0 or an empty
                // string still sets the fog visible.
                bool _active = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetFogVisible( _active );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RoleOpenFogEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			// RoleOpenFogEnd takes no arguments; only the receiver in slot 1 is read.
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    
                    gen_to_be_invoked.RoleOpenFogEnd(  );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitFogByByteData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
                // The buffer arrives as a Lua string in slot 2 and is converted to a byte array,
                // so Lua passes the raw fog data as a binary string.
                byte[] _buff = LuaAPI.lua_tobytes(L, 2);
                
                gen_to_be_invoked.InitFogByByteData( _buff );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenFogByRole(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Radius comes from slot 2 as an integer and the position from slot 3 as a
                    // Vector3; OpenFogByRadius below reads its arguments in the identical order.
                    int _radius = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    
                    gen_to_be_invoked.OpenFogByRole( _radius, _pos );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenFogByRadius(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    int _radius = LuaAPI.xlua_tointeger(L, 2);
                    // Same slot layout as OpenFogByRole: integer radius in slot 2, Vector3
                    // position in slot 3.
                    UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                    
                    gen_to_be_invoked.OpenFogByRadius( _radius, _pos );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenFogByAreaList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // The list is taken from slot 2 by the translator and cast to List<RectInt>; a
                    // value it cannot yield as that type makes the cast throw, which surfaces as a
                    // Lua error.
                    System.Collections.Generic.List<UnityEngine.RectInt> _areaList = (System.Collections.Generic.List<UnityEngine.RectInt>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.RectInt>));
                    
                    gen_to_be_invoked.OpenFogByAreaList( _areaList );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetFogSwitch(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
                // Same truthiness rule as SetFogVisible: any value other than nil or false
                // switches the fog on.
                bool _on = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetFogSwitch( _on );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetFogColor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // The Color is read from slot 2 through the translator; SetSubFogColor below
                    // uses the same conversion.
                    UnityEngine.Color _color;translator.Get(L, 2, out _color);
                    
                    gen_to_be_invoked.SetFogColor( _color );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSubFogSwitch(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
                // Slot 2 is read as a number and narrowed to float, not as a boolean, so Lua must
                // pass a numeric value here.
                float _intensity = (float)LuaAPI.lua_tonumber(L, 2);
                
                gen_to_be_invoked.SetSubFogSwitch( _intensity );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSubFogColor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Identical marshalling to SetFogColor, but the value is applied through
                    // SetSubFogColor.
                    UnityEngine.Color _color;translator.Get(L, 2, out _color);
                    
                    gen_to_be_invoked.SetSubFogColor( _color );
                    
                    
                    
                    return 0;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSubFogTop(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
                // The top value is a Lua number narrowed to float, as with the sub-fog intensity.
                float _top = (float)LuaAPI.lua_tonumber(L, 2);
                
                gen_to_be_invoked.SetSubFogTop( _top );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TilePos2FogPos(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Map coordinates come from slots 2 and 3 as integers.
                    int _mapX = LuaAPI.xlua_tointeger(L, 2);
                    int _mapZ = LuaAPI.xlua_tointeger(L, 3);
                    // The current content of slot 4 seeds the ref argument, so the method sees
                    // whatever vector Lua passed in before it writes its result.
                    UnityEngine.Vector2Int _fogPos;translator.Get(L, 4, out _fogPos);
                    
                    // The method reports success as a bool and delivers the converted position
                    // through the ref parameter.
                    bool gen_ret = gen_to_be_invoked.TilePos2FogPos( _mapX, _mapZ, ref _fogPos );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        // The updated vector is pushed as a second return value, so Lua can write
                        // local ok, pos = fog:TilePos2FogPos(x, z, v).
                        translator.Push(L, _fogPos);
                    // Update writes the new vector back into slot 4, so the value Lua passed as
                    // the argument also reflects the result.
                    translator.Update(L, 4, _fogPos);
                    
                    
                    // Two values were pushed: the bool first, then the vector.
                    return 2;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FogPos2TilePos(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Fog coordinates in slots 2 and 3 are integers; slot 4 carries the ref
                    // Vector2Int as in TilePos2FogPos.
                    int nX = LuaAPI.xlua_tointeger(L, 2);
                    int nY = LuaAPI.xlua_tointeger(L, 3);
                    UnityEngine.Vector2Int tilePos;translator.Get(L, 4, out tilePos);
                    
                    bool gen_ret = gen_to_be_invoked.FogPos2TilePos( nX, nY, ref tilePos );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, tilePos);
                    // As in TilePos2FogPos, the result is both returned as the second value and
                    // written back into argument slot 4.
                    translator.Update(L, 4, tilePos);
                    
                    
                    return 2;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WorldPos2FogPos(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // World X and Z come in as Lua numbers and are narrowed to float before the
                    // conversion.
                    float worldPosX = (float)LuaAPI.lua_tonumber(L, 2);
                    float worldPosZ = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Vector2Int worldPosToFogPos;translator.Get(L, 4, out worldPosToFogPos);
                    
                    bool gen_ret = gen_to_be_invoked.WorldPos2FogPos( worldPosX, worldPosZ, ref worldPosToFogPos );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        translator.Push(L, worldPosToFogPos);
                    // Writes the converted fog position back into slot 4 after pushing it,
                    // matching the other two ref conversions.
                    translator.Update(L, 4, worldPosToFogPos);
                    
                    
                    // Lua receives the success flag and the fog position, in that order.
                    return 2;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CheckIsWorldPosFogRrange(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Only X and Z are read; there is no Y argument, so the check is made on the
                    // horizontal plane given by these two values.
                    float x = (float)LuaAPI.lua_tonumber(L, 2);
                    float z = (float)LuaAPI.lua_tonumber(L, 3);
                    
                        // The single bool result is pushed, and one value is reported to Lua.
                        bool gen_ret = gen_to_be_invoked.CheckIsWorldPosFogRrange( x, z );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CheckObjRangeFromFog(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // The check type is read as a string from slot 2 and the value as an integer
                    // from slot 3, both passed unchanged to CheckObjRangeFromFog.
                    string checkType = LuaAPI.lua_tostring(L, 2);
                    int checkValue = LuaAPI.xlua_tointeger(L, 3);
                    
                        bool gen_ret = gen_to_be_invoked.CheckObjRangeFromFog( checkType, checkValue );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    // One bool result is returned to Lua.
                    return 1;
                }
            
            
            
            
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            } finally {
                
            }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_MapFog(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Getters receive the object in slot 1, the same as methods, because xLua calls
                // them with the indexed object.
                RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
                    // MapFog is pushed as a translated object; Lua gets a reference to it rather
                    // than a converted table.
                    translator.Push(L, gen_to_be_invoked.MapFog);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return sits after the try, so a successful read always reports exactly one
            // pushed value.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FogTexSizeW(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
                    // The texture width is pushed as a Lua integer; FogTexSizeH below works the
                    // same way for the height.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.FogTexSizeW);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_FogTexSizeH(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
                    // Pushes the fog texture height as an integer, one value on the stack.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.FogTexSizeH);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RoleOpenFogPointsC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
                    // The current delegate, if any, is pushed through the translator so Lua can
                    // read or call it.
                    translator.Push(L, gen_to_be_invoked.RoleOpenFogPointsC2L);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        /// <summary>
        /// Setters receive the object in slot 1 and the value being assigned in slot 2, as in
        /// fog.RoleOpenFogPointsC2L = fn.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RoleOpenFogPointsC2L(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapFogCtrl gen_to_be_invoked = (RaltaRia.MapFogCtrl)translator.FastGetCSObj(L, 1);
                // GetDelegate converts the Lua value in slot 2 into a RoleOpenFogPointsC2L
                // delegate, which lets C# code invoke a Lua function through it.
                gen_to_be_invoked.RoleOpenFogPointsC2L = translator.GetDelegate<RaltaRia.RoleOpenFogPointsC2L>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Assignment yields no values, so zero is reported to Lua.
            return 0;
        }
        
		
		
		
		
    }
}
