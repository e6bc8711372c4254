using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 输入工具
    /// </summary>
    public static class InputUtil
    {
        /// <summary>
        /// 是否刚按下: true on the frame a press starts (a touch arrives as the primary mouse
        /// button), with its screen position.
        /// </summary>
        public static bool IsTouchdown(out Vector3 position)
        {
            position = Input.mousePosition;
            return Input.GetMouseButtonDown(0);
        }
    }
}
