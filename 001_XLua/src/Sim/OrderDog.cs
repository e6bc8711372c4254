/*
 * Role whose moves pass straight through to RoleBase; because Init makes nodRot the object's own
 * transform, SetRotate sets the whole object's world rotation.
 */
using UnityEngine;

namespace Sim
{
    public class OrderDog : RoleBase
    {
        public void Init()
        {
            InitRoleBase();
            AddComponents();

            nodRot = transform;
        }

        public override void MoveTo(Vector3 pEndPos, bool pCanImmed, MoveDoneC2L pMoveDoneC2L = null, float pMoveSpeed = 1.5f, string pMoveAniName = "walk")
        {
            base.MoveTo(pEndPos, pCanImmed, pMoveDoneC2L, pMoveSpeed, pMoveAniName);
        }
        public void SetRotate(Vector3 pRotate)
        {
            nodRot.rotation = Quaternion.Euler(pRotate);
        }
    }
}
