/*
 * Drives EffectMgr through Lua and checks the results from C#. Each Lua snippet runs with locals
 * for the manager singleton and GameObject.Find put in front of it, and the globals it sets are
 * read back with Get. Setup rebuilds the file fixture and registers a module "Fx" whose entries fx
 * and fx2 both point to the bundle Fx/fx. It then selects that module for bundle loading, so every
 * test starts from the same effects. Assertions made after Engine.Tick show what the manager
 * updates on each frame.
 */
using System.Collections.Generic;
using Game.Tests.Part002;
using LanreRa;
using Sim;
using UnityEngine;
using Xunit;

namespace Game.Tests.Part001
{
    /// <summary>Effects played from Lua, their prefabs from the current bundle module.</summary>
    public class EffectTests
    {
        /// <summary>
        /// The locals mgr and find exist only inside this one chunk. Globals such as log, all or
        /// last outlive it, and those are what Get reads.
        /// </summary>
        static void Lua(string code) => MapScene.Lua("local mgr = CS.Sim.EffectMgr.Instance local find = CS.UnityEngine.GameObject.Find " + code);

        static T Get<T>(string name) => MapScene.Env.Global.Get<T>(name);

        /// <summary>A fresh scene with the effect bundle's module selected.</summary>
        static void Setup()
        {
            Files.Setup();
            Files.Module("Fx", "{\"fx\":\"Fx/fx\",\"fx2\":\"Fx/fx\"}", "{}", new[] { "Fx/fx", "fx.prefab", "", "fx2.prefab", "" });
            LoaderLocate.SetBundleLoaderModule("Fx");
        }

        /// <summary>An owner with a child bone at the position.</summary>
        static GameObject Owner(string owner, string bone, Vector3 bonePosition)
        {
            var go = new GameObject(owner);
            MapScene.Child(go.transform, bone).localPosition = bonePosition;
            return go;
        }

        [Fact]
        public void SpecPlacesEffectsOnTheBoneAndOwnerFollowsThemAndCallsLuaBack()
        {
            Setup();
            var owner = Owner("owner", "Bone", Vector3.up);
            owner.transform.position = new Vector3(1, 0, 2);
            owner.transform.rotation = Quaternion.Euler(0, 90, 0);
            // The spec lists two effects separated by a comma, each written as name#options. The
            // callback gets each effect with the extra argument 7, so log becomes fx7 and then
            // fx27. The last function receives both effects in spec order.
            Lua(@"log = ''
                mgr:PlayEffect('fx#Bounding_Bone#NoRot,fx2#true', find('owner'), 0, function(go, i) log = log .. go.name .. i end, 7, function(list) all = list end)");
            Assert.Equal("fx7fx27", Get<string>("log"));
            var all = Get<List<GameObject>>("all");
            GameObject fx = all[0], fx2 = all[1];
            Assert.Same(EffectMgr.Instance.transform, fx.transform.parent);

            owner.transform.position = new Vector3(5, 0, 0);
            Engine.Tick(0.02f);
            // After one tick, fx follows the bone: the owner at (5,0,0) plus the bone's offset
            // (0,1,0) gives (5,1,0). Because of NoRot, fx keeps facing world right although the
            // owner is turned 90 degrees. fx2 sits at the owner's own position and takes the
            // owner's rotation.
            Assert.True(fx.transform.position == new Vector3(5, 1, 0) && fx.transform.right == Vector3.right);
            Assert.True(fx2.transform.position == new Vector3(5, 0, 0) && fx2.transform.right == owner.transform.right);
        }

        [Fact]
        public void ABeamStretchesFromTheOwnersHitPointToTheTargetsEachFrame()
        {
            Setup();
            Owner("owner", "hitpos", Vector3.up);
            var target = Owner("target", "hitpos", Vector3.up).transform;
            target.position = new Vector3(4, 0, 0);
            // SetLightningChain is called inside the list callback, so the beam is tied to the
            // target before any tick runs.
            Lua("mgr:PlayEffect('fx#true', find('owner'), 0, nil, 0, function(list) mgr:SetLightningChain(list, find('target')) all = list end)");
            var beam = Get<List<GameObject>>("all")[0].transform;
            Engine.Tick(0.02f);
            // Both hit points are one unit up, so the beam starts at (0,1,0). Reaching (4,1,0)
            // means it spans 4 along +x, giving an x scale of 4 and a z scale of 2, half the
            // length.
            Assert.True(beam.position == Vector3.up && beam.right == Vector3.right && beam.localScale == new Vector3(4, 1, 2));

            target.position = new Vector3(0, 0, 3);
            Engine.Tick(0.02f);
            // Moving the target to (0,0,3) turns the beam to +z with a length of 3 and a z scale
            // of 1.5, so the stretch is recomputed every frame.
            Assert.True(beam.position == Vector3.up && beam.right == Vector3.forward && beam.localScale == new Vector3(3, 1, 1.5f));
        }

        [Fact]
        public void ReturnedEffectsArePooledReusedCleanedUpByOwnerAndDestroyedAfterAMinuteUnused()
        {
            Setup();
            Owner("a", "-", Vector3.zero);
            Owner("b", "-", Vector3.zero);
            // play can return last because the callback runs during PlayEffect. DestroyEffect
            // sends first back to the pool, and the next play for b hands the same object out
            // again. Cleanup on b then deactivates b's effects, except the one whose spec ends in
            // #Ind.
            Lua(@"function play(spec, owner) mgr:PlayEffect(spec, find(owner), 0, function(go) last = go end) return last end
                first = play('fx#true', 'a')
                mgr:DestroyEffect(first)
                again = play('fx#true', 'b')
                play('fx2#true', 'b')
                kept = play('fx2#true#Ind', 'b')
                mgr:Cleanup(find('b'))");
            var first = Get<GameObject>("first");
            Assert.Same(first, Get<GameObject>("again"));
            Assert.False(first.activeSelf);
            Assert.True(Get<GameObject>("kept").activeSelf);
            // Three objects stay under the manager, active or not: the reused fx, the fx2 and the
            // kept fx2.
            Assert.Equal(3, EffectMgr.Instance.transform.childCount);

            // Three 61-second ticks leave the unused pooled effects idle for over a minute. Only
            // the active kept effect survives, and a later play builds a fresh object.
            for (int i = 0; i < 3; i++) Engine.Tick(61);
            Assert.True(first == null);
            Assert.Equal(1, EffectMgr.Instance.transform.childCount);
            Lua("fresh = play('fx#true', 'a')");
            Assert.True(Get<GameObject>("fresh").activeSelf);
        }

        [Fact]
        public void ATimedEffectReturnsToThePoolWhenItsCastTimeEndsSoonerWhenPlayedFaster()
        {
            Setup();
            Owner("owner", "-", Vector3.zero);
            Lua(@"mgr:PlayEffect('fx#true', find('owner'), 2, function(go) slow = go end)
                mgr:PlayEffect('fx2#true', find('owner'), 2, function(go) fast = go end)
                mgr:SetEffectPlayingSpeedRatio(fast, 2)");
            GameObject slow = Get<GameObject>("slow"), fast = Get<GameObject>("fast");
            // A cast time of 2 at speed ratio 2 ends after 1 second of ticks, so fast is back in
            // the pool. slow, at normal speed, needs the full 2 seconds.
            Engine.Tick(0.5f);
            Engine.Tick(0.5f);
            Assert.True(slow.activeSelf && !fast.activeSelf);
            Engine.Tick(1);
            Assert.False(slow.activeSelf);
        }
    }
}
