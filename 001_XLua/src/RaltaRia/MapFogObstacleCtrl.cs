using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图迷雾障碍物控制器
    /// </summary>
    public class MapFogObstacleCtrl : MonoBehaviour
    {
        public static MapFogObstacleCtrl New(Transform parent)
        {
            GameObject go = new GameObject("MapFogObstacleCtrl");
            go.transform.SetParent(parent, false);
            return go.AddComponent<MapFogObstacleCtrl>();
        }

        public void Init(int mapId, int w, int h, int altitude, List<string> splitFogObsIds, MapDefine.FogExtend fogExtend)
        {
        }
    }
}
