// Stand-in for UnityEngine.RenderTexture: a render target of the size asked for; it holds no pixels.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        DefaultHDR,
    }

    public class RenderTexture : Texture
    {
        public int width;
        public int height;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }
}
