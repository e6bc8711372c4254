using System;
using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图迷雾控制器: one fog cell a tile over the map and the FogExtend margin round it (the inner widths next
    /// to the map, the outer beyond them). Fog opens on the map and in the inner margin; the outer margin stays.
    /// </summary>
    public class MapFogCtrl : MonoBehaviour
    {
        private MapFog mapFog;
        public MapFog MapFog { get { return mapFog; } }

        /// <summary>
        /// 迷雾贴图尺寸
        /// </summary>
        public int FogTexSizeW { get; private set; }
        public int FogTexSizeH { get; private set; }

        public RoleOpenFogPointsC2L RoleOpenFogPointsC2L;

        private int mapW;
        private int mapH;
        private MapDefine.FogExtend fogExtend;
        /// <summary>
        /// 格子(0,0)的迷雾坐标
        /// </summary>
        private Vector2Int tile2FogOffset;
        private List<Vector2Int> roleOpenFogPoints = new List<Vector2Int>();

        public static MapFogCtrl New(Transform _parent)
        {
            GameObject go = new GameObject("MapFogCtrl");
            go.transform.SetParent(_parent, false);
            return go.AddComponent<MapFogCtrl>();
        }

        /// <summary>
        /// 初始化: everything fogged
        /// </summary>
        public void Init(int _w, int _h, MapDefine.FogExtend _fogExtend)
        {
            mapW = _w;
            mapH = _h;
            fogExtend = _fogExtend;
            tile2FogOffset = new Vector2Int(_fogExtend.lw_out + _fogExtend.lw, _fogExtend.bh_out + _fogExtend.bh);
            FogTexSizeW = tile2FogOffset.x + _w + _fogExtend.rw + _fogExtend.rw_out;
            FogTexSizeH = tile2FogOffset.y + _h + _fogExtend.th + _fogExtend.th_out;
            if (!mapFog)
            {
                mapFog = MapFog.New(transform);
            }
            mapFog.Init(FogTexSizeW, FogTexSizeH);
            roleOpenFogPoints.Clear();
            RefreshFogState();
        }

        /// <summary>
        /// 高度图参数, held on the fog's material
        /// </summary>
        public void InitHeightMap(int _md, Vector4 _fieldOfView2World, float _height)
        {
            mapFog.FogMat.SetFloat("_HeightMapMd", _md);
            mapFog.FogMat.SetVector("_FieldOfView2World", _fieldOfView2World);
            mapFog.FogMat.SetFloat("_Height", _height);
        }

        /// <summary>
        /// 用保存的迷雾数据初始化: one byte a fog cell, row by row from the lower left, as MapFog holds them
        /// </summary>
        public void InitFogByByteData(byte[] _buff)
        {
            Array.Copy(_buff, mapFog.FogData, Math.Min(_buff.Length, mapFog.FogData.Length));
            RefreshFogState();
        }

        public void SetFogVisible(bool _active)
        {
            mapFog.gameObject.SetActive(_active);
        }

        /// <summary>
        /// 角色开雾: opens the radius round the role and keeps the point for RoleOpenFogEnd
        /// </summary>
        public void OpenFogByRole(int _radius, Vector3 _pos)
        {
            Vector2Int fogPos = new Vector2Int();
            WorldPos2FogPos(_pos.x, _pos.z, ref fogPos);
            roleOpenFogPoints.Add(fogPos);
            OpenFogByRadius(_radius, _pos);
        }

        /// <summary>
        /// 角色开雾结束: hands the points opened since the last end to Lua
        /// </summary>
        public void RoleOpenFogEnd()
        {
            if (roleOpenFogPoints.Count == 0)
                return;
            List<Vector2Int> points = roleOpenFogPoints;
            roleOpenFogPoints = new List<Vector2Int>();
            if (RoleOpenFogPointsC2L != null)
            {
                RoleOpenFogPointsC2L(points);
            }
        }

        /// <summary>
        /// 打开半径(格子数)以内的迷雾: the cells whose centres lie that near the world position
        /// </summary>
        public void OpenFogByRadius(int _radius, Vector3 _pos)
        {
            Vector2Int center = new Vector2Int();
            WorldPos2FogPos(_pos.x, _pos.z, ref center);
            float worldRadius = _radius * MapDefine.TILE_SIZE;
            for (int x = center.x - _radius; x <= center.x + _radius; x++)
            {
                for (int y = center.y - _radius; y <= center.y + _radius; y++)
                {
                    float dx = (x - tile2FogOffset.x) * MapDefine.TILE_SIZE + MapDefine.TILE_HALF_SIZE - _pos.x;
                    float dz = (y - tile2FogOffset.y) * MapDefine.TILE_SIZE + MapDefine.TILE_HALF_SIZE - _pos.z;
                    if (dx * dx + dz * dz <= worldRadius * worldRadius)
                        OpenFogCell(x, y);
                }
            }
            RefreshFogState();
        }

        /// <summary>
        /// 打开格子区域列表 (tile rectangles)
        /// </summary>
        public void OpenFogByAreaList(List<RectInt> _areaList)
        {
            foreach (RectInt area in _areaList)
            {
                for (int x = area.x; x < area.xMax; x++)
                {
                    for (int y = area.y; y < area.yMax; y++)
                        OpenFogCell(x + tile2FogOffset.x, y + tile2FogOffset.y);
                }
            }
            RefreshFogState();
        }

        public void SetFogSwitch(bool _on)
        {
            mapFog.FogMat.SetFloat("_FogSwitch", _on ? 1 : 0);
        }

        public void SetFogColor(Color _color)
        {
            mapFog.FogMat.SetColor("_FogColor", _color);
        }

        /// <summary>
        /// 子雾强度
        /// </summary>
        public void SetSubFogSwitch(float _intensity)
        {
            mapFog.FogMat.SetFloat("_SubFogIntensity", _intensity);
        }

        public void SetSubFogColor(Color _color)
        {
            mapFog.FogMat.SetColor("_SubFogColor", _color);
        }

        public void SetSubFogTop(float _top)
        {
            mapFog.FogMat.SetFloat("_SubFogTop", _top);
        }

        /// <summary>
        /// 格子坐标转迷雾坐标; false outside the fog
        /// </summary>
        public bool TilePos2FogPos(int _mapX, int _mapZ, ref Vector2Int _fogPos)
        {
            _fogPos = new Vector2Int(_mapX + tile2FogOffset.x, _mapZ + tile2FogOffset.y);
            return _fogPos.x >= 0 && _fogPos.y >= 0 && _fogPos.x < FogTexSizeW && _fogPos.y < FogTexSizeH;
        }

        /// <summary>
        /// 迷雾坐标转格子坐标; false outside the map
        /// </summary>
        public bool FogPos2TilePos(int nX, int nY, ref Vector2Int tilePos)
        {
            tilePos = new Vector2Int(nX - tile2FogOffset.x, nY - tile2FogOffset.y);
            return tilePos.x >= 0 && tilePos.y >= 0 && tilePos.x < mapW && tilePos.y < mapH;
        }

        public bool WorldPos2FogPos(float worldPosX, float worldPosZ, ref Vector2Int worldPosToFogPos)
        {
            return TilePos2FogPos(Mathf.FloorToInt(worldPosX * MapDefine.TILE_RECIP_SIZE), Mathf.FloorToInt(worldPosZ * MapDefine.TILE_RECIP_SIZE), ref worldPosToFogPos);
        }

        /// <summary>
        /// 世界坐标是否在迷雾里 (outside the fog's cells too)
        /// </summary>
        public bool CheckIsWorldPosFogRrange(float x, float z)
        {
            Vector2Int fogPos = new Vector2Int();
            WorldPos2FogPos(x, z, ref fogPos);
            return !mapFog.IsOpen(fogPos.x, fogPos.y);
        }

        /// <summary>
        /// 物件是否完全在迷雾外: checkType names its MapDefine.EMapObjectType (Static or Dynamic), checkValue is its ID
        /// </summary>
        public bool CheckObjRangeFromFog(string checkType, int checkValue)
        {
            MapObjectBase obj = null;
            if (Enum.TryParse(checkType, true, out MapDefine.EMapObjectType type) && type == MapDefine.EMapObjectType.Static)
            {
                obj = MapObjectCtrl.Instance.DicId2StaticObj.GetValueOrDefault(checkValue);
            }
            else
            {
                obj = MapObjectCtrl.Instance.DicId2DynamicObj.GetValueOrDefault(checkValue);
            }
            if (!obj)
                return false;
            RefreshObjFogState(obj);
            return obj.BuildingFogState == MapDefine.EBuildingFogState.AllOutFog;
        }

        /// <summary>
        /// 物件的迷雾状态, from the fog over the tiles it stands on
        /// </summary>
        public void RefreshObjFogState(MapObjectBase obj)
        {
            int countX = Math.Max(1, obj.ObjTileCountX);
            int countZ = Math.Max(1, obj.ObjTileCountZ);
            Vector3 pos = obj.Vec3CurWorldPos;
            Vector2Int first = new Vector2Int();
            // The centre of its first tile.
            WorldPos2FogPos(pos.x - (countX - 1) * MapDefine.TILE_HALF_SIZE, pos.z - (countZ - 1) * MapDefine.TILE_HALF_SIZE, ref first);
            int openCount = 0;
            for (int x = 0; x < countX; x++)
            {
                for (int z = 0; z < countZ; z++)
                {
                    if (mapFog.IsOpen(first.x + x, first.y + z))
                        openCount++;
                }
            }
            obj.BuildingFogState = openCount == 0 ? MapDefine.EBuildingFogState.AllInFog
                : openCount == countX * countZ ? MapDefine.EBuildingFogState.AllOutFog : MapDefine.EBuildingFogState.PartEdgeFog;
        }

        private void OpenFogCell(int x, int y)
        {
            if (x >= fogExtend.lw_out && y >= fogExtend.bh_out && x < FogTexSizeW - fogExtend.rw_out && y < FogTexSizeH - fogExtend.th_out)
                mapFog.Open(x, y);
        }

        /// <summary>
        /// 刷新格子和物件的迷雾状态: an open tile beside a fogged cell is the fog's edge
        /// </summary>
        private void RefreshFogState()
        {
            MapGround mapGround = MapCtrl.Instance.MapGround;
            for (int x = 0; x < mapW; x++)
            {
                for (int z = 0; z < mapH; z++)
                    mapGround.GetTileByTilePos(x, z).TileFogState = GetTileFogState(x + tile2FogOffset.x, z + tile2FogOffset.y);
            }
            foreach (MapStaticObject obj in MapObjectCtrl.Instance.DicId2StaticObj.Values)
                RefreshObjFogState(obj);
            foreach (MapDynamicObject obj in MapObjectCtrl.Instance.DicId2DynamicObj.Values)
                RefreshObjFogState(obj);
        }

        private MapDefine.ETileFogState GetTileFogState(int fogX, int fogY)
        {
            if (!mapFog.IsOpen(fogX, fogY))
                return MapDefine.ETileFogState.Close;
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    if (!mapFog.IsOpen(fogX + x, fogY + y))
                        return MapDefine.ETileFogState.Edge;
                }
            }
            return MapDefine.ETileFogState.Open;
        }
    }
}
