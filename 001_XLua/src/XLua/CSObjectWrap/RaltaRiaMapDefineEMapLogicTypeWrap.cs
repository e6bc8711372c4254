/*
 * Makes EMapLogicType usable from Lua. __Register fills the class table with the fourteen named
 * members and a __CastFrom converter, and __CastFrom maps a Lua number or member-name string onto
 * the enum. Each method finds the ObjectTranslator bound to the Lua state L, and that translator
 * also pushes the resulting value. The member list, the string branches in __CastFrom and the
 * class count passed to BeginClassRegister all describe the same set of names, so they have to
 * change together.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua binding for RaltaRia.MapDefine.EMapLogicType, exposing its fourteen members by name plus
    /// a __CastFrom converter.
    /// </summary>
    public class RaltaRiaMapDefineEMapLogicTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    // The translator is looked up per state, so a wrapper registered on one Lua state uses
		    // that state's translator.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    System.Type type = typeof(RaltaRia.MapDefine.EMapLogicType);
		    Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
		    Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 15 is the fourteen enum values registered below plus the __CastFrom function.
		    Utils.BeginClassRegister(type, L, null, 15, 0, 0);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "animal", RaltaRia.MapDefine.EMapLogicType.animal);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "decoration", RaltaRia.MapDefine.EMapLogicType.decoration);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "collection", RaltaRia.MapDefine.EMapLogicType.collection);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "box", RaltaRia.MapDefine.EMapLogicType.box);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "timerFactory", RaltaRia.MapDefine.EMapLogicType.timerFactory);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "counterFactory", RaltaRia.MapDefine.EMapLogicType.counterFactory);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "building", RaltaRia.MapDefine.EMapLogicType.building);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "animalFood", RaltaRia.MapDefine.EMapLogicType.animalFood);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "farmLand", RaltaRia.MapDefine.EMapLogicType.farmLand);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "gameMachine", RaltaRia.MapDefine.EMapLogicType.gameMachine);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "fish", RaltaRia.MapDefine.EMapLogicType.fish);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "monster", RaltaRia.MapDefine.EMapLogicType.monster);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "bomb", RaltaRia.MapDefine.EMapLogicType.bomb);
		    Utils.RegisterObject(L, translator, Utils.CLS_IDX, "specialcollection", RaltaRia.MapDefine.EMapLogicType.specialcollection);
		    
		    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
		    Utils.EndClassRegister(type, L, translator);
        }

        
		/// <summary>
		/// Lets native Lua call this static method as a C function, which ahead-of-time compiled
		/// runtimes need in order to build the callback.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is read; any further arguments are ignored.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A numeric argument bypasses the name checks entirely and is cast to the enum
			    // without a range check. For example, 99 is pushed as an EMapLogicType even if no
			    // member has that value.
			    translator.PushRaltaRiaMapDefineEMapLogicType(L, (RaltaRia.MapDefine.EMapLogicType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The fourteen names are tried one after another in this order, so
                // specialcollection, the last one, takes fourteen comparisons before it matches.
                // The text must equal one of these literals.
                if(LuaAPI.xlua_is_eq_str(L, 1, "animal"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.animal);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "decoration"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.decoration);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "collection"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.collection);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "box"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.box);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "timerFactory"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.timerFactory);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "counterFactory"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.counterFactory);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "building"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.building);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "animalFood"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.animalFood);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "farmLand"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.farmLand);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "gameMachine"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.gameMachine);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "fish"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.fish);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "monster"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.monster);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "bomb"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.bomb);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "specialcollection"))
                {
                    translator.PushRaltaRiaMapDefineEMapLogicType(L, RaltaRia.MapDefine.EMapLogicType.specialcollection);
                }
                else
                {
                    // The string matched none of the fourteen names, so Lua receives this error
                    // instead of a value.
                    return LuaAPI.luaL_error(L, "invalid string for RaltaRia.MapDefine.EMapLogicType!");
                }
            }
            else
            {
                // Covers nil, booleans, tables and every other type that is neither a number nor a
                // string.
                return LuaAPI.luaL_error(L, "invalid lua type for RaltaRia.MapDefine.EMapLogicType! Expect number or string, got + " + lua_type);
            }
            
            // One return value: the enum pushed by whichever branch ran.
            return 1;
        }
    }
}
