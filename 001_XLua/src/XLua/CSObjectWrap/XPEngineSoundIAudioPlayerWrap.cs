/*
 * Binds IAudioPlayer to Lua via xLua, registering five instance methods plus a Volume getter and
 * setter on the object side, while the class table's constructor only raises an error. Every
 * wrapper looks up the ObjectTranslator for the calling state, casts stack slot 1 to the player,
 * reads the remaining slots and returns how many values it pushed. PlayLongAudio alone checks the
 * argument count and types to choose between call forms; the other methods convert their arguments
 * without checking. Exceptions from the player become Lua errors that carry the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap {
	public class XPEngineSoundIAudioPlayerWrap {

		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(XPEngine.Sound.IAudioPlayer);
			// After the zero metamethod count come the method, getter and setter counts (5, 1, 1),
			// which match the registrations that follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 5, 1, 1, -1);

			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play2DAudio", _m_Play2DAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play3DAudio", _m_Play3DAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayLongAudio", _m_PlayLongAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopLongAudio", _m_StopLongAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAllLongAudio", _m_StopAllLongAudio);

			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Volume", _g_get_Volume);

			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Volume", _s_set_Volume);

			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			return LuaAPI.luaL_error(L, "XPEngine.Sound.IAudioPlayer does not have a constructor!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_Play2DAudio(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);

				string name = LuaAPI.lua_tostring(L, 2);
				self.Play2DAudio(name);
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_Play3DAudio(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);

				string name = LuaAPI.lua_tostring(L, 2);
				UnityEngine.Vector3 position;
				// Unlike the name, the position is read through the translator, which fills the
				// Vector3 from the Lua value in slot 3.
				translator.Get(L, 3, out position);
				self.Play3DAudio(name, position);
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_PlayLongAudio(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);

				// lua_gettop counts self too, so player:PlayLongAudio("a", 5, true) gives 4 and
				// player:PlayLongAudio("a", 5) gives 3; only these two shapes reach the player.
				int paramCount = LuaAPI.lua_gettop(L);
				// Nil counts as a string so null can reach the player, but a number in slot 2
				// fails this test because only the string type tag is accepted.
				bool nameIsString = LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING;

				if (paramCount == 4 && nameIsString
					&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
					&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) {
					string name = LuaAPI.lua_tostring(L, 2);
					// The Lua number is converted to an int for the position in seconds.
					int playPosition = LuaAPI.xlua_tointeger(L, 3);
					bool isLoop = LuaAPI.lua_toboolean(L, 4);
					self.PlayLongAudio(name, playPosition, isLoop);
					return 0;
				}
				if (paramCount == 3 && nameIsString
					&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) {
					string name = LuaAPI.lua_tostring(L, 2);
					int playPosition = LuaAPI.xlua_tointeger(L, 3);
					// The three-value form passes false for isLoop, the same as the interface
					// default.
					self.PlayLongAudio(name, playPosition, false);
					return 0;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// Reached when neither form matched, for example a call with only a name or with a
			// non-boolean loop flag; the player has not been called.
			return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.IAudioPlayer.PlayLongAudio!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_StopLongAudio(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);

				// Unlike PlayLongAudio, this method checks neither the argument count nor the type
				// before converting slot 2.
				int faderTime = LuaAPI.xlua_tointeger(L, 2);
				self.StopLongAudio(faderTime);
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_StopAllLongAudio(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);

				self.StopAllLongAudio();
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_Volume(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);
				// Volume goes to Lua as a number, and the return 1 after the try reports that one
				// value was pushed.
				LuaAPI.lua_pushnumber(L, self.Volume);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_Volume(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioPlayer self = (XPEngine.Sound.IAudioPlayer)translator.FastGetCSObj(L, 1);
				// A setter receives the new value in slot 2, after the object in slot 1;
				// lua_tonumber yields 0 for a value that is not a number, so that sets the volume
				// to 0.
				self.Volume = (float)LuaAPI.lua_tonumber(L, 2);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

	}
}
