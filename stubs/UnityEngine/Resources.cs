// Stand-in for UnityEngine.Resources: assets are plain objects that the runtime collects, so nothing is left to unload.
namespace UnityEngine
{
    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }
}
