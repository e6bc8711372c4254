using XLua;

namespace RaltaRia
{
    /// <summary>
    /// 点击地图物件回调: the Lua params of the object tapped
    /// </summary>
    public delegate void MapClickObjectC2L(LuaTable luaParams);
}
