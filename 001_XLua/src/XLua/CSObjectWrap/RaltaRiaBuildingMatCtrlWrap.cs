/*
 * Exposes BuildingMatCtrl to Lua through xLua. __Register builds the instance table with seven
 * methods and a read-only CurMat getter, then the class table whose constructor is
 * __CreateInstance. Each callback takes the BuildingMatCtrl from Lua stack slot 1 and reads
 * further arguments by count and Lua type to mimic the C# default parameters. It then calls the
 * method and pushes any result. Any C# exception is turned into a Lua error with luaL_error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class RaltaRiaBuildingMatCtrlWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(RaltaRia.BuildingMatCtrl);
            // The counts after the translator (no metamethods, seven methods, one getter, no
            // setters) size the tables for the registrations that follow; keep them in step when
            // members change.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 1, 0, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetNormalRender", _m_ResetNormalRender);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowNormal", _m_ShowNormal);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowOutLine", _m_ShowOutLine);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowGrab", _m_ShowGrab);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowTreeWave", _m_ShowTreeWave);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetHdrColor", _m_SetHdrColor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFlashLoop", _m_SetFlashLoop);

            // Only a getter is registered, so Lua can read CurMat but this binding offers no way
            // to assign it.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurMat", _g_get_CurMat);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Makes __CreateInstance the constructor Lua calls on the class table.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack of one slot holds only the class table itself, meaning Lua passed no
                // constructor arguments; any argument drops through to the invalid-arguments
                // error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    RaltaRia.BuildingMatCtrl result = new RaltaRia.BuildingMatCtrl();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // luaL_error raises the error inside Lua and does not come back; the return only
                // satisfies the C# signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when the constructor is called with any arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.BuildingMatCtrl constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ResetNormalRender(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the object a colon call is made on; if it is not a BuildingMatCtrl,
                // the cast throws and the catch turns that into a Lua error.
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                target.ResetNormalRender();
                // Zero means no values are returned to Lua.
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ShowNormal(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // The argument count is not checked, so extra Lua arguments after the object are
                // ignored.
                target.ShowNormal();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ShowOutLine(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // Switches to the OutLine entry; as with ShowNormal, no argument count is checked.
                target.ShowOutLine();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ShowGrab(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // Overloads are tried from the most arguments down, and each needs exact Lua
                // types. obj:ShowGrab(1.2, false) sets the ratio to 1.0 and obj:ShowGrab(1.2)
                // keeps the default true, giving 0.5. obj:ShowGrab(1.2, nil) matches none and
                // raises the invalid-arguments error.
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    float grabBlurSize = (float)LuaAPI.lua_tonumber(L, 2);
                    bool isIphoneXFlash = LuaAPI.lua_toboolean(L, 3);
                    target.ShowGrab(grabBlurSize, isIphoneXFlash);
                    return 0;
                }
                if (paramCount == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    float grabBlurSize = (float)LuaAPI.lua_tonumber(L, 2);
                    // Here isIphoneXFlash keeps its default of true, so GrabBlurRatio becomes 0.5.
                    target.ShowGrab(grabBlurSize);
                    return 0;
                }
                if (paramCount == 1)
                {
                    // Both defaults apply: blur 0.8588235 and ratio 0.5.
                    target.ShowGrab();
                    return 0;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when no argument pattern matched, for example a string blur size.
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.BuildingMatCtrl.ShowGrab!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ShowTreeWave(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                target.ShowTreeWave();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetHdrColor(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // The argument count picks which trailing defaults SetHdrColor keeps.
                // obj:SetHdrColor(1, 0.5) passes r=1 and g=0.5 and leaves b=0 and br=1.5, so
                // HdrColor becomes (1, 0.5, 0, 1.5).
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 5 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))
                {
                    float r = (float)LuaAPI.lua_tonumber(L, 2);
                    float g = (float)LuaAPI.lua_tonumber(L, 3);
                    float b = (float)LuaAPI.lua_tonumber(L, 4);
                    float br = (float)LuaAPI.lua_tonumber(L, 5);
                    target.SetHdrColor(r, g, b, br);
                    return 0;
                }
                if (paramCount == 4 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    float r = (float)LuaAPI.lua_tonumber(L, 2);
                    float g = (float)LuaAPI.lua_tonumber(L, 3);
                    float b = (float)LuaAPI.lua_tonumber(L, 4);
                    // br keeps its default of 1.5.
                    target.SetHdrColor(r, g, b);
                    return 0;
                }
                if (paramCount == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
                {
                    float r = (float)LuaAPI.lua_tonumber(L, 2);
                    float g = (float)LuaAPI.lua_tonumber(L, 3);
                    target.SetHdrColor(r, g);
                    return 0;
                }
                if (paramCount == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    float r = (float)LuaAPI.lua_tonumber(L, 2);
                    target.SetHdrColor(r);
                    return 0;
                }
                if (paramCount == 1)
                {
                    // With no Lua arguments every default applies, giving HdrColor (0.604, 0.099,
                    // 0, 1.5).
                    target.SetHdrColor();
                    return 0;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.BuildingMatCtrl.SetHdrColor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetFlashLoop(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // Uses the same count-based matching as above; patten is read as an integer while
                // the other two arguments are read as floats.
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 4 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    int patten = LuaAPI.xlua_tointeger(L, 2);
                    float flashSpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    float maxBrightness = (float)LuaAPI.lua_tonumber(L, 4);
                    target.SetFlashLoop(patten, flashSpeed, maxBrightness);
                    return 0;
                }
                if (paramCount == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
                {
                    int patten = LuaAPI.xlua_tointeger(L, 2);
                    float flashSpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    target.SetFlashLoop(patten, flashSpeed);
                    return 0;
                }
                if (paramCount == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    int patten = LuaAPI.xlua_tointeger(L, 2);
                    target.SetFlashLoop(patten);
                    return 0;
                }
                if (paramCount == 1)
                {
                    // No arguments switches to the Flash entry with HdrColor (1, 0.3, 0, 1.2).
                    target.SetFlashLoop();
                    return 0;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RaltaRia.BuildingMatCtrl.SetFlashLoop!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_CurMat(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The getter receives the object in slot 1, the same as a method call.
                RaltaRia.BuildingMatCtrl target = (RaltaRia.BuildingMatCtrl)translator.FastGetCSObj(L, 1);
                // CurMat is pushed through the translator's BuildingMat-specific push rather than
                // the general Push.
                translator.PushRaltaRiaBuildingMat(L, target.CurMat);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // The single pushed value is reported to Lua only after the push inside the try has
            // succeeded.
            return 1;
        }
    }
}
