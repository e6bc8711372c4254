/*
 * Hands UnzipData from producers to ThreadUnzipEvent and reports extraction progress back through
 * two callbacks. AddData and GetData share a lock-guarded queue. The event raises the file and
 * byte counters and calls CompOne once per archive. UpdateCheck passes the running totals to the
 * progress callback on every call, and passes the archive count to the completion callback once
 * for each time the flag was raised. Stop empties the queue, drops both callbacks and zeroes every
 * counter.
 */
namespace QuasaRo
{
    using System;
    using System.Collections.Generic;
    using XPEngine;

    /// <summary>
    /// 解压线程通讯
    /// </summary>
    public class ThreadUnzipMediator : XPEngine.BaseThreadMediator<ThreadUnzipEvent, ThreadUnzipMediator>
    {
        Queue<UnzipData> queWait = new Queue<UnzipData>();
        protected readonly object lockObject = new object();

        /// <summary>
        /// 添加解压数据
        /// </summary>
        public void AddData(UnzipData data)
        {
            // Null or empty payloads are logged and not queued, so GetData only yields archives
            // with bytes.
            if (data == null || data.bytes == null || data.bytes.Length == 0)
            {
                Debuger.LogError(string.Format("解压数据不正确:{0}", data?.tarPath));
                return;
            }

            lock (lockObject)
            {
                queWait.Enqueue(data);
            }
            Debuger.WriteToLogFile(string.Format("添加一个解压队列数据"), "black");
        }

        #region 进度和完成回调
        private System.Action<int, long> actionProgress;
        private System.Action<int> actionComp;

        /// <summary>
        /// The first callback receives finished files and bytes; the second receives the number of
        /// archives finished so far.
        /// </summary>
        public void SetCallBack(System.Action<int, long> actionProgress, System.Action<int> actionComp)
        {
            this.actionProgress = actionProgress;
            this.actionComp = actionComp;
        }

        public override void Stop()
        {
            lock (lockObject)
            {
                queWait.Clear();
                hasCompUnzip = false;
            }
            actionProgress = null;
            actionComp = null;
            compFileCount = 0;
            comBytes = 0;
            curCompZipNum = 0;
            base.Stop();
        }

        /// <summary>
        /// These totals run from the last Stop and are summed across all archives, not reset per
        /// archive.
        /// </summary>
        int compFileCount;
        long comBytes;
        int curCompZipNum;
        bool hasCompUnzip;

        /// <summary>
        /// 更新各种进度
        /// </summary>
        public override bool UpdateCheck()
        {
            //更新完成解压文件数
            actionProgress?.Invoke(compFileCount, comBytes);
            //更新完成一个块
            if (HasCompUnzip)
            {
                // HasCompUnzip clears the flag as it reads it, so two CompOne calls between checks
                // produce one callback carrying 2.
                actionComp?.Invoke(curCompZipNum);
            }
            return true;
        }

        /// <summary>
        /// 完成解压一个文件
        /// </summary>
        public void AddCompOneFile()
        {
            compFileCount++;
        }

        /// <summary>
        /// 添加解压文件字节数
        /// </summary>
        public void AddCompBytes(long addBytes)
        {
            comBytes += addBytes;
        }
        #endregion


        public UnzipData GetData()
        {
            lock (lockObject)
            {
                if (queWait.Count == 0)
                {
                    return null;
                }
                else
                {
                    return queWait.Dequeue();
                }
            }
        }

        public void CompOne()
        {
            // The count is raised before the flag, so the completion callback's number already
            // includes this archive.
            curCompZipNum++;
            HasCompUnzip = true;
        }

        /// <summary>
        /// The getter reads and resets the flag inside one lock, so a CompOne that sets it cannot
        /// slip between the read and the clear.
        /// </summary>
        private bool HasCompUnzip
        {
            get
            {
                lock (lockObject)
                {
                    var res = hasCompUnzip;
                    hasCompUnzip = false;
                    return res;
                }
            }
            set
            {
                lock (lockObject)
                {
                    hasCompUnzip = value;
                }
            }
        }
    }
}
