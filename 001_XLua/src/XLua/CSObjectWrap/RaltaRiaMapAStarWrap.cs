/*
 * Exposes MapAStar's six query methods to Lua. Each callback takes the MapAStar from stack slot 1
 * and reads positions as Vector3 through the translator. It then calls the C# method and pushes a
 * GraphNode or a boolean back as one result. GetNearestWalkableNode and CanReachability pick an
 * overload by argument count and type; the other methods read fixed slots without checking the
 * count. C# exceptions become Lua errors through luaL_error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class RaltaRiaMapAStarWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(RaltaRia.MapAStar);
            // Six methods and nothing else are counted, matching the registrations below.
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 0, 0, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ScanMapGraphs", _m_ScanMapGraphs);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNearestNode", _m_GetNearestNode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNearestWalkableNode", _m_GetNearestWalkableNode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanReachability", _m_CanReachability);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanReachabilityRange", _m_CanReachabilityRange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsPathPossible", _m_IsPathPossible);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only an argument-free call creates an object; otherwise the invalid-arguments
                // error is raised.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    RaltaRia.MapAStar result = new RaltaRia.MapAStar();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapAStar constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ScanMapGraphs(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 must hold a MapAStar; any other object makes the cast throw, which the
                // catch reports as a Lua error.
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                // ScanMapGraphs rescans the graphs of AstarPath.active, and nothing is returned to
                // Lua.
                target.ScanMapGraphs();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetNearestNode(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 pos;
                // No count or type check is made: slot 2 is read as a Vector3 and any later
                // arguments are ignored.
                translator.Get(L, 2, out pos);
                Pathfinding.GraphNode result = target.GetNearestNode(pos);
                // The node may be null when no node is found near pos.
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetNearestWalkableNode(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                // Argument 3 must be a Lua boolean. A two-argument call uses the default
                // pConstrainDistance of true.
                if (paramCount == 3 && translator.Assignable<UnityEngine.Vector3>(L, 2) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    UnityEngine.Vector3 pos;
                    translator.Get(L, 2, out pos);
                    // false lifts the nearest-node distance limit, so a walkable node farther away
                    // can still be returned.
                    bool pConstrainDistance = LuaAPI.lua_toboolean(L, 3);
                    Pathfinding.GraphNode result = target.GetNearestWalkableNode(pos, pConstrainDistance);
                    translator.Push(L, result);
                    return 1;
                }
                if (paramCount == 2 && translator.Assignable<UnityEngine.Vector3>(L, 2))
                {
                    UnityEngine.Vector3 pos;
                    translator.Get(L, 2, out pos);
                    Pathfinding.GraphNode result = target.GetNearestWalkableNode(pos);
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached for any other shape, such as a third argument that is nil or a number.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapAStar.GetNearestWalkableNode!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_CanReachability(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                // A fourth number becomes enabledTags. With three arguments the C# default of -1
                // applies.
                if (paramCount == 4 && translator.Assignable<UnityEngine.Vector3>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    UnityEngine.Vector3 start;
                    translator.Get(L, 2, out start);
                    UnityEngine.Vector3 end;
                    translator.Get(L, 3, out end);
                    // The integer is a tag bitmask: 5 (binary 101) lets tags 0 and 2 through, and
                    // -1 lets every tag through.
                    int enabledTags = LuaAPI.xlua_tointeger(L, 4);
                    bool result = target.CanReachability(start, end, enabledTags);
                    // Pushes true only when the start and end nodes were found, are usable under
                    // the tags, and lie in the same area.
                    LuaAPI.lua_pushboolean(L, result);
                    return 1;
                }
                if (paramCount == 3 && translator.Assignable<UnityEngine.Vector3>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3))
                {
                    UnityEngine.Vector3 start;
                    translator.Get(L, 2, out start);
                    UnityEngine.Vector3 end;
                    translator.Get(L, 3, out end);
                    bool result = target.CanReachability(start, end);
                    LuaAPI.lua_pushboolean(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Raised for other counts or types, for example a single position or a string tag
            // mask.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.MapAStar.CanReachability!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_CanReachabilityRange(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 start;
                // start is read from slot 2 and passed to GetNearestWalkableNode with its distance
                // limit on.
                translator.Get(L, 2, out start);
                RaltaRia.MapAStar.TileRect tileRect;
                // The TileRect is read from slot 3 without a type check; its bounds are inclusive
                // tile coordinates.
                translator.Get<RaltaRia.MapAStar.TileRect>(L, 3, out tileRect);
                // True when any border tile of the rectangle can be reached from the walkable node
                // nearest to start.
                bool result = target.CanReachabilityRange(start, tileRect);
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsPathPossible(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.MapAStar target = (RaltaRia.MapAStar)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 start;
                translator.Get(L, 2, out start);
                UnityEngine.Vector3 end;
                // As in CanReachabilityRange, both positions are read from fixed slots without a
                // count check.
                translator.Get(L, 3, out end);
                // The C# side narrows the nearest-node distance to 3 for both lookups and restores
                // it before returning.
                bool result = target.IsPathPossible(start, end);
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
