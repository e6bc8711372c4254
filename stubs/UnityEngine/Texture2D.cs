// Stand-in for UnityEngine.Texture2D: a blank placeholder; no art exists.
namespace UnityEngine
{
    public class Texture2D : Texture { }
}
