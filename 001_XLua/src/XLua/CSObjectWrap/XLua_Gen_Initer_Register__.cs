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
			translator.DelayWrapLoader(typeof(Xlua.VSCode.LuaValueInfo), XluaVSCodeLuaValueInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Xlua.VSCode.LuaDebugTool), XluaVSCodeLuaDebugToolWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3Int), UnityEngineVector3IntWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2Int), UnityEngineVector2IntWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectInt), UnityEngineRectIntWrap.__Register);
			translator.DelayWrapLoader(typeof(CircularScrollView.UICircularScrollView), CircularScrollViewUICircularScrollViewWrap.__Register);
			translator.DelayWrapLoader(typeof(XPShader.Component.UIMaskBoard), XPShaderComponentUIMaskBoardWrap.__Register);
			// Registering an interface here lets Lua call its members on C# objects typed as that
			// interface. It does not let a Lua table stand in for it; that needs a bridge in Init.
			translator.DelayWrapLoader(typeof(UnityEngine.IExposedPropertyTable), UnityEngineIExposedPropertyTableWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.DynamicObstacle), RaltaRiaDynamicObstacleWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapAStar), RaltaRiaMapAStarWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapCtrl), RaltaRiaMapCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine), RaltaRiaMapDefineWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapEvent), RaltaRiaMapEventWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFog), RaltaRiaMapFogWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFogCtrl), RaltaRiaMapFogCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFogObstacle), RaltaRiaMapFogObstacleWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFogObstacleCtrl), RaltaRiaMapFogObstacleCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapFound), RaltaRiaMapFoundWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapGround), RaltaRiaMapGroundWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapTile), RaltaRiaMapTileWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.BuildingMat), RaltaRiaBuildingMatWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.BuildingMatCtrl), RaltaRiaBuildingMatCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDynamicObject), RaltaRiaMapDynamicObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapObjectBase), RaltaRiaMapObjectBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapObjectCtrl), RaltaRiaMapObjectCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapObjectGrid), RaltaRiaMapObjectGridWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapObjectGridCtrl), RaltaRiaMapObjectGridCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapStaticObject), RaltaRiaMapStaticObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.ParticleSystemCtrl), RaltaRiaParticleSystemCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.CommonBehaviour), GameTimelineCommonBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.CommonPlayable), GameTimelineCommonPlayableWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.CommonTrack), GameTimelineCommonTrackWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.DialogBehaviour), GameTimelineDialogBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.DialogPlayable), GameTimelineDialogPlayableWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.DialogTrack), GameTimelineDialogTrackWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Timeline.TimelineUtility), GameTimelineTimelineUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.BtnPosHolder), SimBtnPosHolderWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.CommonButtonPresentation), SimCommonButtonPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.ParabolaMove), SimParabolaMoveWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.SimUIPresentationEx), SimSimUIPresentationExWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.BattleCameraCtrl), SimBattleCameraCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.EnemyPositive), SimEnemyPositiveWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.CameraVFC), SimCameraVFCWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.MapCamera), SimMapCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.AmbientLight), SimAmbientLightWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.AtmosphereFog), SimAtmosphereFogWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.DayNightFog), SimDayNightFogWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.BuildingSpotLight), SimBuildingSpotLightWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.DotLightBase), SimDotLightBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.DotLightMgr), SimDotLightMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.RoleSpotLight), SimRoleSpotLightWrap.__Register);
        }
		
		/// <summary>
		/// Registration is lazy. A wrapper's __Register runs only the first time Lua needs that
		/// type's metatable, so each entry costs little at start-up.
		/// </summary>
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Sim.BloomCtrl), SimBloomCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.SunLight), SimSunLightWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.EffectMgr), SimEffectMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.ResEffect), SimResEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.GameDefine), SimGameDefineWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.MapFixedBomb), SimMapFixedBombWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.PerformStrategy), SimPerformStrategyWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.Animal), SimAnimalWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.EnvironmentBird), SimEnvironmentBirdWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.EnvironmentObj), SimEnvironmentObjWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.MiniRobot), SimMiniRobotWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.OrderDog), SimOrderDogWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.Player), SimPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.RoleBase), SimRoleBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.CompBase), SimCompBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.MoveComp), SimMoveCompWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.OpenFogComp), SimOpenFogCompWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.RoleMat), SimRoleMatWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.RoleMatCtrl), SimRoleMatCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.WorkComp), SimWorkCompWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.CommonFunction), SimCommonFunctionWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.NoOperationChecker), SimNoOperationCheckerWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.UIFollowAxis), SimUIFollowAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.UIFollowObject), SimUIFollowObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.MapObjInfo), SimMapObjInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.UIVideoPlayer), SimUIVideoPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(InstantOC.IOCcam), InstantOCIOCcamWrap.__Register);
			translator.DelayWrapLoader(typeof(InstantOC.IOClight), InstantOCIOClightWrap.__Register);
			translator.DelayWrapLoader(typeof(InstantOC.IOClod), InstantOCIOClodWrap.__Register);
			translator.DelayWrapLoader(typeof(InstantOC.FPSCounter), InstantOCFPSCounterWrap.__Register);
			translator.DelayWrapLoader(typeof(InstantOC.IOChud), InstantOCIOChudWrap.__Register);
			// Nested types need entries of their own; registering the outer type does not cover
			// them. The wrapper name joins outer and inner names, so MapAStar.TileRect becomes
			// RaltaRiaMapAStarTileRectWrap.
			translator.DelayWrapLoader(typeof(RaltaRia.MapAStar.TileRect), RaltaRiaMapAStarTileRectWrap.__Register);
			// Enums get their own wrappers so Lua can read their named values and convert numbers
			// to them. Without an entry, Lua reaches them only through reflection.
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EMapObjectType), RaltaRiaMapDefineEMapObjectTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EObjVisibleCond), RaltaRiaMapDefineEObjVisibleCondWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.FogExtend), RaltaRiaMapDefineFogExtendWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EMapLogicType), RaltaRiaMapDefineEMapLogicTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.EBuildingFogState), RaltaRiaMapDefineEBuildingFogStateWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.ETileFogState), RaltaRiaMapDefineETileFogStateWrap.__Register);
			translator.DelayWrapLoader(typeof(RaltaRia.MapDefine.ETileUseState), RaltaRiaMapDefineETileUseStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.GameDefine.MoveDoneState), SimGameDefineMoveDoneStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.GameDefine.QualityType), SimGameDefineQualityTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Sim.CommonFunction.RenderingMode), SimCommonFunctionRenderingModeWrap.__Register);
			// System.Object is the root of every base-type chain. A wrapper for it gives Lua the
			// members shared by all C# objects without falling back to reflection.
			translator.DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.File), SystemIOFileWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.Directory), SystemIODirectoryWrap.__Register);
			translator.DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
			translator.DelayWrapLoader(typeof(System.DateTime), SystemDateTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(System.DayOfWeek), SystemDayOfWeekWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
        }
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
			// UnityEngine.Object, Component, Behaviour and MonoBehaviour are registered alongside
			// the game's component types. Members inherited from these bases then resolve through
			// generated wrappers rather than reflection.
			translator.DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemInfo), UnityEngineSystemInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray2D), UnityEngineRay2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Resources), UnityEngineResourcesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextAsset), UnityEngineTextAssetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Keyframe), UnityEngineKeyframeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animator), UnityEngineAnimatorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationCurve), UnityEngineAnimationCurveWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationClip), UnityEngineAnimationClipWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), UnityEngineParticleSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), UnityEngineSkinnedMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Light), UnityEngineLightWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightType), UnityEngineLightTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTexture), UnityEngineRenderTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Bounds), UnityEngineBoundsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mathf), UnityEngineMathfWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Plane), UnityEnginePlaneWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray), UnityEngineRayWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RaycastHit), UnityEngineRaycastHitWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Touch), UnityEngineTouchWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchPhase), UnityEngineTouchPhaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CanvasGroup), UnityEngineCanvasGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransformUtility), UnityEngineRectTransformUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteRenderer), UnityEngineSpriteRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), UnityEnginePlayerPrefsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image), UnityEngineUIImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Text), UnityEngineUITextWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.RawImage), UnityEngineUIRawImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField), UnityEngineUIInputFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider), UnityEngineUISliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), UnityEngineUIScrollRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.RectMask2D), UnityEngineUIRectMask2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Mask), UnityEngineUIMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableDirector), UnityEnginePlayablesPlayableDirectorWrap.__Register);
        }
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.EventTrigger), UnityEngineEventSystemsEventTriggerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.EventTriggerType), UnityEngineEventSystemsEventTriggerTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.BaseEventData), UnityEngineEventSystemsBaseEventDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.PointerEventData), UnityEngineEventSystemsPointerEventDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.AxisEventData), UnityEngineEventSystemsAxisEventDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderSettings), UnityEngineRenderSettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.VerticalLayoutGroup), UnityEngineUIVerticalLayoutGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimatorStateInfo), UnityEngineAnimatorStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationEvent), UnityEngineAnimationEventWrap.__Register);
			// A closed generic type needs its own wrapper for each type argument. This one covers
			// only List<QuasaRo.DownloadData>. In its name, the generic arity shows as _1_ and
			// the argument is closed off with a trailing underscore.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<QuasaRo.DownloadData>), SystemCollectionsGenericList_1_QuasaRoDownloadData_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.AnimEventHandler), DALLELIAAnimEventHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BounceEffect), DALLELIABounceEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.AnimatorBehaviour), XPEngineAnimatorBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Startup.UIRoot), GameStartupUIRootWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.Startup.Main), GameStartupMainWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.GMTools), GameGMToolsWrap.__Register);
			// ILuaEnv, ISandbox, the loader interfaces and others are wrapped but have no bridge
			// in Init. Lua can call them on existing C# objects but cannot supply a table where
			// one of these is expected.
			translator.DelayWrapLoader(typeof(XPEngine.Lua.ILuaEnv), XPEngineLuaILuaEnvWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Lua.LuaLocate), XPEngineLuaLuaLocateWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Lua.XluaEnv), XPEngineLuaXluaEnvWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Lua.VSCodeStart), XPEngineLuaVSCodeStartWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleAudio), DGTweeningDOTweenModuleAudioWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModulePhysics), DGTweeningDOTweenModulePhysicsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModulePhysics2D), DGTweeningDOTweenModulePhysics2DWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleSprite), DGTweeningDOTweenModuleSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI), DGTweeningDOTweenModuleUIWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUnityVersion), DGTweeningDOTweenModuleUnityVersionWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction), DGTweeningDOTweenCYInstructionWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUtils), DGTweeningDOTweenModuleUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.AppCore), XPEngineAppCoreWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Updater), XPEngineUpdaterWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.DependencyResolver), XPEngineDependencyResolverWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.IDependencyResolver), XPEngineIDependencyResolverWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ZenjectDIResolver), XPEngineZenjectDIResolverWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.AppConst), XPEngineAppConstWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.PlatformDef), XPEnginePlatformDefWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.GoExtensions), XPEngineGoExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.RectExtensions), XPEngineRectExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.RectTransformExtensions), XPEngineRectTransformExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SpriteExtensions), XPEngineSpriteExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.TransformExtensions), XPEngineTransformExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.UnityObjectExtensions), XPEngineUnityObjectExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.IManager), XPEngineIManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.AnimationController), XPEngineAnimationControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.LuaAnimatorStateInfo), XPEngineLuaAnimatorStateInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ReadStreamingFileData), XPEngineReadStreamingFileDataWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ReadStreamingFile), XPEngineReadStreamingFileWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.MonoSounder), XPEngineMonoSounderWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.BaseThreadEvent), XPEngineBaseThreadEventWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.IThreadMediator), XPEngineIThreadMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ExecuteThread), XPEngineExecuteThreadWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ThreadPool), XPEngineThreadPoolWrap.__Register);
        }
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(XPEngine.ThreadUpdater), XPEngineThreadUpdaterWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.ThreadManager), XPEngineThreadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.LogFlag), XPEngineLogFlagWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Debuger), XPEngineDebugerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.DebugerExtension), XPEngineDebugerExtensionWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.AnimatorUtility), XPEngineAnimatorUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.FileUtil), XPEngineFileUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.InputUtil), XPEngineInputUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.DG.DoTweenExtensionSelf), XPEngineDGDoTweenExtensionSelfWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.AudioPlayer), XPEngineSoundAudioPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IAudioClipLoader), XPEngineSoundIAudioClipLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IAudioPlayer), XPEngineSoundIAudioPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.IMusicPlayer), XPEngineSoundIMusicPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.SoundLocate), XPEngineSoundSoundLocateWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Sound.MusicPlayer), XPEngineSoundMusicPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.SDKMsgHandler), XPEngineSDKSDKMsgHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.SDKProxy), XPEngineSDKSDKProxyWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.ISDKProxy), XPEngineSDKISDKProxyWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.SDK.EmptyProxy), XPEngineSDKEmptyProxyWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.eSocketStatus), XPEngineNetworkeSocketStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.Connect), XPEngineNetworkConnectWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.IThreadDeSerialize), XPEngineNetworkIThreadDeSerializeWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.IHeartbeat), XPEngineNetworkIHeartbeatWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.IMsgCode), XPEngineNetworkIMsgCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.NetworkLocate), XPEngineNetworkNetworkLocateWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.UnityWebRequestData), XPEngineNetworkUnityWebRequestDataWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.WWWFormData), XPEngineNetworkWWWFormDataWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.WebRequest), XPEngineNetworkWebRequestWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.MsgPacket), XPEngineNetworkMsgPacketWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.MsgPacketPools), XPEngineNetworkMsgPacketPoolsWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.eConnectEvent), XPEngineNetworkeConnectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.Network), XPEngineNetworkNetworkWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.ePingStatus), XPEngineNetworkePingStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.Ping), XPEngineNetworkPingWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.ThreadNetEvent), XPEngineNetworkThreadNetEventWrap.__Register);
			translator.DelayWrapLoader(typeof(XPEngine.Network.ThreadNetMediator), XPEngineNetworkThreadNetMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI.Utils), DGTweeningDOTweenModuleUIUtilsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForCompletion), DGTweeningDOTweenCYInstructionWaitForCompletionWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForRewind), DGTweeningDOTweenCYInstructionWaitForRewindWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForKill), DGTweeningDOTweenCYInstructionWaitForKillWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForElapsedLoops), DGTweeningDOTweenCYInstructionWaitForElapsedLoopsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForPosition), DGTweeningDOTweenCYInstructionWaitForPositionWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenCYInstruction.WaitForStart), DGTweeningDOTweenCYInstructionWaitForStartWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUtils.Physics), DGTweeningDOTweenModuleUtilsPhysicsWrap.__Register);
			// BaseUI and the other DALLELIA base types are registered together with their derived
			// types. Members a derived type inherits then resolve through the base wrapper.
			translator.DelayWrapLoader(typeof(DALLELIA.BaseUI), DALLELIABaseUIWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BaseImage), DALLELIABaseImageWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.CircleImage), DALLELIACircleImageWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.AnimationEvent), DALLELIAAnimationEventWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.AnimationSound), DALLELIAAnimationSoundWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.AnimatorEvent), DALLELIAAnimatorEventWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.EmptyRaycast), DALLELIAEmptyRaycastWrap.__Register);
        }
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DALLELIA.ImageAlphaHit), DALLELIAImageAlphaHitWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.LoopScrollContent), DALLELIALoopScrollContentWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RecycleScrollLayoutDirection), DALLELIARecycleScrollLayoutDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UIBinding), XPUIUIBindingWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UIBindingCanvas), XPUIUIBindingCanvasWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UIBindingSource), XPUIUIBindingSourceWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UIPressOther), XPUIUIPressOtherWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UITweenNode), XPUIUITweenNodeWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BaseButtonPresentation), DALLELIABaseButtonPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.DoTweenButtonPresentation), DALLELIADoTweenButtonPresentationWrap.__Register);
			// IButtonPresentation is both wrapped here and bridged in Init. If one of the two
			// lines is removed, Lua loses either calling it or implementing it.
			translator.DelayWrapLoader(typeof(DALLELIA.IButtonPresentation), XPUIIButtonPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.StaticButtonPresentation), DALLELIAStaticButtonPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.ActivityPresentation), DALLELIAActivityPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IActivityPresentation), XPUIIActivityPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.MaterialActivityPresentation), DALLELIAMaterialActivityPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IUIPresentation), XPUIIUIPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UIPresentation), XPUIUIPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.DraggerPresentation), DALLELIADraggerPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IDraggerPresentation), XPUIIDraggerPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.SimpleMoveDraggerPresentation), DALLELIASimpleMoveDraggerPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IInOutPresentation), XPUIIInOutPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.InOutPresentation), DALLELIAInOutPresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.PresentationGroup), DALLELIAPresentationGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.PresentationGroupExtensions), DALLELIAPresentationGroupExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.DoTweenShowHidePresentation), DALLELIADoTweenShowHidePresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.IShowHidePresentation), XPUIIShowHidePresentationWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RenderOrder), DALLELIARenderOrderWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RenderOrderGroup), DALLELIARenderOrderGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.FloatEffect), DALLELIAFloatEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.Shake), DALLELIAShakeWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BaseButton), DALLELIABaseButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BaseDragger), DALLELIABaseDraggerWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.BaseInOut), DALLELIABaseInOutWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.UITweenNode.TweenNode), XPUIUITweenNodeTweenNodeWrap.__Register);
			translator.DelayWrapLoader(typeof(DALLELIA.RenderOrder.eUIDepthType), DALLELIARenderOrdereUIDepthTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.BundleData), LanreRaBundleDataWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.BundleLoader), LanreRaBundleLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.BundleMapping), LanreRaBundleMappingWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.BytesLoader), LanreRaBytesLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.ISandbox), LanreRaISandboxWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.LoaderLocate), LanreRaLoaderLocateWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.Decrypt), LanreRaDecryptWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.IBundleLoader), LanreRaIBundleLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.IBytesLoader), LanreRaIBytesLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.ISpriteAtlasLoader), LanreRaISpriteAtlasLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(LanreRa.SpriteAtlasLoader), LanreRaSpriteAtlasLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.DownloadAttri), QuasaRoDownloadAttriWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.DownloadData), QuasaRoDownloadDataWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.DownloadLocate), QuasaRoDownloadLocateWrap.__Register);
			// IDownload is bridged in Init too, so a Lua table can be passed wherever the
			// downloader expects an IDownload.
			translator.DelayWrapLoader(typeof(QuasaRo.IDownload), QuasaRoIDownloadWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.eDownloadState), QuasaRoeDownloadStateWrap.__Register);
        }
		
		static void wrapInit6(LuaEnv luaenv, ObjectTranslator translator)
		{
			// The launcher types in this group also have a wrapper each. A type missing from these
			// lists still reaches Lua only through xLua's reflection path.
			translator.DelayWrapLoader(typeof(QuasaRo.Download), QuasaRoDownloadWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadDownloadEvent), QuasaRoThreadDownloadEventWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.WebClientEx), QuasaRoWebClientExWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.TimeoutCheck), QuasaRoTimeoutCheckWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.DownloadingStatisticalProgressData), QuasaRoDownloadingStatisticalProgressDataWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.DownloadingStatisticalProgress), QuasaRoDownloadingStatisticalProgressWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadDownloadMediator), QuasaRoThreadDownloadMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.SandboxData), QuasaRoSandboxDataWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadContrastVerEvent), QuasaRoThreadContrastVerEventWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadContrastVerMediator), QuasaRoThreadContrastVerMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadLoadBreakResumeEvent), QuasaRoThreadLoadBreakResumeEventWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.LoadBreakResumeData), QuasaRoLoadBreakResumeDataWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadLoadBreakResumeMediator), QuasaRoThreadLoadBreakResumeMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadUnzipEvent), QuasaRoThreadUnzipEventWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.UnzipData), QuasaRoUnzipDataWrap.__Register);
			translator.DelayWrapLoader(typeof(QuasaRo.ThreadUnzipMediator), QuasaRoThreadUnzipMediatorWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AutoPlay), DGTweeningAutoPlayWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AxisConstraint), DGTweeningAxisConstraintWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Color2), DGTweeningColor2Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTween), DGTweeningDOTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOVirtual), DGTweeningDOVirtualWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Ease), DGTweeningEaseWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), DGTweeningEaseFactoryWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.IDOTweenInit), DGTweeningIDOTweenInitWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LinkBehaviour), DGTweeningLinkBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathMode), DGTweeningPathModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathType), DGTweeningPathTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.RotateMode), DGTweeningRotateModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ScrambleMode), DGTweeningScrambleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), DGTweeningTweenExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LoopType), DGTweeningLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Sequence), DGTweeningSequenceWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenParams), DGTweeningTweenParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LogBehaviour), DGTweeningLogBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tween), DGTweeningTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tweener), DGTweeningTweenerWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenType), DGTweeningTweenTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.UpdateType), DGTweeningUpdateTypeWrap.__Register);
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
