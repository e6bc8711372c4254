/*
 * Coordinates the download worker threads with the main-thread Download class. Workers take items
 * from a locked wait queue through GetData, which hands them out only in the Resume state. They
 * return finished items through AddCompletedData into a locked completed queue. Each UpdateCheck
 * first works out whether any work remains, then delivers at most one completed item to the
 * completion callback, then passes the shared DownloadingStatisticalProgress to the progress
 * callback.
 */
using System.Collections.Generic;
using System.Net;
using XPEngine;

namespace QuasaRo
{

    /// <summary>
    /// 线程管理类.
    /// </summary>
    public class ThreadDownloadMediator : BaseThreadMediator<ThreadDownloadEvent, ThreadDownloadMediator>
    {
        #region 下载状态
        // 下载状态属性
        protected readonly object lockStateObject = new object();
        /// <summary>
        /// Starts as None, so GetData hands out nothing until Resume is called.
        /// </summary>
        private eDownloadState threadState = eDownloadState.None;
        #endregion 下载状态

        #region 等待下载数据
        // 等待下载数据队列属性
        protected readonly object lockWaitDataObject = new object();
        private Queue<DownloadData> queData = new Queue<DownloadData>();
        #endregion 等待下载数据

        #region 完成数据
        protected readonly object lockCompDataObject = new object();
        private Queue<DownloadData> queCompData = new Queue<DownloadData>();
        #endregion




        #region 回调

        private DownloadCompletedOneFileHandler compHandler = null;

        private DownloadCompletedProgressHandler progressHandler = null;



        #endregion


        /// <summary>
        /// Workers write into this object through SetProgress and AddCompletedData. This class sets
        /// only IsThreadWorking on it before handing it to the progress callback.
        /// </summary>
        private DownloadingStatisticalProgress statisticalProgress = new DownloadingStatisticalProgress();

        #region 限速

        /// <summary>
        /// Each worker copies this value when it starts a file, so a change applies from the next
        /// file on.
        /// </summary>
        public long LimitBytes { get; set; } = 0; 

        #endregion


        // 下载失败的最大次数. 大于该次数后，状态会更新为下载成功.
        private int maxFailCount = 99999;

        //
        // 更新接口
        //

        public override bool UpdateCheck()
        {
            // The busy flag is computed before a completed item is dequeued. When the last item is
            // delivered, completion is therefore only reported on the following update.
            this.CheckWorking();

            // One item per call, so five items finishing at once take five updates to deliver.
            this.CheckCompFile();
            this.CheckProgress();

            return true;
        }

        /// <summary>
        /// 查询进度.
        /// </summary>
        private void CheckProgress()
        {
            progressHandler?.Invoke(this.statisticalProgress);
        }

        /// <summary>
        /// 检查完成文件.
        /// </summary>
        private void CheckCompFile()
        {
            DownloadData data = null;

            lock (this.lockCompDataObject)
            {
                if (this.queCompData.Count > 0)
                {
                    data = this.queCompData.Dequeue();
                }
            }

            if (data != null)
            {
                compHandler?.Invoke(data);
            }
        }

        private void CheckWorking()
        {
            // 主要是与线程中 并发 时的判断是否为空的情况.
            // 比如 线程刚下载完一个文件, 它先放入完成队列再置为空闲
            // 所以先判断线程, 最后判断 完成队列, 刚下载完的文件不会漏掉

            // 先判断 等待队列 中还有没有数据
            bool hasData = false;
            lock (this.lockWaitDataObject)
            {
                hasData = this.queData.Count > 0;
            }

            if (hasData)
            {
                // Items still waiting always mean there is work left.
                this.statisticalProgress.IsThreadWorking = true;
                return;
            }

            try
            {
                this.statisticalProgress.IsThreadWorking = false;

                int count = this.listEvent.Count;
                for (int i = 0; i < count; i++)
                {
                    if (this.listEvent[i].IsPlaying())
                    {
                        this.statisticalProgress.IsThreadWorking = true;
                        return;
                    }
                }
            }
            catch
            {
                // listEvent is changed
                this.statisticalProgress.IsThreadWorking = false;
            }

            // 最后判断 完成队列 中还有没有数据
            lock (this.lockCompDataObject)
            {
                hasData = this.queCompData.Count > 0;
            }

            // A finished item that has not been delivered yet still counts as work.
            if (hasData)
            {
                this.statisticalProgress.IsThreadWorking = true;
            }
        }

        // 设置回调.
        public void SetCallback(DownloadCompletedOneFileHandler pCompHandler, DownloadCompletedProgressHandler pProgressHandler)
        {
            this.compHandler = pCompHandler;
            this.progressHandler = pProgressHandler;
        }

        //
        // 设置最大失败次数
        // 当大于这个数的时候就显示为下载成功.
        //
        public void SetMaxFailCount(int pMaxFailCount)
        {
            this.maxFailCount = pMaxFailCount;
        }

        /// <summary>
        /// 加载资源.
        /// </summary>
        public void AddData(DownloadData data)
        {
            if (data == null)
            {
                return;
            }

            // AddTotal registers the file before it is queued, so its size is in the totals before
            // any worker reports progress. A re-added failed item is ignored there.
            this.statisticalProgress.AddTotal(data.FileName, data.TotalBytes);

            lock (this.lockWaitDataObject)
            {
                this.queData.Enqueue(data);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public DownloadData GetData()
        {
            // 暂停
            if (threadState != eDownloadState.Resume)
            {
                // Items stay queued while paused. Running transfers finish, but no new ones start.
                return null;
            }

            lock (this.lockWaitDataObject)
            {
                if (this.queData.Count > 0)
                {
                    return this.queData.Dequeue();
                }
            }

            return null;
        }

        /// <summary>
        /// 暂停.
        /// </summary>
        public void Pause()
        {
            lock (this.lockStateObject)
            {
                this.threadState = eDownloadState.Pause;
            }
        }

        /// <summary>
        /// 回复.
        /// </summary>
        public void Resume()
        {
            lock (this.lockStateObject)
            {
                this.threadState = eDownloadState.Resume;
            }
        }

        /// <summary>
        /// 添加完成项
        /// </summary>
        /// <param name="data"></param>
        public void AddCompletedData(DownloadData data)
        {
            if (data.ErrorCode == WebExceptionStatus.Success)
            {
                this.statisticalProgress.SetCompFile(data.FileName);
            }
            else
            {
                // 下载失败超过多少直接下载成功.
                if (data.FailCount >= this.maxFailCount)
                {
                    data.ErrorCode = WebExceptionStatus.Success;
                    this.statisticalProgress.SetCompFile(data.FileName);
                }
            }

            // The statistics are updated before the item becomes visible in the completed queue.
            lock (this.lockCompDataObject)
            {
                this.queCompData.Enqueue(data);
            }
        }

        public void SetProgress(string fileName, long recvBytes, long actualAddBytes)
        {
            this.statisticalProgress.SetProgress(fileName, recvBytes, actualAddBytes);
        }
    }
}
