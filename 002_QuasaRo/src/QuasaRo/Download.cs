/*
 * Runs a batch download from the main thread. Execute resets state, creates a
 * ThreadDownloadMediator, gives it the callbacks and the file list, resumes it and registers
 * OnUpdate with Updater. Workers report back through two handlers. CompletedHandler renames a
 * finished temp file, or re-queues a failed item. ProgressHandler copies the counters, and once
 * every file is done it calls Clear and then DownCompleted. While the state is not None, OnUpdate
 * also runs the stall check, which pauses the mediator and hands TryAgainHandler to the host so
 * that a retry resumes the queue.
 */
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using XPEngine;
using LanreRa;

namespace QuasaRo
{
    /// <summary>
    /// 下载文件
    /// </summary>
    public class Download : IDownload
    {
        /// <summary>
        /// Passed to the mediator in Execute. An item whose FailCount reaches this value is
        /// relabelled as a success there instead of being retried.
        /// </summary>
        private int MAX_FAIL_COUNT = 99999;

        // 当前下载状态. 
        private eDownloadState downloadState = eDownloadState.None;

        // 线程管理器.
        private ThreadDownloadMediator threadMediator = null;

        #region 进度

        // 已经下载的字节数.
        private long compBytes = 0;

        // 下载进度.
        private float progressComp = 0f;

        // 已完成的文件数量.
        private int compFile = 0;

        // 最后一次检测卡住的时间.
        private float lastBlockCheckTime = 0f;

        // 最后一次检测卡住的下载字节数.
        private long lastBlockCheckBytes = 0;

        // 每次更新，实际下载字节数.
        private long downloadCompletedBytes = 0;

        #endregion



        /// <summary>
        /// Holds the speed limit, the stall thresholds, the failure frequency and the host
        /// callbacks. It is read without null checks, so it must be set before Execute.
        /// </summary>
        public DownloadAttri DownloadAttri { get; set; }

        // 失败处理： 是否什么事也不做
        // true - 正常失败就行
        // false - 终止等待，并执行失败方式中的回调
        public bool FailedDoNothing { get; set; } = false;

        /// <summary>
        /// 清除状态.
        /// </summary>
        public void Clear()
        {
            // None turns off the stall check in OnUpdate until Resume sets a running state again.
            this.downloadState = eDownloadState.None;

            this.compBytes = 0;
            this.progressComp = 0f;

            this.downloadCompletedBytes = 0;
            this.FailedDoNothing = false;

            // Clear runs both at the start of Execute and after the last file finishes. Either way
            // the next Execute gets a freshly created mediator with empty queues and statistics.
            ThreadManager.Remove<ThreadDownloadMediator>();
            this.threadMediator = null;

            // Removing the hook here means a second Execute does not register OnUpdate twice.
            Updater.RemoveUpdate(OnUpdate);
        }

        /// <summary>
        /// 执行.
        /// </summary>
        public void Execute(List<DownloadData> list, int threadCount = 1)
        {
            this.Clear();

            if (threadCount <= 0)
            {
                // Zero or a negative count means the pool size minus two, e.g. a MaxThreadCount of
                // 8 gives 6 workers.
                threadCount = ThreadManager.MaxThreadCount - 2;
            }

            this.threadMediator = ThreadManager.Create<ThreadDownloadMediator>(false);
            this.threadMediator.ThreadCount = (uint)threadCount;
            this.threadMediator.Start();

            // Completed items and progress reach CompletedHandler and ProgressHandler through the
            // mediator's UpdateCheck.
            this.threadMediator.SetCallback(this.CompletedHandler, this.ProgressHandler);
            this.threadMediator.SetMaxFailCount(this.MAX_FAIL_COUNT);

            // A positive LimitBytes caps each worker at roughly that many bytes per second. Zero
            // leaves transfers unthrottled.
            this.threadMediator.LimitBytes = this.DownloadAttri.LimitBytes;

            int listCount = list.Count;
            for (int i = 0; i < listCount; i++)
            {
                // Each AddData also registers the file's size once in the progress totals, keyed
                // by FileName.
                this.threadMediator.AddData(list[i]);
            }

            // The mediator starts in state None and hands out no items until Resume, so this call
            // is what lets the workers begin.
            this.Resume();

            Updater.AddUpdate(OnUpdate);
        }

        /// <summary>
        /// 更新类状态.
        /// </summary>
        public void OnUpdate()
        {
            // Progress is reported every frame, even after Clear has set the state to None.
            this.UpdateProgress();

            if (this.downloadState == eDownloadState.None)
            {
                return;
            }
            this.CheckBlock();
        }

        /// <summary>
        /// 暂停.
        /// </summary>
        public void Pause()
        {
            this.downloadState = eDownloadState.Pause;
            // Marking failures as handled keeps DownloadFailHandler from raising the disconnect
            // callback again while paused. Failures then only go through the FailFrequency check.
            this.FailedDoNothing = true;

            if (this.threadMediator != null)
            {
                this.threadMediator.Pause();
            }
        }

        /// <summary>
        /// 回复.
        /// </summary>
        public void Resume()
        {
            this.downloadState = eDownloadState.Resume;
            // Restarts the stall window, so time spent paused is not counted as a stall.
            this.ResetBlock();
            if (this.threadMediator != null)
            {
                this.threadMediator.Resume();
            }
        }

        /// <summary>
        /// 一个文件下载完成.
        /// </summary>
        /// <param name="pCompletedData"></param>
        public void CompletedHandler(DownloadData pCompletedData)
        {
            // Any completion, even a failed one, counts as activity and restarts the stall window.
            ResetBlock();

            if (pCompletedData == null)
            {
                return;
            }

            string localPath = pCompletedData.LocalPath;
            if (string.IsNullOrEmpty(localPath))
            {
                return;
            }

            // Workers append TEMP_DOWN_NAME to LocalPath, so cutting that many characters yields
            // the final path, e.g. a/b.ab.temp becomes a/b.ab.
            localPath = localPath.Substring(0, localPath.Length - ThreadDownloadEvent.TEMP_DOWN_NAME.Length);
            localPath = localPath.Replace("\\", "/");

            if (pCompletedData.ErrorCode == WebExceptionStatus.Success)
            {
                this.DownloadSuccessHandler(pCompletedData, localPath);
            }
            else
            {
                this.DownloadFailHandler(pCompletedData, localPath);
            }
        }

        private void DownloadSuccessHandler(DownloadData pCompletedData, string pLocalFilePath)
        {
            try
            {
                // 为了防止文件正在使用，下载的时候使用.temp后缀
                // 下载成功后再把文件改成.assetbundle后缀。
                if (System.IO.File.Exists(pLocalFilePath))
                {
                    // An older copy at the final path is deleted first, because File.Move throws
                    // when the destination exists.
                    System.IO.File.Delete(pLocalFilePath);
                }

                if (System.IO.File.Exists(pCompletedData.LocalPath))
                {
                    System.IO.File.Move(pCompletedData.LocalPath, pLocalFilePath);
                }
            }
            catch (System.Exception e)
            {
                // 防止文件被占用或者无法替换文件而下载失败
                pCompletedData.ErrorCode = WebExceptionStatus.ConnectFailure;
                // The rename failure is turned into a network error code, so the item takes the
                // same retry path as a failed transfer.
                Debuger.LogError(string.Format("下载完成，修改文件名失败：{0},{1}", pCompletedData.UrlPath, e.ToString()));

                this.DownloadFailHandler(pCompletedData, pLocalFilePath);
                return;
            }

            if (!string.IsNullOrEmpty(pCompletedData.ModuleName))
            {
                // Recording the file in the module's sandbox list makes later FullPath lookups
                // resolve it to the hotfix directory.
                LoaderLocate.GetSandbox(pCompletedData.ModuleName).Add(pCompletedData.FileName);
            }

            this.DownloadAttri.DownloadCompletedOneFile?.Invoke(pCompletedData);
        }

        private void DownloadFailHandler(DownloadData pCompletedData, string pLocalFilePath)
        {
            Debuger.WriteToLogFile(string.Format("下载失败：{0},错误码：{1}", pCompletedData.UrlPath, pCompletedData.ErrorCode), "black");

            // Restores the path without the temp suffix, because the worker appends the suffix
            // again on the next attempt.
            pCompletedData.LocalPath = pLocalFilePath;
            // The failed item goes straight back to the end of the wait queue. AddTotal ignores it
            // there, so the totals stay unchanged.
            this.threadMediator.AddData(pCompletedData);

            // With FailFrequency 3, DownloadFail fires on the third, sixth, ninth and later
            // multiples of failures of the same item.
            if (AppConst.IsNetworkReachable || this.FailedDoNothing)
            {
                // 网络是可达的，但是下载失败了，应该是资源服务器的问题。
                if (pCompletedData.FailCount % this.DownloadAttri.FailFrequency == 0)
                {
                    // 如果下载次数达到频率
                    this.DownloadFail();
                }
            }
            else
            {
                // The network is unreachable and the failure is not yet marked as handled, so the
                // download pauses and the host is asked to retry.
                this.DownloadDisconnect();
            }

        }

        private void ProgressHandler(DownloadingStatisticalProgress pStatisticalProgress)
        {
            // ActualAddBytes resets when read, so each tick adds only the bytes received since the
            // previous tick.
            this.downloadCompletedBytes += pStatisticalProgress.ActualAddBytes;
            this.progressComp = pStatisticalProgress.ProgressByBytes;
            this.compBytes = pStatisticalProgress.CompBytes;
            this.compFile = pStatisticalProgress.CompFileCount;

            // The batch counts as finished only when the mediator found no queued, running or
            // undelivered work and every registered file is counted complete.
            if (pStatisticalProgress.IsThreadWorking == false && pStatisticalProgress.CompFileCount == pStatisticalProgress.TotalFileCount)
            {
                // 全部下载完成
                this.Clear();

                // Clear runs first, so a callback that starts a new Execute is not undone
                // afterwards.
                this.DownloadAttri.DownCompleted?.Invoke();
            }
        }

        /// <summary>
        /// 更新进度.
        /// </summary>
        public void UpdateProgress()
        {
            if (this.DownloadAttri.DownloadCompleteProgress != null)
            {
                this.DownloadAttri.DownloadCompleteProgress(this.progressComp, this.compFile, this.compBytes);
            }
        }





        #region 卡住检测

        // 重置卡主检测
        private void ResetBlock()
        {
            this.lastBlockCheckTime = Time.realtimeSinceStartup;
            this.lastBlockCheckBytes = this.downloadCompletedBytes;
        }

        /// <summary>
        /// 检测是否卡住.
        /// </summary>
        public void CheckBlock()
        {
            // BlockCheckTime is compared against seconds of realtimeSinceStartup.
            bool isTimeout = Time.realtimeSinceStartup - this.lastBlockCheckTime > this.DownloadAttri.BlockCheckTime;
            if (!isTimeout)
            {
                return;
            }

            // Example: with BlockCheckBytes 1024, only 500 new bytes since the last reset counts
            // as blocked.
            bool isBlock = this.downloadCompletedBytes - this.lastBlockCheckBytes < this.DownloadAttri.BlockCheckBytes;

            // The window restarts whether or not a stall was found.
            this.ResetBlock();

            // A paused download is not reported as blocked, so the host callback is not raised
            // twice.
            if (this.downloadState == eDownloadState.Pause)
            {
                return;
            }

            if (isTimeout && isBlock)
            {
                // Pausing first stops new items from starting while the host decides whether to
                // retry.
                this.Pause();

                this.DownloadAttri.DownloadBlock?.Invoke(this.TryAgainHandler);
            }
        }


        #endregion






        #region 超过下载次数

        public void DownloadFail()
        {
            // Without a host callback the threshold is ignored and downloading goes on unpaused.
            if (this.DownloadAttri.DownloadMoreThanCount == null)
            {
                return;
            }

            this.FailedDoNothing = true;

            this.Pause();

            this.DownloadAttri.DownloadMoreThanCount(this.TryAgainHandler);
        }

        #endregion





        #region 下载断开

        // 断开连接（网络是不可达的）：
        // 暂停，并回调DownloadDisconnect
        // 点击DownloadDisconnect方法中的“重试回复”按钮：
        // 重置失败字段并恢复下载。
        public void DownloadDisconnect()
        {
            if (this.DownloadAttri.DownloadDisconnect == null)
            {
                return;
            }

            this.FailedDoNothing = true;

            this.Pause();

            this.DownloadAttri.DownloadDisconnect(this.TryAgainHandler);
        }

        /// <summary>
        /// Given to every host callback. It clears the handled flag and resumes, and resuming also
        /// restarts the stall window.
        /// </summary>
        public void TryAgainHandler()
        {
            this.FailedDoNothing = false;
            this.Resume();
        }

        #endregion
    }
}
