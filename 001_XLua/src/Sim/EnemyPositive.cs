/*
 * Controls one battle enemy. InitEnemy sets its stats, drops it at a random spot in the spawn area
 * and grabs its Animator, and Start then builds a BattleEnemyStateController with that Animator,
 * so InitEnemy has to run first. While enabled it listens to BattleCameraCtrl's shoot noise, which
 * wakes an idle enemy into attack or run depending on Positive. Move steers it toward a local
 * target each frame until it is within range. Hits add to accumulated damage and update the health
 * bar; a hit pauses the state machine for 1.1 seconds, and lethal damage reports the death,
 * disables its collider and destroys it after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using XPEngine;
using RaltaRia;
using System;
using DALLELIA;

namespace Sim
{
    public class EnemyPositive : MonoBehaviour
    {
        //y轴高度代表层
        public static Vector2 RangeMin = new Vector2(-20f, 10);
        public static Vector2 RangeMax = new Vector2(4f, 15f);

        private int index;
        public int Index { get => index; }

        private bool positive = true;
        private float walkSpeed = 2;
        private float runSpeed = 4;
        private float attackRange = 3;

        public bool Positive { get => positive; }
        public float WalkSpeed { get => walkSpeed; }
        public float RunSpeed { get => runSpeed;  }
        public float AttackRange { get => attackRange; }

        private int healthMax;
        private int damage;
        private int id;
        private int atk;
        //ui血条
        private Image healthFill;
        //动画
        private Animator animator;
        public int EnemyID;

        public void InitEnemy(int pPositive, float pWalkSpeed, float pRunSpeed,float pAttackRange, int pHealthMax, int pAtk, int pId)
        {
            this.positive = pPositive == 1;
            this.walkSpeed = pWalkSpeed;
            this.runSpeed = pRunSpeed;
            this.atk = pAtk;
            // Six is added to the configured range, so a value of 3 becomes 9.
            this.attackRange = pAttackRange + 6;
            this.healthMax = pHealthMax;
            this.id = pId;
            this.transform.localPosition = GetRandomTar();
            this.animator = GetComponentInChildren<Animator>();
            this.moving = false;
        }
        public void InitUI(Transform transform)
        {
            // The bar Image is expected as the first child of the first child of the given
            // transform.
            healthFill = transform.GetChild(0).GetChild(0).GetComponent<Image>();
        }
        public static Vector3 GetRandomTar()
        {
            // x falls in [-20, 4] and z in [10, 15], both read from the static ranges shared by
            // all enemies; height is fixed at 8.4 in local space.
            return new Vector3(UnityEngine.Random.Range(RangeMin.x, RangeMax.x), 8.4f, UnityEngine.Random.Range(RangeMin.y, RangeMax.y));
        }

        #region  moving
        private bool moving = false;
        //状态机
        private Vector3 tarPos = Vector3.zero;
        private float curSpeed = 0;
        private float range = 0;
        private BattleEnemyStateController stateController;

        public bool Moving { get => moving; }

        private void Start()
        {
            stateController = new BattleEnemyStateController(this, animator);
            //走/跑/攻
            stateController.SwitchState(EnemyState.idle);
        }
        void OnEnable()
        {
            BattleCameraCtrl.Instance.OnShootNoise += ShootNoise;
        }
        void OnDisable()
        {
            BattleCameraCtrl.Instance.OnShootNoise -= ShootNoise;
            stateController.SwitchState(EnemyState.none);
        }
        public void Move(Vector3 tarPos, float curSpeed, float range)
        {
            // The target keeps the enemy's own height so movement stays horizontal.
            this.tarPos = new Vector3(tarPos.x, this.transform.localPosition.y, tarPos.z);
            this.range = range;
            this.curSpeed = curSpeed;
            this.moving = true;

            animator.Play("run");
        }
        void Update()
        {
            if (moving)
            {
                Vector3 dir = (tarPos - this.transform.localPosition).normalized;
                this.transform.localPosition += dir * curSpeed * Time.deltaTime;
                //与防守目标面对面
                this.transform.LookAt(tarPos + MapCtrl.Instance.NodBattle.position, Vector3.up);
                // Movement stops once within range of the target; the state machine still updates
                // every frame.
                if (Vector3.Distance(this.transform.localPosition, tarPos) <= range)
                {
                    moving = false;
                }
            }
            //状态机
            stateController.StateUpdate();
        }
        #endregion
        /// <summary>
        /// 枪声吸引异常
        /// </summary>
        public void ShootNoise()
        {
            // Any state other than idle, including none during a stagger, ignores the noise.
            if (stateController.curState == EnemyState.idle)
            {
                stateController.SwitchState(Positive ? EnemyState.attack : EnemyState.run);
            }
        }

        //动画事件
        public void EnemyAttack()
        {
            animator.Play("attack");
            BattleCameraCtrl.Instance.PlayerTakeDamage(atk);
        }

        Coroutine recoverCoroutine;
        EnemyState recoverTo;
        public void TakeDamage(int pDamage)
        {
            // Stopping the pending recovery means only the latest hit restores the state, 1.1
            // seconds after it.
            if(recoverCoroutine != null)
            {
                StopCoroutine(recoverCoroutine);
            }
            
            damage += pDamage;
            // With healthMax 100, hits of 30 and 30 leave damage at 60 and a fill of 0.4; Max
            // keeps overkill from going below 0.
            healthFill.fillAmount = Mathf.Max(0, 1 - (float)damage / healthMax);
            if (damage >= healthMax)
            {
                Die();
                return;
            }
            animator.Play("shouji");
            moving = false;
            // The current state is captured before it is switched to none. A hit during the
            // stagger finds none and keeps the state the first hit captured.
            if (stateController.curState != EnemyState.none)
                recoverTo = stateController.curState;
            recoverCoroutine = StartCoroutine(recoverState(recoverTo));
            stateController.SwitchState(EnemyState.none);
        }
        void Die()
        {
            BattleCameraCtrl.Instance.MonsterCallDie(id);
            stateController.SwitchState(EnemyState.none);
            animator.Play("dead");
            moving = false;
            // The first Collider found in the children is turned off; EnemyFade destroys the
            // object two seconds later.
            GetComponentInChildren<Collider>().enabled = false;
            StartCoroutine(EnemyFade());
        }

        /// <summary>
        /// The wait objects are created once per enemy and reused by every coroutine run.
        /// </summary>
        WaitForSeconds recoverDelay = new WaitForSeconds(1.1f);
        IEnumerator recoverState(EnemyState state)
        {
            yield return recoverDelay;
            stateController.SwitchState(state);
        }
        WaitForSeconds fadeDelay = new WaitForSeconds(2f);
        IEnumerator EnemyFade()
        {
            yield return fadeDelay;
            Destroy(gameObject);
        }
    }
}
