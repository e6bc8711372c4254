/*
 * Contract for a downloader. It takes a list of DownloadData plus a thread count and is driven by
 * OnUpdate. It exposes hooks for completion, block checks, disconnects, failures and retries,
 * along with pause and resume.
 */
namespace QuasaRo
{
    using System.Collections.Generic;

    public interface IDownload
    {
        DownloadAttri DownloadAttri { get; set; }

        /// <summary>
        /// 是否失败后什么都不处理
        /// </summary>
        bool FailedDoNothing { get; set; }

        void Execute(List<DownloadData> list, int threadCount = 1);
        void OnUpdate();

        /// <summary>
        /// 完成一次下载
        /// </summary>
        /// <param name="completedData">完成的数据</param>
        void CompletedHandler(DownloadData completedData);

        void CheckBlock();

        void DownloadDisconnect();

        void DownloadFail();

        /// <summary>
        /// 重新尝试下载
        /// </summary>
        void TryAgainHandler();

        void Pause();

        void Resume();
    }
}
