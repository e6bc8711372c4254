using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图迷雾控制器
    /// </summary>
    public class MapFogCtrl : MonoBehaviour
    {
        public static MapFogCtrl New(Transform _parent)
        {
            GameObject go = new GameObject("MapFogCtrl");
            go.transform.SetParent(_parent, false);
            return go.AddComponent<MapFogCtrl>();
        }

        public void Init(int _w, int _h, MapDefine.FogExtend _type)
        {
        }
    }
}
