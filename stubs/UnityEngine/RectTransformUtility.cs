// Stand-in for UnityEngine.RectTransformUtility: screen points onto a RectTransform's plane.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// Without a camera (an overlay canvas) world units are screen pixels and the ray runs along z;
        /// with one, the ray goes through the camera.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            var ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -1e5f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            var plane = new Plane(rect.rotation * Vector3.forward, rect.position);
            worldPoint = Vector3.zero;
            if (!plane.Raycast(ray, out float enter)) return false;
            worldPoint = ray.GetPoint(enter);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
