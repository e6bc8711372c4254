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
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class RaltaRiaMapGroundWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(RaltaRia.MapGround);
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 4, 2, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowFoundation", _m_ShowFoundation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideFoundation", _m_HideFoundation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WorldPos2TilePos", _m_WorldPos2TilePos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TilePos2WorldPos", _m_TilePos2WorldPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WorldPos2WroldSnapPos", _m_WorldPos2WroldSnapPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTileByTilePos", _m_GetTileByTilePos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTileByWorldPos", _m_GetTileByWorldPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckAreaLegal", _m_CheckAreaLegal);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInFoundMode", _g_get_IsInFoundMode);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapFound", _g_get_MapFound);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapTileSizeX", _g_get_MapTileSizeX);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MapTileSizeZ", _g_get_MapTileSizeZ);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MapTileSizeX", _s_set_MapTileSizeX);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "MapTileSizeZ", _s_set_MapTileSizeZ);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "New", _m_New_xlua_st_);
			
			
            
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    RaltaRia.MapGround __cl_gen_ret = new RaltaRia.MapGround();
                    translator.Push(L, __cl_gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapGround constructor!");
            
        }
		
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_New_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    UnityEngine.Transform _world = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    
                        RaltaRia.MapGround __cl_gen_ret = RaltaRia.MapGround.New( _world );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    int rowTile = LuaAPI.xlua_tointeger(L, 2);
                    int colTile = LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.Init( rowTile, colTile );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShowFoundation(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    __cl_gen_to_be_invoked.ShowFoundation(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HideFoundation(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    __cl_gen_to_be_invoked.HideFoundation(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_WorldPos2TilePos(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    float wx = (float)LuaAPI.lua_tonumber(L, 2);
                    float wy = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Vector2Int tilePos;translator.Get(L, 4, out tilePos);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.WorldPos2TilePos( wx, wy, ref tilePos );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    translator.Push(L, tilePos);
                        
                    
					translator.Update(L, 4, tilePos);
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TilePos2WorldPos(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
            if(__gen_param_count == 5&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& (LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)) 
            {
                int rowTile = LuaAPI.xlua_tointeger(L, 2);
                
                int colTile = LuaAPI.xlua_tointeger(L, 3);
                UnityEngine.Vector3 outWoldPos;translator.Get(L, 4, out outWoldPos);
                float yOffset = (float)LuaAPI.lua_tonumber(L, 5);
                
                
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.TilePos2WorldPos( rowTile, colTile, ref outWoldPos, yOffset );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                translator.PushUnityEngineVector3(L, outWoldPos);
                    
                
                translator.UpdateUnityEngineVector3(L, 4, outWoldPos);
                
                
                return 2;
            }
            if(__gen_param_count == 4&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UnityEngine.Vector3>(L, 4)) 
            {
                int rowTile = LuaAPI.xlua_tointeger(L, 2);
                
                int colTile = LuaAPI.xlua_tointeger(L, 3);
                UnityEngine.Vector3 outWoldPos;translator.Get(L, 4, out outWoldPos);
                
                
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.TilePos2WorldPos( rowTile, colTile, ref outWoldPos );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                translator.PushUnityEngineVector3(L, outWoldPos);
                    
                
                translator.UpdateUnityEngineVector3(L, 4, outWoldPos);
                
                
                return 2;
            }
            
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapGround.TilePos2WorldPos!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_WorldPos2WroldSnapPos(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
            if(__gen_param_count == 4&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)) 
            {
                float x = (float)LuaAPI.lua_tonumber(L, 2);
                float y = (float)LuaAPI.lua_tonumber(L, 3);
                float z = (float)LuaAPI.lua_tonumber(L, 4);
                
                    UnityEngine.Vector3 __cl_gen_ret = __cl_gen_to_be_invoked.WorldPos2WroldSnapPos( x, y, z );
                    translator.PushUnityEngineVector3(L, __cl_gen_ret);
                    
                
                
                
                return 1;
            }
            if(__gen_param_count == 2&& translator.Assignable<UnityEngine.Vector3>(L, 2)) 
            {
                UnityEngine.Vector3 offestPos;translator.Get(L, 2, out offestPos);
                
                    UnityEngine.Vector3 __cl_gen_ret = __cl_gen_to_be_invoked.WorldPos2WroldSnapPos( offestPos );
                    translator.PushUnityEngineVector3(L, __cl_gen_ret);
                    
                
                
                
                return 1;
            }
            
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapGround.WorldPos2WroldSnapPos!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTileByTilePos(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    int rowTile = LuaAPI.xlua_tointeger(L, 2);
                    int colTile = LuaAPI.xlua_tointeger(L, 3);
                    
                        RaltaRia.MapTile __cl_gen_ret = __cl_gen_to_be_invoked.GetTileByTilePos( rowTile, colTile );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTileByWorldPos(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    float x = (float)LuaAPI.lua_tonumber(L, 2);
                    float y = (float)LuaAPI.lua_tonumber(L, 3);
                    
                        RaltaRia.MapTile __cl_gen_ret = __cl_gen_to_be_invoked.GetTileByWorldPos( x, y );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckAreaLegal(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
            
            
            
            
            
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
            if(__gen_param_count == 3&&translator.Assignable<UnityEngine.Vector2Int>(L, 2)&& translator.Assignable<System.Collections.Generic.List<UnityEngine.Vector2Int>>(L, 3)) 
            {
                UnityEngine.Vector2Int foundPos;translator.Get(L, 2, out foundPos);
                System.Collections.Generic.List<UnityEngine.Vector2Int> checkList = (System.Collections.Generic.List<UnityEngine.Vector2Int>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector2Int>));
                
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckAreaLegal( foundPos, checkList );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                
                
                
                return 1;
            }
            if(__gen_param_count == 4&&translator.Assignable<UnityEngine.Vector2Int>(L, 2)&& translator.Assignable<UnityEngine.Vector2Int>(L, 3)&& translator.Assignable<UnityEngine.Vector2Int>(L, 4)) 
            {
                UnityEngine.Vector2Int a;translator.Get(L, 2, out a);
                UnityEngine.Vector2Int b;translator.Get(L, 3, out b);
                UnityEngine.Vector2Int c;translator.Get(L, 4, out c);
                
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckAreaLegal( a, b, c );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                
                
                
                return 1;
            }
            
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapGround.CheckAreaLegal!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsInFoundMode(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __cl_gen_to_be_invoked.IsInFoundMode);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MapFound(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                translator.Push(L, __cl_gen_to_be_invoked.MapFound);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MapTileSizeX(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, __cl_gen_to_be_invoked.MapTileSizeX);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MapTileSizeZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, __cl_gen_to_be_invoked.MapTileSizeZ);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
            
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MapTileSizeX(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.MapTileSizeX = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MapTileSizeZ(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapGround __cl_gen_to_be_invoked = (RaltaRia.MapGround)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.MapTileSizeZ = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
