// Stand-in for the Universal pipeline's per-camera data: render type, overlay camera stack and post-processing switch, held as set.
using System.Collections.Generic;

namespace UnityEngine.Rendering.Universal
{
    public enum CameraRenderType
    {
        Base,
        Overlay,
    }

    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public CameraRenderType renderType;

        public List<Camera> cameraStack = new List<Camera>();

        public bool renderPostProcessing;
    }

    public static class CameraExtensions
    {
        /// <summary>The camera's pipeline data, added to its GameObject on first use.</summary>
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera)
        {
            var data = camera.GetComponent<UniversalAdditionalCameraData>();
            return data != null ? data : camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
        }
    }
}
