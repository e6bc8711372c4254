namespace XPEngine
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 去掉尾部的"(Clone)", which Instantiate adds to a copy's name.
        /// </summary>
        public static string RemoveTailString(this string str)
        {
            const string tail = "(Clone)";
            return str.EndsWith(tail) ? str.Substring(0, str.Length - tail.Length) : str;
        }
    }
}
