// Stand-in for UnityEngine.AnimationEvent: the event a clip sends to a method by name; the code only passes it on.
namespace UnityEngine
{
    public sealed class AnimationEvent { }
}
