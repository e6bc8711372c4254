/*
 * Queues break-resume parse requests for ThreadLoadBreakResumeEvent and returns the results to
 * whoever asked. SetActionCallBack enqueues a path and callback, and the event takes that request
 * with GetData. The event posts it back with SetParseData, and UpdateCheck then runs each callback
 * with the parsed dictionary, or with null when the file was missing. Both queues are guarded by
 * lockWaitObject, and one LoadBreakResumeData object carries a request through every step.
 */
namespace QuasaRo
{
    using System.Collections.Generic;
    using XPEngine;

    /// <summary>
    /// One request: the input path and callback set by the caller, plus parseData, which the event
    /// fills in.
    /// </summary>
    public class LoadBreakResumeData
    {
        public string filePath;
        public System.Action<Dictionary<string, string>> actionCallBack;
        public Dictionary<string, string> parseData;

        public LoadBreakResumeData(string filePath, System.Action<Dictionary<string, string>> actionCallBack)
        {
            this.filePath = filePath;
            this.actionCallBack = actionCallBack;
        }
    }

    /// <summary>
    /// 解析断点续块数据
    /// </summary>
    public class ThreadLoadBreakResumeMediator : XPEngine.BaseThreadMediator<ThreadLoadBreakResumeEvent, ThreadLoadBreakResumeMediator>
    {
        protected readonly object lockWaitObject = new object();
        private Queue<LoadBreakResumeData> queWaitParse = new Queue<LoadBreakResumeData>();
        protected readonly object lockCompObject = new object();
        private Queue<LoadBreakResumeData> queCompData = new Queue<LoadBreakResumeData>();

        public override void Stop()
        {
            lock (lockWaitObject)
            {
                // Only pending requests are dropped here; results that were already parsed stay
                // queued and are delivered by the next UpdateCheck.
                queWaitParse.Clear();
            }
            base.Stop();
        }

        public override bool UpdateCheck()
        {
            lock (lockWaitObject)
            {
                // Count is read once, so results posted while callbacks run are left for the next
                // pass. The callbacks run while the lock is held.
                var size = queCompData.Count;
                for (int i = 0; i < size; i++)
                {
                    var data = queCompData.Dequeue();
                    if (data != null)
                    {
                        data.actionCallBack?.Invoke(data.parseData);
                    }
                }
            }

            // Always returns true, whether or not anything was delivered.
            return true;
        }

        /// <summary>
        /// 设置地址和回调
        /// </summary>
        public void SetActionCallBack(string filePath, System.Action<Dictionary<string, string>> actionCallBack)
        {
            lock (lockWaitObject)
            {
                queWaitParse.Enqueue(new LoadBreakResumeData(filePath, actionCallBack));
            }
        }

        public LoadBreakResumeData GetData()
        {
            lock (lockWaitObject)
            {
                if (queWaitParse.Count == 0)
                {
                    return null;
                }
                else
                {
                    return queWaitParse.Dequeue();
                }
            }
        }

        public void SetParseData(LoadBreakResumeData pData)
        {
            lock (lockWaitObject)
            {
                queCompData.Enqueue(pData);
            }
        }
    }
}
