using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 运行平台: the platform the player runs on
    /// </summary>
    public static class PlatformDef
    {
        public static bool IS_UNITY_IOS { get { return Application.platform == RuntimePlatform.IPhonePlayer; } }

        public static bool IS_UNITY_ANDROID { get { return Application.platform == RuntimePlatform.Android; } }
    }
}
