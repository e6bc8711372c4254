/*
 * Drives an ambient animal that wanders and plays short act clips on open map tiles around the
 * spot where it was placed. InitAnimal stores the tuning, collects the candidate tile positions
 * and sets isInitDone. Update then runs two countdowns while no move is in progress. When the move
 * timer expires it walks to a random candidate point; otherwise, when the act timer expires, it
 * plays a random act clip. Editing, stopping and dying all pause Update through one gate, and
 * resuming the AI recomputes the candidate points from the current position.
 */
using System.Collections.Generic;
using UnityEngine;
using XPEngine;
using RaltaRia;

namespace Sim
{
    public class Animal : RoleBase
    {
        private readonly string AniParam_triDying = "triDying";
        private MapGround mapGround;
        private Vector2Int moveDelayRange = Vector2Int.zero;
        private int moveRange = 0;
        private float moveSpeed = 1.5f;
        private string moveAniName = "walk";
        private Vector2Int actDelayRange = Vector2Int.zero;
        private float moveDelay = 0.0f;
        private float actDelay = 0.0f;
        /// <summary>
        /// World positions of usable, open-fog tiles within moveRange of the animal's current tile;
        /// when the list is empty the animal never walks.
        /// </summary>
        private List<Vector3> listCanMovePonints = new List<Vector3>();
        private List<string> listActName = new List<string>();
        private bool isActting = false;
        private bool isEditing = false;
        private bool isDying = false;
        private bool isStop = false;

        public void InitAnimal(int pMoveRange, Vector2Int pMoveDelayRange, Vector2Int pActDelayRange, List<string> pActEat, float pMoveSpeed = 1.5f,
            string pMoveAniName = "walk")
        {
            moveSpeed = pMoveSpeed;
            moveAniName = pMoveAniName;
            mapGround = MapCtrl.Instance.MapGround;
            moveRange = pMoveRange;
            moveDelayRange = pMoveDelayRange;
            actDelayRange = pActDelayRange;
            moveDelay = 0.0f;
            actDelay = 0.0f;

            // Copies the names rather than keeping the caller's list, so later changes to pActEat
            // don't change the acts.
            listActName.Clear();
            for (int ii = 0, iMax = pActEat.Count; ii < iMax; ii++)
            {
                listActName.Add(pActEat[ii]);
            }

            // Order matters: nodRot must be found before initRot turns it, mapGround must be set
            // before CalcCanMovePoints reads the current position, and isInitDone comes last so
            // Update does nothing until setup ends.
            nodRot = transform.Find("mode");
            InitRoleBase();
            AddComponents();
            CalcCanMovePoints();
            RolePlayAnim("idle");
            initRot();
            isInitDone = true;
        }

        protected override void AddComponents()
        {
            base.AddComponents();
        }

        protected override void Update()
        {
            if (!isInitDone)
            {
                return;
            }

            if (isEditing || isDying || isStop)
            {
                return;
            }

            base.Update();
            // The timers only count down while the animal is standing, so time spent walking
            // doesn't shorten the next wait.
            if (moveComp != null && moveComp.IsMoveDone)
            {
                var deltaTime = Time.deltaTime;
                moveDelay -= deltaTime;
                actDelay -= deltaTime;
                if (moveDelay <= 0.0f)
                {
                    // Vector2Int selects the int overload of Random.Range, whose maximum is
                    // exclusive: a range of (3, 6) yields 3, 4 or 5 seconds.
                    moveDelay = Random.Range(moveDelayRange.x, moveDelayRange.y);
                    if (listCanMovePonints.Count > 0)
                    {
                        var index = Random.Range(0, listCanMovePonints.Count);
                        var pos = listCanMovePonints[index];
                        MoveTo(pos,false,null,moveSpeed,moveAniName);
                    }
                }
                else if (actDelay <= 0.0f)
                {
                    // Acts only fire while the move timer is still positive, so a due move always
                    // wins over a due act.
                    actDelay = Random.Range(actDelayRange.x, actDelayRange.y);
                    if (listActName.Count > 0)
                    {
                        var index = Random.Range(0, listActName.Count);
                        var aniName = listActName[index];
                        ForceMoveEnd();
                        RolePlayAnim(aniName);
                        // Pushes the next walk past the end of the act clip: with 1 s left and a 2
                        // s clip, moveDelay becomes 3.5 s.
                        moveDelay += animUtility.GetPlayClipLength(aniName) + 0.5f;
                    }
                }
            }
        }

        public override void OnMoveDone(GameDefine.MoveDoneState state)
        {
            base.OnMoveDone(state);
        }

        /// <summary>
        /// 计算可移动点  moveRange
        /// </summary>
        private void CalcCanMovePoints()
        {
            listCanMovePonints.Clear();
            Vector2Int curTilePos = new Vector2Int();
            if (!mapGround.WorldPos2TilePos(transform.position.x, transform.position.z, ref curTilePos))
            {
                Debuger.LogError($"该动物被放置在了可编辑区域之外");
                return;
            }

            Vector3 worldPos = new Vector3();
            // Scans the (2*moveRange+1)-sided square of tiles centred on the current one, that
            // tile included; moveRange 2 checks 25 tiles.
            for (int ii = -moveRange; ii <= moveRange; ii++)
            {
                for (int iii = -moveRange; iii <= moveRange; iii++)
                {
                    var toCheckTileX = curTilePos.x + ii;
                    var toCheckTileZ = curTilePos.y + iii;
                    var tile = mapGround.GetTileByTilePos(toCheckTileX, toCheckTileZ);
                    if (tile != null && tile.CanUse && tile.TileFogState == MapDefine.ETileFogState.Open)
                    {
                        // worldPos is a Vector3 struct, so each Add stores a copy and reusing the
                        // one variable doesn't alias earlier entries.
                        mapGround.TilePos2WorldPos(toCheckTileX, toCheckTileZ, ref worldPos, transform.position.y);
                        listCanMovePonints.Add(worldPos);
                    }
                }
            }
        }

        /// <summary>
        /// 动物编辑状态
        /// </summary>
        /// <param name="pIsEditing"></param>
        public void SetAnimalEditing(bool pIsEditing)
        {
            isEditing = pIsEditing;
            if (pIsEditing)
            {
                SetStopAI(true);
            }
            else
            {
                SetStopAI(false);
            }
        }

        public void SetStopAI(bool pIsStop = true)
        {
            // isStop is set before the early return, so Update stays paused even when there is no
            // move component or the animal is dying.
            isStop = pIsStop;
            if (pIsStop)
            {
                if (moveComp == null||isDying)
                {
                    return;
                }
                animUtility.StopClip();
                moveComp.ForceMoveEnd(true);
            }
            else
            {
                // The points are recomputed from the current transform position, so a placement
                // changed while stopped defines the new wander area.
                CalcCanMovePoints();
                if (!isDying)
                {
                    RolePlayAnim("idle");
                }
            }
        }

        public void SetDying(bool pIsDying)
        {
            // Clearing the flag only lets Update run again; it doesn't replay idle or reverse the
            // dying trigger.
            isDying = pIsDying;
            if (pIsDying)
            {
                if (moveComp != null)
                {
                    moveComp.ForceMoveEnd(true);
                }
                if (animator != null)
                {
                    animator.SetTrigger(AniParam_triDying);
                }
            }
        }
        private void initRot()
        {
            var euler = NodRot.transform.localEulerAngles;
            // Random.Range(0, 360) is the int overload, giving a whole-degree yaw from 0 to 359
            // while keeping pitch and roll.
            NodRot.transform.localEulerAngles = new Vector3(euler.x, Random.Range(0, 360), euler.z);
        }
    }
}
