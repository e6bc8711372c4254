using UnityEngine;
using XLua;

namespace RaltaRia
{
    /// <summary>
    /// 地图物件基类: its fields are filled by whoever places the object on the map; from Start until it is
    /// destroyed it stands in MapObjectCtrl's registry under its ID.
    /// </summary>
    public class MapObjectBase : MonoBehaviour
    {
        public int ID;
        public int mapItemId;
        public LuaTable LuaParams;
        public Collider MainMeshCollider;
        public Renderer MainRender;
        public MapDefine.EBuildingFogState BuildingFogState;
        /// <summary>
        /// 占地格子数和高度
        /// </summary>
        public int ObjTileCountX;
        public int ObjTileCountZ;
        public float ObjHeight;
        public BuildingMatCtrl BuildingMatCtrl = new BuildingMatCtrl();

        public Vector3 Vec3CurWorldPos { get { return transform.position; } }

        protected virtual void Start()
        {
            if (MapObjectCtrl.Instance)
            {
                MapObjectCtrl.Instance.Add(this);
            }
        }

        protected virtual void OnDestroy()
        {
            if (MapObjectCtrl.Instance)
            {
                MapObjectCtrl.Instance.Remove(this);
            }
        }
    }
}
