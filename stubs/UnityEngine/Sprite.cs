// Stand-in for UnityEngine.Sprite: a blank placeholder; no art exists.
namespace UnityEngine
{
    public sealed class Sprite : Object { }
}
