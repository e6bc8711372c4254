/*
 * Tracks one work animation for a role: StartWork plays a clip and marks work as running, and each
 * OnUpdate checks through the owner's AnimatorUtility until that clip is no longer playing, then
 * marks the work done.
 */
using System;
using UnityEngine;

namespace Sim
{
    /// <summary>
    /// 角色做事的组件
    /// </summary>
    public  class WorkComp:CompBase
    {
        private bool isWorkDone = true;
        public bool IsWorkDone => isWorkDone;
        private string curWorkAnimName;

        public override void Init(RoleBase pOwner)
        {
            base.Init(pOwner);
            isWorkDone = true;
        }
        protected override void Destroy()
        {
            base.Destroy();
        }
        public override void OnUpdate()
        {
            if (isWorkDone)
            {
                return;
            }
            if(CheckWorkOver())
            {
                isWorkDone = true;
                Player player = (Player)owner;
            }
        }

        public void StartWork(string pAnimName)
        {
            // A null or empty name is ignored, leaving the current work state unchanged.
            if (!String.IsNullOrEmpty(pAnimName))
            {
                isWorkDone = false;
                curWorkAnimName = pAnimName;
                owner.RolePlayAnim(pAnimName);
            }
        }

        private bool CheckWorkOver()
        {
            // Work counts as over once IsPlayingClip reports the recorded clip is no longer
            // playing; the owner must have an AnimUtility for this check.
            if (!String.IsNullOrEmpty(curWorkAnimName) && !owner.AnimUtility.IsPlayingClip(curWorkAnimName,true))
            {
                return true;
            }
            return false;
        }
    }
}
