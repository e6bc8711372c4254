using System.Net;
using XPEngine;

namespace QuasaRo
{
    /// <summary>
    /// 下载数据
    /// </summary>
    public class DownloadData
    {
        /// <summary>
        /// 本地文件存储模块名称
        /// </summary>
        public string ModuleName = string.Empty;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName = string.Empty;
        /// <summary>
        /// 文件的MD5验证
        /// </summary>
        public string MD5 = string.Empty;
        /// <summary>
        /// 本地地址
        /// </summary>
        public string LocalPath = string.Empty;
        /// <summary>
        /// 服务端地址
        /// </summary>
        public string UrlPath = string.Empty;
        /// <summary>
        /// 下载超时时间，默认为-1
        /// </summary>
        public int Timeout = -1;
        /// <summary>
        /// 关联到描述文件中的打包单位
        /// </summary>
        public int PackageIndex = 0;
        /// <summary>
        /// 记录下载错误码,可以充值给默认值
        /// </summary>
        public WebExceptionStatus ErrorCode = WebExceptionStatus.Success;
        /// <summary>
        /// 记录失败次数
        /// </summary>
        public int FailCount = 0;
        /// <summary>
        /// 完成字节数
        /// </summary>
        public long CompleteBytes = 0;
        /// <summary>
        /// 总字节数
        /// </summary>
        public long TotalBytes = 0;
    }
}
