// Stand-in for UnityEngine.Texture: the base of texture types; it holds no pixels.
namespace UnityEngine
{
    public class Texture : Object { }
}
