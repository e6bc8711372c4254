using System;
using System.Collections.Generic;

namespace XPEngine
{
    /// <summary>
    /// 线程管理: one mediator per type, whose UpdateCheck runs every frame on the main thread.
    /// </summary>
    public static class ThreadManager
    {
        /// <summary>
        /// 最大线程数: the processor count.
        /// </summary>
        public static readonly int MaxThreadCount = Environment.ProcessorCount;

        private static readonly List<IThreadMediator> mediators = new List<IThreadMediator>();

        /// <summary>
        /// 创建: replaces the mediator of that type; start starts its threads at once.
        /// </summary>
        public static T Create<T>(bool start) where T : IThreadMediator, new()
        {
            Remove<T>();
            T mediator = new T();
            mediators.Add(mediator);
            // Registered anew, since clearing the scene drops the Updater's callbacks.
            Updater.RemoveUpdate(OnUpdate);
            Updater.AddUpdate(OnUpdate);
            if (start)
            {
                mediator.Start();
            }
            return mediator;
        }

        /// <summary>
        /// 移除: stops the mediator of that type; it may be called from that mediator's UpdateCheck.
        /// </summary>
        public static void Remove<T>() where T : IThreadMediator
        {
            Remove(mediators.Find(m => m is T));
        }

        private static void Remove(IThreadMediator mediator)
        {
            if (mediator != null && mediators.Remove(mediator))
            {
                mediator.Stop();
            }
        }

        private static void OnUpdate()
        {
            foreach (IThreadMediator mediator in mediators.ToArray())
            {
                if (mediators.Contains(mediator) && !mediator.UpdateCheck())
                {
                    Remove(mediator);
                }
            }
        }
    }
}
