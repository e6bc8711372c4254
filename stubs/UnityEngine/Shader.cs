// Stand-in for UnityEngine.Shader: a name only; no shader runs, so any name is found.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }
}
