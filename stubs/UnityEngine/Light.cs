// Stand-in for UnityEngine.Light: holds the values set on it; nothing is lit.
namespace UnityEngine
{
    public enum LightType
    {
        Directional,
        Point,
    }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public Color color = Color.white;
        public float intensity = 1f;
    }
}
