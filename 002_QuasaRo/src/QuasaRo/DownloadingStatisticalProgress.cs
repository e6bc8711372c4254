/*
 * Keeps the download counters shared between worker threads and the mediator. AddTotal registers
 * each file's size once. SetProgress and SetCompFile raise each file's received count but never
 * lower it. The properties turn those counters into byte and file ratios. ActualAddBytes is a
 * separate running sum of raw increments that is cleared each time it is read.
 */
using System;
using System.Collections.Generic;

namespace QuasaRo
{
    /// <summary>
    /// Holds one file's expected size and the highest received byte count seen for it so far.
    /// </summary>
    public class DownloadingStatisticalProgressData
    {
        public string FileName = string.Empty;
        public long TotalBytes;
        public long RecvBytes;

        public DownloadingStatisticalProgressData(string pFile, long pTotalBytes)
        {
            this.FileName = pFile;
            this.TotalBytes = pTotalBytes;
            this.RecvBytes = 0;
        }

        /// <summary>
        /// Returns only the growth over the stored value and ignores equal or smaller reports, e.g.
        /// stored 300 and a report of 500 gives 200, and a later report of 400 gives 0.
        /// </summary>
        public long SetRecvBytes (long pRecvBytes)
        {
            if (pRecvBytes <= this.RecvBytes)
            {
                return 0;
            }

            long actualAdd = pRecvBytes - this.RecvBytes;

            this.RecvBytes = pRecvBytes;

            return actualAdd;
        }
    }

    public class DownloadingStatisticalProgress
    {
        // 是否有线程正在工作. 
        public bool IsThreadWorking { get; set; } = false;

        // 缓存。
        private Dictionary<string, DownloadingStatisticalProgressData> dicRecvBytes = new Dictionary<string, DownloadingStatisticalProgressData>();

        // 已经下载的字节.
        private long downloadBytes = 0;

        // 总字节. 
        private long totalBytes = 0;

        // 所有的文件数,
        private int totalFileCount = 0;

        // 已经完成的文件下载.
        private int downloadCompFile = 0;

        // 实际添加的字节数.
        private long actualAddBytes = 0;

        public void SetProgress(string pFile, long pRecvBytes, long actualAddBytes)
        {
            // This is counted even for files never registered with AddTotal, so the stall check
            // sees traffic from every transfer.
            this.actualAddBytes += actualAddBytes;

            if (this.dicRecvBytes.ContainsKey(pFile) == false)
            {
                return;
            }

            // A retried file starts again from small values, and SetRecvBytes ignores them until
            // they pass the earlier high mark, so CompBytes does not count those bytes twice.
            long addByte = this.dicRecvBytes[pFile].SetRecvBytes(pRecvBytes);
            this.downloadBytes += addByte;
        }

        public void SetCompFile(string pFile)
        {
            if (this.dicRecvBytes.ContainsKey(pFile) == false)
            {
                return;
            }

            this.downloadCompFile++;

            var data = this.dicRecvBytes[pFile];
            // Completion tops the file up to its full TotalBytes, covering any final bytes that no
            // progress event reported.
            long addByte = data.SetRecvBytes(data.TotalBytes);

            this.downloadBytes += addByte;
        }

        public void AddTotal(string pFile, long pTotalBytes)
        {
            if (this.dicRecvBytes.ContainsKey(pFile))
            {
                // A file re-queued after a failure is already registered, so the totals are not
                // inflated.
                return;
            }

            this.totalFileCount++;
            this.totalBytes += pTotalBytes;

            this.dicRecvBytes.Add(pFile, new DownloadingStatisticalProgressData(pFile, pTotalBytes));
        }

        //按字节计算的进度.
        public float ProgressByBytes
        {
            get
            {
                if (this.totalBytes == 0)
                {
                    return 0;
                }

                // Clamped to the range 0 to 1, e.g. 750 of 1000 bytes gives 0.75.
                return Math.Max(Math.Min((float)this.downloadBytes / this.totalBytes, 1.0f), 0.0f);
            }
        }

        //按文件计算的进度.
        public float ProgressByFile
        {
            get
            {
                if (this.totalFileCount == 0)
                {
                    return 0;
                }

                return Math.Max(Math.Min((float)this.downloadCompFile / this.totalFileCount, 1.0f), 0.0f);
            }
        }

        // 已经完成的文件数量
        public int CompFileCount { get { return this.downloadCompFile; } }

        // 文件总数量
        public int TotalFileCount { get { return this.totalFileCount; } }

        // 已经实际下载的字节数
        public long CompBytes { get { return this.downloadBytes; } }

        // 返回实际添加的字节数据
        public long ActualAddBytes
        {
            get
            {
                // Reading is destructive: a second read right after the first returns 0.
                long count = this.actualAddBytes;
                this.actualAddBytes = 0;
                return count;
            }
        }
    }
}
