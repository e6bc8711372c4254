/*
 * Runs Lua, booted by LuaHostTests.Start, against the generated wrappers for loaders and
 * sandboxes, map pathfinding, tiles and fog, sound and SDK, UI presentations and enum casts.
 * Results come back as object arrays, with Lua numbers as long or double, and are compared with
 * the C# values. Lua tables also act as C# interfaces: C# calls their Lua functions, and engine
 * ticks drive a table used as a coroutine.
 */
using System;
using System.Collections.Generic;
using DALLELIA;
using LanreRa;
using QuasaRo;
using RaltaRia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using XPEngine.Lua;
using XPEngine.Network;
using Xunit;

namespace Game.Tests.Part001
{
    /// <summary>Lua reaches the game's types through the generated wrappers and bridges, in the Lua the start boots.</summary>
    public class WrapperTests
    {
        /// <summary>Runs the chunk with the C# value as global arg; its results.</summary>
        static object[] Run(ILuaEnv lua, string chunk, object arg = null)
        {
            ((LuaFunction)lua.DoString("return function(o) arg = o end")[0]).Action(arg);
            // The global arg was set just before by calling a Lua function with the C# value, so
            // the chunk sees that value as Lua does.
            return lua.DoString(chunk);
        }

        [Fact]
        public void LuaCallsLoaderLocateTheSandboxAndTheAtlasLoader()
        {
            // Add takes one name or a Lua table of names, which gives three entries; FullPath
            // joins a name onto the hotfix resource directory.
            object[] r = LuaHostTests.Start().DoString(@"
                local LL = CS.LanreRa.LoaderLocate
                local sandbox = LL.GetSandbox('WrapperTest')
                sandbox:Add('a.txt')
                sandbox:Add({'b.txt', 'c.txt'})
                LL.SetSandbox('Other', sandbox)
                local atlas = CS.LanreRa.SpriteAtlasLoader()
                atlas:SetLoader(LL.GetBundleLoader('Launcher'))
                atlas:Init()
                LL.AtlasLoader = atlas
                return sandbox:Exists('c.txt'), sandbox:Exists('d.txt'), sandbox.ResList.Count, sandbox:FullPath('a.txt'),
                    LL.GetSandbox('Other') == sandbox, LL.AtlasLoader == atlas, LL.BundleLoader == LL.GetBundleLoader('Launcher')");
            // The entry count crosses back as a long, 3L.
            Assert.Equal(new object[] { true, false, 3L, System.IO.Path.Combine(XPEngine.AppConst.HotfixResDir, "a.txt"), true, true, true }, r);
            // Atlas requests of other tests find no loader bound here.
            LoaderLocate.AtlasLoader.SetLoader(null);
        }

        [Fact]
        public void LuaCallsTheMapTypesAndReadsTheMapEnums()
        {
            var lua = LuaHostTests.Start();
            MapScene.Build();
            MapScene.Graph();
            // The wall stands at x 5.25 along z 0 to 15, across the line from (1, 1) to (9, 1).
            // Once moved to z 30 and the graphs are updated, it no longer blocks that path.
            var wall = MapScene.Box("Wall", MapDefine.Obstacles_Layer_Index, new Vector3(5.25f, 1, 7.5f), new Vector3(0.5f, 2, 15)).AddComponent<DynamicObstacle>();
            // Each local x, y = value declares the second name as nil for a callback to fill; the
            // callbacks are Lua functions assigned to C# delegate members.
            object[] r = Run(lua, @"
                local V3 = CS.UnityEngine.Vector3
                local astar = CS.RaltaRia.MapAStar()
                local wall = arg
                wall:Init()
                astar:ScanMapGraphs()
                local before = astar:CanReachability(V3(1, 0, 1), V3(9, 0, 1))
                wall.transform.position = V3(5.25, 1, 30)
                wall:DoUpdateGraphs()
                local after = astar:IsPathPossible(V3(1, 0, 1), V3(9, 0, 1))
                local ground = CS.RaltaRia.MapCtrl.Instance.MapGround
                local ok, tile = ground:WorldPos2TilePos(1.3, 2.6, CS.UnityEngine.Vector2Int(0, 0))
                local snap = ground:WorldPos2WroldSnapPos(1.4, 0.4, 2.51)
                local mat = CS.RaltaRia.BuildingMatCtrl()
                mat:ShowGrab(0.5)
                local fog, opened = CS.RaltaRia.MapCtrl.Instance.MapFogCtrl
                fog.RoleOpenFogPointsC2L = function(points) opened = points.Count end
                local fogged = fog:CheckIsWorldPosFogRrange(3, 3)
                fog:OpenFogByRole(1, V3(3, 0, 3))
                fog:RoleOpenFogEnd()
                local event, clicked = CS.RaltaRia.MapCtrl.Instance.MapEvent
                event.ClickGroundC2L = function(pos) clicked = pos.y end
                event:OnClickGroundHandler()
                local D = CS.RaltaRia.MapDefine
                return before, after, ok, tile.x, tile.y, snap.x, ground.MapTileSizeX, ground:GetTileByWorldPos(1.3, 2.6).TileZ,
                    mat.CurMat.GrabBlur, opened, fogged, fog:CheckIsWorldPosFogRrange(3, 3), clicked,
                    D.ETileFogState.__CastFrom('Edge') == D.ETileFogState.Edge, D.EMapLogicType.__CastFrom(1)", wall);
            // World (1.3, 2.6) falls in tile (2, 5). The fog check is true before the role opens
            // one point at (3, 3) and false after. The click handler reports y 0.
            Assert.Equal(new object[] { false, true, true, 2L, 5L, 1.25, 40L, 5L, 0.5, 1L, true, false, 0.0, true, MapDefine.EMapLogicType.animal }, r);
        }

        [Fact]
        public void LuaCallsTheSimSoundAndSDKTypes()
        {
            // Reuses the Sound module and bindings. S.AudioPlayer() is a new player, while located
            // is the bound one.
            var lua = LuaHostTests.Start();
            SoundTests.Setup();
            object[] r = lua.DoString(@"
                local S = CS.XPEngine.Sound
                local player, located = S.AudioPlayer(), S.SoundLocate.AudioPlayer
                player:PlayLongAudio('Loop', 1, true)
                player:SetLongAudioVolume(1, 0.2)
                located.Volume = 0.5
                located:Play2DAudio('Click')
                local music = S.MusicPlayer()
                music.ActionCallBack = function(name) ended = name end
                music:PlayMusic('Bgm', 0.8, 4)
                local clip = S.AudioClipLoader():LoadAudioClip('Clip')
                local proxy = CS.XPEngine.SDK.AndroidSDKProxy()
                proxy:Set('channel', 'store')
                local handler = CS.XPEngine.SDK.SDKMsgHandler()
                handler.sdkCallBack = function(m) message = m end
                handler:OnSDKCallBack('paid')
                local sdk = CS.XPEngine.SDK.SDKProxy()
                local Sim = CS.Sim
                return located.Volume, music.MusicPlayingName, clip.length, proxy:Get('channel', 'none'), sdk:Get('channel'), message,
                    Sim.GameDefine.MoveDoneState.Interrupted, Sim.RoleMat.__CastFrom('Grab'), Sim.UIFollowAxis.__CastFrom(2)");
            // clip is the 2 s silent clip, and message and ended are Lua globals set by the
            // callbacks.
            Assert.Equal(new object[] { 0.5, "Bgm", 2.0, "store", "store", "paid", Sim.GameDefine.MoveDoneState.Interrupted, Sim.RoleMat.Grab, Sim.UIFollowAxis.FollowY }, r);
            Assert.Equal(0.2f, GameObject.Find("Loop").GetComponent<AudioSource>().volume);
            Assert.Equal(0.5f, GameObject.Find("Click").GetComponent<AudioSource>().volume);
            // The music started 4 s into its 6 s clip, so a 2.5 s tick ends it, and the callback
            // stores the name in the global ended.
            Engine.Tick(2.5f);
            Assert.Equal("Bgm", lua.LuaEnv.Global.Get<string>("ended"));
        }

        /// <summary>Implements the interfaces explicitly: Lua finds its methods only through the interface wrappers.</summary>
        class Explicit : IShowHidePresentation, IInOutPresentation, IActivityPresentation
        {
            /// <summary>
            /// Records each call, so the order in which Lua made them can be checked.
            /// </summary>
            public string log = "";
            void IUIPresentation.OnUpdatePresentation() { }
            void IShowHidePresentation.Show() => log += "Show ";
            void IShowHidePresentation.Hide() => log += "Hide ";
            void IInOutPresentation.OnEnterPresentation(PointerEventData e) => log += "Enter ";
            void IInOutPresentation.OnExitPresentation(PointerEventData e) => log += "Exit ";
            void IActivityPresentation.OnActivePresentation() => log += "Active ";
            void IActivityPresentation.OnDeactivePresentation() => log += "Deactive";
        }

        [Fact]
        public void LuaCallsTheUITypesAndThePresentationInterfacesOnCSharpObjects()
        {
            var lua = LuaHostTests.Start();
            var rt = Part003.UIScene.Rect("Button", Part003.UIScene.NewCanvas(), Vector2.zero, new Vector2(50, 50));
            var image = rt.gameObject.AddComponent<Image>();
            var button = rt.gameObject.AddComponent<BaseButton>();
            // The material the deactivation presentation swaps onto the image.
            var deactive = new Material(image.material);
            var hover = new Part003.PointerTests.HoverLog(rt.gameObject.AddComponent<BaseInOut>(), new List<string>());
            var ex = new Explicit();
            object[] r = Run(lua, @"
                local hit, press, activity, hover, ex = arg.Item1, arg.Item2, arg.Item3, arg.Item4, arg.Item5
                ex:Show() ex:Hide() ex:OnEnterPresentation(nil) ex:OnExitPresentation(nil) ex:OnActivePresentation() ex:OnDeactivePresentation()
                hit.AlphaValue = 0.25
                press.Scale = CS.UnityEngine.Vector3(2, 2, 2)
                press:OnDownPresentation(nil)
                local down = press.HostTransfrom.localScale.x
                press:OnUpPresentation(nil)
                activity:OnDeactivePresentation()
                hover:OnEnterPresentation(nil)
                local host = hover.InOut
                hover.InOut = nil
                return hit.AlphaValue, down, press.HostTransfrom.localScale.x, host.name, hover.InOut",
                Tuple.Create(rt.gameObject.AddComponent<ImageAlphaHit>(), new StaticButtonPresentation(button),
                    new MaterialActivityPresentation(button, null, deactive), hover, ex));
            // The press scale is 2 on down and back to 1 on up; InOut reads the host and accepts
            // nil.
            Assert.Equal(new object[] { 0.25, 2.0, 1.0, "Button", null }, r);
            Assert.Equal(0.25f, image.alphaHitTestMinimumThreshold);
            // The deactivation left the deactive material on the image, and the hover log shows a
            // single enter while shown.
            Assert.Same(deactive, image.material);
            Assert.Equal("enter shown", Assert.Single(hover.log));
            Assert.Equal("Show Hide Enter Exit Active Deactive", ex.log);
        }

        [Fact]
        public void LuaTablesStandInForTheBridgedInterfaces()
        {
            var lua = LuaHostTests.Start();
            var button = Part003.UIScene.Rect("Button", Part003.UIScene.NewCanvas(), Vector2.zero, new Vector2(50, 50)).gameObject.AddComponent<BaseButton>();
            // p acts as several interfaces at once, and each function logs its name plus the
            // pointer's x when one is passed. steps works as an enumerator whose MoveNext returns
            // true twice.
            var t = (LuaTable)Run(lua, @"
                log = {}
                local p = {FailedDoNothing = true}
                for _, name in ipairs({'OnUpdatePresentation', 'OnDownPresentation', 'OnDeactivePresentation', 'OnDropPresentation', 'OnExitPresentation', 'Hide'}) do
                    p[name] = function(self, e) log[#log + 1] = name .. (e and ' ' .. e.position.x or '') end
                end
                function p:Execute(list, threads) log[#log + 1] = list.Count .. ' x' .. threads end
                local steps = {n = 0, MoveNext = function(self) self.n = self.n + 1 return self.n < 3 end}
                arg.UIGroup:Add(p)
                arg:StartCoroutine(steps)
                return {p = p, steps = steps}", button)[0];
            var e = Part003.UIScene.Pointer(new Vector2(7, 0));
            t.Get<IButtonPresentation>("p").OnDownPresentation(e);
            t.Get<IActivityPresentation>("p").OnDeactivePresentation();
            t.Get<IDraggerPresentation>("p").OnDropPresentation(e);
            t.Get<IInOutPresentation>("p").OnExitPresentation(e);
            t.Get<IShowHidePresentation>("p").Hide();
            var download = t.Get<IDownload>("p");
            download.Execute(new List<DownloadData> { new DownloadData { FileName = "a.zip" } }, 2);
            // The property reads and writes the table field FailedDoNothing in both directions.
            Assert.True(download.FailedDoNothing);
            download.FailedDoNothing = false;
            Assert.False(t.Get<LuaTable>("p").Get<bool>("FailedDoNothing"));
            // Four ticks run the coroutine until MoveNext returns false on its third call, which
            // leaves n at 3.
            for (int i = 0; i < 4; i++)
                Engine.Tick(0.02f);
            Assert.Equal(3, t.Get<LuaTable>("steps").Get<int>("n"));
            // These are the first seven log entries: the direct calls in order, then Execute with
            // one item and 2 threads, then OnUpdatePresentation from the UI group during the
            // ticks. x prints as 7.0 because Lua keeps it a float.
            Assert.Equal("OnDownPresentation 7.0, OnDeactivePresentation, OnDropPresentation 7.0, OnExitPresentation 7.0, Hide, 1 x2, OnUpdatePresentation",
                lua.DoString("return table.concat(log, ', ', 1, 7)")[0]);
        }

        [Fact]
        public void TheEnumWrappersByNameAndByCastFrom()
        {
            // __CastFrom takes a name or a number; an unknown name raises a Lua error, which pcall
            // catches with its message.
            object[] r = LuaHostTests.Start().DoString(@"
                local N = CS.XPEngine.Network
                local ok, err = pcall(N.ePingStatus.__CastFrom, 'Lost')
                return N.eConnectEvent.NoNetwork, N.eConnectEvent.__CastFrom('Reconnecting'), N.ePingStatus.__CastFrom(4) == N.ePingStatus.Resting,
                    CS.DALLELIA.RecycleScrollLayoutDirection.Horizontal, CS.DALLELIA.RenderOrder.eUIDepthType.__CastFrom('AllChild'),
                    CS.QuasaRo.eDownloadState.__CastFrom(2), CS.DG.Tweening.AxisConstraint.Y, CS.DG.Tweening.LinkBehaviour.__CastFrom('KillOnDestroy'), ok, err");
            // The number 4 casts to Resting and 2 casts to Resume.
            Assert.Equal(new object[] { eConnectEvent.NoNetwork, eConnectEvent.Reconnecting, true, RecycleScrollLayoutDirection.Horizontal,
                RenderOrder.eUIDepthType.AllChild, eDownloadState.Resume, DG.Tweening.AxisConstraint.Y, DG.Tweening.LinkBehaviour.KillOnDestroy,
                false, "invalid string for XPEngine.Network.ePingStatus!" }, r);
        }
    }
}
