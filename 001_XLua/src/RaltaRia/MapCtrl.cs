/*
 * Holds the map scene's single controller on the "MapRoot" object. It builds and owns the ground,
 * object, fog, fog-obstacle, event and object-grid parts, and turns pointer or screen positions
 * into map objects and world points. Init must run first: it reads the map size, altitude, fog
 * margins and fog obstacle ids from a Lua table, creates each part, looks up the directional light
 * and then initializes the parts in a fixed order. The query methods read the main camera, the
 * ground's found-mode flag and a fixed y = 0 plane. They write the pointer position into one
 * shared field and return reused lists, so each result holds only until the next call.
 */
using System.Collections.Generic;
using System.Linq;
using Sim;
using UnityEngine;
using XLua;
using XPEngine;

namespace RaltaRia
{
    public class MapCtrl : MonoBehaviour
    {

        /// <summary>
        /// Cached instance, cleared in OnDestroy so that the getter searches again after the map
        /// root is destroyed.
        /// </summary>
        protected static MapCtrl instance;

        public static MapCtrl Instance
        {
            get
            {
                // The getter looks up the object named "MapRoot" on first use. If no such object
                // exists, it returns null and caches nothing. If the object exists but has no
                // MapCtrl, one is added, so a found root always yields a controller.
                if (instance == null)
                {
                    GameObject root = GameObject.Find("MapRoot");
                    if (root == null)
                    {
                        return null;
                    }
                    instance = root.GetComponent<MapCtrl>();
                    if (instance == null)
                        instance = root.AddComponent<MapCtrl>();
                }
                return instance;
            }
        }

        #region 私有属性

        private Plane plane;
        #endregion

        #region 公开属性

        public Plane Plane
        {
            get { return plane; }
        }
        private Transform nodBattle;
        public Transform NodBattle
        {
            get { return nodBattle; }
        }
        /// <summary>
        /// 地图地面功能控制器
        /// </summary>
        private MapGround mapGround;
        public MapGround MapGround
        {
            get { return mapGround; }
        }
        /// <summary>
        /// 地图体件管理控制器
        /// </summary>
        private MapObjectCtrl mapObjCtrl;
        public MapObjectCtrl MapObjCtrl { get { return mapObjCtrl; } }
        /// <summary>
        /// 地图迷雾控制器
        /// </summary>
        private MapFogCtrl mapFogCtrl;
        public MapFogCtrl MapFogCtrl { get { return mapFogCtrl; } }
        /// <summary>
        /// 地图迷雾障碍物控制器
        /// </summary>
        private MapFogObstacleCtrl mapFogObsCtrl;
        public MapFogObstacleCtrl MapFogObsCtrl { get { return mapFogObsCtrl; } }
        /// <summary>
        /// 地图光照
        /// </summary>
        private Light directLight;
        public Light DirectLight { get { return directLight; } }

        private MapEvent mapEvent;

        public MapEvent MapEvent { get { return mapEvent; } }

        private MapObjectGridCtrl mapObjectGridCtrl;

        public MapObjectGridCtrl MapObjectGridCtrl { get { return mapObjectGridCtrl; } }

        /// <summary>
        /// 是否是主城场景
        /// </summary>
        private bool isMainMap;
        public bool IsMainMap { get { return isMainMap; } }

        #endregion

        #region mono api

        private void OnDestroy()
        {
            Debuger.Log(" -------------- MapCtrl OnDestroy -------------- ");
            instance = null;
        }

        public void Init(LuaTable pLuaMapParams)
        {
            Debuger.Log(" -------------- MapCtrl Init -------------- ");


            //初始化数据
            int mapId = pLuaMapParams.Get<int>("mapId");
            int mapw = pLuaMapParams.Get<int>("mapw");
            int mapH = pLuaMapParams.Get<int>("mapH");
            int mapAltitude = pLuaMapParams.Get<int>("mapAltitude");
            // String.Split turns a comma list such as "3,7" into ["3", "7"]. An empty string gives
            // a single empty entry, which is passed to the fog obstacle controller as is.
            List<string> splitFogObsIds = pLuaMapParams.Get<string>("splitFogObsIds").Split(',').ToList();
            MapDefine.FogExtend fogExtend = pLuaMapParams.Get<MapDefine.FogExtend>("fogExtend");
            isMainMap = pLuaMapParams.Get<bool>("isMainMap");
            // The logical ground is the horizontal plane through the origin (y = 0). The plane
            // casts below use it when no floor collider is hit.
            plane = new Plane(Vector3.up, Vector3.zero);

            //组建创建
            mapGround = MapGround.New(transform);

            // Every part is created before any of them is initialized, so each Init call below
            // runs while all sibling parts already exist.
            mapObjCtrl = gameObject.AddComponent<MapObjectCtrl>();
            GameObject nodBattle = new GameObject();
            this.nodBattle = nodBattle.transform;
            nodBattle.name = "nodBattle";
            TransformExtensions.Reset(this.nodBattle);
            this.nodBattle.SetParent(transform);
            // The battle node is parented to the map root and then moved to local position (9999,
            // 9999, 9999), far from the map content.
            this.nodBattle.localPosition = Vector3.one * 9999;
            mapFogCtrl = MapFogCtrl.New(transform);
            mapFogObsCtrl = MapFogObstacleCtrl.New(transform);
            mapEvent = MapEvent.New(transform);
            mapObjectGridCtrl = MapObjectGridCtrl.New(transform);


            //获取直接光
            Light mainLight = GameObject.Find(GameDefine.DirectionalLightName)?.GetComponent<Light>();
            // The null-conditional yields null when no object has that name, and the cast then
            // gives false. A light that exists but is not directional is also rejected, which
            // leaves directLight unset with only a warning.
            if ((bool)mainLight && mainLight.type.Equals(LightType.Directional))
            {
                directLight = mainLight;
            }
            else
            {
                Debug.LogWarning("场景中没有找到名为" + GameDefine.DirectionalLightName + "的直接光");
            }

            //功能初始化
            if (mapGround)
            {
                // Each part is initialized only if it exists. Both fog controllers get the same
                // fogExtend margins, and the fog obstacle controller also gets the map id, the
                // altitude and the split id list.
                mapGround.Init(mapw, mapH);
            }
            if (mapEvent)
            {
                mapEvent.Init();
            }
            if (mapObjCtrl)
            {
                mapObjCtrl.Init();
            }
            if (mapFogCtrl)
            {
                mapFogCtrl.Init(mapw, mapH, fogExtend);
            }
            if (mapObjectGridCtrl)
            {
                mapObjectGridCtrl.Init();
            }
            if (mapFogObsCtrl)
            {
                mapFogObsCtrl.Init(mapId, mapw, mapH, mapAltitude, splitFogObsIds, fogExtend);
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// 鼠标当前位置
        /// </summary>
        private Vector3 vec3MousePostion_Temp = Vector2.zero;

        /// <summary>
        /// 获得射线当前碰到的对象
        /// </summary>
        /// <returns></returns>
        public Transform GetHitTarget()
        {
            // IsSingleTouch receives the shared position field by ref, and the ray below is built
            // from that field. When it reports no single touch, the method returns null.
            if (CommonFunction.IsSingleTouch(ref vec3MousePostion_Temp))
            {
                RaycastHit raycastHit;
                int layermask = 0;
                //改建状态时，只取改建层层级点击点击到的对象
                if (mapGround.IsInFoundMode)
                {
                    // In found mode only objects on the editing layer can be picked. Otherwise
                    // buildings, collectables, editing buildings and outlined buildings can all be
                    // picked.
                    layermask = MapDefine.Editing_Building_Layer_Mask;
                }
                else
                {
                    layermask = MapDefine.Building_Layer_Mask | MapDefine.Collection_Layer_Mask | MapDefine.Editing_Building_Layer_Mask | MapDefine.Outline_Building_Layer_Mask;
                }
                if (Physics.Raycast(CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, vec3MousePostion_Temp), out raycastHit, Mathf.Infinity, layermask))
                {
                    int layerNum = raycastHit.transform.gameObject.layer;
                    if (layerNum == MapDefine.Building_Layer_Index || layerNum == MapDefine.Collection_Layer_Index || layerNum == MapDefine.Editing_Building_Layer_Index || layerNum == MapDefine.Outline_Building_Layer_Index)
                    {
                        // The expected layout puts the collider one level below the node that
                        // holds MapObjectBase, so the parent is tried first. Otherwise
                        // GetComponentInParent searches the hit object and its ancestors: a match
                        // logs a warning, and no match logs an error and returns null.
                        Transform RootNodParent = raycastHit.transform.parent;
                        if (RootNodParent != null && RootNodParent.GetComponent<MapObjectBase>() != null)
                        {
                            return RootNodParent;
                        }
                        MapObjectBase mapObjectBase = raycastHit.transform.GetComponentInParent<MapObjectBase>();
                        if (mapObjectBase != null)
                        {
                            Debuger.LogWarning(string.Format("MeshCollider 组件未按照约定位置放置 -- {0}", mapObjectBase.mapItemId)); //临时用来提示建筑更改配置回调
                            return mapObjectBase.transform;
                        }
                        else
                        {
                            Debuger.LogError("MeshCollider 所在node未找到MapObject"); //临时用来提示建筑更改配置回调
                            return null;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reused result list. GetAllHitTarget clears and refills this same instance on every call,
        /// so a caller must copy it to keep the results.
        /// </summary>
        private List<Transform> listHitTargets_Temp = new List<Transform>();

        /// <summary>
        /// 获得射线当前碰到的所有对象
        /// </summary>
        /// <returns></returns>
        public List<Transform> GetAllHitTarget()
        {
            if (CommonFunction.IsSingleTouch(ref vec3MousePostion_Temp))
            {
                listHitTargets_Temp.Clear();
                int layermask = 0;
                //改建状态时，只取改建层层级点击点击到的对象
                if (mapGround.IsInFoundMode)
                {
                    layermask = MapDefine.Editing_Building_Layer_Mask;
                }
                else
                {
                    layermask = MapDefine.Building_Layer_Mask | MapDefine.Collection_Layer_Mask | MapDefine.Editing_Building_Layer_Mask | MapDefine.Outline_Building_Layer_Mask;
                }
                var ray = CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, vec3MousePostion_Temp);
                var hits = Physics.RaycastAll(ray, Mathf.Infinity, layermask);
                // RaycastAll returns hits in no guaranteed order, so they are sorted nearest
                // first. Several colliders under one object each add that object's transform, so
                // the list can hold duplicates.
                hits = hits.OrderBy(hit => hit.distance).ToArray();
                for (int i = 0, l = hits.Length; i < l; i++)
                {
                    RaycastHit raycastHit = hits[i];
                    int layerNum = raycastHit.transform.gameObject.layer;
                    if (layerNum == MapDefine.Building_Layer_Index || layerNum == MapDefine.Collection_Layer_Index || layerNum == MapDefine.Editing_Building_Layer_Index || layerNum == MapDefine.Outline_Building_Layer_Index)
                    {
                        Transform RootNodParent = raycastHit.transform.parent;
                        if (RootNodParent != null && RootNodParent.GetComponent<MapObjectBase>() != null)
                        {
                            listHitTargets_Temp.Add(RootNodParent);
                        }
                        else
                        {
                            MapObjectBase mapObjectBase = raycastHit.transform.GetComponentInParent<MapObjectBase>();
                            if (mapObjectBase != null)
                            {
                                listHitTargets_Temp.Add(mapObjectBase.transform);
                            }
                        }
                    }
                }
                // Returns an empty list when there was a single touch but nothing was hit, and
                // null when there was no single touch.
                return listHitTargets_Temp;
            }
            return null;
        }

        private List<LuaTable> listHitTargetParams_Temp = new List<LuaTable>();

        public List<LuaTable> GetAllHitTargetParams()
        {
            listHitTargetParams_Temp.Clear();
            // Goes through Instance rather than this. Every transform that GetAllHitTarget returns
            // carries a MapObjectBase, since both of its branches add a node that has one.
            List<Transform> tempLst = Instance.GetAllHitTarget();
            if (tempLst != null)
            {
                for (int i = 0, l = tempLst.Count; i < l; ++i)
                {
                    listHitTargetParams_Temp.Add(tempLst[i].GetComponent<MapObjectBase>().LuaParams);
                }
            }
            // Both "no touch" and "no hits" end in null here rather than an empty list.
            if (listHitTargetParams_Temp.Count > 0)
            {
                return listHitTargetParams_Temp;
            }
            return null;
        }
        /// <summary>
        /// 获得所在面上碰撞对象
        /// </summary>
        /// <returns></returns>
        public Vector3 GetHitPlanePoint()
        {
            Vector3 v3Ret = Vector3.zero;
            // With no single touch or a disabled main camera, the result stays Vector3.zero, which
            // callers cannot tell apart from a hit at the origin.
            if (CommonFunction.IsSingleTouch(ref vec3MousePostion_Temp) && MapCamera.Instance.MainCamera.enabled == true)
            {
                Ray ray = CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, vec3MousePostion_Temp);
                float enter = 0.0f;
                plane.Raycast(ray, out enter); //和逻辑固定的地面相交
                v3Ret = ray.GetPoint(enter);
            }
            return v3Ret;
        }

        /// <summary>
        /// 获得地图平面上碰撞对象
        /// </summary>
        /// <returns></returns>
        public Vector3 GetHitGroundPoint()
        {
            Vector3 v3HitPoint = Vector3.zero;
            if (CommonFunction.IsSingleTouch(ref vec3MousePostion_Temp) && MapCamera.Instance.MainCamera.enabled == true)
            {
                RaycastHit hit;
                // Only floor colliders (ground, obstacles and water) within 1000 units of the ray
                // start count. A miss also returns Vector3.zero.
                if (Physics.Raycast(CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, vec3MousePostion_Temp), out hit, 1000, MapDefine.Map_Floor_Mask))
                {
                    v3HitPoint = hit.point;
                }
            }
            return v3HitPoint;
        }

        /// <summary>
        /// 获得地图平面上射线固定
        /// </summary>
        /// <returns></returns>
        public Vector3 GetHitGroundFixedPoint(Vector3 pPos)
        {
            Vector3 v3HitPoint = Vector3.zero;
            // The probe starts at height 50 and casts down 100 units, so only floor between y = 50
            // and y = -50 is found. For (3, 7, 4) the ray runs from (3, 50, 4) to (3, -50, 4).
            pPos.y = 50;
            RaycastHit hit;
            if (Physics.Raycast(pPos, Vector3.down, out hit, 100, MapDefine.Map_Floor_Mask))
            {
                v3HitPoint = hit.point;
            }
            return v3HitPoint;
        }

        /// <summary>
        /// 获得屏幕中心投射点位置
        /// </summary>
        /// <returns></returns>
        public Vector3 ScreenCenterPos2WorldPos()
        {
            // Screen.width / 2 is integer division, so a 1081-pixel width gives x = 540. A floor
            // collider within 100 units takes priority; otherwise the point on the y = 0 plane is
            // used, as in GetHitPlanePoint.
            Ray ray = CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, new Vector3(Screen.width / 2, Screen.height / 2, 0));
            float enter = 0.0f;
            RaycastHit hit;
            Vector3 vec3HitPos = Vector3.zero;
            if (Physics.Raycast(ray, out hit, 100, MapDefine.Map_Floor_Mask))
            {
                vec3HitPos = hit.point;
            }
            else
            {
                plane.Raycast(ray, out enter); //和逻辑固定的地面相交
                vec3HitPos = ray.GetPoint(enter);
            }
            return vec3HitPos;
        }
        /// <summary>
        /// 获得任意屏幕点投射到地图点
        /// </summary>
        /// <param name="pScreenPos"></param>
        /// <returns></returns>
        public Vector3 ScreenPos2WorldPos(Vector3 pScreenPos)
        {
            pScreenPos.z = 0;
            // The ray is cast through the screen centre, not through pScreenPos. pScreenPos only
            // supplies x and y to the final conversion.
            Ray ray = CommonFunction.SimScreenPointToRay(MapCamera.Instance.MainCamera, new Vector3(Screen.width / 2, Screen.height / 2, 0));
            float enter = 0.0f;
            plane.Raycast(ray, out enter); //和逻辑固定的地面相交
            // The depth used here is the ground plane's depth at the screen centre: the ray starts on
            // the near plane, so its distance to the plane plus the near distance. With a centre
            // depth of 20, any screen point is converted at depth 20.
            return CommonFunction.SimScreenToWorldPoint(MapCamera.Instance.MainCamera, new Vector3(pScreenPos.x, pScreenPos.y, enter + MapCamera.Instance.MainCamera.nearClipPlane));
        }
        /// <summary>
        /// 获得屏幕中心投射点贴近格子坐标位置
        /// </summary>
        /// <returns></returns>
        public Vector3 ScreenCenterPos2WroldSnapPos()
        {
            // Snapping the centre point to the grid is left to MapGround.
            Vector3 vec3HitPos = ScreenCenterPos2WorldPos();
            vec3HitPos = mapGround.WorldPos2WroldSnapPos(vec3HitPos);
            return vec3HitPos;
        }
        #endregion
    }
}
