namespace RaltaRia
{
    /// <summary>
    /// 地图格子
    /// </summary>
    public class MapTile
    {
        public int TileX;
        public int TileZ;
        /// <summary>
        /// 格子是否可用 (free to build or walk on)
        /// </summary>
        public bool CanUse = true;
        /// <summary>
        /// 格子的迷雾状态: fogged until the fog opens it.
        /// </summary>
        public MapDefine.ETileFogState TileFogState = MapDefine.ETileFogState.Close;

        public MapTile(int tileX, int tileZ)
        {
            TileX = tileX;
            TileZ = tileZ;
        }
    }
}
