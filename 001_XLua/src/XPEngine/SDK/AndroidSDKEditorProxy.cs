using System;
using System.Collections.Generic;
using System.Text;

namespace XPEngine.SDK
{
    /// <summary> 编辑器SDK代理: no device, so the values are kept here and no message comes </summary>
    public class AndroidSDKEditorProxy : ISDKProxy
    {
        /// <summary> 参数 </summary>
        private Dictionary<string, string> mValues = new Dictionary<string, string>();
        /// <summary> 消息处理器 </summary>
        private SDKMsgHandler mHandler;
        /// <summary> 初始化消息处理器 </summary>
        public void InitializeHandler()
        {
            mHandler = new SDKMsgHandler();
        }
        /// <summary> 清除消息处理器 </summary>
        public void ClearHandler()
        {
            mHandler.Clear();
        }
        /// <summary> 参数设置 </summary>
        public void Set(string key, string value)
        {
            mValues[key] = value;
        }
        /// <summary> 回调设置 </summary>
        public void Set(string key, Action<string> listener)
        {
            mHandler.sdkCallBack = listener;
        }
        /// <summary> 参数获取 </summary>
        public string Get(string key, string defaultValue)
        {
            return mValues.TryGetValue(key, out string value) ? value : defaultValue;
        }
        /// <summary> 参数获取, as UTF-8 bytes </summary>
        public byte[] GetByte(string key, string defaultValue)
        {
            string value = Get(key, defaultValue);
            return value == null ? null : Encoding.UTF8.GetBytes(value);
        }
    }
}
