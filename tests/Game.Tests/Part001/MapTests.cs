/*
 * Tests the map controller that MapScene.Build creates. They cover the sub-controllers and nodes
 * that Init creates, the ground's tile and world conversions and area checks, picking objects or
 * ground points under a touch through the map camera, and the separate material state of each
 * building. Each test calls Build, which resets the engine, so tests share no scene objects.
 */
using System.Collections.Generic;
using RaltaRia;
using UnityEngine;
using Xunit;

namespace Game.Tests.Part001
{
    public class MapTests
    {
        [Fact]
        public void InitBuildsTheSubControllersForTheMapSizeTheBattleNodeAndFindsTheLight()
        {
            var map = MapScene.Build();
            Assert.Same(map, GameObject.Find("MapRoot").GetComponent<MapCtrl>());
            // 40 x 30 are the mapw and mapH from the Lua table given to Init.
            Assert.Equal(40, map.MapGround.MapTileSizeX);
            Assert.Equal(30, map.MapGround.MapTileSizeZ);
            Assert.Same(MapObjectCtrl.Instance, map.MapObjCtrl);
            Assert.True(map.MapFogCtrl && map.MapFogObsCtrl && map.MapEvent && map.MapObjectGridCtrl);
            Assert.Same(map.transform, map.NodBattle.parent);
            // The battle node is a child of the map root, placed at 9999 on every axis.
            Assert.Equal(new Vector3(9999, 9999, 9999), map.NodBattle.localPosition);
            Assert.Same(GameObject.Find("Directional Light").GetComponent<Light>(), map.DirectLight);
            Assert.True(map.IsMainMap);
        }

        [Fact]
        public void GroundConvertsPositionsFindsTilesAndChecksAreas()
        {
            var ground = MapScene.Build().MapGround;
            var tile = new Vector2Int();
            // Tiles are half a unit wide: x 1.3 / 0.5 = 2.6 falls in tile 2, and z 2.6 / 0.5 = 5.2
            // falls in tile 5.
            Assert.True(ground.WorldPos2TilePos(1.3f, 2.6f, ref tile));
            Assert.Equal(new Vector2Int(2, 5), tile);
            // x 20.1 is past 40 tiles x 0.5 = 20 units, so the conversion returns false.
            Assert.False(ground.WorldPos2TilePos(20.1f, 2.6f, ref tile));
            var world = Vector3.zero;
            Assert.True(ground.TilePos2WorldPos(2, 5, ref world, 1));
            // The result is the tile centre, 2 x 0.5 + 0.25 = 1.25 and 5 x 0.5 + 0.25 = 2.75, and
            // the last argument becomes y.
            Assert.Equal(new Vector3(1.25f, 1, 2.75f), world);
            Assert.False(ground.TilePos2WorldPos(-1, 5, ref world));
            // Snapping moves x and z to their tile centre (1.4 to 1.25, 2.51 to 2.75) and keeps y.
            Assert.Equal(new Vector3(1.25f, 0.4f, 2.75f), ground.WorldPos2WroldSnapPos(1.4f, 0.4f, 2.51f));
            Assert.Equal(5, ground.GetTileByWorldPos(1.3f, 2.6f).TileZ);
            Assert.Null(ground.GetTileByWorldPos(-0.1f, 2.6f));

            Assert.False(ground.IsInFoundMode);
            ground.ShowFoundation();
            Assert.True(ground.IsInFoundMode && ground.MapFound.gameObject.activeSelf);
            ground.HideFoundation();
            Assert.False(ground.IsInFoundMode || ground.MapFound.gameObject.activeSelf);

            // The footprint holds offsets from the anchor tile: the anchor itself and the tile to
            // its right.
            var footprint = new List<Vector2Int> { new Vector2Int(0, 0), new Vector2Int(1, 0) };
            Assert.True(ground.CheckAreaLegal(new Vector2Int(2, 5), footprint));
            ground.GetTileByTilePos(3, 5).CanUse = false;
            // With (3, 5) unusable, the footprint anchored at (2, 5) fails because it covers that
            // tile.
            Assert.False(ground.CheckAreaLegal(new Vector2Int(2, 5), footprint));
            Assert.True(ground.CheckAreaLegal(Vector2Int.zero, Vector2Int.zero, new Vector2Int(1, 1)));
            // This overload takes an anchor plus a min and a max offset; from (38, 0) the +2
            // offset reaches x 40, past the last tile 39.
            Assert.False(ground.CheckAreaLegal(new Vector2Int(38, 0), Vector2Int.zero, new Vector2Int(2, 0)));
        }

        /// <summary>
        /// Replaces the touches with one touch at these screen pixels; it stays until the touches
        /// are set again.
        /// </summary>
        static void Touch(float x, float y) => Input.touches = new[] { new Touch { position = new Vector2(x, y) } };

        [Fact]
        public void PicksTheObjectsUnderATouchOrTheGroundPoint()
        {
            var map = MapScene.Build();
            MapScene.Camera();
            var house = MapScene.Place<MapStaticObject>("House", 1, MapDefine.Building_Layer_Index, 1.5f);
            var tree = MapScene.Place<MapStaticObject>("Tree", 2, MapDefine.Collection_Layer_Index, 0.5f);
            MapScene.Box("Floor", MapDefine.Ground_Layer_Index, new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
            // One tick registers the placed objects with the object controller, as the dictionary
            // check shows.
            Engine.Tick(0.02f);
            Assert.Same(house, map.MapObjCtrl.DicId2StaticObj[1]);

            // The screen is 1920 x 1080 over 20 units: its centre is above the origin, 270 pixels right is x = 5.
            Touch(960, 540);
            // The house box sits higher (y 1.5) than the tree (0.5), so the house is the single
            // hit and comes first among all hits.
            Assert.Same(house.transform, map.GetHitTarget());
            Assert.Equal(new[] { house.transform, tree.transform }, map.GetAllHitTarget());
            Assert.Equal(new[] { house.LuaParams, tree.LuaParams }, map.GetAllHitTargetParams());
            map.MapGround.ShowFoundation();
            // While the foundation is shown, picking returns no target.
            Assert.Null(map.GetHitTarget());
            map.MapGround.HideFoundation();

            // 270 pixels right of centre is x = 5, where only the floor lies.
            Touch(1230, 540);
            Assert.Null(map.GetHitTarget());
            Assert.Empty(map.GetAllHitTarget());
            // With nothing hit, GetAllHitTarget gives an empty array but the params call gives
            // null.
            Assert.Null(map.GetAllHitTargetParams());
            foreach (var point in new[] { map.GetHitGroundPoint(), map.GetHitPlanePoint(), map.ScreenPos2WorldPos(new Vector3(1230, 540, 0)) })
            {
                Assert.True(point == new Vector3(5, 0, 0), point.ToString());
            }
            // The screen centre is over the origin, which snaps to the centre of tile (0, 0) at
            // (0.25, 0, 0.25).
            Assert.Equal(new Vector3(0.25f, 0, 0.25f), map.ScreenCenterPos2WroldSnapPos());

            Input.touches = new Touch[0];
            // With no touch at all, GetAllHitTarget returns null and the ground point falls back
            // to Vector3.zero.
            Assert.Null(map.GetAllHitTarget());
            Assert.Equal(Vector3.zero, map.GetHitGroundPoint());
        }

        [Fact]
        public void EachBuildingKeepsItsOwnMaterialState()
        {
            // Each MapStaticObject has its own BuildingMatCtrl, so changes made through a must not
            // show on b.
            var a = new GameObject("A").AddComponent<MapStaticObject>().BuildingMatCtrl;
            var b = new GameObject("B").AddComponent<MapStaticObject>().BuildingMatCtrl;
            a.ShowOutLine();
            // The outline uses queue 2601; the checks below give grab 2600, tree wave 2450 and
            // normal render 2000.
            Assert.Equal((BuildingMatCtrl.EMatType.OutLine, 2601), (a.CurMat.MatType, a.CurMat.MatQueue));
            a.ShowGrab(0.5f, false);
            b.ShowGrab();
            // With arguments ShowGrab sets blur 0.5 and ratio 1 on a; b, called without arguments,
            // gets blur 0.8588235 and ratio 0.5.
            Assert.Equal((2600, 0.5f, 1f), (a.CurMat.MatQueue, a.CurMat.GrabBlur, a.CurMat.GrabBlurRatio));
            Assert.Equal((0.8588235f, 0.5f), (b.CurMat.GrabBlur, b.CurMat.GrabBlurRatio));
            a.ShowTreeWave();
            Assert.Equal(2450, a.CurMat.MatQueue);

            a.ShowNormal();
            a.SetHdrColor(0.5f, 0.1f, 0);
            b.ShowNormal();
            Assert.Equal((BuildingMatCtrl.EMatType.Render, 2000), (a.CurMat.MatType, a.CurMat.MatQueue));
            // SetHdrColor puts its three values in r, g and b with alpha 1.5, while b keeps the
            // all-zero colour.
            Assert.Equal(new Color(0.5f, 0.1f, 0, 1.5f), a.CurMat.HdrColor);
            Assert.Equal(new Color(0, 0, 0, 0), b.CurMat.HdrColor);

            // SetFlashLoop switches to the Flash type at queue 2000 and stores its arguments in r,
            // g and alpha, with blue 0.
            a.SetFlashLoop(2, 0.5f, 1.4f);
            Assert.Equal((BuildingMatCtrl.EMatType.Flash, 2000), (a.CurMat.MatType, a.CurMat.MatQueue));
            Assert.Equal(new Color(2, 0.5f, 0, 1.4f), a.CurMat.HdrColor);
            a.ResetNormalRender();
            Assert.Equal(BuildingMatCtrl.EMatType.Render, a.CurMat.MatType);
        }
    }
}
