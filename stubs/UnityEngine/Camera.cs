// Stand-in for UnityEngine.Camera: orthographic and perspective projection over the settable Screen size; no drawing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.gameObjects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        /// <summary>The Screen's width over its height.</summary>
        public float aspect => (float)pixelWidth / pixelHeight;

        public int pixelWidth => Screen.width;

        public int pixelHeight => Screen.height;

        /// <summary>Half the view's height at the given distance in front of the camera.</summary>
        private float HalfHeight(float distance) =>
            orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        /// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z), halfWidth = halfHeight * aspect;
            return new Vector3((local.x / halfWidth + 1) * 0.5f * pixelWidth, (local.y / halfHeight + 1) * 0.5f * pixelHeight, local.z);
        }

        /// <summary>The world point at the screen pixel, position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeight(position.z);
            var local = new Vector3((position.x / pixelWidth * 2 - 1) * halfHeight * aspect, (position.y / pixelHeight * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>A ray from the near plane through the screen pixel.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }
    }
}
