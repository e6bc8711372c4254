using System;

namespace XPEngine.SDK
{
    /// <summary> SDK消息处理器 </summary>
    public class SDKMsgHandler
    {
        /// <summary> SDK回调 </summary>
        public Action<string> sdkCallBack;
        /// <summary> SDK回调 </summary>
        /// <param name="message">消息</param>
        public void OnSDKCallBack(string message)
        {
            // With no callback assigned, the message is dropped.
            sdkCallBack?.Invoke(message);
        }
        /// <summary> 置空 </summary>
        public void Clear()
        {
            // From here on, messages are dropped until a callback is set again.
            sdkCallBack = null;
        }
    }
}
