using System;
using UnityEngine;

namespace XPEngine.SDK
{
    /// <summary> SDK代理类 </summary>
    public class SDKProxy
    {
        /// <summary> SDK代理对象 </summary>
        private ISDKProxy mInstance = null;
        /// <summary> SDK代理对象 </summary>
        public SDKProxy()
        {
            // Editor debug builds get the editor proxy. InitializeHandler runs here, before any
            // Set or Get can reach the proxy.
            mInstance = Utility.EDITOR_DEBUG ? new AndroidSDKEditorProxy() : new AndroidSDKProxy();
            mInstance.InitializeHandler();
        }
        /// <summary> 析构函数 </summary>
        ~SDKProxy()
        {
            // Runs only when the garbage collector finalizes this object, so handler cleanup has
            // no fixed time.
            mInstance.ClearHandler();
        }
        #region 监听
        /// <summary> 设置监听 </summary>
        public void SetSDKListener(Action<string> listener)
        {
            mInstance.Set(SDKKey.SDKCallBack, listener);
        }
        #endregion
        #region 全局设置
        /// <summary> 设置参数 </summary>
        public void Set(string key, string value = null)
        {
            mInstance.Set(key, value);
        }
        #endregion
        #region 全局获取
        /// <summary> 获取参数 </summary>
        public string Get(string key, string defaultValue = null)
        {
            return mInstance.Get(key, defaultValue);
        }
        /// <summary> 获取参数 </summary>
        public byte[] GetByte(string key, string defaultValue = null)
        {
            return mInstance.GetByte(key, defaultValue);
        }
        #endregion

        #region 功能
        /// <summary> 关闭程序 </summary>
        public void QuitGame()
        {
            // Unity ignores Application.Quit inside the editor.
            Application.Quit();
        }
        /// <summary> 设备刘海 </summary>
        /// <returns> 是否是刘海屏，如果纵横比大于1.97且高度大于1.9则视为刘海屏 </returns>
        public bool DeviceNotch()
        {
            // The float cast keeps the division from being integer division. A 2340 x 1080 screen
            // gives about 2.17 and passes the ratio test; 1920 x 1080 gives about 1.78 and fails
            // it.
            return (float)Screen.height / Screen.width >= 1.97f && Screen.height >= 1.9f;
        }
        /// <summary> 获取设备唯一标识 </summary>
        public string GetDeviceId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
        #endregion
    }
}
