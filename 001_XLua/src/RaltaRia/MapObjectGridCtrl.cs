/*
 * New makes a child object named MapObjectGridCtrl under the parent and adds this component; Init
 * has no steps.
 */
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图物件格子控制器
    /// </summary>
    public class MapObjectGridCtrl : MonoBehaviour
    {
        public static MapObjectGridCtrl New(Transform parent)
        {
            GameObject go = new GameObject("MapObjectGridCtrl");
            go.transform.SetParent(parent, false);
            return go.AddComponent<MapObjectGridCtrl>();
        }

        public void Init()
        {
        }
    }
}
