/*
 * Ping stages, NotStarted being 0; Max, value 5, counts those before it.
 */
namespace XPEngine.Network
{
    /// <summary>
    /// Ping状态
    /// </summary>
    public enum ePingStatus
    {
        NotStarted,
        Sending,
        WaitRecv,
        Received,
        Resting,
        Max,
    }
}
