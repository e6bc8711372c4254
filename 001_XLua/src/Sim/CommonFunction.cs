using UnityEngine;

namespace Sim
{
    public static class CommonFunction
    {
        /// <summary>
        /// 是否单指触摸: one touch, or, with no touch, the left mouse button held or released this frame.
        /// Writes the touch's screen position.
        /// </summary>
        public static bool IsSingleTouch(ref Vector3 screenPos)
        {
            if (Input.touchCount == 1)
            {
                screenPos = Input.touches[0].position;
                return true;
            }
            if (Input.touchCount == 0 && (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)))
            {
                screenPos = Input.mousePosition;
                return true;
            }
            return false;
        }

        public static Ray SimScreenPointToRay(Camera camera, Vector3 screenPos)
        {
            return camera.ScreenPointToRay(screenPos);
        }

        public static Vector3 SimScreenToWorldPoint(Camera camera, Vector3 screenPos)
        {
            return camera.ScreenToWorldPoint(screenPos);
        }
    }
}
