namespace XPEngine
{
    /// <summary>
    /// 线程事件: the work of one worker thread, which calls OnUpdate over and over.
    /// </summary>
    public abstract class BaseThreadEvent
    {
        public abstract void SetMediator(IThreadMediator mediator);

        public virtual bool IsPlaying()
        {
            return false;
        }

        /// <summary>
        /// 线程开始, on the worker thread.
        /// </summary>
        public virtual void Begin()
        {
        }

        /// <summary>
        /// 线程结束, on the worker thread.
        /// </summary>
        public virtual void End()
        {
        }

        /// <summary>
        /// 重置, when the mediator stops.
        /// </summary>
        public virtual void Reset()
        {
        }

        public virtual void OnUpdate()
        {
        }
    }
}
