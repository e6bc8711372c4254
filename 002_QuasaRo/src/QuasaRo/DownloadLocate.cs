/*
 * Resolves the IDownload service from DependencyResolver on first access and returns the cached
 * instance afterwards; a null result is resolved again on the next access.
 */
using XPEngine;

namespace QuasaRo
{
    public static class DownloadLocate
    {
        private static IDownload download;
        /// <summary>
        /// 获取下载加载器
        /// </summary>
        public static IDownload Download
        {
            get
            {
                if (download == null)
                {
                    download = DependencyResolver.GetService<IDownload>();
                }
                return download;
            }
        }
    }
}
