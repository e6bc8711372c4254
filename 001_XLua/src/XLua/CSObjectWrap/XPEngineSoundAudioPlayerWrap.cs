/*
 * Exposes the audio player to Lua through a no-argument constructor, six methods and a Volume
 * property. The methods play one-shot 2D and 3D sounds and control long sounds kept by an integer
 * identity. Each callback takes self from slot 1. PlayLongAudio alone checks argument count and
 * types so the loop flag can be left out; the others convert their arguments directly. Numbers
 * cross as Lua doubles and are narrowed to int or float on the C# side.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary> AudioPlayer的Lua绑定 </summary>
    public class XPEngineSoundAudioPlayerWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XPEngine.Sound.AudioPlayer);
            // Counts are six methods, one getter and one setter, as registered below.
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play2DAudio", new LuaCSFunction(_m_Play2DAudio));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play3DAudio", new LuaCSFunction(_m_Play3DAudio));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLongAudio", new LuaCSFunction(_m_PlayLongAudio));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAllLongAudio", new LuaCSFunction(_m_StopAllLongAudio));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopLongAudio", new LuaCSFunction(_m_StopLongAudio));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLongAudioVolume", new LuaCSFunction(_m_SetLongAudioVolume));
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Volume", new LuaCSFunction(_g_get_Volume));
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Volume", new LuaCSFunction(_s_set_Volume));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Top 1 is just the class table, so AudioPlayer() builds a player and any argument
                // leads to the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    XPEngine.Sound.AudioPlayer instance = new XPEngine.Sound.AudioPlayer();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.AudioPlayer constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Play2DAudio(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // There is no type check here: a number path is turned into its text and nil into
                // null.
                string path = LuaAPI.lua_tostring(L, 2);
                self.Play2DAudio(path);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Play3DAudio(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)translator.FastGetCSObj(L, 1);
                string path = LuaAPI.lua_tostring(L, 2);
                UnityEngine.Vector3 position;
                // Reads the Vector3 at slot 3 through the translator's struct conversion before
                // the call.
                translator.Get(L, 3, out position);
                self.Play3DAudio(path, position);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_PlayLongAudio(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int top = LuaAPI.lua_gettop(L);
                // The path check is computed once and reused by both overload branches.
                bool pathValid = LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING;
                // The full form requires exactly a path, a number identity and a boolean loop. For
                // example, player:PlayLongAudio("bgm", 1, true) has top 4 and plays looping under
                // identity 1.
                if (top == 4 && pathValid
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    // xlua_tointeger narrows the Lua number to a C# int, which becomes the
                    // dictionary key.
                    int identity = LuaAPI.xlua_tointeger(L, 3);
                    bool loop = LuaAPI.lua_toboolean(L, 4);
                    self.PlayLongAudio(path, identity, loop);
                    return 0;
                }
                // The short form omits loop and passes false, matching the C# default:
                // player:PlayLongAudio("bgm", 1) has top 3. A numeric string such as "1" for the
                // identity fails the number test and ends in the error below.
                if (top == 3 && pathValid && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    int identity = LuaAPI.xlua_tointeger(L, 3);
                    self.PlayLongAudio(path, identity, false);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Any other argument count, or a wrong type in slots 2 to 4, lands here.
            return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.AudioPlayer.PlayLongAudio!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_StopAllLongAudio(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                self.StopAllLongAudio();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_StopLongAudio(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // The identity is converted without a type check; an identity with no stored sound
                // makes the call do nothing.
                int identity = LuaAPI.xlua_tointeger(L, 2);
                self.StopLongAudio(identity);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetLongAudioVolume(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                int identity = LuaAPI.xlua_tointeger(L, 2);
                // Lua numbers are doubles and are narrowed to float here; under lua_tonumber, a
                // non-number becomes 0.
                float volume = (float)LuaAPI.lua_tonumber(L, 3);
                self.SetLongAudioVolume(identity, volume);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_Volume(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // The float volume widens to a Lua number on push.
                LuaAPI.lua_pushnumber(L, self.Volume);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_Volume(IntPtr L)
        {
            try
            {
                XPEngine.Sound.AudioPlayer self = (XPEngine.Sound.AudioPlayer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Setting Volume only changes the value used by sounds started later; sources
                // already playing keep theirs.
                self.Volume = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
