using System;
using UnityEngine;

namespace Sim
{
    /// <summary>
    /// 战斗相机: the player's view in the battle, placed under nodBattle, where its local position is
    /// the player's. A shot is heard by the enemies; the damage the player takes and the monsters
    /// that die are passed on to Lua.
    /// </summary>
    public class BattleCameraCtrl : MonoBehaviour
    {
        public static BattleCameraCtrl Instance { get; private set; }

        public event Action OnShootNoise;
        public Action<int> playerTakeDamageC2L;
        public Action<int> monsterDieC2L;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// 开枪: every enemy that listens hears the noise.
        /// </summary>
        public void Shoot()
        {
            OnShootNoise?.Invoke();
        }

        public void PlayerTakeDamage(int damage)
        {
            playerTakeDamageC2L?.Invoke(damage);
        }

        public void MonsterCallDie(int id)
        {
            monsterDieC2L?.Invoke(id);
        }
    }
}
