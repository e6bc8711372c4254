/*
 * Lets Lua call DynamicObstacle's Init, ResetCollider and DoUpdateGraphs. Each callback takes the
 * component from stack slot 1 and calls the method with no further arguments. It returns nothing
 * to Lua and turns any C# exception into a Lua error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class RaltaRiaDynamicObstacleWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(RaltaRia.DynamicObstacle);
            // Three methods and no getters, setters or metamethods are counted, matching the three
            // registrations below.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetCollider", _m_ResetCollider);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoUpdateGraphs", _m_DoUpdateGraphs);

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
                // Only a call with no arguments beyond the class table creates an instance;
                // anything else reaches the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    RaltaRia.DynamicObstacle result = new RaltaRia.DynamicObstacle();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.DynamicObstacle constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.DynamicObstacle target = (RaltaRia.DynamicObstacle)translator.FastGetCSObj(L, 1);
                // Init finds the child Collider and records its starting bounds. Until it
                // succeeds, DoUpdateGraphs does nothing because it requires a collider.
                target.Init();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ResetCollider(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.DynamicObstacle target = (RaltaRia.DynamicObstacle)translator.FastGetCSObj(L, 1);
                // Runs Init again and then refreshes the pathfinding graph over both the last
                // pushed bounds and the current ones.
                target.ResetCollider();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_DoUpdateGraphs(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.DynamicObstacle target = (RaltaRia.DynamicObstacle)translator.FastGetCSObj(L, 1);
                // Only acts when AstarPath.active exists and the collider is enabled. The old
                // bounds are refreshed as well when they differ from the current ones.
                target.DoUpdateGraphs();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
