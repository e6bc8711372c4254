namespace XPEngine
{
    /// <summary>
    /// 线程中介: owns the worker threads of its events; ThreadManager polls it on the main thread.
    /// </summary>
    public interface IThreadMediator
    {
        void Start();

        void Stop();

        /// <summary>
        /// Called every frame on the main thread; false stops the polling.
        /// </summary>
        bool UpdateCheck();
    }
}
