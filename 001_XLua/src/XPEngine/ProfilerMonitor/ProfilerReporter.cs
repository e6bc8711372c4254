/*
 * Formats profiler report text as Unity rich-text colour tags, with titles in white and contents
 * green when within standard or red otherwise; modules hook their line providers onto the shared
 * reporter delegate.
 */
using System;

namespace XPEngine.ProfilerMonitor
{
    /// <summary>
    /// 性能报告：各模块把自己的一行报告挂到reporter上
    /// </summary>
    public static class ProfilerReporter
    {
        /// <summary>
        /// 报告行（每个回调给出一行）
        /// </summary>
        public static Func<string> reporter;

        /// <summary>
        /// 标题格式
        /// </summary>
        public static string FormatTitle(string title)
        {
            return string.Format("<color=white>{0}</color>", title);
        }

        /// <summary>
        /// 内容格式：达标为绿色，超标为红色
        /// </summary>
        public static string FormatContent(string content, bool isStandard)
        {
            // For example, FormatContent("30", false) gives <color=red>30</color>.
            return string.Format("<color={0}>{1}</color>", isStandard ? "green" : "red", content);
        }
    }
}
