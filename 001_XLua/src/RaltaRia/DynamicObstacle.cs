using UnityEngine;

namespace RaltaRia
{
    /// <summary>动态阻碍物件</summary>
    public class DynamicObstacle
    {
        /// <summary>需要更新路径网格的对象</summary>
        BoxCollider UpdateCollider;

        /// <summary>初始化</summary>
        public void Init()
        {
            // Clears the collider reference; ResetCollider does the same.
            UpdateCollider = null;
        }

        /// <summary>阻碍物碰撞盒</summary>
        public void ResetCollider()
        {
            UpdateCollider = null;
        }

        /// <summary>更新地图寻路</summary>
        public void DoUpdateGraphs()
        {
        }
    }
}
