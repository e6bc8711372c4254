/*
 * Holds one component reachable through Instance from its Awake until its own destruction, plus
 * two ID-keyed dictionaries that each MapObjectBase joins in Start and leaves in OnDestroy. Add
 * sorts by runtime type and then reads MapCtrl.Instance.MapFogCtrl, so those must exist before any
 * map object starts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图物件管理: the map's static and dynamic objects by ID.
    /// </summary>
    public class MapObjectCtrl : MonoBehaviour
    {
        public static MapObjectCtrl Instance { get; private set; }

        public Dictionary<int, MapStaticObject> DicId2StaticObj = new Dictionary<int, MapStaticObject>();
        public Dictionary<int, MapDynamicObject> DicId2DynamicObj = new Dictionary<int, MapDynamicObject>();

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            // A later Awake may have replaced Instance; clearing only when it is still this keeps
            // the newer one.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void Init()
        {
            DicId2StaticObj.Clear();
            DicId2DynamicObj.Clear();
        }

        public void Add(MapObjectBase obj)
        {
            // An object that is neither static nor dynamic lands in no dictionary, yet still has
            // its fog state refreshed.
            if (obj is MapStaticObject staticObj)
            {
                // A repeated ID overwrites the earlier entry.
                DicId2StaticObj[obj.ID] = staticObj;
            }
            else if (obj is MapDynamicObject dynamicObj)
            {
                DicId2DynamicObj[obj.ID] = dynamicObj;
            }
            MapCtrl.Instance.MapFogCtrl.RefreshObjFogState(obj);
        }

        public void Remove(MapObjectBase obj)
        {
            if (obj is MapStaticObject)
            {
                DicId2StaticObj.Remove(obj.ID);
            }
            else
            {
                DicId2DynamicObj.Remove(obj.ID);
            }
        }
    }
}
