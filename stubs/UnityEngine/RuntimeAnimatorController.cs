// Stand-in for UnityEngine.RuntimeAnimatorController: the controller asset's clips.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
}
