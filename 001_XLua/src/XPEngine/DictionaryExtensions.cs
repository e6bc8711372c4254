/*
 * Calls an action once on each value of a dictionary, keys ignored.
 */
using System;
using System.Collections.Generic;

namespace XPEngine
{
    /// <summary>
    /// 字典扩展
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// 遍历所有值
        /// </summary>
        public static void TraversalValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, Action<TValue> action)
        {
            // Adding a key from inside action makes this enumeration throw.
            foreach (TValue value in dic.Values)
            {
                action(value);
            }
        }
    }
}
