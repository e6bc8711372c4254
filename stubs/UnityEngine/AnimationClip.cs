// Stand-in for UnityEngine.AnimationClip: a clip's name, length and loop flag (the asset's data); no curves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }

        public bool isLooping { get; set; }
    }
}
