using UnityEngine;

namespace SimCommon
{
    /// <summary>
    /// Unity 扩展
    /// </summary>
    public static class UnityExtend
    {
        /// <summary>
        /// 分量相乘: (a.x*b.x, a.y*b.y, a.z*b.z).
        /// </summary>
        public static Vector3 mul(this Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// 设置层, on the object and, when recursive, on all its descendants.
        /// </summary>
        public static void EX_SetLayer(this GameObject go, string layer, bool recursive)
        {
            int index = LayerMask.NameToLayer(layer);
            go.layer = index;
            if (recursive)
            {
                foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = index;
                }
            }
        }
    }
}
