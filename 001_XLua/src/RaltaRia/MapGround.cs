using System.Collections.Generic;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图地面: the map's tiles, MapDefine.TILE_SIZE wide, from the world origin along +x and +z.
    /// </summary>
    public class MapGround : MonoBehaviour
    {
        private MapTile[,] tiles = new MapTile[0, 0];

        /// <summary>
        /// 地图格子数
        /// </summary>
        public int MapTileSizeX { get; set; }
        public int MapTileSizeZ { get; set; }

        /// <summary>
        /// 是否在改建模式
        /// </summary>
        public bool IsInFoundMode { get; private set; }

        private MapFound mapFound;
        public MapFound MapFound { get { return mapFound; } }

        public static MapGround New(Transform world)
        {
            GameObject go = new GameObject("MapGround");
            go.transform.SetParent(world, false);
            MapGround mapGround = go.AddComponent<MapGround>();
            GameObject found = new GameObject("MapFound");
            found.transform.SetParent(go.transform, false);
            mapGround.mapFound = found.AddComponent<MapFound>();
            return mapGround;
        }

        public void Init(int rowTile, int colTile)
        {
            MapTileSizeX = rowTile;
            MapTileSizeZ = colTile;
            tiles = new MapTile[rowTile, colTile];
            for (int x = 0; x < rowTile; x++)
            {
                for (int z = 0; z < colTile; z++)
                {
                    tiles[x, z] = new MapTile(x, z);
                }
            }
            HideFoundation();
        }

        public void ShowFoundation()
        {
            IsInFoundMode = true;
            mapFound.gameObject.SetActive(true);
        }

        public void HideFoundation()
        {
            IsInFoundMode = false;
            mapFound.gameObject.SetActive(false);
        }

        /// <summary>
        /// 世界坐标转格子坐标; false when the tile is outside the map.
        /// </summary>
        public bool WorldPos2TilePos(float wx, float wy, ref Vector2Int tilePos)
        {
            tilePos = new Vector2Int(Mathf.FloorToInt(wx * MapDefine.TILE_RECIP_SIZE), Mathf.FloorToInt(wy * MapDefine.TILE_RECIP_SIZE));
            return GetTileByTilePos(tilePos.x, tilePos.y) != null;
        }

        /// <summary>
        /// 格子坐标转世界坐标 (the tile's centre at height yOffset); false when the tile is outside the map.
        /// </summary>
        public bool TilePos2WorldPos(int rowTile, int colTile, ref Vector3 outWoldPos, float yOffset = 0)
        {
            outWoldPos = new Vector3(rowTile * MapDefine.TILE_SIZE + MapDefine.TILE_HALF_SIZE, yOffset, colTile * MapDefine.TILE_SIZE + MapDefine.TILE_HALF_SIZE);
            return GetTileByTilePos(rowTile, colTile) != null;
        }

        /// <summary>
        /// 贴近格子坐标: the centre of the tile under the position, at the same height.
        /// </summary>
        public Vector3 WorldPos2WroldSnapPos(Vector3 offestPos)
        {
            Vector2Int tilePos = new Vector2Int();
            WorldPos2TilePos(offestPos.x, offestPos.z, ref tilePos);
            TilePos2WorldPos(tilePos.x, tilePos.y, ref offestPos, offestPos.y);
            return offestPos;
        }

        public Vector3 WorldPos2WroldSnapPos(float x, float y, float z)
        {
            return WorldPos2WroldSnapPos(new Vector3(x, y, z));
        }

        /// <summary>
        /// 获取格子; null outside the map.
        /// </summary>
        public MapTile GetTileByTilePos(int rowTile, int colTile)
        {
            if (rowTile < 0 || colTile < 0 || rowTile >= tiles.GetLength(0) || colTile >= tiles.GetLength(1))
            {
                return null;
            }
            return tiles[rowTile, colTile];
        }

        public MapTile GetTileByWorldPos(float x, float y)
        {
            Vector2Int tilePos = new Vector2Int();
            return WorldPos2TilePos(x, y, ref tilePos) ? tiles[tilePos.x, tilePos.y] : null;
        }

        /// <summary>
        /// 区域是否合法: every tile foundPos + offset lies on the map and can be used.
        /// </summary>
        public bool CheckAreaLegal(Vector2Int foundPos, List<Vector2Int> checkList)
        {
            foreach (Vector2Int offset in checkList)
            {
                MapTile tile = GetTileByTilePos(foundPos.x + offset.x, foundPos.y + offset.y);
                if (tile == null || !tile.CanUse)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 区域是否合法: the rectangle of tiles from a + b (lower corner) to a + c (upper corner), both included.
        /// </summary>
        public bool CheckAreaLegal(Vector2Int a, Vector2Int b, Vector2Int c)
        {
            List<Vector2Int> checkList = new List<Vector2Int>();
            for (int x = b.x; x <= c.x; x++)
            {
                for (int z = b.y; z <= c.y; z++)
                {
                    checkList.Add(new Vector2Int(x, z));
                }
            }
            return CheckAreaLegal(a, checkList);
        }
    }
}
