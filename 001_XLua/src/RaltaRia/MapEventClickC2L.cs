using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 点击地面/迷雾回调: the point tapped on the ground plane
    /// </summary>
    public delegate void MapEventClickC2L(Vector3 worldPos);
}
