/*
 * Checks the fog of war on the scene that MapScene.Build makes: 40 by 30 tiles of half a world
 * unit, with a two-tile fog margin on the left. It covers conversions between tile, fog-texture
 * and world coordinates. It also checks the Open, Edge and Close states left by opening fog by
 * radius, area, role and byte data, and the Lua callback for role openings. Finally it checks the
 * fog material's parameters and the obstacles that fill the margin.
 */
using System.Collections.Generic;
using RaltaRia;
using UnityEngine;
using Xunit;
using static RaltaRia.MapDefine;

namespace Game.Tests.Part001
{
    public class FogTests
    {
        static ETileFogState Tile(MapCtrl map, int x, int z) => map.MapGround.GetTileByTilePos(x, z).TileFogState;

        [Fact]
        public void FogOpensByRadiusAreasAndRolesAndTellsTilesObjectsAndLuaWhatOpened()
        {
            var map = MapScene.Build(); // 40 x 30 tiles, a fog margin of 2 on the left
            var fog = map.MapFogCtrl;
            var house = new GameObject("House").AddComponent<MapStaticObject>();
            (house.ID, house.ObjTileCountX, house.ObjTileCountZ) = (1, 2, 2);
            house.transform.position = new Vector3(5, 0, 5); // tiles 9 and 10 each way
            Engine.Tick(0.02f);
            // The fog texture adds the 2-tile margin to the width only, giving 40 + 2 by 30.
            Assert.Equal((42, 30), (fog.FogTexSizeW, fog.FogTexSizeH));
            Assert.Equal(ETileFogState.Close, Tile(map, 10, 10));
            Assert.Equal(EBuildingFogState.AllInFog, house.BuildingFogState);

            var pos = new Vector2Int();
            // World 5.3 is tile 10 at half a unit per tile. Fog x adds the margin, so 10 + 2 = 12,
            // while z stays 10.
            Assert.True(fog.WorldPos2FogPos(5.3f, 5.3f, ref pos) && pos == new Vector2Int(12, 10));
            Assert.True(fog.FogPos2TilePos(12, 10, ref pos) && pos == new Vector2Int(10, 10));
            // Fog x 1 lies in the margin, so it maps to no tile. Tile x -2 maps to fog x 0, the
            // margin's first column.
            Assert.False(fog.FogPos2TilePos(1, 0, ref pos));
            Assert.True(fog.TilePos2FogPos(-2, 0, ref pos) && pos == Vector2Int.zero);

            fog.OpenFogByRadius(2, new Vector3(5.1f, 0, 5.1f));
            // Opening fog around (5.1, 5.1) leaves tile 10 Open, its neighbour 11 as Edge, and
            // tile 12 Close.
            Assert.Equal((ETileFogState.Open, ETileFogState.Edge, ETileFogState.Close), (Tile(map, 10, 10), Tile(map, 11, 10), Tile(map, 12, 10)));
            Assert.False(fog.CheckIsWorldPosFogRrange(5.3f, 5.3f));
            // World x 6.8 is tile 13, which is still closed and so counts as in fog. World x 5.3
            // falls in the opened tile.
            Assert.True(fog.CheckIsWorldPosFogRrange(6.8f, 5.3f));
            Assert.True(house.IsOutFog() && fog.CheckObjRangeFromFog("Static", 1));
            Assert.False(fog.CheckObjRangeFromFog("Dynamic", 1));

            fog.OpenFogByAreaList(new List<RectInt> { new RectInt(0, 0, 2, 1) });
            // Opening an area marks its tiles Edge, not Open, and leaves tile 2 outside the
            // rectangle closed.
            Assert.Equal((ETileFogState.Edge, ETileFogState.Edge, ETileFogState.Close), (Tile(map, 0, 0), Tile(map, 1, 0), Tile(map, 2, 0)));

            MapScene.Lua("CS.RaltaRia.MapCtrl.Instance.MapFogCtrl.RoleOpenFogPointsC2L = function(points) opened = points.Count .. ' ' .. points:get_Item(1).x end");
            fog.OpenFogByRole(1, new Vector3(15.3f, 0, 10.3f));
            // The two role points fall on tiles (30, 20) and (31, 20).
            fog.OpenFogByRole(1, new Vector3(15.8f, 0, 10.3f));
            Assert.Equal(ETileFogState.Edge, Tile(map, 31, 20));
            fog.RoleOpenFogEnd();
            // RoleOpenFogEnd hands the collected points to Lua. There are two, and the second
            // (index 1, zero-based) has fog x 33, which is tile 31 plus the margin.
            Assert.Equal("2 33", MapScene.Lua("return opened"));

            // A byte for each of the 42 × 30 fog cells, all zero here, leaves tile (5, 5) open.
            fog.InitFogByByteData(new byte[42 * 30]);
            Assert.Equal(ETileFogState.Open, Tile(map, 5, 5));
        }

        [Fact]
        public void FogColoursAndSubFogValuesReachTheFogsMaterialAndTheFogShowsOrHides()
        {
            var fog = MapScene.Build().MapFogCtrl;
            var material = fog.MapFog.GetComponent<MeshRenderer>().sharedMaterial;
            fog.SetFogColor(new Color(1, 0, 0, 1));
            fog.SetSubFogColor(new Color(0, 0, 1, 1));
            fog.SetSubFogSwitch(0.4f);
            fog.SetSubFogTop(3);
            // SetFogSwitch(false) is read back from the material as _FogSwitch 0.
            fog.SetFogSwitch(false);
            Assert.Equal((new Color(1, 0, 0, 1), new Color(0, 0, 1, 1)), (material.GetColor("_FogColor"), material.GetColor("_SubFogColor")));
            Assert.Equal((0.4f, 3f, 0f), (material.GetFloat("_SubFogIntensity"), material.GetFloat("_SubFogTop"), material.GetFloat("_FogSwitch")));
            fog.SetFogVisible(false);
            Assert.False(fog.MapFog.gameObject.activeSelf);
        }

        [Fact]
        public void FogObstaclesFillTheFogMarginRoundTheMapUpToItsAltitude()
        {
            var obstacles = MapScene.Build().MapFogObsCtrl.transform; // a margin of 2 tiles on the left only, altitude 2
            // There is one obstacle child, for the only margin, on the left.
            Assert.Equal(1, obstacles.childCount);
            // x -0.5 lies in the left margin and z 14.9 lies within the map's 15 units (30 tiles ×
            // 0.5), so the ray hits the obstacle top at altitude 2. The ray at x 0.1 is inside the
            // map and the one at z 15.1 is past its end, so both miss.
            Assert.True(Physics.Raycast(new Vector3(-0.5f, 10, 14.9f), Vector3.down, out var hit, 20, Map_Obstacles_Layer_Mask));
            Assert.Equal(2, hit.point.y, 3);
            Assert.False(Physics.Raycast(new Vector3(0.1f, 10, 7), Vector3.down, out hit, 20, Map_Obstacles_Layer_Mask));
            Assert.False(Physics.Raycast(new Vector3(-0.5f, 10, 15.1f), Vector3.down, out hit, 20, Map_Obstacles_Layer_Mask));
        }
    }
}
