/*
 * Downloads files on a worker thread. On each OnUpdate it either watches the running transfer for
 * a stall or pulls the next DownloadData from the mediator and starts it. Download writes to
 * LocalPath plus the .temp suffix through an async WebClientEx. Progress callbacks feed the
 * mediator's statistics and apply an optional per-second byte cap. The completion callback checks
 * the file length against Content-Length, counts failures, queues the item as completed and frees
 * the thread. A lock shared by all instances serialises work on the file system.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using XPEngine;

namespace QuasaRo
{
    public class ThreadDownloadEvent : BaseThreadEvent
    {
        // 下载的文件名后缀
        public const string TEMP_DOWN_NAME = ".temp";

        /// <summary>
        /// Volatile because the WebClient callback writes it on another thread, while this worker
        /// and the mediator read it.
        /// </summary>
        private volatile eThreadState threadState = eThreadState.None;

        private WebClientEx webClient = null;

        private DownloadData downloadData = null;

        /// <summary>
        /// Counts worker updates while a transfer runs, together with the bytes received in that
        /// span.
        /// </summary>
        private TimeoutCheck timeoutCheck = new TimeoutCheck();

        private ThreadDownloadMediator mediator = null;

        //---------------------------------------
        // 限速
        //---------------------------------------
        private DateTime limitTime = DateTime.Now;

        /// <summary>
        /// The per-second cap is copied from the mediator at the start of each file.
        /// </summary>
        private long limitBytes = 0;

        /// <summary>
        /// Holds the last cumulative BytesReceived, so each progress event can be turned into an
        /// increment.
        /// </summary>
        private long limitRangeBytes = 0;

        /// <summary>
        /// Counts the bytes received in the current one-second throttle window. It is not cleared
        /// between files.
        /// </summary>
        private long accRangeBytes = 0;
        //---------------------------------------

        private enum eThreadState
        {
            None = 0,
            Downloading = 1,
        }

        public override void SetMediator(IThreadMediator mediator)
        {
            this.mediator = mediator as ThreadDownloadMediator;
        }

        /// <summary>
        /// The mediator's CheckWorking uses this to decide whether any work is still running.
        /// </summary>
        public override bool IsPlaying()
        {
            return this.threadState == eThreadState.Downloading;
        }

        public override void Begin()
        {
            base.Begin();
        }

        public override void End()
        {
            base.End();
        }

        public override void Reset()
        {
            try
            {
                if (this.downloadData != null)
                {
                    // Marks the current item as failed before cancelling the transfer.
                    this.downloadData.ErrorCode = WebExceptionStatus.ConnectFailure;
                }

                if (this.webClient != null)
                {
                    this.timeoutCheck.ResetTimeout();
                    this.webClient.CancelAsync();
                }
            }
            catch (Exception e)
            {
                ThreadUpdater.LogError(string.Format("线程重置失败!{0}", e.ToString()));
            }
            base.Reset();
        }

        public override void OnUpdate()
        {
            // While a transfer runs, the thread only ticks the stall counter.
            if (this.threadState == eThreadState.Downloading)
            {
                if (this.timeoutCheck.IsTimeout())
                {
                    this.Timeout();
                }
                return;
            }

            // Returns null while the mediator is paused or its queue is empty.
            this.downloadData = this.mediator.GetData();
            if (this.downloadData == null)
            {
                return;
            }

            this.Download();
            base.OnUpdate();
        }

        private static readonly object lockObject = new object();

        // 执行下载
        private void Download()
        {
            if (this.downloadData == null)
            {
                return;
            }

            // Set before the transfer starts, so the mediator counts this thread as busy at once.
            this.threadState = eThreadState.Downloading;

            this.limitBytes = this.mediator.LimitBytes;
            // The new WebClient counts BytesReceived from zero, so the increment baseline restarts
            // as well.
            this.limitRangeBytes = 0;

            // 为防止下载出问题
            // 所有下载的文件名后面都带上了一个 “.temp”，
            // 等下载完成后再把 “.temp” 给移除
            this.downloadData.LocalPath += TEMP_DOWN_NAME;

            //-----------------------------------------------------------------------------------------------------------
            string dir = Path.GetDirectoryName(this.downloadData.LocalPath);
            // The lock is static because several workers may create the same directories or delete
            // files in the same tree at once.
            lock (lockObject)
            {
                try
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    // A temp file left by an earlier attempt is deleted before the new transfer
                    // starts.
                    if (File.Exists(this.downloadData.LocalPath))
                    {
                        File.Delete(this.downloadData.LocalPath);
                    }
                }
                catch
                {
                    // A file sitting where a directory should be makes CreateDirectory fail. The
                    // loop walks up at most ten levels, stops at SandboxDir, and deletes the first
                    // such file, e.g. for .../a/b where a is a file it checks b, then deletes a.
                    string temp = dir.Replace("\\", "/");

                    // 看看上层目录是不是有文件 有的话 就删除
                    for (int i = 0; i < 10; i++)
                    {
                        if (temp.Equals(AppConst.SandboxDir))
                        {
                            break;
                        }

                        if (File.Exists(temp))
                        {
                            File.Delete(temp);
                            break;
                        }
                        temp = Path.GetDirectoryName(temp).Replace("\\", "/");
                    }

                    // Second attempt, now that the blocking file is gone.
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    if (File.Exists(this.downloadData.LocalPath))
                    {
                        File.Delete(this.downloadData.LocalPath);
                    }
                }
            }
            //-----------------------------------------------------------------------------------------------------------

            this.timeoutCheck.Checking();

            this.webClient = new WebClientEx();
            // A Timeout of 0 makes WebClientEx set no request timeout.
            this.webClient.Timeout = this.downloadData.Timeout;
            this.webClient.DownloadProgressChanged += this.DownloadProgressChangedEventHandler;
            this.webClient.DownloadFileCompleted += this.CompletedEventHandler;
            // LocalPath is passed as UserState, so the completion handler knows which file to
            // check or delete.
            this.webClient.DownloadFileAsync(new Uri(this.downloadData.UrlPath), this.downloadData.LocalPath, this.downloadData.LocalPath);
        }

        private void DownloadProgressChangedEventHandler(object sender, DownloadProgressChangedEventArgs e)
        {
            // BytesReceived is cumulative, e.g. reports of 4096 and then 10240 give increments of
            // 4096 and 6144.
            long actualAddBytes = e.BytesReceived - this.limitRangeBytes;
            this.limitRangeBytes = e.BytesReceived;
            if (actualAddBytes > 0)
            {
                // Only real growth counts toward the stall span.
                this.timeoutCheck.AddBytes(actualAddBytes);
            }

            // bytesReceived 和 totalBytesToReceive 是相当于从开始下载到现在一共下载的和总共的.
            // CurBytes 和 TotalBytes 只是单次更新下载情况，不能用于下载进度.
            Thread.Sleep(1);

            if (this.limitBytes > 0)
            {
                this.accRangeBytes += actualAddBytes;
                int ms = GetRangeTimeMs(this.limitTime, DateTime.Now);
                // Example: with a limit of 100000, a window 300 ms old and 120000 bytes counted,
                // the thread sleeps 700 ms and the window restarts.
                if (ms < 1000 && this.accRangeBytes > this.limitBytes)
                {
                    Thread.Sleep(1000 - ms);
                }

                // The window also restarts once a full second has passed, even while under the
                // limit.
                bool isResetTimeAndByte = ms >= 1000 || this.accRangeBytes > this.limitBytes;

                if (isResetTimeAndByte)
                {
                    this.accRangeBytes = 0;
                    this.limitTime = DateTime.Now;
                }
            }

            // A progress report can come on a pool thread after the download has completed and been cleared.
            DownloadData data = this.downloadData;
            if (data != null)
            {
                // Passes the cumulative count, which feeds per-file progress, and the increment,
                // which feeds the stall check.
                this.mediator.SetProgress(data.FileName, e.BytesReceived, actualAddBytes);
            }
        }

        private int GetRangeTimeMs(DateTime lastTime, DateTime curTime)
        {
            // 本地时间往回调时，间隔按0算
            return Math.Max(0, (int)(curTime - lastTime).TotalMilliseconds);
        }

        private void CompletedEventHandler(object sender, AsyncCompletedEventArgs e)
        {
            if (this.downloadData == null)
            {
                return;
            }

            string localPath = (string)e.UserState;
            // A non-null error is cast to WebException. A success must still pass the length check
            // below.
            WebExceptionStatus errorCode = e.Error == null ? WebExceptionStatus.Success : ((WebException)e.Error).Status;

            if (errorCode == WebExceptionStatus.Success)
            {
                WebClient web = sender == null ? null : (WebClient)sender;

                errorCode = this.DownloadSuccess(localPath, web);
            }
            else
            {
                this.DownloadFail(localPath);
            }

            // The item goes out with its final status. FailCount rises only on failure, and that
            // count drives the frequency callbacks and the mediator's maximum-fail rule.
            this.downloadData.ErrorCode = errorCode;
            if (errorCode != WebExceptionStatus.Success)
            {
                this.downloadData.FailCount++;
            }
            // Enqueued before ResetState frees the thread, the order that the mediator's busy
            // check depends on.
            this.mediator.AddCompletedData(this.downloadData);

            this.ResetState();
        }

        private void DownloadFail(string localPath)
        {
            try
            {
                lock (lockObject)
                {
                    if (File.Exists(localPath))
                    {
                        // Deletes the partial temp file, so the next attempt starts from an empty
                        // file.
                        File.Delete(localPath);
                    }
                }
            }
            catch (Exception e)
            {
                ThreadUpdater.LogError(string.Format("    下载文件失败报错：threadID={0},{1}", Thread.CurrentThread.ManagedThreadId, e.ToString()));
            }
        }

        /// <summary>
        /// Returns success only when Content-Length is present, parses as a number and equals the
        /// written file's length. A response without that header counts as a failure.
        /// </summary>
        private WebExceptionStatus DownloadSuccess(string localPath, WebClient web)
        {
            if (web == null)
            {
                return WebExceptionStatus.ConnectFailure;
            }

            WebExceptionStatus errorCode = WebExceptionStatus.Success;

            lock (lockObject)
            {
                try
                {
                    using (Stream pFile = File.OpenRead(localPath))
                    {
                        bool isEqual = false;
                        if (web != null)
                        {
                            WebHeaderCollection headers = web.ResponseHeaders;
                            if (headers != null)
                            {
                                long contentLength = 0;
                                string strContentLength = headers.Get("Content-Length");
                                if (long.TryParse(strContentLength, out contentLength))
                                {
                                    //上字节数比较 一样说明没问题
                                    isEqual = pFile.Length == contentLength;
                                }
                            }
                        }

                        if (!isEqual)
                        {
                            errorCode = WebExceptionStatus.ConnectFailure;
                        }

                        pFile.Close();
                    }
                }
                catch (Exception e)
                {
                    errorCode = WebExceptionStatus.ConnectFailure;
                    ThreadUpdater.LogError(string.Format("   检测文件是否完整出错：threadID={0},{1}", Thread.CurrentThread.ManagedThreadId, e.ToString()));
                }
            }

            return errorCode;
        }

        // 置空状态
        private void ResetState()
        {
            // Stops stall counting, so an idle thread is not reported as timed out.
            this.timeoutCheck.ResetTimeout();

            this.downloadData = null;
            if (this.webClient != null)
            {
                this.webClient.Dispose();
                this.webClient = null;
            }
            // 最后才置为空闲，否则线程可能已开始下一个下载，它的数据和webClient又被置空
            this.threadState = eThreadState.None;
        }

        /// <summary>
        /// Stops stall counting and cancels the transfer. The WebClient's completion callback then
        /// hands the item back and frees the thread.
        /// </summary>
        private void Timeout()
        {
            this.timeoutCheck.ResetTimeout();

            // 完成回调可能在别的线程同时置空这两个字段
            WebClientEx client = this.webClient;
            if (client != null)
            {
                ThreadUpdater.WriteLogFile(string.Format("    手动Timeout:{0}", this.downloadData?.UrlPath));
                client.CancelAsync();
            }
        }
    }
}
