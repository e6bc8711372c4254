using System;
using System.Collections.Generic;
using System.Threading;

namespace XPEngine
{
    /// <summary>
    /// 线程中介基类: ThreadCount events, each run by its own worker thread.
    /// </summary>
    public abstract class BaseThreadMediator<TEvent, TMediator> : IThreadMediator
        where TEvent : BaseThreadEvent, new()
        where TMediator : BaseThreadMediator<TEvent, TMediator>
    {
        /// <summary>
        /// 线程间隔(毫秒) between two OnUpdate calls of a worker.
        /// </summary>
        private const int SLEEP_MS = 10;

        protected List<TEvent> listEvent = new List<TEvent>();

        private CancellationTokenSource running;

        /// <summary>
        /// 线程数量
        /// </summary>
        public uint ThreadCount { get; set; } = 1;

        /// <summary>
        /// 开始: creates the events and starts one worker thread for each.
        /// </summary>
        public void Start()
        {
            if (running != null)
            {
                return;
            }
            running = new CancellationTokenSource();
            CancellationToken token = running.Token;
            for (uint i = 0; i < ThreadCount; i++)
            {
                TEvent threadEvent = new TEvent();
                threadEvent.SetMediator(this);
                listEvent.Add(threadEvent);
                new Thread(() => Run(threadEvent, token)) { IsBackground = true, Name = typeof(TMediator).Name }.Start();
            }
        }

        private static void Run(TEvent threadEvent, CancellationToken token)
        {
            try
            {
                threadEvent.Begin();
                while (!token.IsCancellationRequested)
                {
                    threadEvent.OnUpdate();
                    token.WaitHandle.WaitOne(SLEEP_MS);
                }
                threadEvent.End();
            }
            catch (Exception e)
            {
                // As in the engine, an exception ends only its own thread.
                ThreadUpdater.LogError(e.ToString());
            }
        }

        /// <summary>
        /// 停止: ends the worker threads and resets the events.
        /// </summary>
        public virtual void Stop()
        {
            if (running == null)
            {
                return;
            }
            running.Cancel();
            running = null;
            foreach (TEvent threadEvent in listEvent)
            {
                threadEvent.Reset();
            }
            listEvent.Clear();
        }

        public virtual bool UpdateCheck()
        {
            return true;
        }
    }
}
