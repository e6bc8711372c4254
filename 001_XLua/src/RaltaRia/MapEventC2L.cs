namespace RaltaRia
{
    /// <summary>
    /// 地图物件事件回调: the object the event is about (null when the touch found none)
    /// </summary>
    public delegate void MapEventC2L(MapObjectBase mapObj);
}
