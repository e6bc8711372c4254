/*
 * Minimal scenery role: Init runs the role setup and marks it ready, and Update does nothing.
 */
using UnityEngine;
namespace Sim
{
    public class EnvironmentObj : RoleBase
    {
        public virtual void Init()
        {
            InitRoleBase();
            isInitDone = true;
        }

        protected override void Update()
        {
        }
    }
}
