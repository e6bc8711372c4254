using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图事件
    /// </summary>
    public class MapEvent : MonoBehaviour
    {
        public static MapEvent New(Transform parent)
        {
            GameObject go = new GameObject("MapEvent");
            go.transform.SetParent(parent, false);
            return go.AddComponent<MapEvent>();
        }

        public void Init()
        {
        }
    }
}
