using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Generated xLua registration table. It maps each exported type to its generated wrapper and
    /// each bridged interface to its bridge factory. Nothing here builds a wrapper yet; it only
    /// records what to call later.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
        
		/// <summary>
		/// Each group only records entries and holds no state, so moving a line to another group
		/// changes nothing. Init runs every group against the same translator.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// Each wrapper class name is the type's full name with the dots removed, plus "Wrap".
			// For example, Xlua.VSCode.LuaValueInfo becomes XluaVSCodeLuaValueInfoWrap. Renaming
			// or moving a type means renaming its wrapper too.
			// Registering an interface here lets Lua call its members on C# objects typed as that
			// interface. It does not let a Lua table stand in for it; that needs a bridge in Init.
			translator.DelayWrapLoader(typeof(RaltaRia.DynamicObstacle), RaltaRiaDynamicObstacleWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapAStar), RaltaRiaMapAStarWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapEvent), RaltaRiaMapEventWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFogCtrl), RaltaRiaMapFogCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapGround), RaltaRiaMapGroundWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.BuildingMatCtrl), RaltaRiaBuildingMatCtrlWrap.__Register);
        }
		
		/// <summary>
		/// Registration is lazy. A wrapper's __Register runs only the first time Lua needs that
		/// type's metatable, so each entry costs little at start-up.
		/// </summary>
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Sim.RoleMat), SimRoleMatWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.UIFollowAxis), SimUIFollowAxisWrap.__Register);
			// Nested types need entries of their own; registering the outer type does not cover
			// them. The wrapper name joins outer and inner names, so MapAStar.TileRect becomes
			// RaltaRiaMapAStarTileRectWrap.
			// Enums get their own wrappers so Lua can read their named values and convert numbers
			// to them. Without an entry, Lua reaches them only through reflection.
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EMapObjectType), RaltaRiaMapDefineEMapObjectTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EObjVisibleCond), RaltaRiaMapDefineEObjVisibleCondWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EMapLogicType), RaltaRiaMapDefineEMapLogicTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EBuildingFogState), RaltaRiaMapDefineEBuildingFogStateWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.ETileFogState), RaltaRiaMapDefineETileFogStateWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.ETileUseState), RaltaRiaMapDefineETileUseStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.GameDefine.MoveDoneState), SimGameDefineMoveDoneStateWrap.__Register);
        }
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
        }
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			// ISandbox, the loader interfaces and others are wrapped but have no bridge
			// in Init. Lua can call them on existing C# objects but cannot supply a table where
			// one of these is expected.
        }
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(XPEngine.Sound.AudioPlayer), XPEngineSoundAudioPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IAudioClipLoader), XPEngineSoundIAudioClipLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IAudioPlayer), XPEngineSoundIAudioPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IMusicPlayer), XPEngineSoundIMusicPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.SDKMsgHandler), XPEngineSDKSDKMsgHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.SDKProxy), XPEngineSDKSDKProxyWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.ISDKProxy), XPEngineSDKISDKProxyWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.eConnectEvent), XPEngineNetworkeConnectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.ePingStatus), XPEngineNetworkePingStatusWrap.__Register);
        }
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DALLELIA.ImageAlphaHit), DALLELIAImageAlphaHitWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RecycleScrollLayoutDirection), DALLELIARecycleScrollLayoutDirectionWrap.__Register);
			// IButtonPresentation is both wrapped here and bridged in Init. If one of the two
			// lines is removed, Lua loses either calling it or implementing it.
			translator.DelayWrapLoader(typeof(DALLELIA.IButtonPresentation), XPUIIButtonPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IActivityPresentation), XPUIIActivityPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IUIPresentation), XPUIIUIPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IDraggerPresentation), XPUIIDraggerPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IInOutPresentation), XPUIIInOutPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.InOutPresentation), DALLELIAInOutPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IShowHidePresentation), XPUIIShowHidePresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RenderOrder.eUIDepthType), DALLELIARenderOrdereUIDepthTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.ISandbox), LanreRaISandboxWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.LoaderLocate), LanreRaLoaderLocateWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.ISpriteAtlasLoader), LanreRaISpriteAtlasLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.SpriteAtlasLoader), LanreRaSpriteAtlasLoaderWrap.__Register);
			// IDownload is bridged in Init too, so a Lua table can be passed wherever the
			// downloader expects an IDownload.
			translator.DelayWrapLoader(typeof(QuasaRo.eDownloadState), QuasaRoeDownloadStateWrap.__Register);
        }
		
		static void wrapInit6(LuaEnv luaenv, ObjectTranslator translator)
		{
			// A type missing from these lists still reaches Lua only through xLua's reflection path.
			translator.DelayWrapLoader(typeof(DG.Tweening.AxisConstraint), DGTweeningAxisConstraintWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LinkBehaviour), DGTweeningLinkBehaviourWrap.__Register);
        }
		
		
		/// <summary>
		/// The signature must match what LuaEnv.AddIniter accepts. Init is invoked with each LuaEnv
		/// and its own ObjectTranslator, so the registrations are per environment, not global.
		/// </summary>
		static void Init(LuaEnv luaenv, ObjectTranslator translator)
        {
			// Every wrapper group runs before any interface bridge is added. Each call only
			// records an entry, so reordering these groups has no effect.
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			wrapInit4(luaenv, translator);
			wrapInit5(luaenv, translator);
			wrapInit6(luaenv, translator);
			
			// A bridge factory builds a C# object that implements the interface by calling into a
			// Lua table. Only the interfaces listed here can be produced from a Lua table by
			// casting.
			translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
			// The DALLELIA presentation interfaces are bridged so Lua scripts can supply their own
			// presentation logic wherever the UI code takes one of these interfaces.
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IButtonPresentation), XPUIIButtonPresentationBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IActivityPresentation), XPUIIActivityPresentationBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IUIPresentation), XPUIIUIPresentationBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IDraggerPresentation), XPUIIDraggerPresentationBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IInOutPresentation), XPUIIInOutPresentationBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DALLELIA.IShowHidePresentation), XPUIIShowHidePresentationBridge.__Create);
			// Adding a bridge for another interface needs a matching generated Bridge class with a
			// __Create method. Adding only the type to a wrapInit list is not enough.
			translator.AddInterfaceBridgeCreator(typeof(QuasaRo.IDownload), QuasaRoIDownloadBridge.__Create);
		}
        
        /// <summary>
        /// The static constructor runs once per application domain. Init is therefore added to the
        /// initer list only once, even when several Lua environments are created.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // Init is only queued here, not run. The translator passed to Init comes from LuaEnv,
            // not from this class.
            LuaEnv.AddIniter(Init);
        }
		
		
    }
}
