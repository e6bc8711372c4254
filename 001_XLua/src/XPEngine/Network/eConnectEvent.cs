/*
 * Connection event kinds; None, value 0, is what an unset field holds.
 */
namespace XPEngine.Network
{
    /// <summary>
    /// 连接事件
    /// </summary>
    public enum eConnectEvent
    {
        None,
        Connecting,
        Connected,
        Reconnecting,
        Disconnected,
        Fail,
        NoNetwork,
    }
}
