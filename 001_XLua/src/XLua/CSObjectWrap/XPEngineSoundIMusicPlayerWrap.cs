/*
 * Makes IMusicPlayer usable from Lua through xLua: __Register installs four methods, four property
 * getters and three setters (MusicPlayingName has only a getter), and the class table's
 * constructor always raises an error. Each generated function finds the ObjectTranslator for the
 * state and casts slot 1 to the player. The four methods then pick a call form from the argument
 * count and types, while the properties convert a single value in one direction. Trailing
 * arguments that Lua leaves out are filled with 0f, matching the interface defaults. Exceptions
 * from the player become Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap {
	public class XPEngineSoundIMusicPlayerWrap {

		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(XPEngine.Sound.IMusicPlayer);
			// The 4, 4 and 3 are the method, getter and setter counts and mirror the registrations
			// below.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 4, 3, -1);

			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayMusic", _m_PlayMusic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopMusic", _m_StopMusic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseMusic", _m_PauseMusic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeMusic", _m_ResumeMusic);

			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Volume", _g_get_Volume);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "MusicPlayingName", _g_get_MusicPlayingName);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActionCallBack", _g_get_ActionCallBack);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Loop", _g_get_Loop);

			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Volume", _s_set_Volume);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ActionCallBack", _s_set_ActionCallBack);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Loop", _s_set_Loop);

			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			return LuaAPI.luaL_error(L, "XPEngine.Sound.IMusicPlayer does not have a constructor!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_PlayMusic(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);

				// The count includes self. player:PlayMusic("m", 0.5, 10) gives 4 and takes the
				// first branch. player:PlayMusic("m", 0.5) gives 3 and calls PlayMusic("m", 0.5f,
				// 0f). player:PlayMusic("m") gives 2 and calls PlayMusic("m", 0f, 0f).
				int paramCount = LuaAPI.lua_gettop(L);
				// Nil is accepted so Lua can pass a null name; a numeric name is rejected because
				// only the string type tag is tested.
				bool nameIsString = LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING;

				if (paramCount == 4 && nameIsString
					&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
					&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) {
					string name = LuaAPI.lua_tostring(L, 2);
					// Lua numbers are doubles and are narrowed to float for both volume and
					// position.
					float volume = (float)LuaAPI.lua_tonumber(L, 3);
					float playPosition = (float)LuaAPI.lua_tonumber(L, 4);
					self.PlayMusic(name, volume, playPosition);
					return 0;
				}
				if (paramCount == 3 && nameIsString
					&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) {
					string name = LuaAPI.lua_tostring(L, 2);
					float volume = (float)LuaAPI.lua_tonumber(L, 3);
					self.PlayMusic(name, volume, 0f);
					return 0;
				}
				if (paramCount == 2 && nameIsString) {
					string name = LuaAPI.lua_tostring(L, 2);
					self.PlayMusic(name, 0f, 0f);
					return 0;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			// Reached when no form matched, such as a non-number volume or more than four values;
			// the player is not called.
			return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.IMusicPlayer.PlayMusic!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_StopMusic(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);

				// StopMusic, PauseMusic and ResumeMusic share one pattern. With only self on the
				// stack the fade time is 0f, and with one numeric argument that value is passed
				// through. Any other shape falls through to the invalid-arguments error.
				int paramCount = LuaAPI.lua_gettop(L);
				if (paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) {
					float faderTime = (float)LuaAPI.lua_tonumber(L, 2);
					self.StopMusic(faderTime);
					return 0;
				}
				if (paramCount == 1) {
					// Passing 0f here matches the interface default for StopMusic.
					self.StopMusic(0f);
					return 0;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.IMusicPlayer.StopMusic!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_PauseMusic(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);

				int paramCount = LuaAPI.lua_gettop(L);
				if (paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) {
					float faderTime = (float)LuaAPI.lua_tonumber(L, 2);
					self.PauseMusic(faderTime);
					return 0;
				}
				if (paramCount == 1) {
					// As with StopMusic, a call with no argument passes 0f.
					self.PauseMusic(0f);
					return 0;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.IMusicPlayer.PauseMusic!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_ResumeMusic(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);

				int paramCount = LuaAPI.lua_gettop(L);
				if (paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) {
					float faderTime = (float)LuaAPI.lua_tonumber(L, 2);
					self.ResumeMusic(faderTime);
					return 0;
				}
				if (paramCount == 1) {
					// A resume with no argument passes 0f, the interface default fade-in time.
					self.ResumeMusic(0f);
					return 0;
				}
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to XPEngine.Sound.IMusicPlayer.ResumeMusic!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_Volume(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				LuaAPI.lua_pushnumber(L, self.Volume);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_MusicPlayingName(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// The current name is pushed as a Lua string, and the return 1 below reports that
				// one value is on the stack.
				LuaAPI.lua_pushstring(L, self.MusicPlayingName);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_ActionCallBack(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// The callback is a delegate, so it goes through the translator's general Push
				// rather than a typed push function.
				translator.Push(L, self.ActionCallBack);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _g_get_Loop(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// Loop reaches Lua as a real boolean, not as a number.
				LuaAPI.lua_pushboolean(L, self.Loop);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_Volume(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// The assigned value sits in slot 2. lua_tonumber gives 0 for a non-number, and
				// the double is narrowed to float.
				self.Volume = (float)LuaAPI.lua_tonumber(L, 2);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_ActionCallBack(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// GetDelegate turns the Lua value in slot 2 into an Action<string>, so a Lua
				// function assigned here can later be called from C# with one string argument.
				self.ActionCallBack = translator.GetDelegate<Action<string>>(L, 2);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _s_set_Loop(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IMusicPlayer self = (XPEngine.Sound.IMusicPlayer)translator.FastGetCSObj(L, 1);
				// lua_toboolean follows Lua truth rules: only nil and false give false, so
				// assigning 0 sets Loop to true.
				self.Loop = LuaAPI.lua_toboolean(L, 2);
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return 0;
		}

	}
}
