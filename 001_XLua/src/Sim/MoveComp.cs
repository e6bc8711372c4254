/*
 * Moves a role along a path from the owner's Seeker, advancing one frame per OnUpdate call. MoveTo
 * clears the current route and asks the Seeker for a path. OnCalcPathComplete then fills
 * vectorPath, or sets up a two-leg "immediate" move when the target is far away. For an immediate
 * move, the role walks a short first leg, teleports near the end, and walks the short last leg.
 * While it does this, the grab material's alpha fades through RoleMatCtrl. When the move finishes,
 * or is forced to end, the owner's OnMoveDone is called with the result.
 */
using Pathfinding;
using System.Collections.Generic;
using UnityEngine;
using XPEngine;

namespace Sim
{
    /// <summary>
    /// 角色移动组件
    /// </summary>
    public class MoveComp : CompBase
    {
        private Seeker seeker;
        /// <summary>
        /// Path claimed from the pathfinding pool; it is released when a newer path replaces it or
        /// in Destroy, so it is not reused while this component holds it.
        /// </summary>
        Path movePath;
        /// <summary>
        /// Index into vectorPath of the point being walked toward; reset to 0 for each new path.
        /// </summary>
        public int nextMovePoint = 0;
        private float moveSpeed = 1.5f;
        private string moveAniName = "walk";
        /// <summary>
        /// End of the leg being walked now, not always the final target: during the first immediate
        /// leg it is the first leg's end point, and OnUpdate only completes a leg when it reaches
        /// this point.
        /// </summary>
        private Vector3 endPos = Vector3.zero;
        private bool iscanImmed = false;
        private const float Rotate_Speed = 5f;

        private const float Immed_Move_Distance = 18f;
        private const float Next_Point_Max_Distance = 0.5f;
        private const float Immed_Offset_Distance = 2.5f;

        private bool isMoveDone = true;
        public bool IsMoveDone => isMoveDone;

        private List<Vector3> vectorPath=new List<Vector3>();
        /// <summary>
        /// Holds the second immediate leg as exactly two points, [teleport target, final end], or
        /// is empty when no second leg is pending.
        /// </summary>
        private List<Vector3> waitvectorPath=new List<Vector3>();

        /// <summary>
        /// 0 means no immediate move, 1 means the first leg (alpha fading out), 2 means the second
        /// leg after the teleport (alpha fading in).
        /// </summary>
        private int immeState = 0;

        public override void Init(RoleBase pOwner)
        {
            base.Init(pOwner);
            isMoveDone = true;
            // The owner must already carry a Seeker; RoleBase.Awake adds one before this can run.
            seeker = transOwner.GetComponent<Seeker>();
            seeker.pathCallback += OnCalcPathComplete;
        }

        protected override void Destroy()
        {
            base.Destroy();
            seeker.pathCallback -= OnCalcPathComplete;
            if (movePath != null)
                movePath.Release(this);
        }

        public override void OnUpdate()
        {
            // vectorPath is empty between MoveTo and the path callback, so the role stands still
            // until the path arrives.
            if (vectorPath.Count <= 0)
                return;
            if (isMoveDone == true)
                return;
            #region 顶点趋近
            bool isLastPath = false;
            float  curNextMoveDistance;
            // Skips every point already within 0.5 units in one frame, and stops at the last point
            // with isLastPath set, so the index never runs past the list.
            while (true)
            {
                curNextMoveDistance = Vector3.Distance(transOwner.position, vectorPath[nextMovePoint]);
                if (curNextMoveDistance < Next_Point_Max_Distance)
                {
                    if (nextMovePoint + 1 >= vectorPath.Count)
                    {
                        isLastPath = true;
                        break;
                    }
                    else
                    {
                        //到达当前延伸点，移动下一个
                        nextMovePoint++;
                    }
                }
                else
                    break;
            }
            #endregion
            #region 移动
            Vector3 endPoint = vectorPath[nextMovePoint];
            //方向趋近  curNextMoveDistance/0.5 计算0-1的值，0是近，1是远
            float dirDamping = isLastPath ? Mathf.Sqrt(curNextMoveDistance/ Next_Point_Max_Distance) : 1;
            Vector3 targetDir = (endPoint - transOwner.position).normalized;
            Vector3 moveDir   = targetDir * moveSpeed * dirDamping;
            // y is cleared only after moveDir is computed, so movement still follows height
            // changes while facing stays horizontal.
            targetDir.y       = 0;
            Quaternion q      = Quaternion.LookRotation(targetDir);
            // Only the NodRot child turns here, easing a fraction of the way each frame rather
            // than snapping.
            owner.NodRot.rotation = Quaternion.Slerp(owner.NodRot.rotation, q, Rotate_Speed * Time.deltaTime);
            transOwner.position += moveDir * Time.deltaTime;
            #endregion
            //二段移动设置透明度
            SetRoleImmeAlpha(curNextMoveDistance);

            // Unity's Vector3 == compares approximately; this only ends the leg when the last
            // point reached is the recorded leg end.
            if (isLastPath&& endPos == endPoint)
            {
                MoveComplete();
            }
        }

        /// <summary>
        /// Used for the teleport: position jumps straight to pEndPos, while the rotation only turns
        /// partly toward it in this frame.
        /// </summary>
        private void ImmedMove(Vector3 pEndPos)
        {
            float rotateDamping = 5f;
            Vector3 targetDir = (pEndPos - transOwner.position).normalized;
            Quaternion q = Quaternion.LookRotation(targetDir);
            transOwner.rotation = Quaternion.Slerp(transOwner.rotation, q, rotateDamping * Time.deltaTime);
            transOwner.position = pEndPos;
        }

        private void MoveComplete()
        {
            //二段移动
            vectorPath.Clear();
            // A pending second leg means the first immediate leg has just ended: teleport, then
            // walk the short final leg instead of reporting completion.
            if (waitvectorPath.Count > 0)
            {
                isMoveDone = true;
                Vector3 endMovePos = waitvectorPath[0];
                endPos = waitvectorPath[1];
                waitvectorPath.Clear();
                ImmedMove(endMovePos);
                // The leg starts at the teleport point itself, so the next OnUpdate skips index 0
                // at once and walks toward endPos.
                vectorPath.Add(endMovePos); vectorPath.Add(endPos);
                isMoveDone = false;
                immeState = 2;
                return;
            }

            // Only a real finish or a new MoveTo puts the normal materials back.
            ResetRoleGrab();

            isMoveDone = true;
            owner.OnMoveDone(GameDefine.MoveDoneState.Complete);
        }

        /// <summary>
        /// Seeker callback: on error the move ends as Interrupted; otherwise the path is copied
        /// into vectorPath, or split into immediate legs.
        /// </summary>
        private void OnCalcPathComplete(Path pMovePath)
        {
            if (pMovePath.error)
            {
                Debuger.Log("A path was calculated. Did it fail with an error? " + pMovePath.error + "     errorLog = " + pMovePath.errorLog);
                ForceMoveEnd();
                return;
            }
            // Avoids restarting the move animation when it is already playing.
            if (owner.CurAnimName != moveAniName)
                owner.RolePlayAnim(moveAniName);
            pMovePath.Claim(this);
            if (movePath != null)
                movePath.Release(this);
            movePath = pMovePath;
            nextMovePoint = 0;
            waitvectorPath.Clear();
            int vectorpathCount = pMovePath.vectorPath.Count;
            endPos = pMovePath.vectorPath[vectorpathCount - 1];
            // Example: current position (0,0,0) and path [(0,0,0),(10,0,0),(30,0,0)]. The distance
            // 30 is over 18, so the first leg ends at (2.5,0,0). The teleport lands at (27.5,0,0),
            // and the final walk goes to (30,0,0).
            if (iscanImmed && IsLongMove(transOwner.position, endPos, Immed_Move_Distance) && vectorpathCount>=2)
            {
                Vector3 firstMovePos = transOwner.position;
                Vector3 curMoveFirstPos = pMovePath.vectorPath[1];
                Vector3 endSecondPos = pMovePath.vectorPath[vectorpathCount - 2];
                Vector3 firstMovePosTarget = Vector3.zero , endSecondPosTarget = Vector3.zero;
                if (IsLongMove(firstMovePos, curMoveFirstPos, Immed_Offset_Distance))
                {
                    firstMovePosTarget = GetBetweenPoint(firstMovePos, curMoveFirstPos, Immed_Offset_Distance);
                }
                else
                {
                    firstMovePosTarget = curMoveFirstPos;
                }

                // The second leg starts 2.5 units back from the end, toward the second-to-last
                // path point, or at that point itself when it is closer than 2.5.
                if (IsLongMove(endSecondPos, endPos, Immed_Offset_Distance))
                {
                    endSecondPosTarget = GetBetweenPoint(endPos, endSecondPos, Immed_Offset_Distance);
                }
                else
                {
                    endSecondPosTarget = endSecondPos;
                }
                waitvectorPath.Add(endSecondPosTarget); waitvectorPath.Add(endPos);
                // Retargets endPos to the first leg's end, so OnUpdate completes that leg and
                // MoveComplete starts the stored second leg.
                endPos = firstMovePosTarget;
                vectorPath.Add(firstMovePos); vectorPath.Add(firstMovePosTarget);
                
                // The grab material is only shown when RoleMatCtrl exists; without it immeState
                // stays 0 and no alpha changes happen.
                if (waitvectorPath.Count > 0 && owner.RoleMatCtrl != null)
                {
                    owner.RoleMatCtrl.ShowGrab();
                    owner.RoleMatCtrl.SetGrabAlpha(0.6f);

                    immeState = 1;
                }
            }
            else
            {
                // Copied into this component's own list: the path's list goes back to the pool
                // when the path is released.
                vectorPath.AddRange(pMovePath.vectorPath);
            }
        }
        /// <summary>
        /// Strictly greater than, so a distance exactly equal to pDistance counts as short.
        /// </summary>
        private bool IsLongMove(Vector3 pStartPos,Vector3 pEndPos,float pDistance)
        {
            return Vector3.Distance(pStartPos, pEndPos) > pDistance;
        }
        /// <summary>
        /// Point pDistance units from start toward end, e.g. start (0,0,0), end (10,0,0), distance
        /// 2.5 gives (2.5,0,0); it can overshoot if end is nearer than distance.
        /// </summary>
        private Vector3 GetBetweenPoint(Vector3 start, Vector3 end, float distance)
        {
            Vector3 dir = (end - start).normalized;
            return start+dir * distance;
        }

        /// <summary>
        /// Drops any current route and requests a new path; movement only begins once
        /// OnCalcPathComplete fills vectorPath.
        /// </summary>
        public void MoveTo(Vector3 pEndPos,bool pCanImmed=false,float pMoveSpeed=1.5f, string pMoveAniName = "walk")
        {
            vectorPath.Clear(); waitvectorPath.Clear();
            isMoveDone = false;
            iscanImmed = pCanImmed;
            moveSpeed = pMoveSpeed;
            moveAniName = pMoveAniName;
            seeker.StartPath(transOwner.position, pEndPos);
            // Restores normal materials left from an earlier immediate move before the new one
            // starts.
            ResetRoleGrab();
        }

        /// <summary>
        /// Stops at once and reports Interrupted; with isNeedIdle false the owner skips switching
        /// to the idle animation.
        /// </summary>
        public void ForceMoveEnd(bool isNeedIdle = true)
        {
            vectorPath.Clear();
            isMoveDone = true;
            if (isNeedIdle)
                owner.OnMoveDone(GameDefine.MoveDoneState.Interrupted);
            else
                owner.OnMoveDone(GameDefine.MoveDoneState.Interrupted, false);
        }

        /// <summary>
        /// Alpha tracks distance to the current point. In state 1 it is 0.6*d/2.5, so 0.6 at 2.5
        /// units away and 0 on arrival. In state 2 it is 0.6*(1-d/2.5), so 0 at 2.5 units and 0.6
        /// at the end.
        /// </summary>
        private void SetRoleImmeAlpha(float pNextPointDistnace)
        {
            if (owner.RoleMatCtrl != null && immeState != 0)
            {
                float alphaValue = 0;
                if (immeState == 1)
                    alphaValue = 0.6f*(pNextPointDistnace / Immed_Offset_Distance);
                else if (immeState == 2)
                    alphaValue = 0.6f*(1-pNextPointDistnace / Immed_Offset_Distance);
                owner.RoleMatCtrl.SetGrabAlpha(alphaValue);
            }
        }

        /// <summary>
        /// Resets only when an immediate move had changed the materials.
        /// </summary>
        private void ResetRoleGrab()
        {
            if (immeState != 0 && owner.RoleMatCtrl != null)
            {
                owner.RoleMatCtrl.ShowNormal();
                immeState = 0;
            }
        }
    }
}
