using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图迷雾障碍物控制器: the fog obstacles are boxes on the FogObstacles layer that fill the fog's margin round the
    /// map (FogExtend's inner and outer widths), as high as the map's altitude, so nothing leaves the map into the fog.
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
            float mapW = w * MapDefine.TILE_SIZE;
            float mapH = h * MapDefine.TILE_SIZE;
            float left = (fogExtend.lw + fogExtend.lw_out) * MapDefine.TILE_SIZE;
            float right = (fogExtend.rw + fogExtend.rw_out) * MapDefine.TILE_SIZE;
            float bottom = (fogExtend.bh + fogExtend.bh_out) * MapDefine.TILE_SIZE;
            float top = (fogExtend.th + fogExtend.th_out) * MapDefine.TILE_SIZE;
            // The left and right ones run the fog's whole depth, the bottom and top ones the map's width.
            float depth = bottom + mapH + top;
            AddObstacle("Left", new Vector3(-left / 2, 0, depth / 2 - bottom), new Vector3(left, altitude, depth));
            AddObstacle("Right", new Vector3(mapW + right / 2, 0, depth / 2 - bottom), new Vector3(right, altitude, depth));
            AddObstacle("Bottom", new Vector3(mapW / 2, 0, -bottom / 2), new Vector3(mapW, altitude, bottom));
            AddObstacle("Top", new Vector3(mapW / 2, 0, mapH + top / 2), new Vector3(mapW, altitude, top));
        }

        /// <summary>
        /// 迷雾障碍物, standing on the ground; none where the fog has no margin
        /// </summary>
        private void AddObstacle(string name, Vector3 center, Vector3 size)
        {
            if (size.x <= 0 || size.z <= 0)
                return;
            GameObject go = new GameObject(name);
            go.layer = MapDefine.Map_Obstacles_Layer_Index;
            go.transform.SetParent(transform, false);
            go.transform.localPosition = center + Vector3.up * size.y / 2;
            go.AddComponent<BoxCollider>().size = size;
        }
    }
}
