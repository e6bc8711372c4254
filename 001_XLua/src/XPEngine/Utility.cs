namespace XPEngine
{
    /// <summary>
    /// 通用设置
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 默认音量
        /// </summary>
        public const float DEFAULT_VOLUME = 1f;

        /// <summary>
        /// 编辑器调试: true gives the editor's SDK proxy instead of the device's.
        /// </summary>
        public static bool EDITOR_DEBUG = false;
    }
}
