/*
 * Tests roles on the map: the player walking and jumping, fog opening around the player, animal
 * wandering, birds circling collectables, the mini robot and the order dog, role material swaps,
 * work clips and the fixed bomb. Role builds a prefab-like object with an Animator and two
 * renderers under "mode" and adds the role script after that art exists. ScannedMap and Player
 * build and scan the grid graph first. GrabModule makes a bundle module that supplies the grab
 * material the active one. Run and Frames advance the engine in 0.05 s ticks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreRa;
using RaltaRia;
using Sim;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests.Part001
{
    public class RoleTests
    {
        /// <summary>
        /// A role as its prefab has it: the script on the root, the art under "mode": an Animator with looping idle and
        /// walk and the given clips (name, length; negative loops), and a body and a hat renderer, each material with its
        /// own texture and a white _Color.
        /// </summary>
        static T Role<T>(Vector3 position, params (string name, float length)[] clips) where T : RoleBase
        {
            // Named after the role type, for example "Player".
            var go = new GameObject(typeof(T).Name);
            go.transform.position = position;
            var mode = MapScene.Child(go.transform, "mode");
            // A clip given with a negative length loops and gets the absolute value as its length;
            // idle and walk are always appended as looping clips after the given ones.
            mode.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = clips.Append(("idle", -1)).Append(("walk", -1))
                    .Select(c => new AnimationClip { name = c.name, length = Math.Abs(c.length), isLooping = c.length < 0 }).ToArray()
            };
            foreach (var part in new[] { "body", "hat" })
            {
                // Each part gets its own material, named after the part and holding its own
                // _BaseMap texture; the material test checks that each grab copy keeps that
                // texture.
                var material = new Material(Shader.Find("Role")) { name = part };
                material.SetTexture("_BaseMap", new Texture2D { name = part });
                material.SetColor("_Color", Color.white);
                MapScene.Child(mode, part).gameObject.AddComponent<SkinnedMeshRenderer>().sharedMaterial = material;
            }
            // The script is added last, so the child Animator and renderers already exist when it
            // is attached.
            return go.AddComponent<T>();
        }

        /// <summary>The map with its grid graph scanned (MapAStar).</summary>
        static MapCtrl ScannedMap()
        {
            var map = MapScene.Build();
            MapScene.Graph();
            // The scan after Graph builds the walkable grid that roles path over.
            MapAStar.Instance.ScanMapGraphs();
            return map;
        }

        /// <summary>The scanned map and the player standing at the point.</summary>
        static Player Player(Vector3 position, params (string, float)[] clips)
        {
            ScannedMap();
            var player = Role<Player>(position, clips);
            player.InitPlayer();
            return player;
        }

        /// <summary>The active bundle module holds the grab material (its shader has _Color, the asset's data).</summary>
        static void GrabModule()
        {
            // Registers a module named Role whose asset map sends BuildGrab to the Role/mat bundle
            // listing BuildGrab.mat, then makes it the active module, so role code can load the
            // grab material.
            Part002.Files.Setup();
            var loader = Part002.Files.Module("Role", "{\"BuildGrab\":\"Role/mat\"}", "{}", new[] { "Role/mat", "BuildGrab.mat", "" });
            LoaderLocate.SetBundleLoaderModule("Role");
            ((Material)loader.LoadObject("BuildGrab")).SetColor("_Color", Color.white);
        }

        /// <summary>Runs frames of 0.05 s until done, for 60 s at most.</summary>
        static void Run(Func<bool> done)
        {
            // done is checked before each tick, so a condition that is already true runs no
            // frames.
            for (int i = 0; !done(); i++)
            {
                // 1200 ticks of 0.05 s is 60 s of game time.
                Assert.True(i < 1200, "timed out");
                Engine.Tick(0.05f);
            }
        }

        static void Frames(float seconds)
        {
            // Rounds to a whole number of ticks: 0.5 s gives 10 and 0.9 s gives 18.
            for (int i = 0; i < Math.Round(seconds / 0.05f); i++) Engine.Tick(0.05f);
        }

        /// <summary>
        /// Distance on the ground plane with height ignored, used for the bird, which flies above y
        /// 0.
        /// </summary>
        static float Flat(Vector3 a, Vector3 b) => Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z));

        [Fact]
        public void ARoleWalksItsPathArrivesIdleAndReportsIsInterruptedAndJumpsALongTripFadingOutAndIn()
        {
            GrabModule();
            var player = Player(new Vector3(1, 0, 1));
            var states = new List<int>();
            // The callback receives the move-done state as an int and is called once per MoveTo.
            player.MoveTo(new Vector3(4, 0, 1), false, states.Add);
            Frames(0.5f);
            Assert.Equal("walk", player.CurAnimName);
            // After 10 ticks the player has left x 1 but not yet reached 4, and it faces +x.
            Assert.InRange(player.transform.position.x, 1.3f, 2.5f);
            Assert.True(player.transform.forward.x > 0.5f);
            Run(() => states.Count == 1);
            Assert.Equal((int)GameDefine.MoveDoneState.Complete, states[0]);
            Assert.Equal("idle", player.CurAnimName);
            Assert.True(Vector3.Distance(new Vector3(4, 0, 1), player.transform.position) < 0.5f);

            player.MoveTo(new Vector3(10, 0, 10), false, states.Add);
            Frames(0.5f);
            player.MoveTo(new Vector3(1, 0, 1), false, states.Add);
            // states[0] was Complete, so Complete is 0 here; a MoveTo during a walk reports 1 for
            // the cut-short move, and the role keeps walking to the new target.
            Assert.Equal(new[] { 0, 1 }, states);
            Assert.Equal("walk", player.CurAnimName);
            Run(() => states.Count == 3);

            var body = player.GetComponentsInChildren<Renderer>()[0];
            var normal = body.sharedMaterial;
            var alphas = new List<float>();
            float jump = 0;
            var last = player.transform.position;
            // true asks for the long trip to be jumped; the lambda records the largest
            // single-frame step and samples the body's alpha whenever its material is not the
            // normal one.
            player.MoveTo(new Vector3(19, 0, 14), true, states.Add);
            Run(() =>
            {
                // Distance reads last before the assignment updates it, so each call measures
                // exactly one frame's step.
                jump = Math.Max(jump, Vector3.Distance(last, last = player.transform.position));
                if (body.sharedMaterial != normal) alphas.Add(body.sharedMaterial.GetColor("_Color").a);
                return states.Count == 4;
            });
            Assert.Equal(0, states[3]);
            // A step of over 15 units in one frame shows a jump rather than a walk; alphas below
            // 0.15 and above 0.4 show a fade out and back in, and the normal material returns at
            // the end.
            Assert.True(jump > 15);
            Assert.True(alphas.Min() < 0.15f && alphas.Max() > 0.4f);
            Assert.Same(normal, body.sharedMaterial);
        }

        [Fact]
        public void ThePlayerOpensTheFogAroundItWhileItWalks()
        {
            var player = Player(new Vector3(1, 0, 1));
            var ground = MapCtrl.Instance.MapGround;
            var points = new List<Vector2Int>();
            // Collects the tile points the role opens, through the fog controller's callback
            // delegate.
            MapCtrl.Instance.MapFogCtrl.RoleOpenFogPointsC2L = points.AddRange;
            // One tick with the player at (1, 1) opens nearby tile (2, 2), while the far corner
            // (38, 28) stays closed.
            Engine.Tick(0.05f);
            Assert.Equal(MapDefine.ETileFogState.Open, ground.GetTileByTilePos(2, 2).TileFogState);
            Assert.Equal(MapDefine.ETileFogState.Close, ground.GetTileByTilePos(38, 28).TileFogState);

            var states = new List<int>();
            player.MoveTo(new Vector3(19, 0, 14), false, states.Add, 5);
            Run(() => states.Count == 1);
            // The walk to (19, 14) opens the corner tile (38, 28) and reports more than three
            // points along the way.
            Assert.Equal(MapDefine.ETileFogState.Open, ground.GetTileByTilePos(38, 28).TileFogState);
            Assert.True(points.Count > 3);
        }

        [Fact]
        public void AnAnimalWandersToAnOpenUsableTileInRangeActsAndStopsWhileStoppedOrEditedAndDies()
        {
            var map = ScannedMap();
            // Within 2 tiles of the animal's tile (10, 10) only tiles (12, 12) and (8, 10) are open, and (8, 10) is in use.
            var target = new Vector3(6.25f, 0, 6.25f);
            map.MapFogCtrl.OpenFogByRadius(2, target);
            map.MapFogCtrl.OpenFogByRadius(2, new Vector3(4.25f, 0, 5.25f));
            map.MapGround.GetTileByTilePos(8, 10).CanUse = false;
            // At 5.25 on half-unit tiles the animal stands on tile (10, 10).
            var animal = Role<Animal>(new Vector3(5.25f, 0, 5.25f), ("eat", 1));
            // The action list names "eat", which Role added to the Animator as a 1 s clip.
            animal.InitAnimal(2, new Vector2Int(1, 1), new Vector2Int(5, 5), new List<string> { "eat" });
            // Wait until the AI starts walking, then let it walk 0.3 s before stopping it.
            Run(() => animal.CurAnimName == "walk");
            Frames(0.3f);
            animal.SetStopAI(true);
            var stoppedAt = animal.transform.position;
            Frames(2);
            // While stopped the animal stays where it was and plays idle for 2 s.
            Assert.Equal(stoppedAt, animal.transform.position);
            Assert.Equal("idle", animal.CurAnimName);

            animal.SetStopAI(false);
            Engine.Tick(0.05f);
            // After resuming, the first tick plays the eat action; then it walks and ends idle at
            // the open, usable target (6.25, 6.25).
            Assert.Equal("eat", animal.CurAnimName);
            Run(() => animal.CurAnimName == "walk");
            Run(() => animal.CurAnimName == "idle");
            Assert.True(Vector3.Distance(target, animal.transform.position) < 0.5f);

            animal.SetAnimalEditing(true);
            // While the animal is being edited it stays idle for 60 ticks, 3 s.
            for (int i = 0; i < 60; i++)
            {
                Engine.Tick(0.05f);
                Assert.Equal("idle", animal.CurAnimName);
            }
            animal.SetDying(true);
            Assert.True(animal.GetComponentInChildren<Animator>().GetBool("triDying"));
        }

        [Fact]
        public void ABirdCirclesATallCollectableFliesToAnotherNearOneAndLeavesWhenItIsGone()
        {
            var map = MapScene.Build();
            // Two collectables 7 units apart; each is then given height 8 and a 4 x 4 tile
            // footprint.
            var a = MapScene.Place<MapStaticObject>("A", 1, MapDefine.Collection_Layer_Index, 4);
            var b = MapScene.Place<MapStaticObject>("B", 2, MapDefine.Collection_Layer_Index, 4);
            a.transform.position = new Vector3(5, 0, 5);
            b.transform.position = new Vector3(12, 0, 5);
            foreach (var o in new[] { a, b })
            {
                o.ObjHeight = 8;
                o.ObjTileCountX = o.ObjTileCountZ = 4;
            }
            // This tick registers the objects before any fog is opened.
            Engine.Tick(0.05f);
            // Only a small patch in the far corner is opened, so neither collectable is in open
            // fog yet.
            map.MapFogCtrl.OpenFogByRadius(1, new Vector3(19, 0, 14));
            var bird = Role<EnvironmentBird>(new Vector3(0, 0, 5), ("xiaoshi", 1));
            bird.Init();
            var start = bird.transform.position;
            // Init puts the bird one unit off a at (5, 0, 5) in x and z, a flat distance of √2,
            // and it stays there while the fog is closed.
            Assert.Equal(new Vector3(6, 3, 6), start);
            Frames(1);
            Assert.Equal(start, bird.transform.position);

            // With the fog open over both, the bird moves but keeps √2 from a, then reaches b and
            // keeps the same distance from it.
            map.MapFogCtrl.OpenFogByRadius(30, new Vector3(8, 0, 5));
            Frames(5);
            Assert.NotEqual(start, bird.transform.position);
            Assert.Equal(Math.Sqrt(2), Flat(a.transform.position, bird.transform.position), 2);
            Run(() => Flat(b.transform.position, bird.transform.position) < 1.5f);
            Frames(1);
            Assert.Equal(Math.Sqrt(2), Flat(b.transform.position, bird.transform.position), 2);

            b.gameObject.SetActive(false);
            Engine.Tick(0.05f);
            // Removing b plays "xiaoshi", a 1 s clip from Role; the bird still exists at 0.95 s
            // and is gone by 1.15 s.
            Assert.Equal("xiaoshi", bird.GetComponentInChildren<Animator>().currentState);
            Frames(0.9f);
            Assert.True(bird);
            Frames(0.2f);
            Assert.False(bird);
        }

        [Fact]
        public void TheMiniRobotWalksUpToItsObjectLightsUpAndGoesAndTheOrderDogWalksAndTurns()
        {
            ScannedMap();
            var mine = new GameObject("Mine").AddComponent<MapStaticObject>();
            mine.transform.position = new Vector3(10, 0, 7);
            // A 4 x 2 x 4 collider child gives the mine its size; Init places the robot 5 units to
            // either side along x at height 0.5.
            MapScene.Child(mine.transform, "mesh").gameObject.AddComponent<MeshCollider>().size = new Vector3(4, 2, 4);
            var robot = Role<MiniRobot>(Vector3.zero);
            // The light sits at this nested path under mode and stays inactive until the robot
            // arrives.
            var light = MapScene.Child(robot.transform.Find("mode"), "cl_animal_3/Bone001/ts1/Particle System (1)/light");
            robot.Init(mine, 3);
            Assert.Contains(robot.transform.position, new[] { new Vector3(5, 0.5f, 7), new Vector3(15, 0.5f, 7) });
            Assert.False(light.gameObject.activeSelf);
            Frames(2.5f);
            // After 2.5 s the robot stands about 3 units from the mine centre on x with its light
            // on, and one second later it has been destroyed.
            Assert.InRange(Math.Abs(robot.transform.position.x - 10), 2.9f, 3.1f);
            Assert.True(light.gameObject.activeSelf);
            Frames(1);
            Assert.False(robot);

            var dog = Role<OrderDog>(new Vector3(2, 0, 2));
            dog.Init();
            var states = new List<int>();
            dog.MoveTo(new Vector3(6, 0, 2), false, states.Add);
            Run(() => states.Count == 1);
            Assert.Equal(0, states[0]);
            Assert.True(Vector3.Distance(new Vector3(6, 0, 2), dog.transform.position) < 0.5f);
            dog.SetRotate(new Vector3(0, 180, 0));
            // A 180 degree yaw turns forward to -z.
            Assert.True(Vector3.Distance(new Vector3(0, 0, -1), dog.transform.forward) < 0.001f);
        }

        [Fact]
        public void TheRoleMaterialGivesEachRendererTheGrabMaterialWithItsOwnTextureFadesAndRestores()
        {
            GrabModule();
            var player = Player(Vector3.one);
            var renderers = player.GetComponentsInChildren<Renderer>();
            var normals = renderers.Select(r => r.sharedMaterial).ToArray();
            // Before ShowGrab, setting the grab alpha leaves the normal materials' white _Color
            // untouched.
            player.RoleMatCtrl.SetGrabAlpha(0.3f);
            Assert.Equal(Color.white, normals[0].GetColor("_Color"));
            player.RoleMatCtrl.ShowGrab();
            player.RoleMatCtrl.SetGrabAlpha(0.3f);
            for (int i = 0; i < renderers.Length; i++)
            {
                var grab = renderers[i].sharedMaterial;
                // Each renderer gets its own material named from BuildGrab with the normal
                // material's texture, and SetGrabAlpha writes the alpha into _Color.
                Assert.StartsWith("BuildGrab", grab.name);
                Assert.Same(normals[i].GetTexture("_BaseMap"), grab.GetTexture("_BaseMap"));
                Assert.Equal(new Color(1, 1, 1, 0.3f), grab.GetColor("_Color"));
            }
            player.RoleMatCtrl.ShowNormal();
            // ShowNormal puts back the same material instances that were there before.
            Assert.Equal(normals, renderers.Select(r => r.sharedMaterial));
        }

        [Fact]
        public void WorkIsDoneOnceTheWorkClipHasPlayedThrough()
        {
            // "dig" is a looping clip 1 s long.
            var player = Player(Vector3.one, ("dig", -1));
            var work = new WorkComp();
            work.Init(player);
            work.StartWork("dig");
            Assert.Equal("dig", player.CurAnimName);
            for (int i = 0; i < 6; i++)
            {
                Engine.Tick(0.25f);
                work.OnUpdate();
                // With 0.25 s ticks, IsWorkDone turns true on the fourth tick, once 1 s of the
                // clip has played, and stays true afterwards.
                Assert.Equal(i >= 3, work.IsWorkDone);
            }
        }

        [Fact]
        public void TheFixedBombShowsItsRangeTintsTheBombableObjectsInRangeAndRestoresThem()
        {
            var map = MapScene.Build();
            // Three collectables at the bomb's level: near is 1 unit east, locked 1 unit north and
            // not bombable, far 7 units east.
            var near = MapScene.Place<MapStaticObject>("Near", 1, MapDefine.Collection_Layer_Index, 0);
            var locked = MapScene.Place<MapStaticObject>("Locked", 2, MapDefine.Collection_Layer_Index, 0);
            var far = MapScene.Place<MapStaticObject>("Far", 3, MapDefine.Collection_Layer_Index, 0);
            near.transform.position = new Vector3(6, 0, 5);
            locked.transform.position = new Vector3(5, 0, 6);
            far.transform.position = new Vector3(12, 0, 5);
            // A bombable object in range without a material controller.
            var bare = MapScene.Place<MapStaticObject>("Bare", 4, MapDefine.Collection_Layer_Index, 0);
            bare.transform.position = new Vector3(4, 0, 5);
            // bare is bombable and 1 unit west, inside the range, but has no BuildingMatCtrl; the
            // scan has to get past it.
            bare.BuildingMatCtrl = null;
            near.CanBomb = far.CanBomb = bare.CanBomb = true;
            Engine.Tick(0.05f);
            // Fog is opened over every object before the bomb starts scanning.
            map.MapFogCtrl.OpenFogByRadius(30, new Vector3(10, 0, 7));

            var bomb = new GameObject("Bomb");
            bomb.transform.position = new Vector3(5, 0, 5);
            var node = MapScene.Child(bomb.transform, "mode/fx/fx/rangeCircle");
            var touch = MapScene.Child(bomb.transform.Find("mode"), "nodTouch").gameObject.AddComponent<CapsuleCollider>();
            var fixedBomb = bomb.AddComponent<MapFixedBomb>();
            var lua = MapScene.Table("id = 'b1', range = 3, colMax = 8");
            fixedBomb.InitBomb(lua);
            Assert.True(node.gameObject.activeSelf);
            // With range 3 the range circle is shown at scale (1.2, 1.2, 1) and the touch
            // capsule's radius equals the range.
            Assert.Equal(new Vector3(1.2f, 1.2f, 1), node.localScale);
            Assert.Equal(3, touch.radius);

            // tint is the HDR colour the bomb applies, the same as SetHdrColor(0.5, 0.1, 0) in the
            // material test; plain is the colour of an untinted object.
            Color tint = new Color(0.5f, 0.1f, 0, 1.5f), plain = far.BuildingMatCtrl.CurMat.HdrColor;
            Color[] Tints() => new[] { near, locked, far }.Select(o => o.BuildingMatCtrl.CurMat.HdrColor).ToArray();
            Engine.Tick(0.05f);
            // Only bombable objects within 3 units are tinted; after the bomb moves to x 11, only
            // far, 1 unit away, is tinted.
            Assert.Equal(new[] { tint, plain, plain }, Tints());
            bomb.transform.position = new Vector3(11, 0, 5);
            Engine.Tick(0.05f);
            Assert.Equal(new[] { plain, plain, tint }, Tints());
            // ResetBomb restores every colour and hides the range circle.
            fixedBomb.ResetBomb();
            Assert.Equal(new[] { plain, plain, plain }, Tints());
            Assert.False(node.gameObject.activeSelf);

            // A preset list is tinted without a scan; a reset brings the scan back.
            ((LuaFunction)MapScene.Lua("return function(o) near = o end")).Action(near);
            fixedBomb.InitBomb(MapScene.Table("id = 'b1', range = 3, colMax = 8, interactiveIds = { near }"));
            Engine.Tick(0.05f);
            Assert.Equal(new[] { tint, plain, plain }, Tints());
            fixedBomb.ResetBomb();
            // Init again with the table that has no preset list brings the scan back, and it tints
            // far, 1 unit from the bomb still at x 11.
            fixedBomb.InitBomb(lua);
            Engine.Tick(0.05f);
            Assert.Equal(tint, far.BuildingMatCtrl.CurMat.HdrColor);
            // Deactivating the bomb also restores every colour.
            bomb.SetActive(false);
            Assert.Equal(new[] { plain, plain, plain }, Tints());
        }
    }
}
