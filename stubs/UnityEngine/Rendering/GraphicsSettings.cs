// Stand-in for UnityEngine.Rendering.GraphicsSettings and RenderPipelineAsset: holds the pipeline asset in use; nothing renders.
namespace UnityEngine.Rendering
{
    public class RenderPipelineAsset : Object { }

    public static class GraphicsSettings
    {
        public static RenderPipelineAsset renderPipelineAsset { get; set; }
    }
}
