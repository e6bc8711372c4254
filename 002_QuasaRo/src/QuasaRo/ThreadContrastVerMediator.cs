/*
 * Passes results computed by its paired ThreadContrastVerEvent back to the caller through two
 * callbacks. The producer first stores the leftover data with SetSurp, then the needed-download
 * list with SetNeedDownload. The volatile flag set there is what publishes both. UpdateCheck polls
 * that flag; once it is set, it invokes the leftover callback and then the download callback, and
 * returns false. The public properties carry inputs and options for that work and are not read
 * inside this class.
 */
namespace QuasaRo
{
    using System.Collections.Generic;
    using XPEngine;
    using UnityEngine;

    public class ThreadContrastVerMediator : XPEngine.BaseThreadMediator<ThreadContrastVerEvent, ThreadContrastVerMediator>
    {
        public int CurResPackageIndex { get; set; }

        public List<HashSet<string>> SandBoxRes { get; set; }

        public bool CanParseLocal { get; set; }

        public bool CanParseSvr { get; set; }

        public bool CanParseBreakResume { get; set; }

        public Dictionary<string, string> DicBreakResume { get; set; }

        /// <summary>
        /// The volatile write to this flag comes after the data fields, so a reader that sees true
        /// also sees the data written before it.
        /// </summary>
        private volatile bool isComp = false;
        private long totalNeedBytes = 0;
        private List<DownloadData> needDownloadData;

        public override void Stop()
        {
            base.Stop();
        }

        private System.Action<long, List<DownloadData>> needDownloadCallback;
        private Dictionary<int, List<DownloadData>> dicSurpData;
        private Dictionary<string, DownloadData> svrData;
        private System.Action<Dictionary<int, List<DownloadData>>, Dictionary<string, DownloadData>> surpCallback;

        public override bool UpdateCheck()
        {
            var isRes = isComp;
            if (isRes)
            {
                // Leftover data is delivered before the download list, so a listener on the second
                // callback can rely on the first having already run.
                surpCallback?.Invoke(dicSurpData, svrData);
                needDownloadCallback?.Invoke(totalNeedBytes, needDownloadData);
            }
            // Returns false once the callbacks have fired and true while the result is still
            // pending.
            return !isRes;
        }

        /// <summary>
        /// 设置需要下载数据时回调
        /// </summary>
        public void SetNeedDownloadCallBack(System.Action<long, List<DownloadData>> pNeedDownloadCallback)
        {
            needDownloadCallback = pNeedDownloadCallback;
        }

        /// <summary>
        /// 设置残留数据回调
        /// </summary>
        public void SetSurpCallBack(System.Action<Dictionary<int, List<DownloadData>>,
            Dictionary<string, DownloadData>> pSurpCallback)
        {
            surpCallback = pSurpCallback;
        }

        /// <summary>
        /// Setting isComp here is what releases the callbacks, so it is written after the data.
        /// SetSurp must therefore be called before this, or the leftover-data callback receives
        /// nulls.
        /// </summary>
        public void SetNeedDownload(long pBytes, List<DownloadData> pAllRes)
        {
            totalNeedBytes = pBytes;
            needDownloadData = pAllRes;
            isComp = true;
        }

        public void SetSurp(Dictionary<int, List<DownloadData>> pDicSurpData,
            Dictionary<string, DownloadData> pSvrData)
        {
            dicSurpData = pDicSurpData;
            svrData = pSvrData;
        }
    }
}
