// Stand-in for UnityEngine.Rendering.GraphicsSettings, RenderPipelineAsset and GraphicsDeviceType: holds the pipeline asset in use; nothing renders.
namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Null,
    }

    public class RenderPipelineAsset : Object { }

    public static class GraphicsSettings
    {
        public static RenderPipelineAsset renderPipelineAsset { get; set; }
    }
}
