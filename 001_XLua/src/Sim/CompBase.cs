/*
 * Base for per-role logic objects that are plain C# classes: Init stores the owning role and its
 * transform, which subclasses then use in OnUpdate.
 */
using UnityEngine;

namespace Sim
{
    /// <summary>
    /// 角色基础组件
    /// </summary>
    abstract public class CompBase
    {
        protected RoleBase owner;
        protected Transform transOwner;
        /// <summary>
        /// Subclasses that override this must call base.Init first, because transOwner is only set
        /// here.
        /// </summary>
        public virtual void Init(RoleBase pOwner)
        {
            owner      = pOwner;
            transOwner        = owner.transform;
        }

        protected virtual void Destroy() { }

        public virtual void OnUpdate(){ }
    }
}
