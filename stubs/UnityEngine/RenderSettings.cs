// Stand-in for UnityEngine.RenderSettings: holds the scene's ambient light; nothing is lit.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }
}
