/*
 * Plays out one enemy's life through Lua and ticks. The test builds the battle node, a camera, a
 * health bar and an enemy with an animated, collidable body. A Lua function then initialises the
 * enemy, binds its UI and hooks the camera's death callback. The assertions follow the enemy
 * wandering until idle, running after a shot, staggering under hits, and dying.
 */
using Sim;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace Game.Tests.Part001
{
    public class EnemyTests
    {
        static void Run(float seconds)
        {
            // Steps in 0.02-second ticks until the count passes seconds / 0.02, so Run(1) advances
            // about one second.
            for (int i = 0; i < seconds / 0.02f; i++) Engine.Tick(0.02f);
        }

        [Fact]
        public void AnEnemyWandersRunsOnAShotStaggersWhenHitAndDiesFromLua()
        {
            var nod = MapScene.Build().NodBattle;
            new GameObject("BattleCamera").AddComponent<BattleCameraCtrl>().transform.SetParent(nod, false);
            var fill = MapScene.Child(null, "bar/bg/fill").gameObject.AddComponent<Image>();
            var body = new GameObject("body");
            var animator = body.AddComponent<Animator>();
            var collider = body.AddComponent<BoxCollider>();
            var go = new GameObject("enemy");
            go.transform.SetParent(nod, false);
            body.transform.SetParent(go.transform);
            var enemy = go.AddComponent<EnemyPositive>();
            ((LuaFunction)MapScene.Lua(@"return function(e) enemy = e
                e:InitEnemy(0, 2, 4, 1, 100, 10, 5)
                e:InitUI(CS.UnityEngine.GameObject.Find('bar').transform)
                CS.Sim.BattleCameraCtrl.Instance.monsterDieC2L = function(id) died = id end end")).Action(enemy);

            // Ticks for at most 800 steps (16 seconds), stopping once the animator reports idle.
            for (int i = 0; i < 800 && animator.currentState != "idle"; i++) Engine.Tick(0.02f);
            var p = go.transform.localPosition;
            Assert.True(animator.currentState == "idle" && !enemy.Moving);
            Assert.True(p.x >= -20 && p.x <= 4 && p.y == 8.4f && p.z >= 10 && p.z <= 15);

            MapScene.Lua("CS.Sim.BattleCameraCtrl.Instance:Shoot()");
            Engine.Tick(0.02f);
            // One tick after the shot, the enemy has moved 4 × 0.02 = 0.08 units, which is a speed
            // of 4 per second.
            Assert.Equal(4 * 0.02f, Vector3.Distance(p, go.transform.localPosition), 4);
            Assert.Equal("run", animator.currentState);

            MapScene.Lua("enemy:TakeDamage(30)");
            // The bar shows 0.7 after 30 damage, consistent with a maximum of 100.
            Assert.True(fill.fillAmount == 0.7f && animator.currentState == "shouji" && !enemy.Moving);
            Run(0.5f);
            MapScene.Lua("enemy:TakeDamage(30)");
            // The second hit restarts the stagger. One second after it the enemy is still
            // standing; 0.2 seconds later it runs again.
            Run(1);
            Assert.False(enemy.Moving);
            Run(0.2f);
            Assert.True(enemy.Moving && animator.currentState == "run");

            MapScene.Lua("enemy:TakeDamage(40)");
            Assert.True(fill.fillAmount == 0 && animator.currentState == "dead" && !collider.enabled);
            // The hits total 30 + 30 + 40 = 100, which empties the bar. The id reported to Lua, 5,
            // matches InitEnemy's last argument.
            Assert.Equal(5, MapScene.Env.Global.Get<int>("died"));
            Run(2.1f);
            Assert.True(go == null);
        }
    }
}
