using System;

namespace XPEngine.SDK
{
    /// <summary> SDK代理类接口，包装SDK代码实现 </summary>
    public interface ISDKProxy
    {
        /// <summary> 初始化消息处理器 </summary>
        void InitializeHandler();
        /// <summary> 清除消息处理器 </summary>
        void ClearHandler();
        /// <summary> 参数设置 </summary>
        void Set(string key, string value);
        /// <summary> 回调设置 </summary>
        void Set(string key, Action<string> callBack);
        /// <summary> 参数获取 </summary>
        string Get(string key, string defaultValue);
        /// <summary> 参数获取 </summary>
        byte[] GetByte(string key, string defaultValue);
    }
}
