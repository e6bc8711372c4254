using System;
using System.IO;
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class Debuger
    {
        /// <summary>
        /// Guards the log file; WriteToLogFile may be called from several threads.
        /// </summary>
        private static readonly object fileLock = new object();

        /// <summary>
        /// 日志文件, under the persistent data folder.
        /// </summary>
        private static string LogFilePath => Path.Combine(Application.persistentDataPath, "Log.txt");

        /// <summary>
        /// 输出日志
        /// </summary>
        public static void Log(string msg)
        {
            Debug.Log(msg);
        }

        /// <summary>
        /// 输出警告
        /// </summary>
        public static void LogWarning(string msg)
        {
            Debug.LogWarning(msg);
        }

        /// <summary>
        /// 输出错误
        /// </summary>
        public static void LogError(string msg)
        {
            Debug.LogError(msg);
        }

        /// <summary>
        /// 输出错误, formatted as string.Format does.
        /// </summary>
        public static void LogError(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }

        /// <summary>
        /// 写入日志文件: appends one line with the time and the message in a colour tag.
        /// </summary>
        public static void WriteToLogFile(string msg, string color)
        {
            string line = string.Format("[{0:yyyy-MM-dd HH:mm:ss}] <color={1}>{2}</color>{3}", DateTime.Now, color, msg, Environment.NewLine);
            lock (fileLock)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.AppendAllText(LogFilePath, line);
            }
        }
    }
}
