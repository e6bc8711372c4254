using System;
using System.Text;
using UnityEngine;

namespace XPEngine.SDK
{
    /// <summary> 安卓SDK代理: values go to the device's SDK class; the SDK calls OnSDKCallBack on this proxy </summary>
    public class AndroidSDKProxy : AndroidJavaProxy, ISDKProxy
    {
        /// <summary> 安卓SDK类名 </summary>
        public const string SDK_CLASS = "com.game.sdk.SDKBridge";
        /// <summary> SDK对象 </summary>
        private AndroidJavaClass mSDK = new AndroidJavaClass(SDK_CLASS);
        /// <summary> 消息处理器 </summary>
        private SDKMsgHandler mHandler;
        /// <summary> SDK回调接口 </summary>
        public AndroidSDKProxy() : base("com.game.sdk.SDKListener") { }
        /// <summary> 初始化消息处理器, and hand this proxy to the SDK as its listener </summary>
        public void InitializeHandler()
        {
            mHandler = new SDKMsgHandler();
            mSDK.CallStatic("set", SDKKey.SDKCallBack, this);
        }
        /// <summary> 清除消息处理器 </summary>
        public void ClearHandler()
        {
            mHandler.Clear();
        }
        /// <summary> 参数设置 </summary>
        public void Set(string key, string value)
        {
            mSDK.CallStatic("set", key, value);
        }
        /// <summary> 回调设置: the listener gets the SDK's messages </summary>
        public void Set(string key, Action<string> listener)
        {
            mHandler.sdkCallBack = listener;
        }
        /// <summary> 参数获取 </summary>
        public string Get(string key, string defaultValue)
        {
            return mSDK.CallStatic<string>("get", key, defaultValue);
        }
        /// <summary> 参数获取, as UTF-8 bytes </summary>
        public byte[] GetByte(string key, string defaultValue)
        {
            string value = Get(key, defaultValue);
            return value == null ? null : Encoding.UTF8.GetBytes(value);
        }
        /// <summary> SDK消息, called by the SDK </summary>
        public void OnSDKCallBack(string message)
        {
            mHandler.OnSDKCallBack(message);
        }
    }
}
