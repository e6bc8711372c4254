// Stand-in for UnityEngine.Gizmos: the editor's scene-view drawing; the colour is held, nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
