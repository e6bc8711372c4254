/*
 * Player role that opens fog as it walks. InitPlayer stores the role type before AddComponents,
 * which builds a fog component for every player and a material controller only for type 0. Update
 * ticks the fog component, MoveTo starts fog opening and OnMoveDone ends it.
 */
using UnityEngine;
using RaltaRia;

namespace Sim
{
    //玩家
    public class Player : RoleBase
    {
        private OpenFogComp openFogComp = null;
        private int roleType = 0;
        public void InitPlayer( int pRoleType = 0)
        {
            // Must be set before AddComponents reads it.
            roleType = pRoleType;
            nodRot = transform;
            InitRoleBase();
            AddComponents();
            isInitDone = true;
        }

        protected override void AddComponents()
        {
            base.AddComponents();
            openFogComp = new OpenFogComp();
            openFogComp.Init(this);
            if (roleType == 0) {
                RoleMatCtrl = new RoleMatCtrl();
                RoleMatCtrl.Init(this);
            }
           
        }

        protected override void Update()
        {
            if (!isInitDone)
            {
                return;
            }
            base.Update();
            if (openFogComp != null)
            {
                openFogComp.OnUpdate();
            }
        }

        public override void MoveTo(Vector3 pEndPos, bool pCanImmed, MoveDoneC2L pMoveDoneC2L = null, float pMoveSpeed = 1.5f, string pMoveAniName = "walk")
        {
            base.MoveTo(pEndPos, pCanImmed, pMoveDoneC2L, pMoveSpeed, pMoveAniName);

            if (openFogComp != null)
            {
                openFogComp.OnOpenFogStart();
            }
        }
        public override void OnMoveDone(GameDefine.MoveDoneState state)
        {
            // The base handler runs first, and fog opening ends for every completion state.
            base.OnMoveDone(state);
            if (openFogComp != null)
            {
                openFogComp.OnOpenFogEnd();
            }
        }
    }
}
