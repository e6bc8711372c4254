/*
 * Unity behaviour at the base of every role, holding its animator, rotation node, material
 * controller and logic components. Awake adds the Seeker and FunnelModifier that MoveComp needs.
 * AddComponents creates MoveComp, and Update drives its OnUpdate each frame. MoveTo stores one
 * completion callback, and OnMoveDone clears it and then calls it with the move's result.
 */
using Pathfinding;
using ProtoBuf;
using UnityEngine;
using XPEngine;

namespace Sim
{
    /// <summary>
    /// 角色基础逻辑类
    /// </summary>
    abstract public class RoleBase : MonoBehaviour
    {
        #region 逻辑参数
        protected bool isInitDone = false;
        #endregion

        #region 表现参数
        protected Animator animator;                    //动画播放组件
        private   string curAnimName;
        /// <summary>
        /// Name passed to the last successful RolePlayAnim; MoveComp compares against it to avoid
        /// restarting the walk animation.
        /// </summary>
        public string CurAnimName
        {   get { return curAnimName; } }
        /// <summary>
        /// Callback for the current move only; it is taken out before it is called, so each
        /// callback runs at most once.
        /// </summary>
        private MoveDoneC2L moveDoneC2L;
        protected AnimatorUtility animUtility;
        public AnimatorUtility AnimUtility => animUtility;

        /// <summary>
        /// Child transform that MoveComp rotates to face the walking direction; it must be set
        /// before any move is updated.
        /// </summary>
        protected Transform nodRot;
        public Transform NodRot
        {
            get { return nodRot; }
            set { nodRot = value; }
        }

        private RoleMatCtrl roleMatCtrl;
        public RoleMatCtrl RoleMatCtrl { get => roleMatCtrl; set => roleMatCtrl = value; }

        private SkinnedMeshRenderer skinnedMeshRenderer;
        #endregion

        #region 相关组件
        protected MoveComp moveComp;                    //移动组件
        #endregion

        protected virtual void Awake()
        {
            // MoveComp.Init reads the Seeker from this object, so it must exist before
            // AddComponents runs.
            this.gameObject.EnsureComponent<Seeker>();
            this.gameObject.EnsureComponent<FunnelModifier>();
        }
        public void InitRoleBase()
        {
            // Without an Animator, animUtility stays null and RolePlayAnim does nothing.
            animator = transform.GetComponentInChildren<Animator>();
            if (animator)
            {
                this.animUtility = new AnimatorUtility(animator);
            }
        }

        /// <summary>
        /// Subclasses override this to add more components; they should call the base so moveComp
        /// is still created.
        /// </summary>
        protected virtual void AddComponents()
        {
            moveComp = new MoveComp();
            moveComp.Init(this);
        }

        protected virtual void Update()
        {
            if (moveComp != null) moveComp.OnUpdate();
        }

        #region 原来逻辑
        public void SetEnable(bool pEnabled)
        {
            this.enabled = pEnabled;
        }

        public void RolePlayAnim(string pAnimName)
        {
            if (animator!=null && animUtility != null)
            {
                curAnimName = pAnimName;
                animUtility.PlayClip(pAnimName);
            }
        }

        public virtual void MoveTo(Vector3 pEndPos,bool pCanImmed, MoveDoneC2L pMoveDoneC2L = null,float pMoveSpeed = 1.5f, string pMoveAniName = "walk")
        {
            if (moveComp != null)
            {
                // An unfinished move is ended without idling, so the old callback gets Interrupted
                // before the new callback is stored.
                if (!moveComp.IsMoveDone)
                {
                    moveComp.ForceMoveEnd(false);
                }
                moveDoneC2L = pMoveDoneC2L;
                moveComp.MoveTo(pEndPos, pCanImmed, pMoveSpeed, pMoveAniName);
            }
        }

        /// <summary>
        /// 强制结束移动
        /// </summary>
        public virtual void ForceMoveEnd()
        {
            if (moveComp != null && !moveComp.IsMoveDone)
            {
                moveComp.ForceMoveEnd();
            }
        }

        /// <summary>
        /// The field is cleared before the callback runs, so a callback that starts another MoveTo
        /// keeps its newly stored callback.
        /// </summary>
        public virtual void OnMoveDone(GameDefine.MoveDoneState state)
        {
            RolePlayAnim("idle");
            if (moveDoneC2L != null)
            {
                MoveDoneC2L tempMovedoneC2L = moveDoneC2L;
                moveDoneC2L = null;
                tempMovedoneC2L((int)state);
            }
        }

        /// <summary>
        /// Same as the one-argument form, but the idle animation is only played when isNeedIdle is
        /// true.
        /// </summary>
        public virtual void OnMoveDone(GameDefine.MoveDoneState state,bool isNeedIdle)
        {
            if (isNeedIdle)
                RolePlayAnim("idle");
            if (moveDoneC2L != null)
            {
                MoveDoneC2L tempMovedoneC2L = moveDoneC2L;
                moveDoneC2L = null;
                tempMovedoneC2L((int)state);
            }
        }
        
        public void SetVisible(bool visible)
        {
            // The first SkinnedMeshRenderer found among the children is cached and reused on later
            // calls.
            if (skinnedMeshRenderer == null)
                skinnedMeshRenderer = transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinnedMeshRenderer!=null)
                skinnedMeshRenderer.enabled = visible;
        }
        #endregion
    }
}
