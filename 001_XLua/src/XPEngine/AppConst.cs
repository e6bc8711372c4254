using System.Net.NetworkInformation;
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 应用常量: the folders resources are read from and downloaded to, taken from the engine's paths.
    /// </summary>
    public static class AppConst
    {
        /// <summary>
        /// 发布版本: bundles and hotfix files are read; false reads the editor's folders instead.
        /// </summary>
        public static bool IsRelease = true;

        /// <summary>
        /// 公司名, the source of the decrypt header.
        /// </summary>
        public static string CompanyName = string.Empty;

        /// <summary>
        /// 沙盒目录: the persistent data folder, with '/' and no trailing '/'.
        /// </summary>
        public static string SandboxDir => Application.persistentDataPath.Replace('\\', '/').TrimEnd('/');

        /// <summary>
        /// 热更资源目录: downloaded and unpacked resources, and the Lua files of release builds.
        /// </summary>
        public static string HotfixResDir => SandboxDir + "/Hotfix";

        /// <summary>
        /// 内置资源目录 (StreamingAssets)
        /// </summary>
        public static string InlayResDir => Application.streamingAssetsPath;

        /// <summary>
        /// 沙盒列表目录: one list file per module, beside the hotfix folder.
        /// </summary>
        public static string SandboxFile => SandboxDir;

        /// <summary>
        /// 下载目录: where the server's version list is downloaded to.
        /// </summary>
        public static string DownDir => SandboxDir + "/Down";

        /// <summary>
        /// 版本列表文件名
        /// </summary>
        public static string HotfixFile = "Hotfix.json";

        /// <summary>
        /// 网络是否可达
        /// </summary>
        public static bool IsNetworkReachable => NetworkInterface.GetIsNetworkAvailable();
    }
}
