/*
 * Gives each listed enum and struct its own typed entry point into the translator, and every one
 * forwards its value unchanged to the shared Push or Update.
 */
using UnityEngine;
using RealStatePtr = System.IntPtr;

namespace XLua
{
	/// <summary>
	/// Generated pushers of the enums and structs that the wrappers push by name. Each hands the
	/// value to the translator's Push (an enum value keeps one userdata; a struct is boxed) or,
	/// for a ref argument, writes it back with Update.
	/// </summary>
	public partial class ObjectTranslator
	{
		/// <summary>
		/// Vector3 is the only type here that also has an Update method, which overwrites the value
		/// already at stack slot index instead of pushing a new one on top.
		/// </summary>
		public void PushUnityEngineVector3(RealStatePtr L, Vector3 val) { Push(L, val); }
		public void UpdateUnityEngineVector3(RealStatePtr L, int index, Vector3 val) { Update(L, index, val); }
		public void PushRaltaRiaBuildingMat(RealStatePtr L, RaltaRia.BuildingMat val) { Push(L, val); }
		/// <summary>
		/// Each name joins namespace, nested class and type with the dots dropped; for example,
		/// RaltaRia.MapDefine.ETileFogState gives PushRaltaRiaMapDefineETileFogState.
		/// </summary>
		public void PushRaltaRiaMapDefineEBuildingFogState(RealStatePtr L, RaltaRia.MapDefine.EBuildingFogState val) { Push(L, val); }
		public void PushRaltaRiaMapDefineEMapLogicType(RealStatePtr L, RaltaRia.MapDefine.EMapLogicType val) { Push(L, val); }
		public void PushRaltaRiaMapDefineEMapObjectType(RealStatePtr L, RaltaRia.MapDefine.EMapObjectType val) { Push(L, val); }
		public void PushRaltaRiaMapDefineEObjVisibleCond(RealStatePtr L, RaltaRia.MapDefine.EObjVisibleCond val) { Push(L, val); }
		public void PushRaltaRiaMapDefineETileFogState(RealStatePtr L, RaltaRia.MapDefine.ETileFogState val) { Push(L, val); }
		public void PushRaltaRiaMapDefineETileUseState(RealStatePtr L, RaltaRia.MapDefine.ETileUseState val) { Push(L, val); }
		public void PushSimGameDefineMoveDoneState(RealStatePtr L, Sim.GameDefine.MoveDoneState val) { Push(L, val); }
		public void PushSimRoleMat(RealStatePtr L, Sim.RoleMat val) { Push(L, val); }
		public void PushSimUIFollowAxis(RealStatePtr L, Sim.UIFollowAxis val) { Push(L, val); }
		/// <summary>
		/// Nested type names keep their own casing, so the lower-case e prefix stays in the method
		/// name.
		/// </summary>
		public void PushXPEngineNetworkeConnectEvent(RealStatePtr L, XPEngine.Network.eConnectEvent val) { Push(L, val); }
		public void PushXPEngineNetworkePingStatus(RealStatePtr L, XPEngine.Network.ePingStatus val) { Push(L, val); }
		public void PushDALLELIARecycleScrollLayoutDirection(RealStatePtr L, DALLELIA.RecycleScrollLayoutDirection val) { Push(L, val); }
		public void PushDALLELIARenderOrdereUIDepthType(RealStatePtr L, DALLELIA.RenderOrder.eUIDepthType val) { Push(L, val); }
		public void PushQuasaRoeDownloadState(RealStatePtr L, QuasaRo.eDownloadState val) { Push(L, val); }
		/// <summary>
		/// Library enums go through the same Push as the program's own, and the pusher adds no
		/// conversion of its own.
		/// </summary>
		public void PushDGTweeningAxisConstraint(RealStatePtr L, DG.Tweening.AxisConstraint val) { Push(L, val); }
		public void PushDGTweeningLinkBehaviour(RealStatePtr L, DG.Tweening.LinkBehaviour val) { Push(L, val); }
	}
}
