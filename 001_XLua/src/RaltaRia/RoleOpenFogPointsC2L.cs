using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 角色开雾点回调: the fog positions where the role opened fog since the last RoleOpenFogEnd
    /// </summary>
    public delegate void RoleOpenFogPointsC2L(List<Vector2Int> points);
}
