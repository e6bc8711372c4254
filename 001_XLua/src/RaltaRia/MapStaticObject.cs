namespace RaltaRia
{
    /// <summary>
    /// 静态物体，不会主动移动或动画变动
    /// </summary>
    public class MapStaticObject : MapObjectBase
    {
        /// <summary>
        /// 采集是否完成
        /// </summary>
        public bool IsFinishCollect;
        /// <summary>
        /// 是否可以被炸
        /// </summary>
        public bool CanBomb;

        /// <summary>
        /// 是否完全在迷雾外
        /// </summary>
        public bool IsOutFog()
        {
            return BuildingFogState == MapDefine.EBuildingFogState.AllOutFog;
        }
    }
}
