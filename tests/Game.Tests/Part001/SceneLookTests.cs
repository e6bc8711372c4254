/*
 * Drives the map scene's look components through the engine, where Engine.Reset clears state and
 * Engine.Tick advances time one frame. The sun, ambient light, fogs and bloom are checked by
 * tracing blended values at chosen times. The point lights, map camera and view culling are
 * checked by toggled objects, clamped positions and enabled renderers. Components whose serialized
 * fields matter are added to inactive objects, filled through Field, then activated, so their
 * start-up code sees those fields.
 */
using System.Collections.Generic;
using System.Reflection;
using RaltaRia;
using Sim;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Part001
{
    public class SceneLookTests
    {
        /// <summary>
        /// Compares positions to within a thousandth of a unit and shows the actual vector when
        /// they differ.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, actual.ToString());

        /// <summary>Sets a serialized field as the scene would.</summary>
        static void Field(object target, string name, object value) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        /// <summary>
        /// Every stage starts from white at intensity 1 and pitch 150 and heads for red at
        /// intensity 3 and pitch 90; the caller's timing fields are appended to that table.
        /// </summary>
        static void Init(SunLight sun, string fields) => sun.InitStageParams(MapScene.Table(
            "curColor = {r=1,g=1,b=1,a=1}, curRotation = {x=150,y=0,z=0}, curIntensity = 1, nextColor = {r=1,g=0,b=0,a=1}, nextRotation = {x=90,y=0,z=0}, nextIntensity = 3, isNight = 0, " + fields));

        [Fact]
        public void TheSunBlendsBetweenStagesOrGoesOffThenOn()
        {
            Engine.Reset();
            var light = new GameObject(GameDefine.DirectionalLightName).AddComponent<Light>();
            var sun = light.gameObject.AddComponent<SunLight>();
            Init(sun, "lastTime = 10, switchTime = 4");
            // Before lastTime the current stage holds. At 12, halfway through the 4 s switch from
            // 10 to 14, colour, intensity and pitch are each half way: (1, 0.5, 0.5), 2 and 120.
            sun.RefreshLightByTime(5);
            Assert.Equal((Color.white, 1f), (light.color, light.intensity));
            sun.RefreshLightByTime(12);
            Assert.Equal((new Color(1, 0.5f, 0.5f, 1), 2f), (light.color, light.intensity));
            Near(Quaternion.Euler(120, 0, 0) * Vector3.forward, light.transform.forward);

            // Lights off over 1 s, turning to the horizon nearer 150 (180); then on at the next stage's values.
            Init(sun, "lastTime = 10, switchTime = 4, lightOffTime = 1");
            // At 10.5, half of the off second, the intensity is down from 1 to 0.5 and the pitch
            // from 150 to 165. At 12.5 the light is red at pitch 90 and at half the next
            // intensity, 1.5.
            sun.RefreshLightByTime(10.5f);
            Assert.Equal((Color.white, 0.5f), (light.color, light.intensity));
            Near(Quaternion.Euler(165, 0, 0) * Vector3.forward, light.transform.forward);
            sun.RefreshLightByTime(12.5f);
            Assert.Equal((new Color(1, 0, 0, 1), 1.5f), (light.color, light.intensity));
            Near(Quaternion.Euler(90, 0, 0) * Vector3.forward, light.transform.forward);

            // A switch begun past its end ends on the next frame; one begun at its start refreshes from there.
            int ended = 0;
            // initTime 20 lies past the switch's end at 14, so the end callback runs on the first
            // tick.
            Init(sun, "initTime = 20, lastTime = 10, switchTime = 4");
            sun.BeginSwitch(() => ended++);
            Engine.Tick(0.02f);
            Assert.Equal(1, ended);
            // Begun at 10 with a 1000 s switch, one short tick leaves the intensity at about the
            // current 2 and the callback count unchanged.
            Init(sun, "curIntensity = 2, initTime = 10, lastTime = 10, switchTime = 1000");
            sun.BeginSwitch(() => ended++);
            Engine.Tick(0.02f);
            Assert.Equal(2f, light.intensity, 1);
            Assert.Equal(1, ended);
        }

        [Fact]
        public void AmbientLightAndTheMapsFogColoursFollowTheDay()
        {
            // Both components blend from day to night over 2 s, begun 0.5 s in. After a 0.5 s tick
            // they are at 1 s of 2 s, halfway, which gives (0.5, 0.5, 0.75).
            var map = MapScene.Build();
            var sky = new GameObject("Sky");
            var ambient = sky.AddComponent<AmbientLight>();
            var dayNight = sky.AddComponent<DayNightFog>();
            var atmosphere = sky.AddComponent<AtmosphereFog>();
            var fog = map.MapFogCtrl.MapFog.FogMat;
            Color day = new Color(1, 1, 1, 1), night = new Color(0, 0, 0.5f, 1);
            int ended = 0;
            ambient.InitStageParams(day, night, 2);
            dayNight.InitStageParams(day, night, 2);
            ambient.BeginSwitch(0.5f, () => ended++);
            dayNight.BeginSwitch(0.5f, () => ended++);
            Engine.Tick(0.5f);
            Assert.Equal(new Color(0.5f, 0.5f, 0.75f, 1), RenderSettings.ambientLight);
            Assert.Equal(new Color(0.5f, 0.5f, 0.75f, 1), fog.GetColor("_FogColor"));
            // The 1 s tick reaches the full 2 s, and the extra short tick comes before the check
            // that both end callbacks have run.
            Engine.Tick(1);
            Engine.Tick(0.02f);
            Assert.Equal((night, night, 2), (RenderSettings.ambientLight, fog.GetColor("_FogColor"), ended));

            // The sub-fog fades in over 1000 s, holds 0.8, and fades out over the last 1000 s of 10000
            // (so slowly that the real time the fade runs on moves no value checked here).
            atmosphere.InitStageParam(1000, 10000, 0.8f);
            // At 250 s, a quarter into the fade-in, the intensity is 0.25 × 0.8 = 0.2. At 9250 s,
            // with 750 s of the fade-out left, it is 0.75 × 0.8 = 0.6. Past 10000 it is 0 and the
            // component disables itself.
            foreach (var (begin, intensity) in new[] { (250f, 0.2f), (5000f, 0.8f), (9250f, 0.6f), (10001f, 0f) })
            {
                atmosphere.BeginFade(begin);
                Engine.Tick(0.02f);
                Assert.Equal(intensity, fog.GetFloat("_SubFogIntensity"), 2);
            }
            Assert.False(atmosphere.enabled);
        }

        [Fact]
        public void BloomIsSetAtOnceOrTweened()
        {
            Engine.Reset();
            var bloom = new Bloom();
            var go = new GameObject("Global Volume");
            go.AddComponent<Volume>().profile = new VolumeProfile { components = { bloom } };
            var ctrl = go.AddComponent<BloomCtrl>();
            // A second one destroys itself and leaves the first as the instance Lua sets.
            go.AddComponent<BloomCtrl>();
            // A zero-length tick runs one frame before Lua reads BloomCtrl.Instance.
            Engine.Tick(0);
            MapScene.Lua("CS.Sim.BloomCtrl.Instance:SetIntensity(2)");
            ctrl.SetThreshold(0.5f);
            Assert.Equal((2f, 0.5f), (bloom.intensity.value, bloom.threshold.value));

            // From the current intensity and from threshold 1, over 1 s with DOTween's default OutQuad.
            ctrl.SetIntensityFade(0, 4, 1);
            ctrl.SetThresholdFade(1, 0, 1);
            // OutQuad at half time gives 1 − 0.5² = 0.75 of the way. Intensity goes 2 + 2 × 0.75 =
            // 3.5, and threshold goes 1 − 0.75 = 0.25.
            Engine.Tick(0.5f);
            Assert.Equal(3.5f, bloom.intensity.value, 4);
            Assert.Equal(0.25f, bloom.threshold.value, 4);
            // Setting the intensity outright mid-tween keeps it at 1 after the next half second,
            // while the threshold tween still finishes at 0.
            ctrl.SetIntensity(1);
            Engine.Tick(0.5f);
            Assert.Equal((1f, 0f), (bloom.intensity.value, bloom.threshold.value));
        }

        [Fact]
        public void PointLightsAreShownAndHiddenTogether()
        {
            Engine.Reset();
            var house = new GameObject("House");
            new GameObject("Light").AddComponent<Light>().transform.SetParent(house.transform);
            house.AddComponent<BuildingSpotLight>();
            var role = new GameObject("Role");
            role.AddComponent<RoleSpotLight>();
            // A spot light whose object is already destroyed is part of the setup; HideAll and
            // ShowAll still toggle the remaining ones.
            var gone = new GameObject("Gone");
            gone.AddComponent<RoleSpotLight>();
            Object.DestroyImmediate(gone);

            // The manager toggles the host objects themselves, so the house's and role's
            // activeSelf follow.
            DotLightMgr.Instance.HideAll();
            Assert.Equal((false, false), (house.activeSelf, role.activeSelf));
            DotLightMgr.Instance.ShowAll();
            Assert.Equal((true, true), (house.activeSelf, role.activeSelf));
        }

        /// <summary>
        /// Corners of a square centred on the origin with side 2 × half, used as camera bounds.
        /// </summary>
        static List<Vector2> Square(float half) => new List<Vector2> { new(-half, -half), new(half, -half), new(half, half), new(-half, half) };

        /// <summary>
        /// Two touches the given distance apart on x, held for one tick, so successive calls pinch
        /// by their difference.
        /// </summary>
        static void Pinch(float distance)
        {
            Input.touches = new[] { new Touch { position = Vector2.zero }, new Touch { position = new Vector2(distance, 0) } };
            Engine.Tick(0.02f);
        }

        [Fact]
        public void TheMapCameraPansWithinItsZoomBoundsAndPinchZooms()
        {
            var map = MapScene.Build();
            MapScene.Camera();
            var mapCamera = MapCamera.Instance;
            var camera = mapCamera.MainCamera.transform;
            // Zoomed out (30) the camera keeps within 5 of the centre, zoomed in (10) within 25.
            mapCamera.CameraInit(Square(5), Square(25), new Vector3(0, 10, 0), new Vector3(90, 0, 0), new Vector2(10, 30), 0.2f, 0.1f, 20, 0.01f, 4, new Vector2(0.3f, 100));
            // The camera starts at zoom 20, midway between 10 and 30, and takes its clip planes
            // from the last argument.
            Assert.Equal((20f, 0.3f, 100f), (mapCamera.MainCamera.orthographicSize, mapCamera.MainCamera.nearClipPlane, mapCamera.MainCamera.farClipPlane));

            // At zoom 20 the drag speed is 0.15 and the bound 15; a drag moves the map with the finger.
            mapCamera.DragCamera(new Vector2(-40, 0));
            // 0.15 lies midway between 0.2 and 0.1, and 15 lies midway between 25 and 5. A drag of
            // 40 moves x by 40 × 0.15 = 6.
            Near(new Vector3(6, 10, 0), camera.position);
            // x would reach 6 + 30 = 36 and is clamped to the bound 15; z also ends on the bound.
            mapCamera.DragCamera(new Vector2(-200, -50));
            Near(new Vector3(15, 10, 15), camera.position);

            Pinch(100);
            Pinch(300);
            // Widening the pinch from 100 to 300 zooms in by 200 × 0.01 = 2, from 20 to 18.
            Assert.Equal(18f, mapCamera.GetCameraDepth(), 4);
            // Widening by 4700 would pass zoom 10, so it stops there. The position stays because
            // the bound at 10 is 25.
            Pinch(5000);
            Assert.Equal(10f, mapCamera.MainCamera.orthographicSize);
            Near(new Vector3(15, 10, 15), camera.position);
            // Narrowing back to 300 clamps the zoom at 30, whose bound of 5 pulls the camera from
            // (15, 15) to (5, 5).
            Pinch(300);
            Assert.Equal(30f, mapCamera.GetCameraDepth());
            Near(new Vector3(5, 10, 5), camera.position);
            Input.touches = new Touch[0];

            mapCamera.SetCameraDepth(12);
            Assert.Equal((12f, 12f), (mapCamera.GetCameraDepth(), mapCamera.MainCamera.orthographicSize));
            // At zoom 12 the bound is 23.
            mapCamera.DragCamera(new Vector2(-200, -50));
            // The bound falls by 1 per zoom unit from 25 at zoom 10, so at zoom 12 it is 23, and
            // the drag ends clamped on both axes.
            Near(new Vector3(23, 10, 23), camera.position);
            mapCamera.SetCameraPos(new Vector3(1, 10, 1));
            Near(new Vector3(1, 10, 1), camera.position);
            // Three quarters of the way from the screen's centre on the ground to the point.
            Near(new Vector3(7, 10, 1), mapCamera.GetTarPosByWorldPos(new Vector3(9, 0, 1)));

            // The repeated name does no harm. Removing the building layers and the Role layer
            // clears just those bits, and adding both back restores every bit, −1.
            mapCamera.DelCullingMask("Building", "Role", "Building");
            Assert.Equal(~(MapDefine.Building_Layer_Mask | 1 << LayerMask.NameToLayer("Role")), mapCamera.MainCamera.cullingMask);
            mapCamera.AddCullingMask("Role", "Building");
            Assert.Equal(-1, mapCamera.MainCamera.cullingMask);
        }

        /// <summary>
        /// Builds a map object of the given kind with its ID and position, and with a box collider
        /// and mesh renderer as its main collider and renderer.
        /// </summary>
        static T MapObject<T>(int id, Vector3 position) where T : MapObjectBase
        {
            var obj = new GameObject("Object" + id).AddComponent<T>();
            obj.ID = id;
            obj.transform.position = position;
            obj.MainMeshCollider = obj.gameObject.AddComponent<BoxCollider>();
            obj.MainRender = obj.gameObject.AddComponent<MeshRenderer>();
            return obj;
        }

        [Fact]
        public void ObjectsOutsideTheCameraViewAreNotRendered()
        {
            MapScene.Build();
            MapScene.Camera();
            var camera = MapCamera.Instance.MainCamera;
            // The object is kept inactive until the view camera and the enable flag are set by
            // reflection, then activated.
            var go = new GameObject("CameraVFC");
            go.SetActive(false);
            var vfc = go.AddComponent<CameraVFC>();
            Field(vfc, "viewCamera", camera);
            Field(vfc, "enableVFC", true);
            go.SetActive(true);
            vfc.Init();
            var near = MapObject<MapStaticObject>(1, Vector3.zero).MainRender;
            var far = MapObject<MapDynamicObject>(2, new Vector3(30, 0, 0)).MainRender;
            Engine.Tick(0.02f);
            Assert.Equal((true, false), (near.enabled, far.enabled));
            // With the camera still, a dynamic object moving into view is shown.
            far.transform.position = new Vector3(10, 0, 0);
            // Six frames cover one culling check, so the moved dynamic object is shown even though
            // the camera stayed still.
            Part002.Files.Frames(6);
            Assert.True(far.enabled);

            // Checked every sixth frame: seen from x = 20 the view spans x 2.2 to 37.8 (10 units half height at 16:9).
            camera.transform.position = new Vector3(20, 10, 0);
            // Five frames after the camera moves, the old result still stands. The sixth checks
            // again, hiding the object at 0, below 2.2, and showing the one at 10.
            Part002.Files.Frames(5);
            Assert.True(near.enabled);
            Part002.Files.Frames(1);
            Assert.Equal((false, true), (near.enabled, far.enabled));

            // Zoomed out to 25, both are in view again.
            camera.orthographicSize = 25;
            // A half height of 25 gives a half width of about 44.4 at 16:9, so the view spans
            // about −24.4 to 64.4 on x.
            Part002.Files.Frames(6);
            Assert.Equal((true, true), (near.enabled, far.enabled));
        }

        [Fact]
        public void TheDeviceTierSetsThePipelineAndTheSceneResolution()
        {
            // Kept so the high case runs on the platform the tests started with.
            var platform = Application.platform;
            RenderPipelineAsset low = new RenderPipelineAsset(), med = new RenderPipelineAsset(), high = new RenderPipelineAsset();

            // Android, 8 cores at 2000 MHz, 4000 MB, 1024 MB of graphics memory: low-mid, the scene at half size.
            var cameras = Strategy(RuntimePlatform.Android, 8, 2000, 4000, 1024, low, med, high);
            var main = cameras.main.GetUniversalAdditionalCameraData();
            var image = GameObject.Find("UIRoot/CanvasRT/sceneRT").GetComponent<RawImage>();
            var texture = cameras.main.targetTexture;
            // At the low-mid tier the low pipeline is used and post-processing is off. The scene
            // renders at half scale into a 960 by 540 texture.
            Assert.Equal((low, false, 0.5f), (GraphicsSettings.renderPipelineAsset, main.renderPostProcessing, PerformStrategy.RT_SCALE));
            Assert.Equal((960, 540), (texture.width, texture.height));
            // The RawImage shows that texture at its size and takes no raycasts, and the canvas
            // scaler's reference resolution matches it.
            Assert.Equal((texture, false, new Vector2(960, 540)), (image.texture, image.raycastTarget, image.rectTransform.sizeDelta));
            Assert.Equal(new Vector2(960, 540), GameObject.Find("UIRoot/CanvasRT").GetComponent<CanvasScaler>().referenceResolution);
            // The UI camera becomes a base camera and leaves the main camera's stack, since the
            // scene now reaches the screen through the UI.
            Assert.Equal(CameraRenderType.Base, cameras.ui.GetUniversalAdditionalCameraData().renderType);
            Assert.Empty(main.cameraStack);

            // iOS with 2000 MB: mid, post-processing kept, the scene at 0.8; elsewhere high, at full size.
            cameras = Strategy(RuntimePlatform.IPhonePlayer, 2, 0, 2000, 0, low, med, high);
            Assert.Equal((med, true, 0.8f), (GraphicsSettings.renderPipelineAsset, cameras.main.GetUniversalAdditionalCameraData().renderPostProcessing, PerformStrategy.RT_SCALE));
            cameras = Strategy(platform, 8, 3000, 16000, 4096, low, med, high);
            // At full scale no render texture is made, so the main camera draws straight to the
            // screen.
            Assert.Equal((high, 1f, null), (GraphicsSettings.renderPipelineAsset, PerformStrategy.RT_SCALE, cameras.main.targetTexture));
        }

        /// <summary>The start scene on a device: the scene camera stacking the UI camera, the scene image under UIRoot, and the strategy waking.</summary>
        static (Camera main, Camera ui) Strategy(RuntimePlatform platform, int cores, int mhz, int mb, int graphicsMb, params RenderPipelineAsset[] assets)
        {
            // Each call starts over from Engine.Reset, then sets the platform and hardware figures
            // that decide the tier.
            Engine.Reset();
            Application.platform = platform;
            (SystemInfo.processorCount, SystemInfo.processorFrequency, SystemInfo.systemMemorySize, SystemInfo.graphicsMemorySize) = (cores, mhz, mb, graphicsMb);
            // Before the strategy wakes, the main camera has post-processing on and the UI camera
            // stacked as an overlay, so the tests can see both change.
            var cameras = (main: new GameObject("Main Camera").AddComponent<Camera>(), ui: new GameObject("UICamera").AddComponent<Camera>());
            var stack = cameras.main.gameObject.AddComponent<UniversalAdditionalCameraData>();
            (stack.renderPostProcessing, stack.cameraStack) = (true, new List<Camera> { cameras.ui });
            cameras.ui.gameObject.AddComponent<UniversalAdditionalCameraData>().renderType = CameraRenderType.Overlay;
            var canvas = new GameObject("CanvasRT");
            canvas.transform.SetParent(new GameObject("UIRoot").transform);
            canvas.AddComponent<CanvasScaler>();
            var image = new GameObject("sceneRT").AddComponent<RawImage>();
            image.transform.SetParent(canvas.transform);

            // The strategy is added inactive, and its cameras and pipeline assets are set before
            // activation wakes it. The assets go low, medium, high in that order.
            var go = new GameObject("PerformStrategy");
            go.SetActive(false);
            var strategy = go.AddComponent<PerformStrategy>();
            Field(strategy, "mainCamera", cameras.main);
            Field(strategy, "uiCamera", cameras.ui);
            Field(strategy, "renderPipelineAsset_low", assets[0]);
            Field(strategy, "renderPipelineAsset_med", assets[1]);
            Field(strategy, "renderPipelineAsset_high", assets[2]);
            go.SetActive(true);
            return cameras;
        }
    }
}
