using UnityEngine;
using Pathfinding;
using XPEngine;

namespace RaltaRia
{
    /// <summary>
    /// 动态障碍
    /// </summary>
    public class DynamicObstacle : MonoBehaviour
    {
        private bool isInit = false;
        private Collider obsCollider;
        /// <summary>
        /// Last bounds pushed to the graph. They are used to refresh the vacated area when the
        /// collider moves or the object is disabled.
        /// </summary>
        private Bounds prevBounds;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            obsCollider = GetComponentInChildren<Collider>();
            // Without a collider, DoUpdateGraphs does nothing because obsCollider is null.
            if (obsCollider == null)
            {
                Debuger.LogError("DynamicObstacle 没有找到Collider组件");
                return;
            }

            // A later Init (ResetCollider) keeps the last pushed bounds, so the area left behind
            // is still refreshed.
            if (!isInit)
                prevBounds = obsCollider.bounds;
            isInit = true;
        }

        /// <summary>
        /// 禁用时更新寻路图
        /// </summary>
        protected void OnDisable()
        {
            if (AstarPath.active == null)
                return;

            // Refreshes the last pushed area so nodes this obstacle blocked are recalculated.
            AstarPath.active.UpdateGraphs(prevBounds);
        }

        /// <summary>
        /// 重置包围盒
        /// </summary>
        public void ResetCollider()
        {
            // Both the area before the reset and the current one are refreshed.
            Init();
            DoUpdateGraphs();
        }

        /// <summary>
        /// 更新寻路图
        /// </summary>
        public void DoUpdateGraphs()
        {
            if (AstarPath.active != null && obsCollider && obsCollider.enabled)
            {
                // The old area is refreshed too, or nodes it left behind would stay blocked.
                if (obsCollider.bounds != prevBounds)
                {
                    AstarPath.active.UpdateGraphs(prevBounds);
                }

                AstarPath.active.UpdateGraphs(obsCollider.bounds);
                prevBounds = obsCollider.bounds;
            }
        }
    }
}
