namespace Sim
{
    /// <summary>
    /// UI跟随的轴
    /// </summary>
    public enum UIFollowAxis
    {
        All,
        FollowX,
        FollowY,
    }
}
