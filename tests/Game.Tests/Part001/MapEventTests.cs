/*
 * Tests that touches on the map reach the Lua callbacks on MapEvent. The scene gets a camera, a
 * house in open fog, a tree under fog and a shop set as the editing object. Lua appends each
 * callback's message to a global log string. Touch turns a world point into screen pixels and then
 * runs press, hold and release over three ticks, so the length of the hold decides between a tap
 * and a long press.
 */
using RaltaRia;
using UnityEngine;
using Xunit;
using static RaltaRia.MapDefine;

namespace Game.Tests.Part001
{
    public class MapEventTests
    {
        /// <summary>Touches the world point (x, 0, z) under the map camera (54 pixels a unit), holds it, lifts.</summary>
        static void Touch(float x, float z, float hold = 0.02f)
        {
            // The screen centre (960, 540) lies above the origin and one world unit is 54 pixels,
            // with world z on screen y; for example (4, 2) becomes (1176, 648).
            Input.touches = new[] { new Touch { position = new Vector2(960 + 54 * x, 540 + 54 * z) } };
            Engine.Tick(0.02f);
            // The delta of the hold tick is how long the touch is held: the test uses 1 s for a
            // long press and the default 0.02 s for a tap.
            Engine.Tick(hold);
            Input.touches = new Touch[0];
            Engine.Tick(0.02f);
        }

        [Fact]
        public void TapsOnObjectsGroundAndFogLongPressesAndLiftingTheEditedObjectReachTheirLuaCallbacks()
        {
            var map = MapScene.Build();
            MapScene.Camera();
            MapScene.Place<MapStaticObject>("House", 1, Building_Layer_Index, 0.5f).transform.position = new Vector3(2, 0, 2);
            MapScene.Place<MapStaticObject>("Tree", 2, Collection_Layer_Index, 0.5f).transform.position = new Vector3(12, 0, 6);
            var shop = MapScene.Place<MapDynamicObject>("Shop", 5, Editing_Building_Layer_Index, 0.5f);
            shop.transform.position = new Vector3(3, 0, 5);
            map.MapEvent.EditingObject = shop;
            // Radius 6 around the house clears (4, 2) and (3, 5) but leaves (10, 2), 8 away, and
            // the tree at (12, 6) in fog.
            map.MapFogCtrl.OpenFogByRadius(6, new Vector3(2, 0, 2));
            MapScene.Lua(@"local e = CS.RaltaRia.MapCtrl.Instance.MapEvent
                log = ''
                local function add(s) log = log .. s .. ';' end
                e.ClickMapObjectC2L = function(p) add('obj ' .. p.id) end
                e.ClickMapObjectInFogC2L = function(o) add('in fog ' .. o.ID) end
                e.ClickGroundC2L = function(pos) add(string.format('ground %g %g', pos.x, pos.z)) end
                e.ClickFogC2L = function(pos) add(string.format('fog %g %g', pos.x, pos.z)) end
                e.LongPressObjectC2L = function(o) add('long ' .. o.ID) end
                e.LiftMapObjectC2L = function(o) add('lift ' .. o.ID) end
                e.DropMapObjectC2L = function(o) add('drop ' .. o.ID) end");

            Touch(2, 2);
            Touch(4, 2);
            Touch(10, 2);
            Touch(12, 6);
            Touch(2, 2, 1);
            Touch(3, 5, 1);
            // In order: tap the house, tap open ground, tap fog, tap the fogged tree, long-press
            // the house; the long press on the edited shop gives lift, and the release gives drop.
            Assert.Equal("obj 1;ground 4 2;fog 10 2;in fog 2;long 1;lift 5;drop 5;", MapScene.Lua("return log"));

            // Once events are disabled a tap adds nothing, so the log is unchanged.
            MapScene.Lua("CS.RaltaRia.MapCtrl.Instance.MapEvent:SetMapEventEnabled(false)");
            Touch(2, 2);
            Assert.Equal("obj 1;ground 4 2;fog 10 2;in fog 2;long 1;lift 5;drop 5;", MapScene.Lua("return log"));
        }
    }
}
