/*
 * Exposes seven C# enums to Lua scripts through xLua. For each enum, a wrapper class adds the
 * enum's named values as constants on a Lua class table, along with a __CastFrom function that
 * turns a Lua number or string into that enum. Each __Register call gets the ObjectTranslator tied
 * to the given Lua state, registers an empty instance side, then opens the class table, adds the
 * constants and the cast function, and closes it. __CastFrom reads argument 1, pushes one enum
 * value through a type-specific Push method on the translator, and raises a Lua error for unknown
 * names or other Lua types.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
	/// <summary>
	/// Lua binding for XPEngine.Network.eConnectEvent. It holds no state; it only has the
	/// registration entry point and the cast callback that entry point installs.
	/// </summary>
	public class XPEngineNetworkeConnectEventWrap
	{
		/// <summary>
		/// Builds the Lua-side tables for eConnectEvent on state L. The translator found here is
		/// the one that turns each enum value into a Lua object, so it must belong to the same L.
		/// </summary>
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The enum exposes no instance methods, fields or properties here, so the object-side
			// registration opens with zero counts and closes with null tables.
			Utils.BeginObjectRegister(typeof(XPEngine.Network.eConnectEvent), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(XPEngine.Network.eConnectEvent), L, translator, null, null, null, null, null);

			// The count 8 matches the entries added to the class table below: seven named values
			// plus __CastFrom. If a member is added or removed, this number moves with the
			// Register calls.
			Utils.BeginClassRegister(typeof(XPEngine.Network.eConnectEvent), L, null, 8, 0, 0);
			// Index -4 addresses the class table relative to the top of the Lua stack as
			// BeginClassRegister left it. These calls therefore belong between the Begin and End
			// calls, with nothing else pushed in between.
			Utils.RegisterObject(L, translator, -4, "None", XPEngine.Network.eConnectEvent.None);
			Utils.RegisterObject(L, translator, -4, "Connecting", XPEngine.Network.eConnectEvent.Connecting);
			Utils.RegisterObject(L, translator, -4, "Connected", XPEngine.Network.eConnectEvent.Connected);
			Utils.RegisterObject(L, translator, -4, "Reconnecting", XPEngine.Network.eConnectEvent.Reconnecting);
			Utils.RegisterObject(L, translator, -4, "Disconnected", XPEngine.Network.eConnectEvent.Disconnected);
			Utils.RegisterObject(L, translator, -4, "Fail", XPEngine.Network.eConnectEvent.Fail);
			Utils.RegisterObject(L, translator, -4, "NoNetwork", XPEngine.Network.eConnectEvent.NoNetwork);
			// Places the cast function in the same class table as the constants, so Lua code can
			// convert a raw number or a member name into eConnectEvent.
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			// Closes the bracket opened by BeginClassRegister; no call that relies on index -4 may
			// come after it.
			Utils.EndClassRegister(typeof(XPEngine.Network.eConnectEvent), L, translator);
		}

		/// <summary>
		/// Lua-callable conversion into eConnectEvent. The attribute marks the static method as a
		/// native callback so the Lua C side can invoke it under ahead-of-time compilation. Only
		/// stack slot 1 is read, so any extra arguments are ignored.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The path is chosen by the Lua type of argument 1 alone. A numeric string such as "2"
			// is a string, not a number, so it goes down the name path, matches no member and ends
			// in the string error.
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// A number is read as an integer and cast straight to the enum. For example, 3
				// yields the member whose underlying value is 3, and an integer that matches no
				// member still becomes an eConnectEvent value.
				translator.PushXPEngineNetworkeConnectEvent(L, (XPEngine.Network.eConnectEvent)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				// The string is tested against each member name in declaration order, and the
				// first match is pushed. Every branch pushes exactly one value.
				if (LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.None);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Connecting"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.Connecting);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Connected"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.Connected);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Reconnecting"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.Reconnecting);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Disconnected"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.Disconnected);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Fail"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.Fail);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "NoNetwork"))
				{
					translator.PushXPEngineNetworkeConnectEvent(L, XPEngine.Network.eConnectEvent.NoNetwork);
				}
				else
				{
					// A string that is not a member name raises a Lua error, and no value is
					// pushed.
					return LuaAPI.luaL_error(L, "invalid string for XPEngine.Network.eConnectEvent!");
				}
			}
			else
			{
				// Any other Lua type, such as nil, boolean or table, is rejected, and the LuaTypes
				// name of what was passed is appended to the message.
				return LuaAPI.luaL_error(L, "invalid lua type for XPEngine.Network.eConnectEvent! Expect number or string, got + " + luaType.ToString());
			}
			// Reports one result to Lua: the enum value pushed by whichever branch ran.
			return 1;
		}
	}

	/// <summary>
	/// Lua binding for XPEngine.Network.ePingStatus, registered and converted the same way as the
	/// eConnectEvent wrapper above.
	/// </summary>
	public class XPEngineNetworkePingStatusWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(XPEngine.Network.ePingStatus), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(XPEngine.Network.ePingStatus), L, translator, null, null, null, null, null);

			// The count 7 is the six named values plus __CastFrom.
			Utils.BeginClassRegister(typeof(XPEngine.Network.ePingStatus), L, null, 7, 0, 0);
			Utils.RegisterObject(L, translator, -4, "NotStarted", XPEngine.Network.ePingStatus.NotStarted);
			Utils.RegisterObject(L, translator, -4, "Sending", XPEngine.Network.ePingStatus.Sending);
			Utils.RegisterObject(L, translator, -4, "WaitRecv", XPEngine.Network.ePingStatus.WaitRecv);
			Utils.RegisterObject(L, translator, -4, "Received", XPEngine.Network.ePingStatus.Received);
			Utils.RegisterObject(L, translator, -4, "Resting", XPEngine.Network.ePingStatus.Resting);
			// Max is registered like every other member, so Lua sees it as an ordinary constant
			// and __CastFrom accepts its name.
			Utils.RegisterObject(L, translator, -4, "Max", XPEngine.Network.ePingStatus.Max);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(XPEngine.Network.ePingStatus), L, translator);
		}

		/// <summary>
		/// Converts argument 1 into ePingStatus. A number is cast directly, a string is matched by
		/// member name, and anything else raises a Lua error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast unchanged and is not checked against the six registered
				// names.
				translator.PushXPEngineNetworkePingStatus(L, (XPEngine.Network.ePingStatus)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				// Names are tried in the order the members were registered above, and the first
				// match wins.
				if (LuaAPI.xlua_is_eq_str(L, 1, "NotStarted"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.NotStarted);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Sending"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.Sending);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "WaitRecv"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.WaitRecv);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Received"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.Received);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Resting"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.Resting);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Max"))
				{
					translator.PushXPEngineNetworkePingStatus(L, XPEngine.Network.ePingStatus.Max);
				}
				else
				{
					// An unknown name such as "Idle" reaches this branch and raises a Lua error
					// instead of pushing a value.
					return LuaAPI.luaL_error(L, "invalid string for XPEngine.Network.ePingStatus!");
				}
			}
			else
			{
				// Rejects every Lua type except number and string, and names the received type in
				// the message.
				return LuaAPI.luaL_error(L, "invalid lua type for XPEngine.Network.ePingStatus! Expect number or string, got + " + luaType.ToString());
			}
			// A successful conversion always leaves exactly one value on the stack.
			return 1;
		}
	}

	/// <summary>
	/// Same pattern for DALLELIA.RecycleScrollLayoutDirection.
	/// </summary>
	public class DALLELIARecycleScrollLayoutDirectionWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DALLELIA.RecycleScrollLayoutDirection), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DALLELIA.RecycleScrollLayoutDirection), L, translator, null, null, null, null, null);

			// The count 3 is the two directions plus __CastFrom.
			Utils.BeginClassRegister(typeof(DALLELIA.RecycleScrollLayoutDirection), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Vertical", DALLELIA.RecycleScrollLayoutDirection.Vertical);
			Utils.RegisterObject(L, translator, -4, "Horizontal", DALLELIA.RecycleScrollLayoutDirection.Horizontal);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(DALLELIA.RecycleScrollLayoutDirection), L, translator);
		}

		/// <summary>
		/// Only numbers and the names Vertical and Horizontal convert; everything else raises a Lua
		/// error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// Passing 1 from Lua gives the member whose underlying value is 1. It is a cast,
				// not a lookup by position among the registered names.
				translator.PushDALLELIARecycleScrollLayoutDirection(L, (DALLELIA.RecycleScrollLayoutDirection)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "Vertical"))
				{
					translator.PushDALLELIARecycleScrollLayoutDirection(L, DALLELIA.RecycleScrollLayoutDirection.Vertical);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Horizontal"))
				{
					translator.PushDALLELIARecycleScrollLayoutDirection(L, DALLELIA.RecycleScrollLayoutDirection.Horizontal);
				}
				else
				{
					// A string other than the two direction names raises a Lua error.
					return LuaAPI.luaL_error(L, "invalid string for DALLELIA.RecycleScrollLayoutDirection!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DALLELIA.RecycleScrollLayoutDirection! Expect number or string, got + " + luaType.ToString());
			}
			return 1;
		}
	}

	/// <summary>
	/// Same pattern for DALLELIA.RenderOrder.eUIDepthType.
	/// </summary>
	public class DALLELIARenderOrdereUIDepthTypeWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DALLELIA.RenderOrder.eUIDepthType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DALLELIA.RenderOrder.eUIDepthType), L, translator, null, null, null, null, null);

			// The count 3 covers Self, AllChild and __CastFrom.
			Utils.BeginClassRegister(typeof(DALLELIA.RenderOrder.eUIDepthType), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Self", DALLELIA.RenderOrder.eUIDepthType.Self);
			Utils.RegisterObject(L, translator, -4, "AllChild", DALLELIA.RenderOrder.eUIDepthType.AllChild);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(DALLELIA.RenderOrder.eUIDepthType), L, translator);
		}

		/// <summary>
		/// Same rules as the other casts: a number is cast, one of the two names is matched, and
		/// anything else is an error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast directly to eUIDepthType without comparing it to Self or
				// AllChild.
				translator.PushDALLELIARenderOrdereUIDepthType(L, (DALLELIA.RenderOrder.eUIDepthType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "Self"))
				{
					translator.PushDALLELIARenderOrdereUIDepthType(L, DALLELIA.RenderOrder.eUIDepthType.Self);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "AllChild"))
				{
					translator.PushDALLELIARenderOrdereUIDepthType(L, DALLELIA.RenderOrder.eUIDepthType.AllChild);
				}
				else
				{
					// Unknown names raise a Lua error, and nothing is pushed.
					return LuaAPI.luaL_error(L, "invalid string for DALLELIA.RenderOrder.eUIDepthType!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DALLELIA.RenderOrder.eUIDepthType! Expect number or string, got + " + luaType.ToString());
			}
			return 1;
		}
	}

	/// <summary>
	/// Same pattern for QuasaRo.eDownloadState.
	/// </summary>
	public class QuasaRoeDownloadStateWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(QuasaRo.eDownloadState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(QuasaRo.eDownloadState), L, translator, null, null, null, null, null);

			// The count 4 is the three named states plus __CastFrom.
			Utils.BeginClassRegister(typeof(QuasaRo.eDownloadState), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", QuasaRo.eDownloadState.None);
			Utils.RegisterObject(L, translator, -4, "Pause", QuasaRo.eDownloadState.Pause);
			Utils.RegisterObject(L, translator, -4, "Resume", QuasaRo.eDownloadState.Resume);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(QuasaRo.eDownloadState), L, translator);
		}

		/// <summary>
		/// Converts a Lua number or one of the three state names into eDownloadState.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				translator.PushQuasaRoeDownloadState(L, (QuasaRo.eDownloadState)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				// None is also a member name of eConnectEvent. Each cast function searches only
				// its own enum, so the same string yields a different type depending on whose
				// __CastFrom is called.
				if (LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushQuasaRoeDownloadState(L, QuasaRo.eDownloadState.None);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Pause"))
				{
					translator.PushQuasaRoeDownloadState(L, QuasaRo.eDownloadState.Pause);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Resume"))
				{
					translator.PushQuasaRoeDownloadState(L, QuasaRo.eDownloadState.Resume);
				}
				else
				{
					// A string that is none of None, Pause or Resume raises a Lua error.
					return LuaAPI.luaL_error(L, "invalid string for QuasaRo.eDownloadState!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for QuasaRo.eDownloadState! Expect number or string, got + " + luaType.ToString());
			}
			return 1;
		}
	}

	/// <summary>
	/// Lua binding for DG.Tweening.AxisConstraint, following the same register-then-cast layout as
	/// the other wrappers.
	/// </summary>
	public class DGTweeningAxisConstraintWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DG.Tweening.AxisConstraint), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DG.Tweening.AxisConstraint), L, translator, null, null, null, null, null);

			// The count 6 is the five axis names plus __CastFrom.
			Utils.BeginClassRegister(typeof(DG.Tweening.AxisConstraint), L, null, 6, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", DG.Tweening.AxisConstraint.None);
			Utils.RegisterObject(L, translator, -4, "X", DG.Tweening.AxisConstraint.X);
			Utils.RegisterObject(L, translator, -4, "Y", DG.Tweening.AxisConstraint.Y);
			Utils.RegisterObject(L, translator, -4, "Z", DG.Tweening.AxisConstraint.Z);
			Utils.RegisterObject(L, translator, -4, "W", DG.Tweening.AxisConstraint.W);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(DG.Tweening.AxisConstraint), L, translator);
		}

		/// <summary>
		/// Converts argument 1 into AxisConstraint by number or by one of the five registered
		/// names.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// The integer path is the only one that can produce a value not listed among the
				// names below, because the number is cast without a check.
				translator.PushDGTweeningAxisConstraint(L, (DG.Tweening.AxisConstraint)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				// The string path accepts only these five names, matched one after another.
				if (LuaAPI.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.None);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "X"))
				{
					translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.X);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Y"))
				{
					translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.Y);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "Z"))
				{
					translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.Z);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "W"))
				{
					translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.W);
				}
				else
				{
					// Any other string raises a Lua error.
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.AxisConstraint!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.AxisConstraint! Expect number or string, got + " + luaType.ToString());
			}
			return 1;
		}
	}

	/// <summary>
	/// Lua binding for DG.Tweening.LinkBehaviour. It has the most members in this file but the same
	/// structure as the others.
	/// </summary>
	public class DGTweeningLinkBehaviourWrap
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DG.Tweening.LinkBehaviour), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DG.Tweening.LinkBehaviour), L, translator, null, null, null, null, null);

			// The count 12 is the eleven behaviours plus __CastFrom.
			Utils.BeginClassRegister(typeof(DG.Tweening.LinkBehaviour), L, null, 12, 0, 0);
			Utils.RegisterObject(L, translator, -4, "PauseOnDisable", DG.Tweening.LinkBehaviour.PauseOnDisable);
			Utils.RegisterObject(L, translator, -4, "PauseOnDisablePlayOnEnable", DG.Tweening.LinkBehaviour.PauseOnDisablePlayOnEnable);
			Utils.RegisterObject(L, translator, -4, "PauseOnDisableRestartOnEnable", DG.Tweening.LinkBehaviour.PauseOnDisableRestartOnEnable);
			Utils.RegisterObject(L, translator, -4, "PlayOnEnable", DG.Tweening.LinkBehaviour.PlayOnEnable);
			Utils.RegisterObject(L, translator, -4, "RestartOnEnable", DG.Tweening.LinkBehaviour.RestartOnEnable);
			Utils.RegisterObject(L, translator, -4, "KillOnDisable", DG.Tweening.LinkBehaviour.KillOnDisable);
			Utils.RegisterObject(L, translator, -4, "KillOnDestroy", DG.Tweening.LinkBehaviour.KillOnDestroy);
			Utils.RegisterObject(L, translator, -4, "CompleteOnDisable", DG.Tweening.LinkBehaviour.CompleteOnDisable);
			Utils.RegisterObject(L, translator, -4, "CompleteAndKillOnDisable", DG.Tweening.LinkBehaviour.CompleteAndKillOnDisable);
			Utils.RegisterObject(L, translator, -4, "RewindOnDisable", DG.Tweening.LinkBehaviour.RewindOnDisable);
			Utils.RegisterObject(L, translator, -4, "RewindAndKillOnDisable", DG.Tweening.LinkBehaviour.RewindAndKillOnDisable);
			Utils.RegisterFunc(L, -4, "__CastFrom", new LuaCSFunction(__CastFrom));
			Utils.EndClassRegister(typeof(DG.Tweening.LinkBehaviour), L, translator);
		}

		/// <summary>
		/// Converts a Lua number or a behaviour name into LinkBehaviour, and raises a Lua error for
		/// anything else.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes luaType = LuaAPI.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TNUMBER)
			{
				// A number skips all name comparisons and is cast directly to LinkBehaviour.
				translator.PushDGTweeningLinkBehaviour(L, (DG.Tweening.LinkBehaviour)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (luaType == LuaTypes.LUA_TSTRING)
			{
				// A string may be compared against up to eleven names before it matches or falls
				// through to the error.
				if (LuaAPI.xlua_is_eq_str(L, 1, "PauseOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "PauseOnDisablePlayOnEnable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisablePlayOnEnable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "PauseOnDisableRestartOnEnable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisableRestartOnEnable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "PlayOnEnable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PlayOnEnable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "RestartOnEnable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.RestartOnEnable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "KillOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.KillOnDisable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "KillOnDestroy"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.KillOnDestroy);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "CompleteOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.CompleteOnDisable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "CompleteAndKillOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.CompleteAndKillOnDisable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "RewindOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.RewindOnDisable);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "RewindAndKillOnDisable"))
				{
					translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.RewindAndKillOnDisable);
				}
				else
				{
					// Raises a Lua error for a string that matches none of the eleven behaviour
					// names.
					return LuaAPI.luaL_error(L, "invalid string for DG.Tweening.LinkBehaviour!");
				}
			}
			else
			{
				// Raises a Lua error for non-number, non-string arguments, naming the received Lua
				// type.
				return LuaAPI.luaL_error(L, "invalid lua type for DG.Tweening.LinkBehaviour! Expect number or string, got + " + luaType.ToString());
			}
			// Returns one result to Lua: the LinkBehaviour value pushed above.
			return 1;
		}
	}
}
