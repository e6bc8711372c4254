/*
 * Puts a transform back on its parent's origin, unrotated and at scale 1, so its world values then
 * follow the parent alone.
 */
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// Transform 扩展
    /// </summary>
    public static class TransformExtensions
    {
        /// <summary>
        /// 重置本地位置、旋转和缩放
        /// </summary>
        public static void Reset(this Transform trans)
        {
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }
    }
}
