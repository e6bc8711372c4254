namespace XPEngine
{
    /// <summary>
    /// 线程日志: what worker and thread-pool threads may log; both outputs are safe across threads.
    /// </summary>
    public static class ThreadUpdater
    {
        /// <summary>
        /// 线程中输出错误
        /// </summary>
        public static void LogError(string msg)
        {
            UnityEngine.Debug.LogError(msg);
        }

        /// <summary>
        /// 线程中写入日志文件
        /// </summary>
        public static void WriteLogFile(string msg)
        {
            Debuger.WriteToLogFile(msg, "black");
        }
    }
}
