namespace RaltaRia
{
    /// <summary>
    /// 动态物体，可能会主动移动或动画变动
    /// </summary>
    public class MapDynamicObject : MapObjectBase
    {
    }
}
