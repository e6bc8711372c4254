namespace QuasaRo
{
    /// <summary>
    /// 下载属性
    /// </summary>
    public class DownloadAttri
    {
        /// <summary>
        /// 速度计算间隔
        /// </summary>
        public float SpeedCheckTime = 2f;
        /// <summary>
        /// 可下载最大限制字节数
        /// </summary>
        public long LimitBytes = 0;
        /// <summary>
        /// 下载卡段检查间隔
        /// </summary>
        public float BlockCheckTime = 10f;
        /// <summary>
        /// 下载卡段检查最小字节
        /// </summary>
        public long BlockCheckBytes = 512;
        /// <summary>
        /// 失败继续重试次数,默认为10
        /// </summary>
        public int FailFrequency = 10;
        /// <summary>
        /// 整体完毕回调
        /// </summary>
        public DownloadCompletedHandler DownCompleted = null;
        /// <summary>
        /// 单个文件下载完成
        /// </summary>
        public DownloadCompletedOneFileHandler DownloadCompletedOneFile = null;
        /// <summary>
        /// 下在进度回调
        /// </summary>
        public DownloadProgressHandler DownloadCompleteProgress = null;
        /// <summary>
        /// 断网返回
        /// </summary>
        public DownloadFailByDisconnectHandler DownloadDisconnect;
        /// <summary>
        /// 超时返回
        /// </summary>
        public DownloadFailByMoreThanCountHandler DownloadMoreThanCount;
        /// <summary>
        /// 卡顿返回
        /// </summary>
        public DownloadFailByBlockHandler DownloadBlock;
    }
}
