/*
 * Places a bomb on the map and highlights the collectible objects it would hit. InitBomb reads its
 * settings from a Lua table, sizes the range ring and the touch collider, and enables Update.
 * Update looks up the tile under the bomb every frame. Only when that tile changes does it rescan
 * the sphere for bombable objects, unless Lua supplied the list, and then tint each listed object.
 * Leaving the map, disabling the component or calling ResetBomb restores the objects' normal look
 * and empties the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;
using RaltaRia;
namespace Sim
{
    public class MapFixedBomb : MonoBehaviour
    {
        private string bombId = "";

        /// <summary>
        /// 炸弹关联的矿点
        /// </summary>
        [SerializeField,Header("炸弹关联的采集物")]
        public GameObject[] BlockList;

        /// <summary>
        /// 爆炸的范围
        /// </summary>
        [Header("炸弹显示的范围（这个仅用于显示，具体还是炸关联的那些）")]
        public float Range;

        private List<MapObjectBase> listContainMapObj = new List<MapObjectBase>();
        private bool isNeedCheckRange = true;
        private MapObjectBase mapObjectBase;
        private int centerTileX;
        private int centerTileZ;
        private MapGround mapGround;
        /// <summary>
        /// Zero-length until InitBomb receives colMax; with an empty buffer the overlap scan
        /// returns no hits.
        /// </summary>
        private Collider[] colResults = new Collider[0];
        private Transform rangeEffect;
        private bool isInit = false;
        private int colMaxCnt = 0;

        public List<MapObjectBase> ListContainMapObj
        {
            get { return listContainMapObj; }
        }

        private void OnDrawGizmosSelected()
        {
            // 绘制范围
            Gizmos.color = new Color(1f, 1f, 0.0f, 0.0f);
            Vector3 center = new Vector3(0, 0, 0);
            center.y = 0.5f;
            center.x = transform.position.x;
            center.z = transform.position.z;
            float theta = 0;
            float accuracy = 1f / 30f; //精度
            Vector3 lastPos = center;
            // Draws 31 segments. The first runs from the centre to the rim in the alpha-0 colour,
            // so only the 30 red chords of the ring show.
            for (int i = 0; i < 1f / accuracy + 1; i++)
            {
                Vector3 curPos = new Vector3(Range * Mathf.Cos(theta), 0, Range * Mathf.Sin(theta));
                Gizmos.DrawLine(lastPos, center + curPos);
                Gizmos.color = new Color(1f, 0f, 0.0f, 1);
                lastPos = center + curPos;
                theta += 2 * Mathf.PI * accuracy;
            }

            //绘制管理的矿点
            for (int index = 0, iMax = BlockList.Length; index < iMax; index++)
            {
                Vector3 endPos = BlockList[index].transform.position;
                endPos.y = 0.5f;
                Gizmos.DrawLine(center, endPos);
                Gizmos.color = new Color(1f, 0f, 0.0f, 1);
            }
        }

        private void Update()
        {
            if (!isInit)
            {
                return;
            }

            var tile = mapGround.GetTileByWorldPos(transform.position.x, transform.position.z);
            if (tile == null)
            {
                ClearMapObjList();
                // No tile has x -1, so back on the ground any tile counts as a change.
                centerTileX = -1;
                return;
            }

            if (tile.TileX != centerTileX || tile.TileZ != centerTileZ)
            {
                centerTileX = tile.TileX;
                centerTileZ = tile.TileZ;
                // With a Lua-supplied list no scan runs, and the existing entries are simply
                // tinted again.
                if (isNeedCheckRange)
                {
                    ClearMapObjList();
                    // On a tile whose fog state is Close, the list stays empty after clearing.
                    if (tile.TileFogState != MapDefine.ETileFogState.Close)
                    {
                        CheckInteractiveObj();
                    }
                }

                for (int index = 0, iMax = listContainMapObj.Count; index < iMax; index++)
                {
                    var mapObj = listContainMapObj[index];
                    var matCtrl = mapObj.BuildingMatCtrl;
                    if (matCtrl != null)
                    {
                        // The tint is re-applied to every listed object each time the tile
                        // changes, including objects that were already tinted.
                        matCtrl.SetHdrColor(0.5f, 0.1f, 0f);
                    }
                }
            }
        }

        private void OnDisable()
        {
            ResetBomb();
        }

        public void InitBomb(LuaTable pLuaParams)
        {
            if (pLuaParams.ContainsKey("id"))
            {
                bombId = pLuaParams.Get<string>("id");
            }


            if (pLuaParams.ContainsKey("range"))
            {
                Range = pLuaParams.Get<float>("range");
            }

            if (pLuaParams.ContainsKey("interactiveIds"))
            {
                listContainMapObj = pLuaParams.Get<List<MapObjectBase>>("interactiveIds");
                // A non-empty supplied list turns off range scanning; an empty one leaves it on.
                isNeedCheckRange = listContainMapObj.Count > 0 ? false : true;
            }

            if (pLuaParams.ContainsKey("colMax"))
            {
                colMaxCnt = pLuaParams.Get<int>("colMax");
                // This size is also the cap on how many colliders one scan can return.
                colResults = new Collider[colMaxCnt];
            }

            //self -------------------
            mapGround = MapCtrl.Instance.MapGround;
            mapObjectBase = gameObject.GetComponent<MapObjectBase>();

            //range-effect
            string nodName = transform.GetChild(0).GetChild(0).name;
            rangeEffect = transform.Find("mode/" + nodName + "/" + nodName + "/rangeCircle");
            if (rangeEffect)
            {
                rangeEffect.gameObject.SetActive(true);
                // The ring scales by 0.4 per unit of Range: Range 10 gives a 4 by 4 scale.
                rangeEffect.localScale = new Vector3(Range * 0.4f, Range * 0.4f, 1f);
                rangeEffect.localPosition = new Vector3(0, 0, 0.1f);
            }

            //点击区域
            var nodTouch = transform.Find("mode/nodTouch");
            if (nodTouch)
            {
                // The capsule's radius equals Range, so the tap area grows with the blast range.
                nodTouch.GetComponent<CapsuleCollider>().radius = Range;
            }

            isInit = true;
        }

        public void ResetBomb()
        {
            // isInit goes false first, so Update stops before the state is cleared.
            isInit = false;

            if (rangeEffect)
            {
                rangeEffect.gameObject.SetActive(false);
            }

            centerTileX = 0;
            centerTileZ = 0;
            colMaxCnt = 0;
            colResults = new Collider[0];
            isNeedCheckRange = true;
            ClearMapObjList();
        }

        private void CheckInteractiveObj()
        {
            if (!rangeEffect)
            {
                return;
            }

            // The scan is centred on the ring effect, not on the bomb's root.
            int findCnt = Physics.OverlapSphereNonAlloc(rangeEffect.position, Range, colResults, MapDefine.Collection_Layer_Mask);
            for (int index = 0; index < findCnt; index++)
            {
                var temp = colResults[index].transform;
                // Colliders are expected on a child of the object. A parent without
                // MapStaticObject yields null, which CheckCanBombed rejects.
                var collMapObj = temp.parent.GetComponent<MapStaticObject>();
                if (CheckCanBombed(collMapObj))
                {
                    listContainMapObj.Add(collMapObj);
                }
            }
        }

        private bool CheckCanBombed(MapStaticObject pObj)
        {
            if (!pObj)
            {
                return false;
            }


            /*
             * 检测范围内的建筑是否可以炸
             * 1.提取还未完成
             * 2.自身属性已经设置可以炸
             * 3.物体处于激活状态，比如gameobj::setActive(true)
             */
            if (pObj.IsFinishCollect || !pObj.CanBomb || !pObj.gameObject.activeSelf || !pObj.IsOutFog())
            {
                return false;
            }


            var matCtrl = pObj.BuildingMatCtrl;
            if (matCtrl != null)
            {
                // Objects currently shown with any material other than the Render type are
                // skipped.
                if (matCtrl.CurMat.MatType != BuildingMatCtrl.EMatType.Render)
                {
                    return false;
                }
            }


            return true;
        }

        private void ClearMapObjList()
        {
            // The implicit Unity bool skips objects destroyed since they were added; an object
            // without a material controller was never highlighted.
            var activeMapObj = listContainMapObj.Where(o => o);
            foreach (var mapObj in activeMapObj)
            {
                mapObj.BuildingMatCtrl?.ShowNormal();
            }

            listContainMapObj.Clear();
        }
    }
}
