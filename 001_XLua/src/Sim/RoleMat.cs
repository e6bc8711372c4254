namespace Sim
{
    /// <summary>
    /// 角色材质状态
    /// </summary>
    public enum RoleMat
    {
        Normal,
        Grab,
    }
}
