/*
 * Exposes IAudioClipLoader to Lua through xLua. __Register fills a per-object method table and a
 * class table whose constructor always raises an error. Each _m_ function reads the loader from
 * stack slot 1 and the clip name from slot 2.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap {
	public class XPEngineSoundIAudioClipLoaderWrap {

		public static void __Register(RealStatePtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(XPEngine.Sound.IAudioClipLoader);
			// The 0, 2, 0, 0 are the metamethod, method, getter and setter counts, and they match
			// the two METHOD_IDX registrations below.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);

			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAudioClip", _m_LoadAudioClip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnloadAudioClip", _m_UnloadAudioClip);

			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int __CreateInstance(RealStatePtr L) {
			// Calling the class table from Lua always ends here, because an interface has no
			// constructor.
			return LuaAPI.luaL_error(L, "XPEngine.Sound.IAudioClipLoader does not have a constructor!");
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_LoadAudioClip(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioClipLoader self = (XPEngine.Sound.IAudioClipLoader)translator.FastGetCSObj(L, 1);

				// The loaded clip is pushed back as the one return value, hence return 1.
				string clipName = LuaAPI.lua_tostring(L, 2);
				UnityEngine.AudioClip result = self.LoadAudioClip(clipName);
				translator.Push(L, result);
				return 1;
			} catch (Exception e) {
				// Any exception from the loader becomes a Lua error whose message carries the
				// exception text, so Lua code can catch it with pcall.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _m_UnloadAudioClip(RealStatePtr L) {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				XPEngine.Sound.IAudioClipLoader self = (XPEngine.Sound.IAudioClipLoader)translator.FastGetCSObj(L, 1);

				string clipName = LuaAPI.lua_tostring(L, 2);
				self.UnloadAudioClip(clipName);
				return 0;
			} catch (Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}

	}
}
